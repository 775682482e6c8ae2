/*
 * Keeps one instantiated clone per skill prototype. The first request for a prototype clones it,
 * records it and initializes it; later requests return that same clone. Skills whose AutoUpdate is
 * false are also updated from this component's Update on every frame they are not sleeping; other
 * skills are not updated here.
 */
using GALDETRO.Core.Architecture.Pool;
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Skill
{
    public class SkillManager : MonoBehaviour, ISkillManager
    {
        /// <summary>
        /// Maps each prototype to its single clone.
        /// </summary>
        private Dictionary<ISkill, ISkill> skillsDictionary = new Dictionary<ISkill, ISkill>();
        private List<ISkill> manualUpdateSkills = new List<ISkill>();

        public ISkill GetInstantiatedSkill(ISkill skillPrototype)
        {
            ISkill instantiatedSkill;
            if (skillsDictionary.TryGetValue(skillPrototype, out instantiatedSkill))
            {
                return instantiatedSkill;
            }


            instantiatedSkill = skillPrototype.Clone();
            skillsDictionary.Add(skillPrototype, instantiatedSkill);

            // Only clones that do not update themselves are added to the manual list. Initialize
            // runs once, after the clone is registered.
            if (!instantiatedSkill.AutoUpdate)
            {
                manualUpdateSkills.Add(instantiatedSkill);
            }

            instantiatedSkill.Initialize();

            return instantiatedSkill;
        }

        public ISkill[] GetAllInstantiatedSkills()
        {
            // Returns a new array, so changes to it do not touch the cache.
            return new List<ISkill>(skillsDictionary.Values).ToArray();
        }

        public void Update()
        {
            UdpateManualSkills();
        }

        private void UdpateManualSkills()
        {
            foreach (var skill in manualUpdateSkills)
            {
                // Sleeping skills are skipped; every other phase gets Update, which is where the
                // middle-phase countdown happens.
                if (skill.CurrentPhase != SkillPhase.Sleep)
                {
                    skill.Update();
                }
            }
        }
    }
}
