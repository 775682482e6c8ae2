/*
 * Per-segment state that spawned elements can share: the segment's world position, its data, and a
 * set of running integer totals keyed by string. The controller's SetData fills position and data;
 * the totals change only through the add, subtract and reset methods.
 */
using GALDETRO.Core.Architecture;
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    public class RoadSegmentModel : ClassEncapsulator<IRoadSegmentModel>, IRoadSegmentModel
    {
        private Vector2 position;
        private IRoadSegmentData roadSegmentData;
        /// <summary>
        /// A key is created on its first add or subtract; Get on an absent key returns 0 without
        /// adding the key.
        /// </summary>
        private Dictionary<string, int> temporaryOutcomeDictionary = new Dictionary<string, int>();

        Vector2 IRoadSegmentModel.Position
        {
            get
            {
                return position;
            }

            set
            {
                position = value;
            }
        }

        IRoadSegmentData IRoadSegmentModel.RoadSegmentData
        {
            get
            {
                return roadSegmentData;
            }

            set
            {
                roadSegmentData = value;
            }
        }
        void IRoadSegmentModel.AddToLocalTemporaryOutcome(string outcomeKey, int value)
        {
            if (temporaryOutcomeDictionary.ContainsKey(outcomeKey))
            {
                temporaryOutcomeDictionary[outcomeKey] += value;
            }
            else
            {
                temporaryOutcomeDictionary[outcomeKey] = value;
            }
        }

        int IRoadSegmentModel.GetLocalTemporaryOutcome(string outcomeKey)
        {
            if (temporaryOutcomeDictionary.ContainsKey(outcomeKey))
            {
                return temporaryOutcomeDictionary[outcomeKey];
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// An absent key starts at the negated value, just as if it had been subtracted from zero.
        /// Add("coin", 3) then Subtract("coin", 1) leaves 2, and Subtract("x", 2) on a new key
        /// leaves -2.
        /// </summary>
        void IRoadSegmentModel.SubtractFromLocalTemporaryOutcome(string outcomeKey, int value)
        {
            if (temporaryOutcomeDictionary.ContainsKey(outcomeKey))
            {
                temporaryOutcomeDictionary[outcomeKey] -= value;
            }
            else
            {
                temporaryOutcomeDictionary[outcomeKey] = -value;
            }
        }

        /// <summary>
        /// Clearing drops every key, after which every Get returns 0.
        /// </summary>
        void IRoadSegmentModel.ResetTemporaryOutcome()
        {
            temporaryOutcomeDictionary.Clear();
        }


        protected override IRoadSegmentModel GetEncapsulatedClass()
        {
            return this;
        }
    }
}
