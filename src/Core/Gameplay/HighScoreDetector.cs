/*
 * Watches the running final score and flags a new high score once it beats the stored best by more
 * than minDelta, raising OnHighScore and then disabling itself. With no stored best, the run
 * counts as a new high score from the start, and no polling or event takes place.
 */
using GALDETRO.Core.Architecture;
using UnityEngine;
using System;
using GALDETRO.Core.PlayerData;

namespace GALDETRO.Core.Gameplay
{
    public class HighScoreDetector : MonoBehaviour,IHighScoreDetector
    {
        [SerializeField]
        [Range(0,1)]
        private float minDelta=0.5f;

        public event Action OnHighScore;
        private bool newHighScore;
        public bool NewHighScore {
            get {
                return newHighScore;
            }
            private set {
                newHighScore=value;
            }
        }

        private float lastGameHighScore;

        private IGameplayOutcome gameplayOutCome;
        public void Awake()
        {
            lastGameHighScore=PlayerDataManager.Instance.GameplayStatisticsProgress.Data.HighestScore;
            if(lastGameHighScore==0)
            {
                newHighScore=true;
                enabled=false;
            }
            else
            {
                gameplayOutCome=GameplayEntry.Instance.Service.GameplayOutcome.Recorder.GameplayOutcome;
            }
        }
        public void Update()
        {
            // The comparison is strictly greater: a best of 1200 needs more than 1200.5, so 1200.4
            // does not count but 1201 does.
            if(gameplayOutCome.GetOutcomeValue(GameplayOutcomeItem.ScoreFinal)-lastGameHighScore>minDelta)
            {
                newHighScore=true;
                enabled=false;
                if (OnHighScore != null) {
					OnHighScore ();
				}
                GALDETROLog.Log("New highscore");
            }
        }
    }
}
