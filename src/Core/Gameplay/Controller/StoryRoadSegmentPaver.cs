/*
 * A paver lays a fixed, authored list of road segment ids in order, one per update while the next
 * spawn point is less than maxAheadLength ahead of the player's foot. After the last id it holds;
 * a later bonus-scene exit clears the hold, but the list is still exhausted, so it holds again. A
 * bonus exit only clears a hold and moves the spawn point ahead of the player. The first segment
 * after Initialize or an exit sets the player's horizontal speed from its design speed, floored at
 * minPlayerSpeedX.
 */
namespace GALDETRO.Core.Gameplay.Controller
{
    using System.Collections.Generic;

    using Architecture;
    using RoadElement;
    using UnityEngine;

    [CreateAssetMenu(fileName= "StoryRoadSegmentPaver", menuName = "GALDETRO/Game play/StoryRoadSegmentPaver")]
    public class StoryRoadSegmentPaver : RoadSegmentPaver
    {
        #region Inspector variables
        [SerializeField]
        private float roadSegmentSpacing;

        [Header("Spawn position")]
        [SerializeField]
        private float initialSpawnOffset = 15;
        [SerializeField]
        private float afterBonusSceneSpawnOffset = 15;

        [Header("Spawn condition")]
        [SerializeField]
        private float maxAheadLength = 50f;

        [Header("Test")]
        [SerializeField]
        private float minPlayerSpeedX = 12;

        [Header("RoadSegments definition")]
        [SerializeField]
        private List<int> roadSegmentIds = new List<int>();
        #endregion

        private float nextSpawnPosition;
        private bool holding;
        private bool setPlayerSpeed;
        /// <summary>
        /// Index of the last segment taken from the list; -1 before the first.
        /// </summary>
        private int currentRoadSegmentListIndex;

        #region RoadSegmentPaver override
        protected override void OnInitialize()
        {
            nextSpawnPosition = PlayerLocation.FootPoint.x + initialSpawnOffset;

            holding = false;
            setPlayerSpeed = true;
            // Starting at -1 lets the pre-increment in GetNextRoadSegmentData read index 0 first.
            currentRoadSegmentListIndex = -1;
        }
        public override void RoadSegmentPaverUpdate()
        {
            if (holding)
            {
                return;
            }
            // Example: a foot at 100 and a next spawn at 160 give 60, which is 50 or more, so
            // nothing is laid this update.
            if (nextSpawnPosition - PlayerLocation.FootPoint.x >= maxAheadLength)
            {
                return;
            }

            SpawnNextRoadSegment();
        }

        public override void OnPlayerExitBonusScene()
        {
            if (!holding)
            {
                return;
            }

            holding = false;
            // The paver resumes a fixed offset ahead of the player's current position.
            nextSpawnPosition = PlayerLocation.FootPoint.x + afterBonusSceneSpawnOffset;
            
            setPlayerSpeed = true;
        }
        #endregion

        private void SpawnNextRoadSegment()
        {
            var roadSegmentData = GetNextRoadSegmentData();
            if (roadSegmentData == null)
            {
                // After the list ends the paver holds, so the road just stops.
                holding = true;
                return;
            }

            SpawnRoadSegment(roadSegmentData);

            if (setPlayerSpeed)
            {
                SetPlayerSpeed(roadSegmentData);
                setPlayerSpeed = false;
            }
        }
        private void SetPlayerSpeed(IRoadSegmentData roadSegmentData)
        {
            Vector3 playerVelocity = PlayerLocation.Velocity;
            // Example: a design speed of 10 with a minimum of 12 gives 12.
            playerVelocity.x = Mathf.Max(roadSegmentData.DesignSpeed, minPlayerSpeedX);
            PlayerLocation.Velocity = playerVelocity;
        }

        private IRoadSegmentData GetNextRoadSegmentData()
        {
            // The index keeps growing past the end, so every later call also returns null.
            currentRoadSegmentListIndex++;

            if (currentRoadSegmentListIndex >= roadSegmentIds.Count)
            {
                return null;
            }

            return RoadSegmentDataManager.GetRoadSegmentData(roadSegmentIds[currentRoadSegmentListIndex]);
        }

        private void SpawnRoadSegment(IRoadSegmentData roadSegmentData)
        {
            Vector2 spawnPosition = new Vector2(
                nextSpawnPosition,
                RoadlineModel.YPosition);

            RoadSegmentSpawner.Spawn(roadSegmentData, spawnPosition);
            // Example: x 115, length 20 and spacing 0 put the next segment at x 135.
            nextSpawnPosition += roadSegmentData.Length + roadSegmentSpacing;
        }
    }
}
