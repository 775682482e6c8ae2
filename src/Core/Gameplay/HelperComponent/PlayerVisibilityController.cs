/*
 * Sets, clears or toggles the player's visibility flag through the appearance model, which is
 * resolved lazily from the gameplay singleton.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model.Player;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class PlayerVisibilityController : MonoBehaviour
    {
        private IPlayerAppearance playerApperance;
        public IPlayerAppearance PlayerApperance
        {
            get
            {
                if (playerApperance == null)
                {
                    playerApperance = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Player.Appearance;
                }
                return playerApperance;
            }
        }

        public void SetVisible() => PlayerApperance.Visible = true;
        public void SetInvisible() => PlayerApperance.Visible = false;
        /// <summary>
        /// Reads the current flag and writes its negation, so two calls return it to its starting
        /// value.
        /// </summary>
        public void SwitchVisibility() => PlayerApperance.Visible = !PlayerApperance.Visible;
    }
}
