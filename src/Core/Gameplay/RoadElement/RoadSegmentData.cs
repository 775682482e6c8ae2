/*
 * Serializable container for one road segment's design data: length, design speed, level and the
 * element list in sorted order. RoadSegmentDataSerialization writes this type to bytes, and
 * RoadSegmentDataManager reads it back as IRoadSegmentData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    [Serializable]
    public class RoadSegmentData : IRoadSegmentData
    {
        #region DesignView
        private int level;
        private List<RoadElementDataCommon> sortedRoadElements;
        /// <summary>
        /// These initial values are always overwritten, because the single constructor assigns all
        /// four fields.
        /// </summary>
        private float length = 5;
        private float designSpeed = 10;
        #endregion

        public RoadSegmentData(float length, float designSpeed, int level, List<RoadElementDataCommon> sortedRoadElements)
        {
            this.length = length;
            this.designSpeed = designSpeed;
            this.level = level;
            // The list is stored by reference, not copied; RoadSegmentController walks it in order
            // and relies on ascending X.
            this.sortedRoadElements = sortedRoadElements;
        }

        #region IRoadSegmentData
        public float Length
        {
            get
            {
                return length;
            }
            set
            {
                length = value;
            }
        }

        public List<RoadElementDataCommon> SortedRoadElements
        {
            get
            {
                return sortedRoadElements;
            }
            set
            {
                sortedRoadElements = value;
            }
        }

        public float DesignSpeed
        {
            get
            {
                return designSpeed;
            }

            set
            {
                designSpeed = value;
            }
        }

        public int Level
        {
            get
            {
                return level;
            }

            set
            {
                level = value;
            }
        }
        #endregion
    }
}
