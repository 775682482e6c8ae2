/*
 * Checks gameplay services reached through Entry.Service and Entry.Model. These cover outcome
 * recording with buffs and saved statistics, milestones, high score detection, revival, powerups
 * and skills, weapon events, lens effects and the death screenshot. Each test starts from the menu
 * and loads gameplay. It then mixes direct service calls with text commands and frame steps, so
 * per-frame effects have run before the asserts. Die is shared by several tests, and Test_Enabled
 * counts OnEnable calls so the lens test can see a replayed effect get enabled again.
 */
using System.Collections.Generic;
using System.Linq;
using GALDETRO.Core;
using GALDETRO.Core.Gameplay;
using GALDETRO.Core.Gameplay.Controller;
using GALDETRO.Core.Gameplay.HelperComponent;
using GALDETRO.Core.Gameplay.Model.Player;
using GALDETRO.Core.Gameplay.RoadElement;
using GALDETRO.Core.Gameplay.Skill;
using GALDETRO.Core.PlayerData;
using GALDETRO.Test;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ServicesTests : HostTest
    {
        public ServicesTests() : base("menu")
        {
        }

        /// <summary>
        /// Read through the recorder on every access, so it always gives the outcome of the run
        /// that is loaded at that moment.
        /// </summary>
        private static IGameplayOutcome Outcome
        {
            get { return Entry.Service.GameplayOutcome.Recorder.GameplayOutcome; }
        }

        /// <summary>
        /// Only the damage kind is set; the tests expect a Deadly hit to end the run or bring up
        /// the save-me offer.
        /// </summary>
        private static void Die()
        {
            Entry.Model.Player.Health.ReceiveDamage(new DamageToPlayer { DamgeKind = DamageKindToPlayer.Deadly });
        }

        [Fact]
        public void OutcomeValuesAddUpWithBuffsAndAFinishedRunGoesIntoTheSavedStatistics()
        {
            Run("scene gameplay", "frame");
            var events = new List<string>();
            Entry.Service.GlobalEventHub.AnyEvent += events.Add;
            // A 0.5 ObstacleDestroyScore buff and a chance of 1 to double it mean the one
            // destroyed obstacle is always doubled. The event hub must therefore report only
            // DestroyObstaclesDouble.
            Entry.Model.BuffCollection.AddBuff(BuffProperty.ObstacleDestroyScore, 0.5f, false);
            Entry.Model.BuffCollection.AddBuff(BuffProperty.ChanceToDoubleObstacleDestroyScore, 1, false);
            Run("call GameplayEntry/UI DestroyObstacleOutcomeAdder Add", "add Gears GameplayOutcomeValueAdder", "set Gears GameplayOutcomeValueAdder rawItemValues new",
                "set Gears GameplayOutcomeValueAdder rawItemValues.0.rawValue 10", "call Gears GameplayOutcomeValueAdder AddValue", "frame 60", "call GameplayEntry/UI/Score GameplayOutcomeDisplay Refresh");

            // The score of 300 comes from that single buffed and doubled destroy, and the gears
            // adder contributes exactly its raw value of 10.
            Assert.Equal(300, Outcome.GetOutcomeValue(GameplayOutcomeItem.ScoreFinal));
            Assert.Equal(1, Outcome.GetOutcomeValue(GameplayOutcomeItem.EnemyDestroyed));
            Assert.Equal(10, Outcome.GetOutcomeValue(GameplayOutcomeItem.GearsFinalCollected));
            Assert.Equal(new[] { "DestroyObstaclesDouble" }, events);
            Assert.Equal("300", Run("show GameplayEntry/UI/Score Text text").Trim());
            var distance = Outcome.GetOutcomeValue(GameplayOutcomeItem.DistanceRun);
            // Distance after 60 frames is only checked against a range, since the exact value
            // depends on frame timing.
            Assert.InRange(distance, 11.9f, 12.3f);

            Die();
            Run("frame 10");
            // After death the distance must not grow over 10 frames.
            Assert.Equal(distance, Outcome.GetOutcomeValue(GameplayOutcomeItem.DistanceRun));
            // DispatchOver ends the run, and the restart shows that the score of 300, one game and
            // 10 gears were written to the statistics.
            Entry.Controller.GameplayWorkflow.DispatchOver();
            Restart("empty");
            var statistics = PlayerDataManager.Instance.GameplayStatisticsProgress.Data;
            Assert.Equal(300, statistics.HighestScore);
            Assert.Equal(1, statistics.TotalGamePlayed);
            Assert.Equal(10, statistics.TotalGears);
        }

        [Fact]
        public void OutcomeReachesTheQuestsAndIsSavedWhenTheRunEnds()
        {
            Run("scene gameplay", "frame");
            // 40 gears recorded during the run must reach CollectGears when the game returns to
            // the menu. The value must still read 40 after a restart, so it is saved when the run
            // ends.
            Entry.Service.GameplayOutcome.Recorder.AddValue(GameplayOutcomeItem.GearsFinalCollected, 40);
            Run("scene menu");

            Restart("menu");
            Assert.Equal(40, UnityEngine.Resources.Load<QuestScriptableObject>("Quests/CollectGears").CriterionValue);
        }

        [Fact]
        public void MilestonesAreRaisedAndShownAsTheDistanceGrows()
        {
            Run("scene gameplay");
            Logged("GameplayEntry/UI/MileStone", "RunningMileStoneTriggerer", "onNewMileStone", "milestone");

            // Within 520 frames the milestone event must fire exactly once, and the text setter
            // then shows "100 m".
            Assert.Equal(new[] { "milestone" }, Lines(Run("frame 520")).Where(l => l == "milestone"));
            Run("call GameplayEntry/UI/MileStone RunningMileStoneTextSetter Refresh");
            Assert.Equal("100 m", Run("show GameplayEntry/UI/MileStone Text text").Trim());
        }

        [Fact]
        public void AScorePastTheBestIsFlaggedOnceLoggedAndShown()
        {
            // highestScore is set directly to 50, and a score of 50.4 must not yet flag a new high
            // score.
            Commands.SetMember(PlayerDataManager.Instance.GameplayStatisticsProgress.Data, "highestScore", 50f);
            Run("scene gameplay", "frame");
            Entry.Service.GameplayOutcome.Recorder.AddValue(GameplayOutcomeItem.ScoreFinal, 50.4f);
            Run("frame");
            Assert.False(Entry.Service.HighScoreDetector.NewHighScore);

            // Adding 10 more must log "New highscore" once over three frames, and the badge shows
            // after Refresh.
            Entry.Service.GameplayOutcome.Recorder.AddValue(GameplayOutcomeItem.ScoreFinal, 10);
            Assert.Equal(new[] { "New highscore" }, Lines(Run("frame 3")).Where(l => l.Contains("highscore")));
            Run("call GameplayEntry/UI/HighScore HighScoreDisplayer Refresh");
            Assert.True(Engine.Find("GameplayEntry/UI/HighScore/Badge").activeSelf);
        }

        [Fact]
        public void ReviveIsOfferedAndPaidPerRevivalOrFreeAfterAVideoUntilTheLimit()
        {
            // Character 1 is unlocked so that the revive can switch to it.
            PlayerDataManager.Instance.CharacterProgress.Data.UnlockNewObject(1, 0);
            Run("scene gameplay", "frame");
            var saveMe = Entry.Service.SaveMe;
            Die();
            Assert.True(saveMe.ShouldShowSaveMePopup());
            Assert.Equal(100, saveMe.UsingCharacterCost.Value);

            // Reviving as character 1 resumes play with that character, takes the 100 cost (400
            // gears left) and raises the next cost to 300.
            saveMe.TryRevive(1, false);
            Assert.Equal(GameplayState.Play, Entry.Controller.GameplayWorkflow.GameplayState);
            Assert.Equal(1, Entry.Model.Player.CharacterId);
            Assert.Equal(400, PlayerDataManager.Instance.FinanceProgress.Data.Gears);
            Assert.Equal(300, saveMe.UsingCharacterCost.Value);

            Run("frame 200");
            Die();
            // After the second death, marking the video as watched makes the revive free, so gears
            // stay at 400. The popup is then no longer offered, which marks the limit.
            saveMe.MarkAsWatchedVideo();
            saveMe.TryRevive(0, false);
            Assert.Equal(GameplayState.Play, Entry.Controller.GameplayWorkflow.GameplayState);
            Assert.Equal(400, PlayerDataManager.Instance.FinanceProgress.Data.Gears);
            Assert.False(saveMe.ShouldShowSaveMePopup());
        }

        [Fact]
        public void PowerupDurationsAddBuffsAndAPowerupRunIntoRunsItsSkillForItsDuration()
        {
            Run("scene gameplay");
            // A +2 Wind duration buff must make powerup 0 last 6, while powerup 4 keeps 8.
            Entry.Model.BuffCollection.AddBuff(BuffProperty.PowerupDuration_0_Wind, 2, false);
            Run("frame");
            Assert.Equal(6, Entry.Service.Powerup.GetDuration(0));
            Assert.Equal(8, Entry.Service.Powerup.GetDuration(4));

            Run("frame 90");
            // Powerup 0's skill is still asleep after 91 frames. It starts by frame 101 with 6
            // remaining and reaches Middle within 20 more frames, with remain time between 5 and
            // 6.
            Assert.Equal("Sleep", Run("show \"Powerup 0(Clone)\" SimpleSkillMonoBehavior CurrentPhase").Trim());

            Run("frame 10");
            var skill = Engine.Find("Powerup 0(Clone)").GetComponent<SimpleSkillMonoBehavior>();
            Assert.Equal(SkillPhase.Start, skill.CurrentPhase);
            Assert.Equal(6, skill.RemainTime);
            Run("frame 20");
            Assert.Equal(SkillPhase.Middle, skill.CurrentPhase);
            Assert.InRange(skill.RemainTime, 5, 6);
        }

        [Fact]
        public void SkillsRunTheirPhasesHooksAndStopEarlyWithoutLeftoverTime()
        {
            // The activator's skill with duration 1 starts at once, is in Middle after 20 frames
            // and in Sleep after 80 frames in total.
            Run("scene gameplay", "frame", "add Activator SkillActivator", "set Activator SkillActivator skillPrototype asset:Skills/SimpleSkill",
                "set Activator SkillActivator duration 1", "call Activator SkillActivator Activate");
            var skill = Entry.Service.SkillManager.GetInstantiatedSkill(Resources.Load<GameObject>("Skills/SimpleSkill").GetComponent<SkillMonoBehavior>());
            Assert.Equal(SkillPhase.Start, skill.CurrentPhase);
            Run("frame 20");
            Assert.Equal(SkillPhase.Middle, skill.CurrentPhase);
            Run("frame 60");
            Assert.Equal(SkillPhase.Sleep, skill.CurrentPhase);

            var output = Run("add Demo DemoSkillLoader", "set Demo DemoSkillLoader skill asset:Skills/DemoSkillGameObject", "menu Demo DemoSkillLoader Activate", "frame 2", "menu Demo DemoSkillLoader Deac");
            // Repeated "action" lines are collapsed by Distinct, so the hooks must log initialize,
            // first activate, the action and deactivate.
            Assert.Equal(new[] { "OnInitialize", "OnFirstActivate", "action", "OnDeactivate" }, Lines(output).Distinct());
            var demo = Entry.Service.SkillManager.GetInstantiatedSkill(Resources.Load<GameObject>("Skills/DemoSkillGameObject").GetComponent<SkillMonoBehavior>());
            // Activating with 1 after the deactivation must leave remain time at exactly 1, so no
            // time from the earlier run carries over.
            demo.Activate(1);
            Assert.Equal(1, demo.RemainTime);

            Entry.Service.SkillManager.GetInstantiatedSkill(Resources.Load<DemoSkill>("Skills/DemoSkill")).Activate(5);
            Assert.Contains("action", Run("frame 2"));
            Run("menu GameplayEntry/UI DeactivateAllSkills DeactivateALL");
            // DeactivateALL must put every instantiated skill into Sleep, including the DemoSkill
            // still running with 5 seconds left.
            Assert.All(Entry.Service.SkillManager.GetAllInstantiatedSkills(), s => Assert.Equal(SkillPhase.Sleep, s.CurrentPhase));
        }

        [Fact]
        public void WeaponFillEventsReachTheirInspectorEvents()
        {
            Run("scene gameplay");
            foreach (var kind in new[] { "Ready", "Use", "Empty" })
                Logged("GameplayEntry/UI", "WeaponFillEvents", "on" + kind, kind);
            var weapon = Entry.Model.Weapon;

            // A fill of 1 gives Ready, Use gives Use and a fill of 0 gives Empty.
            Assert.Equal("Ready", Capture(() => weapon.FillProgress = 1).Trim());
            Assert.Equal("Use", Capture(weapon.Use).Trim());
            Assert.Equal("Empty", Capture(() => weapon.FillProgress = 0).Trim());
        }

        [Fact]
        public void LensEffectsPlayRestartStopAndTintTheScreen()
        {
            Run("scene gameplay", "frame");
            var overlay = new GameObject("Flash", typeof(RectTransform));
            // The overlay carries Test_Enabled so that the played instance under LensEffects can
            // count its enables.
            overlay.AddComponent<Test_Enabled>();
            var lens = Entry.Service.LensEffect;
            lens.PlayEffect((RectTransform)overlay.transform);
            var played = Engine.Find("GameplayEntry/Service/LensEffects").transform.GetChild(0).gameObject;
            var enables = played.GetComponent<Test_Enabled>().Enables;
            // Playing the same overlay again must enable the first played instance one more time,
            // and ForceStopEffect must deactivate it.
            lens.PlayEffect((RectTransform)overlay.transform);
            Assert.Equal(enables + 1, played.GetComponent<Test_Enabled>().Enables);
            lens.ForceStopEffect((RectTransform)overlay.transform);
            Assert.False(played.activeSelf);

            Run("frame");
            // With the default lens colour the tint image stays off; it turns on once the colour
            // is set to half-transparent red.
            Assert.False(Engine.Find("GameplayEntry/UI/LensTint").GetComponent<UnityEngine.UI.Image>().enabled);
            Commands.SetMember(lens, "color", new Color(1, 0, 0, 0.5f));
            Run("frame");
            Assert.True(Engine.Find("GameplayEntry/UI/LensTint").GetComponent<UnityEngine.UI.Image>().enabled);
        }

        [Fact]
        public void DeathTakesAScreenshotForSharing()
        {
            Run("scene gameplay", "frame");
            // No share texture exists before death; Die must capture one as wide as the screen.
            Assert.Null(Entry.Service.DeadScreenShot.ShareTexture);

            Die();

            Assert.Equal(Screen.width, Entry.Service.DeadScreenShot.ShareTexture.width);
        }
    }

    /// <summary>Counts OnEnable calls of an overlay.</summary>
    public class Test_Enabled : MonoBehaviour
    {
        private int enables;

        public int Enables
        {
            get { return enables; }
        }

        /// <summary>
        /// Unity calls OnEnable on every activation, including the first one, so the count includes
        /// the initial enable.
        /// </summary>
        public void OnEnable()
        {
            enables++;
        }
    }
}
