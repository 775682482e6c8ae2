/*
 * Takes another provider's position and replaces its Y with the roadline model's current Y,
 * leaving X and Z unchanged.
 */
using IgniteTween;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class RoadlinePositionProvider : PositionProvider
    {
        private IRoadlineModel roadlineModel;
        public IRoadlineModel RoadlineModel
        {
            get
            {
                if (roadlineModel == null)
                {
                    roadlineModel = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Roadline;
                }
                return roadlineModel;
            }
        }

        [SerializeField] private PositionProvider referencePosition;

        public override Vector3 Position
        {
            get
            {
                Vector3 result = referencePosition.Position;
                // Example: a reference of (3, 7, 0) with roadline Y 2 gives (3, 2, 0). Both
                // sources are read on every access.
                result.y = RoadlineModel.YPosition;
                return result;
            }
        }
    }
}
