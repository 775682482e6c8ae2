using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model;
using GALDETRO.Core.Gameplay.Model.Player;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.View
{
    /// <summary>
    /// A simple renderer for the gameplay scene.
    /// </summary>
    public class RoadlineAppearance : SimpleRenderer, IRoadlineAppearance
    {
        /// <summary>
        /// This parameter should be set to half of the oject's width.
        /// By doing this, we can properly locate the center of this oject.
        /// </summary>
        private float haftWidth = 0.0f;

        /// <summary>
        /// The key interface of model for roadline.
        /// </summary>
        private IRoadlineModel roadlineModel = null;

        /// <summary>
        /// The key interface of model for player location.
        /// </summary>
        private IPlayerLocation playeLocation = null;

        /// <summary>
        /// Gets called right before the SimpleRenderer enters renderer state.
        /// </summary>
        protected override void OnInitialize()
        {
            // Obtain the width by calculating "scale * default width = scale * 1" (in default).
            this.haftWidth = this.transform.lossyScale.x / 2f;

            // Obtain the models.
            this.roadlineModel = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Roadline;
            // UpdateRoadline reads both models, so it must not run before this initialization.
            this.playeLocation = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Player.Location;
        }

        /// <summary>
        /// Updates the roadline in a given point of time.
        /// </summary>
        void IRoadlineAppearance.UpdateRoadline()
        {
            // Calculate the left edge.
            var leftEdge = this.playeLocation.FootPoint.x - this.roadlineModel.SafeDistance;

            // Reposition the roadline.
            var position = this.transform.position;
            // The center sits half a width right of the left edge, so the left edge lands
            // SafeDistance behind the foot. With foot x 10, SafeDistance 3 and lossyScale.x 4,
            // position.x is 7 + 2 = 9. The width is read once at initialization, so later scale
            // changes are not picked up.
            position.x = leftEdge + this.haftWidth;
            position.y = this.roadlineModel.YPosition;
            // Vector3 is a struct, so the edited copy must be written back to take effect.
            this.transform.position = position;
        }

        /// <summary>
        /// Activates this roadline appearance.
        /// </summary>
        private void Activate()
        {
            this.gameObject.SetActive(true);
        }

        /// <summary>
        /// Deactivates this roadline appearance.
        /// </summary>
        private void Deactivate()
        {
            this.gameObject.SetActive(false);
        }
    }
}
