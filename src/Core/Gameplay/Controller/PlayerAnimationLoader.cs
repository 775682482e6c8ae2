using GALDETRO.Core.GameData;
using Spine.Unity;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Controller
{
    /// <summary>
    /// Puts a character's skeleton and animations on an animated rig.
    /// </summary>
    public static class PlayerAnimationLoader
    {
        /// <summary>
        /// The triggers left from the character shown before are reset, so the new one does not
        /// play them.
        /// </summary>
        public static void LoadCharacterAnimation(int characterId, Animator animator, SkeletonAnimator skeletonAnimator, string[] triggersToReset)
        {
            var prototype = CharactersManager.Instance.GetPrototype(characterId);
            skeletonAnimator.skeletonDataAsset = prototype.SkeletonDataAsset;
            skeletonAnimator.Initialize(true);
            animator.runtimeAnimatorController = prototype.AnimatorController;

            foreach (var trigger in triggersToReset)
            {
                animator.ResetTrigger(trigger);
            }
        }
    }
}
