using System;
using UnityEngine;

namespace GALDETRO.Core.GameData
{
    /// <summary>
    /// A cape: the object worn in the run, the one shown in the menu, and its buffs per level.
    /// </summary>
    [Serializable]
    public class CapePrototype : ObjectPrototype<ObjectLevels<BuffLevelInfo>>
    {
        [SerializeField]
        private GameObject capeObject;

        [SerializeField]
        private GameObject capeMainMenuObject;

        public GameObject CapeObject
        {
            get { return capeObject; }
        }

        public GameObject CapeMainMenuObject
        {
            get { return capeMainMenuObject; }
        }
    }
}
