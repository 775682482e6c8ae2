/*
 * Shows and hides a target GameObject in step with the player's visibility events, which it
 * subscribes to once in Awake.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model.Player;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class HideWithPlayer : MonoBehaviour
    {
        [SerializeField] private GameObject targetGameObject;

        public void Awake()
        {
            IPlayerAppearance playerAppearance = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Player.Appearance;

            playerAppearance.OnInvisible += PlayerAppearance_OnInvisible;
            playerAppearance.OnVisible += PlayerAppearance_OnVisible;
        }

        /// <summary>
        /// The handlers are plain event subscriptions, so they still run while the target is this
        /// GameObject and inactive, which lets OnVisible reactivate it.
        /// </summary>
        private void PlayerAppearance_OnVisible() => targetGameObject.SetActive(true);

        private void PlayerAppearance_OnInvisible() => targetGameObject.SetActive(false);

        public void Reset()
        {
            targetGameObject = gameObject;
        }

        public void OnValidate()
        {
        }
    }
}
