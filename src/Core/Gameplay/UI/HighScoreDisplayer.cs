/*
 * Shows highScoreDisplayObject only if the high score detector reports a new high score at the
 * moment SetContent runs.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Architecture.UI;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.UI
{
    public class HighScoreDisplayer : ContentSetter
    {
        [SerializeField]
        private GameObject highScoreDisplayObject;

        protected override void SetContent()
        {
            highScoreDisplayObject.SetActive(MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.HighScoreDetector.NewHighScore);
        }
    }
}
