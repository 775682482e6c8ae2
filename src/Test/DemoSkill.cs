/*
 * ScriptableObject skill, creatable from the asset menu, that logs each lifecycle hook it
 * overrides. On first activation it logs and then calls SwitchToMiddlePhase. Every middle-phase
 * update logs "action", and second activation and deactivation only log.
 */
using GALDETRO.Core.Gameplay.Skill;
using UnityEngine;

namespace GALDETRO.Test
{
    [CreateAssetMenu]
    public class DemoSkill : SkillScriptableObject
    {
        protected override void OnUpdateMiddlePhase()
        {
            GALDETROLog.Log("action");
        }

        protected override void OnDeactivate()
        {
            GALDETROLog.Log("OnDeactivate");
        }

        protected override void OnFirstActivate(ActivateModifer activateModifer)
        {
            GALDETROLog.Log("OnFirstActivate");
            // The switch happens inside the first activation, so a single activation is enough to
            // move it into the middle phase.
            SwitchToMiddlePhase();
        }

        protected override void OnSecondActivate(ActivateModifer activateModifer)
        {
            GALDETROLog.Log("OnSecondActivate");
        }

        protected override void OnInitialize()
        {
            GALDETROLog.Log("OnInitialize");
        }

        protected override void OnUpdateStartPhase()
        {
            GALDETROLog.Log("OnUpdateStartPhase");
        }
    }
}
