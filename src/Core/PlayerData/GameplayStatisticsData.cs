/*
 * Accumulates lifetime statistics from finished games. AddGameplayOutcome reads each value from an
 * IGameplayOutcome and either keeps the larger of the stored and new value for per-game records or
 * adds it to a running total. It also increments the game count and stamps the update time. Every
 * field is read-only from outside, so that method is the only way the statistics change.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;
using System.Linq;
using GALDETRO.Core.Gameplay;

namespace GALDETRO.Core.PlayerData
{
    [Serializable]
    public class GameplayStatisticsData
    {
        [SerializeField]
        private float longestRun;
        [SerializeField]
        private float highestScore;
        [SerializeField]
        private float mostCoinsInOneGame;
        /// <summary>
        /// The total number of times player has played
        /// </summary>
        [SerializeField]
        private int totalGamePlayed;

        [SerializeField]
        private float totalDistance;

        [SerializeField]
        private float totalGears;

        [SerializeField]
        private float mostObstaclesDestroyedInOneGame;

        [SerializeField]
        private float mostPowerupsCollected;

        [SerializeField]
        private float totalObstaclesDestroyedInOneGame;

        [SerializeField]
        private float totalPowerupsCollected;

        /// <summary>
        /// Gets the tracked-longest run.
        /// </summary>
        /// <value>The longest run.</value>
        public float LongestRun
        {
            get
            {
                return longestRun;
            }
        }

        /// <summary>
        /// Gets the tracked max score.
        /// </summary>
        /// <value>The highest score.</value>
        public float HighestScore
        {
            get
            {
                return highestScore;
            }
        }

        /// <summary>
        /// Gets the tracked max number of coins can be collected within in one game.
        /// </summary>
        /// <value>The most coins in one game.</value>
        public float MostCoinsInOneGame
        {
            get
            {
                return mostCoinsInOneGame;
            }
        }

        public int TotalGamePlayed
        {
            get
            {
                return totalGamePlayed;
            }
        }

        public float TotalDistance
        {
            get
            {
                return totalDistance;
            }
        }

        public float TotalGears
        {
            get
            {
                return totalGears;
            }
        }

        /// <summary>
        /// Expects the outcome to report DistanceRun, ScoreFinal, GearsFinalCollected,
        /// EnemyDestroyed and PowerUpCollected. A value that feeds both a record and a total is
        /// read twice.
        /// </summary>
        public void AddGameplayOutcome(IGameplayOutcome outcome)
        {
            // Records keep the maximum: a stored longest run of 120 and a new run of 95 leaves
            // 120, while totalDistance below still grows by 95.
            longestRun = Mathf.Max(outcome.GetOutcomeValue(GameplayOutcomeItem.DistanceRun), longestRun);
            highestScore = Mathf.Max(outcome.GetOutcomeValue(GameplayOutcomeItem.ScoreFinal), highestScore);
            // The gears collected feed both the coin record here and totalGears below.
            mostCoinsInOneGame = Mathf.Max(outcome.GetOutcomeValue(GameplayOutcomeItem.GearsFinalCollected), mostCoinsInOneGame);
            totalGamePlayed++;

            totalDistance += outcome.GetOutcomeValue(GameplayOutcomeItem.DistanceRun);
            totalGears += outcome.GetOutcomeValue(GameplayOutcomeItem.GearsFinalCollected);

            // Uses the local clock, so the stamp follows device time.
            lastUpdateTimeTick = DateTime.Now.Ticks;

            // EnemyDestroyed feeds the obstacle record and total, and PowerUpCollected feeds the
            // power-up ones.
            mostObstaclesDestroyedInOneGame = Mathf.Max(outcome.GetOutcomeValue(GameplayOutcomeItem.EnemyDestroyed), MostObstaclesDestroyedInOneGame);
            mostPowerupsCollected = Mathf.Max(outcome.GetOutcomeValue(GameplayOutcomeItem.PowerUpCollected), MostPowerupsCollected);

            // Accumulates across all games, as totalPowerupsCollected does.
            totalObstaclesDestroyedInOneGame += outcome.GetOutcomeValue(GameplayOutcomeItem.EnemyDestroyed);
            totalPowerupsCollected += outcome.GetOutcomeValue(GameplayOutcomeItem.PowerUpCollected);
        }

        /// <summary>
        /// Starts negative, a value DateTime.Now.Ticks never produces, so it stays distinguishable
        /// until the first AddGameplayOutcome.
        /// </summary>
        [SerializeField, ReadOnly]
        private long lastUpdateTimeTick = -99999;

        public long LastUpdateTimeTick
        {
            get
            {
                return lastUpdateTimeTick;
            }
        }

        public float MostObstaclesDestroyedInOneGame
        {
            get
            {
                return mostObstaclesDestroyedInOneGame;
            }
        }

        public float MostPowerupsCollected
        {
            get
            {
                return mostPowerupsCollected;
            }
        }

        public float TotalObstaclesDestroyedInOneGame
        {
            get
            {
                return totalObstaclesDestroyedInOneGame;
            }
        }

        public float TotalPowerupsCollected
        {
            get
            {
                return totalPowerupsCollected;
            }
        }
    }
}
