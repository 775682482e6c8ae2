/*
 * Checks the gameplay scene through GameplayEntry. It covers load and unload events, workflow
 * states and which transitions the UI state switcher allows, and the fixed order of the six
 * per-frame update events. It also covers player movement by velocity, override and boost, and
 * damage with extra lives and death. Further tests cover roadline burning and its view, buffs, the
 * weapon and its input trigger, main input activity, and horizontal visibility against the camera.
 * Frame commands advance the scene, with 60 frames making one second of play.
 */
using System.Collections.Generic;
using GALDETRO.Core;
using GALDETRO.Core.Gameplay;
using GALDETRO.Core.Gameplay.Controller;
using GALDETRO.Core.Gameplay.Model;
using GALDETRO.Core.Gameplay.Model.Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class GameplayTests : HostTest
    {
        public GameplayTests() : base("gameplay")
        {
        }

        private static IGameplayWorkflow Workflow
        {
            get { return Entry.Controller.GameplayWorkflow; }
        }

        private static IPlayerModel Player
        {
            get { return Entry.Model.Player; }
        }

        private static void Damage(DamageKindToPlayer kind)
        {
            Player.Health.ReceiveDamage(new DamageToPlayer { DamgeKind = kind });
        }

        [Fact]
        public void RunStartsLoadedInitializedAndPlayingAndUnloadsWithTheScene()
        {
            // The handlers are attached before any frame has run, yet all four events reach them,
            // in this order.
            var events = new List<string>();
            GameplayEntry.Loaded += () => events.Add("Loaded");
            GameplayEntry.Unloaded += () => events.Add("Unloaded");
            Workflow.Initialize += () => events.Add("Initialize");
            Workflow.LateInitialize += () => events.Add("LateInitialize");

            Assert.Same(Entry, GameplayEntry.Instance);
            Assert.Equal(GameplayState.Initialize, Workflow.GameplayState);
            // A single frame moves the workflow from Initialize to Play.
            Run("frame");
            Assert.Equal(GameplayState.Play, Workflow.GameplayState);
            // Switching to the menu scene raises Unloaded and clears the static instance.
            Run("scene menu");

            Assert.Equal(new[] { "Loaded", "Initialize", "LateInitialize", "Unloaded" }, events);
            Assert.Null(GameplayEntry.Instance);
        }

        [Fact]
        public void EachFrameRaisesTheSixUpdateEventsInOrder()
        {
            var events = new List<string>();
            var update = Entry.Controller.UpdateWorkflow;
            update.OnApplyView += () => events.Add("ApplyView");
            update.OnUpdatePositionFollow += () => events.Add("PositionFollow");
            update.OnUpdateViewModel += () => events.Add("ViewModel");
            update.OnUpdateActionCameraModel += () => events.Add("ActionCamera");
            update.OnUpdatePlayerModel += () => events.Add("PlayerModel");
            update.OnUpdateActionTimeModel += () => events.Add("ActionTime");

            // Two frames raise the six events twice, each time starting with the action time
            // update and ending with applying the view.
            Run("frame 2");

            var frame = new[] { "ActionTime", "PlayerModel", "ActionCamera", "ViewModel", "PositionFollow", "ApplyView" };
            // The expected list is the one-frame order followed by the same order again.
            Assert.Equal(new List<string>(frame) { frame[0], frame[1], frame[2], frame[3], frame[4], frame[5] }, events);
        }

        [Fact]
        public void PlayerRunsByVelocityOrOverrideVelocityPlusBoost()
        {
            // At 6 units per second, 60 frames move the foot point exactly 6, and the player's
            // transform sits on the foot point.
            Run("frame", "set GameplayEntry/Player PlayerModel location.velocity 6,0");
            var start = Player.Location.FootPoint.x;
            Run("frame 60");
            Assert.Equal(start + 6f, Player.Location.FootPoint.x, 3);
            Assert.Equal(Player.Location.FootPoint, Engine.Find("GameplayEntry/Player").transform.position);

            // The override replaces 6,0 with 2,0 and the boost adds 1,1. The next second therefore
            // covers 3 more on x, reaching start plus 9, and rises 1 on y.
            Run("add Override PlayerVelocityOverride", "set Override PlayerVelocityOverride overrideVelocity 2,0", "call Override PlayerVelocityOverride Override",
                "add Boost PlayerVelocityBooster", "set Boost PlayerVelocityBooster boostVelocity 1,1", "call Boost PlayerVelocityBooster ApplyBoost", "frame 60");
            Assert.Equal(start + 9f, Player.Location.FootPoint.x, 3);
            Assert.Equal(1f, Player.Location.FootPoint.y, 3);
        }

        [Fact]
        public void DamageIsAcceptedOrRefusedAndAnExtraLifeTakesThePlaceOfDeath()
        {
            Run("frame");
            var events = new List<string>();
            Player.Health.PlayerReceivedDamage += d => events.Add("received " + d.DamgeKind);
            Player.Health.PlayerAcceptedDamage += d => events.Add("accepted");
            Player.Health.PlayerRefusedDamage += d => events.Add("refused");
            Player.Health.PlayerLosesExtraLive += () => events.Add("extra life lost");
            // With one extra life, the first deadly hit costs that life instead of killing.
            Player.Health.ExtraLives = 1;

            Damage(DamageKindToPlayer.KnockBack);
            Damage(DamageKindToPlayer.Deadly);
            Assert.True(Player.Health.Alive);
            Assert.Equal(GameplayState.Play, Workflow.GameplayState);
            // Knockback was accepted at no cost. The second deadly hit kills, and the third, aimed
            // at a dead player, is refused.
            Damage(DamageKindToPlayer.Deadly);
            Damage(DamageKindToPlayer.Deadly);

            Assert.Equal(new[] { "received KnockBack", "accepted", "received Deadly", "accepted", "extra life lost", "received Deadly", "accepted", "received Deadly", "refused" }, events);
            Assert.False(Player.Health.Alive);
            Assert.Equal(GameplayState.Die, Workflow.GameplayState);
            Assert.Equal(PlayerMovementState.DieFall, Player.Location.MovementState);
            // While dead the player stays in place for 30 frames. Resurrecting returns to running
            // and movement resumes.
            var x = Player.Location.FootPoint.x;
            Run("frame 30");
            Assert.Equal(x, Player.Location.FootPoint.x);
            Run("call GameplayEntry/UI GameplayStateSwitcher SwitchToResurrect", "frame 30");
            Assert.Equal(PlayerMovementState.Run, Player.Location.MovementState);
            Assert.True(Player.Location.FootPoint.x > x);
        }

        [Fact]
        public void StateSwitcherGoesOverResurrectsQuitsAndReplaysOnlyFromAllowedStates()
        {
            Run("frame");
            // From Play, neither Over nor Resume can be dispatched, and a resurrect request is
            // ignored.
            Assert.False(Workflow.DispatchOver());
            Assert.False(Workflow.DispatchResume());
            Run("call GameplayEntry/UI GameplayStateSwitcher SwitchToResurrect");
            Assert.Equal(GameplayState.Play, Workflow.GameplayState);

            Damage(DamageKindToPlayer.Deadly);
            // Without extra lives, one deadly hit kills. Resurrect restores Play and life and
            // grants 4 s of damage resistance.
            Run("call GameplayEntry/UI GameplayStateSwitcher SwitchToResurrect");
            Assert.Equal(GameplayState.Play, Workflow.GameplayState);
            Assert.True(Player.Health.Alive);
            Assert.Equal(4f, Player.Health.DamageResistanceTime);
            // 241 frames is just past the 240 that 4 s takes, so the resistance has ended and the
            // next deadly hit lands, which lets game over follow.
            Run("frame 241");
            Damage(DamageKindToPlayer.Deadly);
            Run("call GameplayEntry/UI GameplayStateSwitcher SwitchToGameOver");
            Assert.Equal(GameplayState.Over, Workflow.GameplayState);

            var first = Entry;
            // Replay loads a new GameplayEntry that reaches Play after one frame.
            Run("call GameplayEntry/UI GameplayStateSwitcher SwitchToReplay", "frame");
            Assert.NotSame(first, Entry);
            Assert.Equal(GameplayState.Play, Workflow.GameplayState);

            // Pause is accepted from Play. Quit then removes the gameplay scene while the
            // application entry remains.
            Assert.True(Workflow.DispatchPause());
            Run("call GameplayEntry/UI GameplayStateSwitcher SwitchToQuit", "frame");
            Assert.Null(Engine.Find("GameplayEntry"));
            Assert.NotNull(ApplicationEntry.Instance);
        }

        [Fact]
        public void RoadlineBurnsHoldsAndRestoresAndItsAppearanceFollowsThePlayer()
        {
            Run("frame");
            var levels = new List<SafetyLevel>();
            Entry.Model.Roadline.SafetyLevelChanged += levels.Add;

            // After 150 frames the burn has reached deadly, a safe distance of -1. A second burn
            // over 170 more frames keeps it there.
            Run("menu GameplayEntry/Controller RoadlineController Test Burn to deadly", "frame 150");
            Assert.Equal(-1f, Entry.Model.Roadline.SafeDistance);
            Run("menu GameplayEntry/Controller RoadlineController Test Burn to deadly", "frame 170");
            Assert.Equal(-1f, Entry.Model.Roadline.SafeDistance);
            // Left alone for 420 frames, the safe distance is restored to 10. The listener saw
            // exactly four changes: down through Dangerous to Deadly, then back through Dangerous
            // to Safe.
            Run("frame 420");
            Assert.Equal(10f, Entry.Model.Roadline.SafeDistance);
            Assert.Equal(new[] { SafetyLevel.Dangerous, SafetyLevel.Deadly, SafetyLevel.Dangerous, SafetyLevel.Safe }, levels);

            Run("frame");
            // The roadline view is placed 10 units, the restored safe distance, behind the foot
            // point, plus 0.5.
            Assert.Equal(Player.Location.FootPoint.x - 10 + 0.5f, Engine.Find("GameplayEntry/View/Roadline").transform.position.x, 3);
            // The visibility switcher hides the roadline view.
            Run("call GameplayEntry/UI RoadlineVisibilitySwitcher SwitchVisibility", "frame");
            Assert.False(Engine.Find("GameplayEntry/View/Roadline").activeSelf);
        }

        [Fact]
        public void BuffsAddUpPerPropertyAndExtraLivesReachTheHealth()
        {
            // The two AddBuff presses account for the 0.4 chance to double the obstacle destroy
            // score.
            Run("add Buff TestObstacleDestroyScore", "menu Buff TestObstacleDestroyScore AddBuff", "menu Buff TestObstacleDestroyScore AddBuff");
            var buffs = Entry.Model.BuffCollection;
            // An ExtraLives buff of 2 reaches the player's health as two extra lives.
            buffs.AddBuff(BuffProperty.ExtraLives, 2, false);
            // 0.5 added without the flag and then 0.5 with it leaves the obstacle destroy score at
            // 0.
            buffs.AddBuff(BuffProperty.ObstacleDestroyScore, 0.5f, false);
            buffs.AddBuff(BuffProperty.ObstacleDestroyScore, 0.5f, true);

            Assert.Equal(0.4f, buffs.GetBuffValue(BuffProperty.ChanceToDoubleObstacleDestroyScore), 4);
            Assert.Equal(0f, buffs.GetBuffValue(BuffProperty.ObstacleDestroyScore));
            Assert.Equal(2, Player.Health.ExtraLives);
        }

        [Fact]
        public void WeaponFillsAndTheAbilityPressDispatchesTheWeaponEvent()
        {
            var weapon = Entry.Model.Weapon;
            var events = new List<string>();
            weapon.OnReady += () => events.Add("ready");
            weapon.OnUse += () => events.Add("use");
            // A fill of 1.5, past full, makes the weapon ready and raises OnReady before Use
            // raises OnUse.
            weapon.FillProgress = 1.5f;
            Assert.True(weapon.ReadyToUse);
            weapon.Use();
            Assert.Equal(new[] { "ready", "use" }, events);

            Logged("GameplayEntry/UI", "WeaponTriggerer", "onWeaponTriggered", "fire");
            // After the Logged call, only an Ability Down change prints fire. Ability Hold and Up
            // Down print nothing.
            Assert.Equal("fire", Run("call GameplayEntry/Model MainInputModel DispatchStateChange Ability Down").Trim());
            Assert.Equal("", Run("call GameplayEntry/Model MainInputModel DispatchStateChange Ability Hold", "call GameplayEntry/Model MainInputModel DispatchStateChange Up Down"));
        }

        [Fact]
        public void InputChangesReachListenersUnlessTheInputIsOff()
        {
            var input = Entry.Model.MainInput;
            var events = new List<string>();
            input.StateChanged += (i, s) => events.Add(i + " " + s);
            input.ActiveStateChanged += (i, a) => events.Add(i + " active " + a);

            // Up turning Down while active is reported, and so is the first deactivation but not
            // the repeated one. Release on the inactive Up reaches no listener, and Down keeps its
            // default active state.
            input.DispatchStateChange(MainInput.Up, InputState.Down);
            input.SetActiveState(MainInput.Up, false);
            input.SetActiveState(MainInput.Up, false);
            input.DispatchStateChange(MainInput.Up, InputState.Release);

            Assert.False(input.GetActiveState(MainInput.Up));
            Assert.True(input.GetActiveState(MainInput.Down));
            Assert.Equal(new[] { "Up Down", "Up active False" }, events);
        }

        [Fact]
        public void SpansAreLeftOfInsideOrRightOfTheCameraView()
        {
            var visibility = Entry.Model.HorizontalVisibility;
            // With the camera at x 10, a span ending at 1 is fully left and one reaching 2 already
            // overlaps. A span starting at 18 still overlaps and one starting at 19 is fully
            // right.
            Run("set GameplayEntry/Camera Transform position 10,0");

            Assert.Equal(HorizontalVisibilityState.CompleteLeft, visibility.GetState(-5, 1));
            Assert.Equal(HorizontalVisibilityState.Middle, visibility.GetState(0, 2));
            Assert.Equal(HorizontalVisibilityState.Middle, visibility.GetState(18, 30));
            Assert.Equal(HorizontalVisibilityState.CompleteRight, visibility.GetState(19, 30));
        }
    }
}
