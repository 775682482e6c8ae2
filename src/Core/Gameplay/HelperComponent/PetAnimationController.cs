/*
 * Plays a Spine pet's one-shot special animation on demand, then returns it to looping its normal
 * animation.
 */
using UnityEngine;
using Spine.Unity;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    [RequireComponent(typeof(SkeletonAnimation))]
    public class PetAnimationController : MonoBehaviour
    {
        [SerializeField, HideInInspector]
        private SkeletonAnimation skeletonAnimation;

        [SerializeField]
        private string normalAnimationName = "bay";

       [SerializeField]
        private string specialAnimationName = 
            "nghich ngom";

        [ContextMenu("TriggerSpecialAnimation")]
        public void TriggerSpecialAnimation()
        {
            // Clearing first makes the special animation start at once, not behind the current
            // entry.
            skeletonAnimation.state.ClearTracks();
            skeletonAnimation.state.AddAnimation(0, specialAnimationName, false, 0);
           // Queued after the non-looping special one ends, so the pet resumes looping the normal
           // animation.
           skeletonAnimation.state.AddAnimation(0, normalAnimationName, true,0);
        }

        /// <summary>
        /// Unity calls Reset when the component is added or reset in the editor, filling the hidden
        /// field.
        /// </summary>
        public void Reset()
        {
            skeletonAnimation = GetComponent<SkeletonAnimation>();
        }
    }
}
