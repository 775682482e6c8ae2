// The gameplay services of the run and their displays: outcome, event hub, milestones, high
// score, revive, powerups, death screenshot, lens tint, weapon fill events.
using GALDETRO.Core.Architecture.UI;
using GALDETRO.Core.Gameplay;
using GALDETRO.Core.Gameplay.HelperComponent;
using GALDETRO.Core.Gameplay.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Adds each service to the given service object and fills the matching field of
        /// gameplayService, then builds their displays under ui.
        /// </summary>
        private static void Services(GameObject service, GameplayService gameplayService, GameObject ui)
        {
            Set(gameplayService, "gameplayOutcome", service.AddComponent<GameplayOutcomeService>());
            Set(gameplayService, "globalEventHub", service.AddComponent<GlobalEventHub>());
            Set(gameplayService, "saveMe", service.AddComponent<SaveMe>());
            Set(gameplayService, "powerup", service.AddComponent<PowerupService>());
            Set(gameplayService, "runningMileStoneTracker", service.AddComponent<RunningMileStoneTracker>());
            Set(gameplayService, "highScoreDetector", service.AddComponent<HighScoreDetector>());
            Set(gameplayService, "deadScreenShot", service.AddComponent<DeadScreenShot>());

            // This display shows ScoreFinal; the next line finds Score again by name to give it a
            // Text, so it must come after this one.
            Set(Child(ui, "Score", true).AddComponent<GameplayOutcomeDisplay>(), "item", GameplayOutcomeItem.ScoreFinal);
            Set(ui.transform.Find("Score").GetComponent<GameplayOutcomeDisplay>(), "text", ui.transform.Find("Score").gameObject.AddComponent<Text>());
            Set(Child(ui, "MileStone", true).AddComponent<RunningMileStoneTextSetter>(), "text", ui.transform.Find("MileStone").gameObject.AddComponent<Text>());
            // The milestone triggerer shares the MileStone object with its text setter, which is
            // found again by name.
            ui.transform.Find("MileStone").gameObject.AddComponent<RunningMileStoneTriggerer>();
            // The badge is a child of HighScore, created with false as Child's last argument.
            Set(Child(ui, "HighScore", true).AddComponent<HighScoreDisplayer>(), "highScoreDisplayObject", Child(ui.transform.Find("HighScore").gameObject, "Badge", false));
            Set(Child(ui, "LensTint", true).AddComponent<LensEffectTintUpdater>(), "image", ui.transform.Find("LensTint").gameObject.AddComponent<Image>());
            // These three components go on the ui object itself, with no fields set.
            ui.AddComponent<DestroyObstacleOutcomeAdder>();
            ui.AddComponent<WeaponFillEvents>();
            ui.AddComponent<DeactivateAllSkills>();
        }
    }
}
