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
        private GreenPowerService greenPower;

        [SerializeField]
        private ExplosionService explosion;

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
            get { return null; }
        }

        public IGameplayOutcomeService GameplayOutcome
        {
            get { return null; }
        }

        public IGlobalEventHub GlobalEventHub
        {
            get { return null; }
        }

        public ISaveMe SaveMe
        {
            get { return null; }
        }

        public IRunningMileStoneTracker RunningMileStoneTracker
        {
            get { return null; }
        }

        public IHighScoreDetector HighScoreDetector
        {
            get { return null; }
        }

        public IDeadScreenShot DeadScreenShot
        {
            get { return null; }
        }

        public ILensEffectService LensEffect
        {
            get { return lensEffect; }
        }
    }
}
