/*
 * A ScriptableObject paver lays an endless road built from levels. LevelTracking walks through the
 * normal levels once and then cycles through the loop levels indefinitely. Each level gets a
 * cached LevelSpawner that picks segment ids from that level until its laid length reaches the
 * level's design length. Each update lays a segment whenever the next spawn x is less than
 * maxAheadLength ahead of the player's foot. When a level runs out and is marked as followed by a
 * bonus scene, the entrance segments are laid and the paver holds until OnPlayerExitBonusScene
 * resumes it further ahead on the next level; the first segment after initialization or resuming
 * also sets the player's horizontal speed.
 */
namespace GALDETRO.Core.Gameplay.Controller
{
	using Architecture;
	using System.Collections.Generic;
    using GameData;
    using RoadElement;
	using Model;
	using Model.Player;
	using UnityEngine;

    [CreateAssetMenu(fileName= "EndlessRoadSegmentSpawner", menuName = "GALDETRO/Game play/EndlessRoadSegmentSpawner")]
    public class EndlessRoadSegmentPaver : RoadSegmentPaver
    {
        #region Classes

        /// <summary>
        /// This tracks how much of one level has been laid and picks each next segment, first from
        /// the preloaded sequence and then at random.
        /// </summary>
        private class LevelSpawner
        {
            private float designLength;
            private float spawnedLength;

            private List<int> roadSegmentIds;
            /// <summary>
            /// Filled only by PreLoad and read in order from currentPreloadedPosition; it stays
            /// empty until the first PreLoad.
            /// </summary>
            private List<int> preloadedIds = new List<int>();
            private int currentPreloadedPosition;

            private IRoadSegmentDataManager roadSegmentDataManager;

            public LevelSpawner(RoadSegmentsLevel roadSegmentsLevel)
            {
                designLength = roadSegmentsLevel.DesignLength;
                roadSegmentIds = roadSegmentsLevel.RoadSegments.RoadSegments;
                spawnedLength = 0;
            }
            private IRoadSegmentDataManager RoadSegmentDataManager
            {
                get
                {
                    if (roadSegmentDataManager == null)
                    {
                        roadSegmentDataManager = RoadSegmentDataManagerProvider.RoadSegmentDataManager;
                    }

                    return roadSegmentDataManager;
                }
            }

            /// <summary>
            /// Returns null once the laid length has met the design length, so the last segment may
            /// overshoot it. Example: with a design length of 100 and segments of 40, calls return
            /// data at 0, 40 and 80 laid, then null at 120.
            /// </summary>
            public IRoadSegmentData GetNextRoadSegmentData()
            {
                if (spawnedLength >= designLength)
                {
                    return null;
                }

                int nextId;
                // Random picks take over when the preloaded sequence is used up or has never been
                // filled.
                if (currentPreloadedPosition >= preloadedIds.Count)
                {
                    // Integer Random.Range excludes its upper bound, so any id in the level can be
                    // chosen; the level's list must not be empty.
                    nextId = roadSegmentIds[Random.Range(0, roadSegmentIds.Count)];
                }
                else
                {
                    nextId = preloadedIds[currentPreloadedPosition];
                    currentPreloadedPosition++;
                }

                var nextData = RoadSegmentDataManager.GetRoadSegmentData(nextId);
                spawnedLength += nextData.Length;
                return nextData;
            }

            /// <summary>
            /// This rewinds to the start of the same preloaded sequence, so the level replays the
            /// ids it laid before.
            /// </summary>
            public void ResetProgress()
            {
                spawnedLength = 0;
                currentPreloadedPosition = 0;
            }

            /// <summary>
            /// Random ids are drawn until their summed length reaches the design length, giving one
            /// fixed sequence for the level's next run. When the design length is positive, segment
            /// lengths must be above zero or the loop does not end.
            /// </summary>
            public void PreLoad()
            {
                preloadedIds.Clear();

                float preloadLength = 0;
                while (preloadLength < designLength)
                {
                    var id = roadSegmentIds[Random.Range(0, roadSegmentIds.Count)];
                    var roadSegmentData = RoadSegmentDataManager.GetRoadSegmentData(id);
                    preloadLength += roadSegmentData.Length;
                    preloadedIds.Add(id);
                }
            }
        }

        /// <summary>
        /// This walks through the normal levels in order, then cycles through the loop levels.
        /// </summary>
        private class LevelTracking
        {
            private List<RoadSegmentsLevel> normalLevels;
            private List<RoadSegmentsLevel> loopLevels;
            private int currentNormalLevelId;
            /// <summary>
            /// Starting at -1 makes the first increment in NextLevel land on loop level 0.
            /// </summary>
            private int currentLoopLevelId = -1;
            private RoadSegmentsLevel currentLevel;

