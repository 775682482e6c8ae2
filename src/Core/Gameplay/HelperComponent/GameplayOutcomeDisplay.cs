/*
 * Shows one chosen outcome value from the gameplay outcome recorder as text, caching the outcome
 * object at initialization and reading it again each time content is set.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Architecture.UI;
using GALDETRO.Core.Gameplay;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class GameplayOutcomeDisplay : TextContentSetter
    {
        [SerializeField]
        private GameplayOutcomeItem item;
        private IGameplayOutcome outcome;
        protected override void OnInitialize ()
        {
            outcome=GameplayEntry.Instance.Service.GameplayOutcome.Recorder.GameplayOutcome;
        }
        protected override void SetContent ()
        {
            // The cast to int truncates toward zero, so 12.9 shows as 12.
            Text.text=((int) (outcome.GetOutcomeValue(item))).ToString();
        }
    }
}
