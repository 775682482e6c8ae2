/*
 * Activates the skill of a configured powerup for that powerup's duration. Initialize looks up the
 * skill instance and the duration through the powerup and skill services. Clones take the skill
 * from the original controller instead of looking it up again.
 */
using UnityEngine;
using GALDETRO.Core.Architecture.ParametersTable;
using GALDETRO.Core.Gameplay.Skill;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.GameData;
using GALDETRO.Core.Gameplay.RoadElement;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class PowerupActivatorRE : RoadElementController
    {
        [SerializeField]
        [PowerupId]
        private int powerupId;
        private ISkill skill;
        [SerializeField]
        [ReadOnly]
        private float duration;
        public override void Initialize ()
        {
            ISkillManager skillManager=GameplayEntry.Instance.Service.SkillManager;
            IPowerupService powerupService= GameplayEntry.Instance.Service.Powerup;

            skill=skillManager.GetInstantiatedSkill(PowerupsManager.Instance.GetSkill (powerupId));
            duration=powerupService.GetDuration (powerupId);
        }
        public override void OnRoadElementClone (GALDETRO.Core.Gameplay.RoadElement.IRoadElementModel originalRoadElementModel, GALDETRO.Core.Gameplay.RoadElement.IRoadElementController originalRoadElementController)
        {
            // The original controller must be a PowerupActivatorRE; otherwise the cast yields null
            // and this line throws.
            skill=(originalRoadElementController as PowerupActivatorRE).skill;
        }
        [ContextMenu("Activate")]
        public void Activate()
        {
            skill.Activate(duration);
        }
    }
}
