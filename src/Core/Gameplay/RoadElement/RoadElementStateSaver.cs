/*
 * Snapshots every IResetableObject under the element at clone time and restores that snapshot on
 * each ApplyData, so every reuse starts from the freshly cloned state.
 */
using GALDETRO.Core.Architecture.Pool;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    public class RoadElementStateSaver : RoadElementController
    {
        private IResetableObject[] resetables;

        public override void OnRoadElementClone(IRoadElementModel originalRoadElementModel, IRoadElementController originalRoadElementController)
        {
            GetResetables();
            // Saved before any ApplyData can change the objects; inactive children are included by
            // GetResetables.
            SaveState();

            // Handlers run in subscription order, which follows the controllers' list order, so a
            // restore that runs after another ApplyData handler can overwrite what that handler
            // set.
            this.RoadElementModel.OnApplyData += RoadElementModel_OnApplyData;
        }

       

        private void GetResetables()
        {
            resetables = GetComponentsInChildren<IResetableObject>(includeInactive: true);
        }

        private void RoadElementModel_OnApplyData(RoadElementDataCommon roadElementDataCommon, IRoadSegmentModel roadSegmentModel)
        {
            RestoreState();
        }

        private void SaveState()
        {
            for (int i = 0; i < resetables.Length; i++)
            {
                resetables[i].SaveCurrentState();
            }
        }

        private void RestoreState()
        {
            for (int i = 0; i < resetables.Length; i++)
            {
                resetables[i].ResetToLastSavedState();
            }
        }

    }
}
