/*
 * Stops every instantiated skill that is currently in its Start or Middle phase, asking the skill
 * manager for the full list on each call; it can also be run from the inspector context menu.
 */
using UnityEngine;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay;
using GALDETRO.Core.Gameplay.Skill;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class DeactivateAllSkills : MonoBehaviour
    {
        [ContextMenu("DeactivateALL")]
        public void DeactivateAll()
        {
            ISkill[] skills=GameplayEntry.Instance.Service.SkillManager.GetAllInstantiatedSkills();
            foreach(var skill in skills)
            {
                if(skill.CurrentPhase==SkillPhase.Middle||skill.CurrentPhase==SkillPhase.Start)
                {
                    skill.Deactivate();
                }
            }
        }
    }
}
