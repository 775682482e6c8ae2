/*
 * On StartSpawn, a spawn list is built from one randomly chosen bonus group's segment ids followed
 * by the exit segment ids. Update then lays one segment per frame, left to right, starting a fixed
 * offset ahead of the player's foot and at a fixed offset from the roadline height. The component
 * is enabled only while a run is in progress: OnEnable switches it off unless StartSpawn set the
 * flag, and Finish switches it off after the last id. Awake caches the player location, so
 * StartSpawn depends on Awake having run.
 */
namespace GALDETRO.Core.Gameplay.Controller
{
    using System.Collections.Generic;
    using Architecture;
    using GameData;
    using Model;
    using Model.Player;
    using RoadElement;
    using UnityEngine;

    public class BonusRoadSegmentPaver : MonoBehaviour
    {
        #region inspector variables
        [SerializeField]
        private BonusRoadSegmentsDefinition bonusRoadSegmentDefinition;
        [SerializeField]
        private float roadSegmentSpacing;
        [SerializeField]
        private float offsetXToPlayer = 15;
        [SerializeField]
        private float offsetYToRoadline = -1;
        #endregion

        /// <summary>
        /// Guard read by OnEnable; it is true only between StartSpawn and Finish.
        /// </summary>
        private bool spawning;
        /// <summary>
        /// Index into spawnRoadSegmentIds of the segment the next Update lays.
        /// </summary>
        private int currentSpawnListPosition;
        /// <summary>
        /// Advanced by each laid segment's length plus roadSegmentSpacing.
        /// </summary>
        private float currentSpawnXPosition;
        private float currentSpawnYPosition;
        private List<int> spawnRoadSegmentIds = new List<int>();
        private IPlayerLocation playerLocation;
        private IRoadSegmentSpawner roadSegmentSpawner;

        /// <summary>
        /// The spawner is fetched from the gameplay entry on first use and cached after that.
        /// </summary>
        private IRoadSegmentSpawner RoadSegmentSpawner
        {
            get
            {
                if (roadSegmentSpawner == null)
                {
                    roadSegmentSpawner = MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.RoadSegment.Spawner;
                }

                return roadSegmentSpawner;
            }
        }

        public void StartSpawn()
        {
            // The flag must be set before enabling, because OnEnable turns the component straight
            // back off while spawning is false.
            spawning = true;
            enabled = true;

            currentSpawnListPosition = 0;

            // Example: a foot x of 100 with an offset of 15 puts the first segment at x 115.
            currentSpawnXPosition = playerLocation.FootPoint.x + offsetXToPlayer;
            currentSpawnYPosition = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Roadline.YPosition + offsetYToRoadline;

            GetSpawnList();
        }

        private void GetSpawnList()
        {
            // Cleared so a new run does not append to the previous run's list.
            spawnRoadSegmentIds.Clear();

            var bonusRoadSegmentIds = GetRandomBonusGroup().RoadSegments;
            var exitRoadSegmentIds = bonusRoadSegmentDefinition.ExitSegments.RoadSegments;
            for (int i = 0; i < bonusRoadSegmentIds.Count; i++)
            {
                spawnRoadSegmentIds.Add(bonusRoadSegmentIds[i]);
            }
            for (int i = 0; i < exitRoadSegmentIds.Count; i++)
            {
                spawnRoadSegmentIds.Add(exitRoadSegmentIds[i]);
            }
        }

        private RoadSegmentsGroup GetRandomBonusGroup()
        {
            // Integer Random.Range excludes its upper bound, so any index from 0 to Count-1 can be
            // chosen; at least one bonus group is required.
            var randomIndex = Random.Range(0, bonusRoadSegmentDefinition.BonusGroups.Count);
            return bonusRoadSegmentDefinition.BonusGroups[randomIndex];
        }
        #region Monobehaviour callbacks
        public void Awake()
        {
            playerLocation = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Player.Location;
        }

        /// <summary>
        /// A component that starts enabled stays idle until StartSpawn enables it with the flag
        /// set.
        /// </summary>
        public void OnEnable()
        {
            if (!spawning)
            {
                enabled = false;
            }
        }

        public void Update()
        {
            // Exactly one segment is laid per frame; the combined list must hold at least one id,
            // or index 0 is out of range.
            SpawnRoadSegment(spawnRoadSegmentIds[currentSpawnListPosition]);
            currentSpawnListPosition++;
            // The equality test is enough because the index grows by exactly one per frame.
            if (currentSpawnListPosition == spawnRoadSegmentIds.Count)
            {
                Finish();
            }
        }

        #endregion
        private void SpawnRoadSegment(int roadSegmentId)
        {
            var roadSegmentData = RoadSegmentDataManagerProvider.RoadSegmentDataManager.GetRoadSegmentData(roadSegmentId);
            var spawnPosition = new Vector2(
                currentSpawnXPosition,
                currentSpawnYPosition);
            RoadSegmentSpawner.Spawn(
                roadSegmentData,
                spawnPosition);

            // Example: x 115, length 20 and spacing 2 put the next segment at x 137.
            currentSpawnXPosition += roadSegmentData.Length + roadSegmentSpacing;
        }

        private void Finish()
        {
            spawning = false;
            enabled = false;
        }
    }
}
