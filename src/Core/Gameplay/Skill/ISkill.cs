using System;
using GALDETRO.Core.Architecture.Pool;

namespace GALDETRO.Core.Gameplay.Skill {

    /// <summary>
    /// This enum specifies the phase that the <see cref="ISkill"/> is currently in.
    /// </summary>
    public enum SkillPhase {

        ///<summary>
        /// The skill is in a 'sleep' phase meaning that it is dormant.
        /// Typically the case after <see cref="ISkill.Deactivate"/> is called but before
        /// <see cref="ISkill.Initialize"/> is called.
        /// </summary>
        Sleep,

        /// <summary>
        /// The skill is executing its start actions.
        /// </summary>
        Start,

        /// <summary>
        /// The skill is executing its main actions.
        /// </summary>
        Middle,

        /// <summary>
        /// The skill is executing its finishing actions.
        /// </summary>
        Finish
    };

    /// <summary>
    /// This interface describes all the behaviors of a skill.
    /// </summary>
    public interface ISkill : ICloneable<ISkill> {

        /// <summary>
        /// Returns true if player or AI has call Activate() on this skill.
        /// </summary>
        bool AutoUpdate { get; }


        /// <summary>
        /// Returns current skill phase.
        /// </summary>
        SkillPhase CurrentPhase { get; }
        
        /// <summary>
        /// Returns the action time of this skill.
        /// Action time is a constant value specified by the designer to define how long
        /// an action should be.
        /// </summary>
        float ActionTime { get; }

        /// <summary>
        /// Returns the remain time of the current phase.
        /// Remain time is a variable changed by the skill itself, serving as a mechanich
        /// to define when the skill phase is finished.
        /// </summary>
        float RemainTime { get; }


        /// <summary>
        /// Initialize skill.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Activate skill and start update.
        /// Skill will be in SkillPhase.Start after this method.
        /// </summary>
        void Activate(float duration);
        
        /// <summary>
        /// Deactivate skill and stop auto update.
        /// Skill will be in SkillPhase.Sleep after this method.
        /// </summary>
        void Deactivate();
        
        /// <summary>
        /// Update skill if it has AutoUpdate set to true.
        /// This method need to be called manually every drawing cycle.
        /// </summary>
        void Update();
    }

}
