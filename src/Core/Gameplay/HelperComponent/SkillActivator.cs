/*
 * Activates a skill, set as a prototype in the inspector, for a fixed duration. The running skill
 * instance is requested from the skill manager on first use and cached for later activations.
 */
using UnityEngine;
using GALDETRO.Core.Gameplay.Skill;
using GALDETRO.Core.Architecture;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class SkillActivator : MonoBehaviour
    {
        [SerializeField]
        private SkillMonoBehavior skillPrototype;
        [SerializeField]
        private float duration;
        private ISkill instantiatedSkill;
        private ISkill InstantiatedSkill
        {
            get
            {
                if(instantiatedSkill==null)
                {
                    instantiatedSkill=GameplayEntry.Instance.Service.SkillManager.GetInstantiatedSkill(skillPrototype);
                }
                return instantiatedSkill;
            }
        }
        public void Activate()
        {
            InstantiatedSkill.Activate(duration);
        }
    }
}
