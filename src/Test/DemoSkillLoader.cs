/*
 * Context-menu test that asks the gameplay skill manager for the instantiated copy of a serialized
 * skill, then activates or deactivates that copy.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay;
using GALDETRO.Core.Gameplay.Skill;
using UnityEngine;

namespace GALDETRO.Test
{
    public class DemoSkillLoader : MonoBehaviour
    {
        [SerializeField]
        private SkillMonoBehavior skill;
        [SerializeField]
        private SkillMonoBehavior instantiatedSkill;

        [ContextMenu("Activate")]
        private void Activate()
        {
            // The copy is looked up again on each command and kept in a serialized field, so the
            // inspector shows it. The as-cast gives null if the returned skill is not a
            // SkillMonoBehavior.
            instantiatedSkill = MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.SkillManager.GetInstantiatedSkill(skill) as SkillMonoBehavior;
            instantiatedSkill.Activate(5f);
        }

        [ContextMenu("Deac")]
        private void Deactivate()
        {
            instantiatedSkill = MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.SkillManager.GetInstantiatedSkill(skill) as SkillMonoBehavior;
            instantiatedSkill.Deactivate();
        }
    }
}
