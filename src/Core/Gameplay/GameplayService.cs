/*
 * Exposes the run's gameplay services, each as its interface, from references assigned in the
 * inspector. Each property returns its field as it is, except RoadElement and SkillManager, which
 * return the EncapsulatedClass held by their field. No reference is checked, so an unassigned
 * plain field reaches the caller as null, and an unassigned wrapped field throws when its property
 * is read.
 */
using GALDETRO.Core.Gameplay.Explosion;
using GALDETRO.Core.Gameplay.GreenPower;
using GALDETRO.Core.Gameplay.RoadElement;
using GALDETRO.Core.Gameplay.Skill;
using UnityEngine;

namespace GALDETRO.Core.Gameplay
{
    /// <summary>
    /// Holds the gameplay services, set in the inspector.
    /// </summary>
    public class GameplayService : MonoBehaviour, IGameplayService
    {
        [SerializeField]
        private RoadElementService roadElement;

        [SerializeField]
        private RoadSegmentService roadSegment;

        [SerializeField]
        private RoadSegmentDataService roadSegmentData;

        [SerializeField]
        private SkillManagerEncapsulator skillManager;

        [SerializeField]
        private LensEffectService lensEffect;

        [SerializeField]
        private GameplayOutcomeService gameplayOutcome;

        [SerializeField]
        private GlobalEventHub globalEventHub;

        [SerializeField]
        private SaveMe saveMe;

        [SerializeField]
        private PowerupService powerup;

        [SerializeField]
        private RunningMileStoneTracker runningMileStoneTracker;

        [SerializeField]
        private HighScoreDetector highScoreDetector;

        [SerializeField]
        private DeadScreenShot deadScreenShot;

        [SerializeField]
        private GreenPowerService greenPower;

        [SerializeField]
        private ExplosionService explosion;

        /// <summary>
        /// Reads through the serialized wrapper on every access, so this gives whatever object the
        /// wrapper holds at that moment, not the wrapper itself.
        /// </summary>
        public IRoadElementService RoadElement
        {
            get { return roadElement.EncapsulatedClass; }
        }

        public IRoadSegmentService RoadSegment
        {
            get { return roadSegment; }
        }

        public IExplosionService Explosion
        {
            get { return explosion; }
        }

        /// <summary>
        /// Like RoadElement, this goes through EncapsulatedClass rather than returning the field,
        /// and an unassigned field throws here instead of yielding null.
        /// </summary>
        public ISkillManager SkillManager
        {
            get { return skillManager.EncapsulatedClass; }
        }

        public IGreenPowerService GreenPower
        {
            get { return greenPower; }
        }

        public IRoadSegmentDataService RoadSegmentData
        {
            get { return roadSegmentData; }
        }

        public IPowerupService Powerup
        {
            get { return powerup; }
        }

        public IGameplayOutcomeService GameplayOutcome
        {
            get { return gameplayOutcome; }
        }

        public IGlobalEventHub GlobalEventHub
        {
            get { return globalEventHub; }
        }

        public ISaveMe SaveMe
        {
            get { return saveMe; }
        }

        public IRunningMileStoneTracker RunningMileStoneTracker
        {
            get { return runningMileStoneTracker; }
        }

        public IHighScoreDetector HighScoreDetector
        {
            get { return highScoreDetector; }
        }

        public IDeadScreenShot DeadScreenShot
        {
            get { return deadScreenShot; }
        }

        public ILensEffectService LensEffect
        {
            get { return lensEffect; }
        }
    }
}
