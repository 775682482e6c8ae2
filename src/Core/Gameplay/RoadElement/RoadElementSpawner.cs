/*
 * Turns road element data into a live element. Awake caches the road element pool from the
 * gameplay entry singleton. Spawn then takes a pooled instance for the data's ElementId, applies
 * the data together with the owning segment model, and activates it. Spawn depends on Awake having
 * run first.
 */
using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    public class RoadElementSpawner : ClassEncapsulator<IRoadElementSpawner>, IRoadElementSpawner
    {
        private IRoadElementPool roadElementPool;


        #region MonoBehaviour methods
        private void Awake()
        {
            roadElementPool = MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.RoadElement.RoadElementPool;
        }
        #endregion


        #region IRoadElementSpawner methods
        IRoadElementModel IRoadElementSpawner.Spawn(RoadElementDataCommon roadElementData, IRoadSegmentModel roadSegmentModel)
        {
            IRoadElementModel newElement = roadElementPool.TakeInstance(roadElementData.ElementId, true);
            // Data is applied while the instance is still inactive; activation comes last.
            newElement.ApplyData(roadElementData, roadSegmentModel);
            newElement.SetActiveSelf(true);
            return newElement;
        }
        #endregion


        protected override IRoadElementSpawner GetEncapsulatedClass()
        {
            return this;
        }
    }
}
