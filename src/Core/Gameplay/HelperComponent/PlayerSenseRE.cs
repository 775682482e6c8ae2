/*
 * Fires an inspector event once when the player comes within a horizontal distance of a target
 * transform placed on a road element. When the element receives data, the distance is read from
 * its parameters table and the one-shot state is reset. Update then checks the range each frame
 * until it fires, after which the component disables itself until the next reset.
 */
using GALDETRO.Core.Architecture.ParametersTable;
using GALDETRO.Core.Gameplay;
using GALDETRO.Core.Gameplay.Model;
using GALDETRO.Core.Gameplay.RoadElement;
using GALDETRO.Core.HelperClasses;
using UnityEngine;
using GALDETRO.Core.Gameplay.Model.Player;
using GALDETRO.Core.Architecture;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class PlayerSenseRE : OutsiteTargetTransform,IRoadElementController
    {


        [SerializeField]
        private float distance;
        [Header("Parameters")]
        [SerializeField]
        private FloatParameterGetter  distanceParameter= new FloatParameterGetter ();
        [Header("Complement")]
        private float complementDistance;
        [SerializeField]
        private OrderedEventDispatcher inRangeEvent=new OrderedEventDispatcher();
        private IRoadElementModel roadElementModel;
        public IRoadElementModel RoadElementModel {
            get {
                return roadElementModel;
            }
            set {
                roadElementModel=value;
            }
        }

        private bool alreadyWarned;

        private IPlayerLocation playerLocation;
        public void Initialize ()
        {
        
        }
        public void OnRoadElementClone (IRoadElementModel originalRoadElementModel, IRoadElementController originalRoadElementController)
        {   
            playerLocation=GameplayEntry.Instance.Model.Player.Location;
            roadElementModel.OnApplyData+=RoadElementModel_OnApplyData;
        }

        void RoadElementModel_OnApplyData (RoadElementDataCommon roadElementDataCommon, IRoadSegmentModel roadSegmentModel)
        {
            ResetState ();
            // Replaces any distance set in the inspector with the parameter value for this
            // placement.
            distance=distanceParameter.GetValue(roadElementDataCommon.ParametersTable);
        }


        private void Update ()
        {
            if(!alreadyWarned&&IsInRange ())
                {
                DispatchEvent ();
                alreadyWarned=true;
                // Disabling the component stops Update from running; ResetState enables it again.
                enabled=false;
            }
        }
        private bool IsInRange ()
        {
            // The absolute difference means it fires with the player on either side: target x 20,
            // foot x 15 and distance 5 give 5 <= 5, so it fires.
            return Mathf.Abs (TargetPosition.x -playerLocation.FootPoint.x)<=distance;
        }
        private void DispatchEvent ()
        {
            inRangeEvent.Dispatch();
        }
        public void ResetState ()
        {
            alreadyWarned=false;
            enabled=true;
        }
    }
}
