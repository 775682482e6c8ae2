/*
 * Service side of a gameplay session, and the Service member of IGameplayEntry. It groups the road
 * element and road segment services, explosions, skills, green power and road segment data. It
 * also holds powerup durations, outcome recording, the global event hub and revive handling. The
 * remaining members are milestone tracking, high score detection, the death screenshot and the
 * lens effect.
 */
using GALDETRO.Core.Gameplay.RoadElement;
using GALDETRO.Core.Gameplay.Explosion;
using GALDETRO.Core.Gameplay.GreenPower;

namespace GALDETRO.Core.Gameplay
{
    public interface IGameplayService
    {
        IRoadElementService RoadElement { get; }
        IRoadSegmentService RoadSegment { get; }
        IExplosionService Explosion { get; }
        /// <summary>
        /// Skill.ISkillManager is resolved relative to GALDETRO.Core.Gameplay, so it names a type
        /// in the Skill sub-namespace.
        /// </summary>
        Skill.ISkillManager SkillManager { get; }
        IGreenPowerService GreenPower { get; }
        IRoadSegmentDataService RoadSegmentData { get; }
        IPowerupService Powerup { get; }
        IGameplayOutcomeService GameplayOutcome { get; }
        IGlobalEventHub GlobalEventHub { get; }
        ISaveMe SaveMe { get; }
        IRunningMileStoneTracker RunningMileStoneTracker { get; }
        IHighScoreDetector HighScoreDetector { get; }
        IDeadScreenShot DeadScreenShot { get; }
        ILensEffectService LensEffect { get; }
    }
}
