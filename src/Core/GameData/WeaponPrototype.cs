using System;
using GALDETRO.Core.Gameplay.Skill;
using UnityEngine;

namespace GALDETRO.Core.GameData
{
    /// <summary>
    /// A weapon: the object held in the run, the one shown in the menu, and the skill it fires.
    /// </summary>
    [Serializable]
    public class WeaponPrototype : ObjectPrototype<ObjectLevels<WeaponLevelInfo>>
    {
        [SerializeField]
        private GameObject weaponObject;

        [SerializeField]
        private GameObject weaponMainMenuObject;

        [SerializeField]
        private SkillMonoBehavior skillObject;

        public GameObject WeaponObject
        {
            get { return weaponObject; }
        }

        public GameObject WeaponMainMenuObject
        {
            get { return weaponMainMenuObject; }
        }

        public ISkill SkillObject
        {
            get { return skillObject; }
        }

        public ObjectLevels<WeaponLevelInfo> WeaponLevels
        {
            get { return Levels; }
        }
    }
}