            public LevelTracking(EndlessRoadSegmentsDefinition endlessRoadSegmentsDefinition)
            {
                normalLevels = endlessRoadSegmentsDefinition.NormalLevels;
                loopLevels = endlessRoadSegmentsDefinition.LoopLevels;
                // A run starts on normal level 0, so at least one normal level is required.
                currentLevel = normalLevels[currentNormalLevelId];
            }

            public RoadSegmentsLevel CurrentLevel
            {
                get
                {
                    return currentLevel;
                }
            }

            public bool CurrenLevelFollowedByBonusScene
            {
                get
                {
                    return currentLevel.FollowedByBonusScene;
                }
            }

            /// <summary>
            /// Example with 3 normal and 2 loop levels: N0, N1, N2, L0, L1, L0, L1 and so on. Once
            /// on the last normal level, every later call advances the loop index.
            /// </summary>
            public void NextLevel()
            {
                if (currentNormalLevelId >= normalLevels.Count - 1)
                {
                    // at the end of normal levels, loop levels
                    currentLoopLevelId++;
                    if (currentLoopLevelId == loopLevels.Count)
                    {
                        currentLoopLevelId = 0;
                    }

                    currentLevel = loopLevels[currentLoopLevelId];
                }
                else
                {
                    currentNormalLevelId++;
                    currentLevel = normalLevels[currentNormalLevelId];
                }
            }
        }

        #endregion

        #region Inspector variables
        [SerializeField]
        private EndlessRoadSegmentsDefinition endlessRoadSegmentsDefinition;

        [Header("Spawn position")]
        [SerializeField]
        private float initialSpawnOffset = 15;
        [SerializeField]
        private float afterBonusSceneSpawnOffset = 15;
        [SerializeField]
        private float roadSegmentSpacing;

        [Header("Spawn condition")]
        [SerializeField]
        private float maxAheadLength = 50f;

        [Header("Test")]
        [SerializeField]
        private float minPlayerSpeedX = 12;
        #endregion

        private float nextSpawnPosition;
        private LevelTracking levelTracking;
        private LevelSpawner currentLevelSpawner;
        /// <summary>
        /// One spawner per level asset, kept across runs so each level keeps its preloaded
        /// sequence.
        /// </summary>
        private Dictionary<RoadSegmentsLevel, LevelSpawner> levelSpawnerDictionary = new Dictionary<RoadSegmentsLevel, LevelSpawner>();
        /// <summary>
        /// Every spawner handed out by GetLevelSpawner since the last refresh, in call order and
        /// with repeats; the next refresh rewinds and re-preloads all of them.
        /// </summary>
        private List<LevelSpawner> usedLevelSpawner = new List<LevelSpawner>();

        /// <summary>
        /// Set while the paver waits at a bonus entrance; updates lay nothing until
        /// OnPlayerExitBonusScene clears it.
        /// </summary>
        private bool holding;
        /// <summary>
        /// When set, the next laid segment sets the player's speed and then clears this flag.
        /// </summary>
        private bool setPlayerSpeed;

        #region RoadSegmentPaver override
        /// <summary>
        /// The refresh runs before the current level's spawner is fetched, so every spawner used in
        /// the previous run (and all levels on the first run) starts rewound with a new preloaded
        /// sequence.
        /// </summary>
        protected override void OnInitialize()
        {
            nextSpawnPosition = PlayerLocation.FootPoint.x + initialSpawnOffset;

            levelTracking = new LevelTracking(endlessRoadSegmentsDefinition);
            RefreshUsedLevelSpawner();
            currentLevelSpawner = GetLevelSpawner(levelTracking.CurrentLevel);
            holding = false;
            setPlayerSpeed = true;
        }
        /// <summary>
        /// Runs once per lifetime copy. Because GetLevelSpawner records each spawner as used, the
        /// first Initialize preloads every level.
        /// </summary>
        public override void LifeTimeInitialize()
        {
            // Cache all spawners
            foreach (RoadSegmentsLevel normalLevel in endlessRoadSegmentsDefinition.NormalLevels)
            {
                GetLevelSpawner(normalLevel);
            }
            foreach (RoadSegmentsLevel loopLevel in endlessRoadSegmentsDefinition.LoopLevels)
            {
                GetLevelSpawner(loopLevel);
            }
        }
        public override void RoadSegmentPaverUpdate()
        {
            if (holding)
            {
                return;
            }
            // Example: a foot at 100 and a next spawn at 140 give 40, which is below 50, so one
            // segment is laid. At most one segment is laid per update.
            if (nextSpawnPosition - PlayerLocation.FootPoint.x >= maxAheadLength)
            {
                return;
            }

            SpawnNextRoadSegment();
        }

