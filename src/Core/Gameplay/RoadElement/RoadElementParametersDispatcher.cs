/*
 * Forwards each ApplyData's parameter table to every IParametersTableChangeListener found among
 * the children at clone time.
 */
using GALDETRO.Core.Architecture.ParametersTable;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.RoadElement
{
    public class RoadElementParametersDispatcher : RoadElementController
    {

        private IParametersTableChangeListener[] listeners;



        public override void OnRoadElementClone(IRoadElementModel originalRoadElementModel, IRoadElementController originalRoadElementController)
        {
            // Listeners are found only once, so listeners added later are never called.
            GetListeners();

            this.RoadElementModel.OnApplyData += RoadElementModel_OnApplyData;
        }


        private void RoadElementModel_OnApplyData(RoadElementDataCommon roadElementDataCommon, IRoadSegmentModel roadSegmentModel)
        {
            DispathEvent(roadElementDataCommon.ParametersTable);   
        }


        private void GetListeners()
        {
            // includeInactive lets listeners on currently disabled children receive tables too.
            listeners = GetComponentsInChildren<IParametersTableChangeListener>(includeInactive: true);
        }

        private void DispathEvent(IParametersTable parametersTable)
        {
            for(int i = 0; i < listeners.Length; i++)
            {
                listeners[i].OnParametersTableChanged(parametersTable);
            }
        }
    }
}
