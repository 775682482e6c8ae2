/*
 * Activates the equipped weapon's skill on request and uses up the weapon's charge. Setup reads
 * the current weapon and its level from player data, looks up that level's effect time and the
 * skill instance, and runs when the gameplay workflow initializes and again on the first
 * TryActivate call.
 */
using UnityEngine;
using GALDETRO.Core.Gameplay.Skill;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model;
using GALDETRO.Core.Gameplay;
using GALDETRO.Core.PlayerData;
using GALDETRO.Core.GameData;
namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class WeaponSkillActivator : MonoBehaviour
    {
        private bool initialized;
        private IWeaponModel weaponModel;
        private ISkill skill;
        [SerializeField]
        private OrderedEventDispatcher onSuccess;
        public void Awake()
        {
            GameplayEntry.Instance.Controller.GameplayWorkflow.Initialize+=GameplayWorkflow_Initialize;
        }

        void GameplayWorkflow_Initialize ()
        {
            Initialize();
        }

        private void Initialize()
        {
            ISkillManager skillManager= GameplayEntry.Instance.Service.SkillManager;

            PlayerOwnedObject currentWeaponOwnedData= PlayerDataManager.Instance.WeaponProgress.Data.CurrentObject;
            int weaponId=currentWeaponOwnedData.ObjectId;
            int weaponLevel=currentWeaponOwnedData.ObjectLevel;
            // A negative id means no weapon is equipped, so there is no skill to use.
            if(weaponId<0)
            {
                return;
            }
            WeaponLevelInfo currentWeaponLevelInfo=  WeaponsManager.Instance.GetWeaponPrototype(weaponId).WeaponLevels.GetLevelInfo(weaponLevel);
            skillDuration=currentWeaponLevelInfo.EffectTime;
            skill=skillManager.GetInstantiatedSkill(WeaponsManager.Instance.GetWeaponPrototype(weaponId).SkillObject);
            weaponModel=GameplayEntry.Instance.Model.Weapon;
        }




        private float skillDuration;
        public void TryActivate()
        {
            if(!initialized)
            {
                Initialize();
                initialized=true;
            }
            // Does nothing and dispatches nothing without a weapon or while it is not ready.
            if(skill==null || !weaponModel.ReadyToUse)
            {
                return;
            }
            // The skill starts first, then the weapon is marked as used, then success listeners
            // are notified, so listeners see the weapon already used.
            skill.Activate(skillDuration);

            weaponModel.Use();
            onSuccess.Dispatch();
        }
    }
}