        public override void OnPlayerExitBonusScene()
        {
            // Only a paver held at the bonus entrance resumes, so a second exit signal is ignored.
            if (!holding)
            {
                return;
            }

            holding = false;
            // The paver resumes a fixed offset ahead of where the player is now, not where the
            // entrance ended.
            nextSpawnPosition = PlayerLocation.FootPoint.x + afterBonusSceneSpawnOffset;

            NextLevel();
            setPlayerSpeed = true;
        }

        private void RefreshUsedLevelSpawner()
        {
            if (usedLevelSpawner == null)
            {
                usedLevelSpawner = new List<LevelSpawner>();
            }
            else
            {
                // Each spawner used since the last refresh is rewound and given a new random
                // sequence, then the list is emptied.
                foreach (LevelSpawner levelSpawner in usedLevelSpawner)
                {
                    levelSpawner.ResetProgress();
                    levelSpawner.PreLoad();
                }

                usedLevelSpawner.Clear();
            }
        }
        #endregion

        /// <summary>
        /// When the current level runs out, a level followed by a bonus scene gets its entrance
        /// laid and the paver holds without advancing, because the level advances on bonus exit.
        /// Any other level advances at once and lays the first segment of the next level.
        /// </summary>
        private void SpawnNextRoadSegment()
        {
            var roadSegmentData = currentLevelSpawner.GetNextRoadSegmentData();
            if (roadSegmentData == null)
            {
                if (levelTracking.CurrenLevelFollowedByBonusScene)
                {
                    holding = true;
                    SpawnRoadSegmentEntrance();
                    return;
                }

                NextLevel();
                roadSegmentData = currentLevelSpawner.GetNextRoadSegmentData();
            }

            SpawnRoadSegment(roadSegmentData);

            // Only the first segment laid after Initialize or after a bonus exit sets the speed.
            if (setPlayerSpeed)
            {
                SetPlayerSpeed(roadSegmentData);
                setPlayerSpeed = false;
            }
        }
        private void SetPlayerSpeed(IRoadSegmentData roadSegmentData)
        {
            Vector3 playerVelocity = PlayerLocation.Velocity;
            // Example: a design speed of 10 with a minimum of 12 gives 12; a design speed of 20
            // gives 20.
            playerVelocity.x = Mathf.Max(roadSegmentData.DesignSpeed, minPlayerSpeedX);
            PlayerLocation.Velocity = playerVelocity;
        }

        private void NextLevel()
        {
            levelTracking.NextLevel();
            currentLevelSpawner = GetLevelSpawner(levelTracking.CurrentLevel);
            // A loop level comes back after it was laid, so it starts again from its beginning.
            currentLevelSpawner.ResetProgress();
        }

        /// <summary>
        /// A spawner is created on the first request for a level, and is appended to the used list
        /// on every call, repeats included.
        /// </summary>
        private LevelSpawner GetLevelSpawner(RoadSegmentsLevel roadSegmentLevel)
        {
            LevelSpawner levelSpawner;
            if (!levelSpawnerDictionary.TryGetValue(roadSegmentLevel, out levelSpawner))
            {
                levelSpawner = new LevelSpawner(roadSegmentLevel);
                levelSpawnerDictionary.Add(roadSegmentLevel, levelSpawner);
            }

            usedLevelSpawner.Add(levelSpawner);
            return levelSpawner;
        }
        private void SpawnRoadSegment(IRoadSegmentData roadSegmentData)
        {
            // Y comes from the roadline height; x is the running spawn position, advanced
            // afterwards by the length plus spacing.
            Vector2 spawnPosition = new Vector2(
                nextSpawnPosition,
                RoadlineModel.YPosition);

            RoadSegmentSpawner.Spawn(roadSegmentData, spawnPosition);
            nextSpawnPosition += roadSegmentData.Length + roadSegmentSpacing;
        }

        /// <summary>
        /// All entrance segments are laid back to back in this one call, without the maxAheadLength
        /// check.
        /// </summary>
        private void SpawnRoadSegmentEntrance()
        {
            var entranceRoadSegmentsIds = endlessRoadSegmentsDefinition.BonusSceneEntrance.RoadSegments;
            for (int i = 0; i < entranceRoadSegmentsIds.Count; i++)
            {
                var data = RoadSegmentDataManager.GetRoadSegmentData(entranceRoadSegmentsIds[i]);
                SpawnRoadSegment(data);
            }
        }
    }
}
