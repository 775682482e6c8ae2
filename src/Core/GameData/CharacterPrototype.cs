using System;
using Spine.Unity;
using UnityEngine;

namespace GALDETRO.Core.GameData
{
    /// <summary>
    /// A character: its portrait in the run, and the animations and skeleton that show it.
    /// </summary>
    [Serializable]
    public class CharacterPrototype : ObjectPrototype<ObjectLevels<CharacterLevelInfo>>
    {
        [SerializeField]
        private Sprite portrait;

        [SerializeField]
        private RuntimeAnimatorController animatorController;

        [SerializeField]
        private SkeletonDataAsset skeletonDataAsset;

        public Sprite Portrait
        {
            get { return portrait; }
        }

        public RuntimeAnimatorController AnimatorController
        {
            get { return animatorController; }
        }

        public SkeletonDataAsset SkeletonDataAsset
        {
            get { return skeletonDataAsset; }
        }
    }
}
