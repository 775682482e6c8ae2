/*
 * Exposes the serialized SkillManager component as the encapsulated ISkillManager.
 */
using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Skill
{
    public class SkillManagerEncapsulator : ClassEncapsulator<ISkillManager>
    {
        [SerializeField]
        private SkillManager skillManager;

        protected override ISkillManager GetEncapsulatedClass()
        {
            return skillManager;
        }

        public void OnValidate()
        {

        }

    }
}
