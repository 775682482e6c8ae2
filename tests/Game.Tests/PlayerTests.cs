/*
 * Drives the player in the gameplay scene one engine step at a time. It checks movement states,
 * foot height, animation triggers, quests, the mount, boosters, attachments and health events. The
 * constructor builds the host on gameplay and runs Start, which steps one frame before subscribing
 * to Location.MovementStateChanged, so each test records the transitions it causes as "Old>New".
 * Press dispatches a Down input on MainInputModel. Frames steps the engine directly and returns
 * the highest foot height seen. Trigger reads and resets an Animator trigger, so each check sees
 * only triggers set since the last read.
 */
using System.Collections.Generic;
using System.Linq;
using GALDETRO.Core;
using GALDETRO.Core.Gameplay;
using GALDETRO.Core.Gameplay.Controller;
using GALDETRO.Core.Gameplay.Model;
using GALDETRO.Core.Gameplay.Model.Player;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PlayerTests : HostTest
    {
        /// <summary>
        /// Filled by Start's handler and compared by the tests, either whole or after skipping
        /// earlier entries.
        /// </summary>
        private readonly List<string> changes = new List<string>();

        public PlayerTests() : base("gameplay")
        {
            Start();
        }

        private static IPlayerLocation Location
        {
            get { return Entry.Model.Player.Location; }
        }

        /// <summary>Runs the first frame and records each movement state change as "Old>New".</summary>
        private void Start()
        {
            // Subscribing after the first frame keeps transitions made while the scene starts out
            // of the list.
            Run("frame");
            changes.Clear();
            Location.MovementStateChanged += (o, n) => changes.Add(o + ">" + n);
        }

        private string Press(string input)
        {
            // The input is a direction such as Up or Down, and the command's output is returned.
            return Run("call GameplayEntry/Model MainInputModel DispatchStateChange " + input + " Down");
        }

        /// <summary>Runs frames and returns the highest foot point height seen.</summary>
        private static float Frames(int count)
        {
            // Starts at float.MinValue, so the first sample always wins, even when the feet are
            // below zero as after a flip.
            var top = float.MinValue;
            for (var i = 0; i < count; i++)
            {
                Engine.Step();
                // Sampled after each Step, so the height before the first step is not counted.
                top = Mathf.Max(top, Location.FootPoint.y);
            }
            return top;
        }

        private static string Trigger(string name)
        {
            var animator = Engine.Find("GameplayEntry/Player").GetComponent<Animator>();
            // GetBool reads whether the trigger is set, and resetting it keeps a later read from
            // seeing the same trigger again. An unset trigger gives "-".
            var set = animator.GetBool(name);
            animator.ResetTrigger(name);
            return set ? name : "-";
        }

        [Fact]
        public void JumpDoubleJumpFallAndLandRaiseTheFootPointAndBringItBackToTheRoadline()
        {
            Press("Up");
            // A single jump peaks between 1.5 and 1.7 within 10 frames. The second Up gives
            // DoubleJump, the third adds no further jump transition, and 60 frames cover the fall
            // and the landing.
            var jumpTop = Frames(10);
            Press("Up");
            Press("Up");
            var top = Frames(60);

            Assert.Equal(new[] { "Run>Jump", "Jump>DoubleJump", "DoubleJump>Fall", "Fall>Run" }, changes);
            Assert.InRange(jumpTop, 1.5f, 1.7f);
            // The double jump reaches between 3 and 3.5. Landing leaves both the foot height and
            // the vertical velocity at exactly 0.
            Assert.InRange(top, 3, 3.5f);
            Assert.Equal(0, Location.FootPoint.y);
            Assert.Equal(0, Location.Velocity.y);
        }

        [Fact]
        public void DownDivesFromTheAirOnlyAndFlipTurnsThePlayerOverSoItJumpsDownward()
        {
            // Down while running records nothing. Only Down after a jump gives Dive, and the dive
            // lands within 8 frames.
            Press("Down");
            Press("Up");
            Frames(10);
            Press("Down");
            Frames(8);
            Assert.Equal(new[] { "Run>Jump", "Jump>Dive", "Dive>Run" }, changes);

            // After 17 frames the state is Flip but Flipped is still false. Two more frames
            // complete the turn and put the state machine back in Run.
            Run("add Switch PlayerSwitchToState", "set Switch PlayerSwitchToState targetState Flip", "call Switch PlayerSwitchToState Switch", "frame 17");
            Assert.Equal(PlayerMovementState.Flip, Location.MovementState);
            Assert.False(Location.Flipped);
            Run("frame 2");
            Assert.True(Location.Flipped);
            Assert.Equal(PlayerMovementState.Run, Entry.Controller.Player.MovementStateMachine.CurrentState);
            // Stop has no controller, so switching to it only logs this warning.
            Assert.Equal("Warning: No controller for the movement state Stop", Run("set Switch PlayerSwitchToState targetState Stop", "call Switch PlayerSwitchToState Switch").Trim());

            Press("Up");
            Frames(10);
            // Once flipped, a jump goes below the roadline and peaks between -1.7 and -1.5.
            // Skip(4) passes over the three earlier transitions and Run>Flip.
            Assert.InRange(Location.FootPoint.y, -1.7f, -1.5f);
            Frames(50);
            Assert.Equal(new[] { "Flip>Run", "Run>Jump", "Jump>Fall", "Fall>Run" }, changes.Skip(4));
            Assert.Equal(0, Location.FootPoint.y);
        }

        [Fact]
        public void DeadlyRoadlineKillsThePlayerAndTheRunAndResurrectionRunsAgain()
        {
            // At speed 6, the RoadlineController test menu item makes the roadline deadly, and the
            // player dies within 140 frames.
            Run("set GameplayEntry/Player PlayerModel location.velocity 6,0", "menu GameplayEntry/Controller RoadlineController Test Burn to deadly", "frame 140");

            Assert.Equal(new[] { "Run>DieFall" }, changes);
            Assert.Equal(GameplayState.Die, Entry.Controller.GameplayWorkflow.GameplayState);
            // The speed at death keeps 6 while horizontal velocity drops to 0. Resurrection later
            // restores the velocity as (6,0,0).
            Assert.Equal(6, Location.SpeedXAtDeath);
            Assert.Equal(0, Location.Velocity.x);
            Assert.True(Location.FootPoint.y < 0);
            // Up while dead adds no transition, as the next check of the list shows.
            Press("Up");

            Run("call GameplayEntry/UI GameplayStateSwitcher SwitchToResurrect");
            Assert.Equal(new[] { "Run>DieFall", "DieFall>Run" }, changes);
            Assert.Equal(new Vector3(6, 0, 0), Location.Velocity);
            Assert.Equal(0, Location.FootPoint.y);
        }

        [Fact]
        public void StateChangesAndKnockBacksSetTheTriggersTheAnimationControllerNames()
        {
            Press("Up");
            Assert.Equal("Jump", Trigger("Jump"));
            Frames(60);
            // Frames(60) covers both the fall and the landing, so Fall and Run are both set.
            Assert.Equal(new[] { "Fall", "Run" }, new[] { Trigger("Fall"), Trigger("Run") });
            Press("Up");
            Press("Up");
            Press("Down");
            // After the double jump, the Down press is checked as the Fall trigger.
            Assert.Equal(new[] { "DoubleJump", "Fall" }, new[] { Trigger("DoubleJump"), Trigger("Fall") });

            // KnockBack damage sets the Hit trigger.
            Entry.Model.Player.Health.ReceiveDamage(new DamageToPlayer { DamgeKind = DamageKindToPlayer.KnockBack });
            Assert.Equal("Hit", Trigger("Hit"));
            Entry.Controller.Player.MovementStateMachine.SetState(PlayerMovementState.Flip);
            // Deadly damage while in Flip sets FlipDown and leaves Hit unset.
            Entry.Model.Player.Health.ReceiveDamage(new DamageToPlayer { DamgeKind = DamageKindToPlayer.Deadly });
            Assert.Equal(new[] { "FlipDown", "-" }, new[] { Trigger("FlipDown"), Trigger("Hit") });
        }

        [Fact]
        public void JumpsDivesAndResurrectionsCountTowardTheirQuests()
        {
            Press("Up");
            Press("Up");
            Press("Down");
            Frames(10);
            Press("Up");
            Entry.Model.Player.Health.ReceiveDamage(new DamageToPlayer { DamgeKind = DamageKindToPlayer.Deadly });
            Run("call GameplayEntry/UI GameplayStateSwitcher SwitchToResurrect");

            // Quest entries 5, 6 and 7 are read through show commands and are expected to be 2, 1
            // and 1 after the inputs, the death and the resurrection above.
            Assert.Equal(new[] { "2", "1", "1" }, new[] { 5, 6, 7 }.Select(i => Run("show ApplicationEntry/Quests QuestList quests." + i + ".CriterionValue").Trim()));
        }

        [Fact]
        public void SummonedMountCarriesThePlayerToTheBonusSceneAndExitDropsItBack()
        {
            var steps = new List<MountState> { Entry.Model.Mount.State };
            // Records a mount state only when it differs from the last one at view-application
            // time, so a state lasting several frames counts once.
            Entry.Controller.UpdateWorkflow.OnApplyView += () =>
            {
                if (steps.Last() != Entry.Model.Mount.State)
                    steps.Add(Entry.Model.Mount.State);
            };
            // Exit while the mount sleeps adds no step. Summon then carries the player, after 90
            // frames, to foot height 2 and x between 8.8 and 9.1.
            Run("set GameplayEntry/Player PlayerModel location.velocity 6,0", "call GameplayEntry/Controller/Mount MountController Exit",
                "call GameplayEntry/Controller/Mount MountController Summon", "frame 90");
            Assert.Equal(new[] { "Run>Mount" }, changes);
            Assert.Equal(2, Location.FootPoint.y);
            Assert.InRange(Location.FootPoint.x, 8.8f, 9.1f);

            // A second Summon adds no step. Exit brings the mount back and drops the player, who
            // falls to the roadline.
            Run("call GameplayEntry/Controller/Mount MountController Summon", "call GameplayEntry/Controller/Mount MountController Exit", "frame 60");
            Assert.Equal(new[] { MountState.Sleep, MountState.Summon, MountState.MoveToBonusScene, MountState.InBonusScene, MountState.MoveBackToGame, MountState.Exit }, steps);
            Assert.Equal(new[] { "Run>Mount", "Mount>Fall", "Fall>Run" }, changes);
            Assert.Equal(0, Location.FootPoint.y);
        }

        [Fact]
        public void BoostersAddTheirPhasesToTheRunSpeedThatTheCapeFollows()
        {
            // Cape is built inactive so CapeStablizer's references are set before it activates. At
            // zero speed the trail time is 5 and the oscillator period 0.3.
            Run("set GameplayEntry/Player PlayerModel location.velocity 0,0", "add Cape Transform", "active Cape false", "add Cape TrailRenderer", "add Cape GeneralOscillator",
                "add Cape CapeStablizer", "set Cape CapeStablizer trailRenderer @Cape", "set Cape CapeStablizer generalOscillator @Cape", "active Cape true", "frame");
            Assert.Equal(new[] { "5", "0.3" }, Lines(Run("show Cape TrailRenderer time", "show Cape GeneralOscillator PeriodDuration")));

            Run("set GameplayEntry/Player PlayerModel location.velocity 6,0", "add Boost PlayerVelocityBooster", "set Boost PlayerVelocityBooster boostVelocity 4,0",
                "call Boost PlayerVelocityBooster ApplyBoost", "frame");
            // Speed 6 plus a boost of 4 drops the trail time to 0.3. Cancelling leaves speed 6,
            // with 0.5 and 0.4.
            Assert.Equal(new[] { "0.3", "0.3" }, Lines(Run("show Cape TrailRenderer time", "show Cape GeneralOscillator PeriodDuration")));
            Run("call Boost PlayerVelocityBooster CancelBoost", "frame");
            Assert.Equal(new[] { "0.5", "0.4" }, Lines(Run("show Cape TrailRenderer time", "show Cape GeneralOscillator PeriodDuration")));

            Run("add Phases PlayerVelocityThreePhaseBooster", "set Phases PlayerVelocityThreePhaseBooster openPhaseDuration 0.5", "set Phases PlayerVelocityThreePhaseBooster closePhaseDuration 0.5");
            var phases = Engine.Find("Phases").GetComponent<GALDETRO.Core.Gameplay.HelperComponent.PlayerVelocityThreePhaseBooster>();
            // The curves are set by reflection: a ramp on x from 0 to 4, a flat 4, and a ramp back
            // to 0.
            Commands.SetMember(phases, "openPhaseBoost", GALDETRO.Core.Gameplay.HelperComponent.Vector3AnimationCurve.Linear(0, Vector3.zero, 1, new Vector3(4, 0, 0)));
            Commands.SetMember(phases, "loopPhaseBoost", GALDETRO.Core.Gameplay.HelperComponent.Vector3AnimationCurve.Linear(0, new Vector3(4, 0, 0), 1, new Vector3(4, 0, 0)));
            Commands.SetMember(phases, "closePhaseBoost", GALDETRO.Core.Gameplay.HelperComponent.Vector3AnimationCurve.Linear(0, new Vector3(4, 0, 0), 1, Vector3.zero));
            var x = Location.FootPoint.x;
            Run("menu Phases PlayerVelocityThreePhaseBooster Apply", "frame 31");
            // Base speed 6 over 31 frames of 1/60 s gives 3.1. The 0.5 s open ramp from 0 to 4
            // covers 1 more, and the sum is compared to one decimal place.
            Assert.Equal(6 * 31 / 60f + 1, Location.FootPoint.x - x, 1);
            Assert.Equal("0.3", Run("show Cape TrailRenderer time").Trim());
            // After cancelling and 32 more frames, the close phase has ended, the booster is in
            // Sleep and the trail time is back to 0.5.
            Run("menu Phases PlayerVelocityThreePhaseBooster Cancel", "frame 32");
            Assert.Equal("Sleep", Run("show Phases PlayerVelocityThreePhaseBooster currentPhase").Trim());
            Assert.Equal("0.5", Run("show Cape TrailRenderer time").Trim());
        }

        [Fact]
        public void CapeAndWeaponGoToTheirSlotsAndHideWithThePlayer()
        {
            // Each attachment is built inactive and given a position setter pointing at itself
            // with offset (1,2), then activated. The setter moves it under the player's slot at
            // that local position.
            foreach (var (name, setter) in new[] { ("Cape", "CapePositionSetter capeRootPosition"), ("Weapon", "WeaponPositionSetter weaponRootPosition") })
            {
                var type = setter.Split(' ')[0];
                Run("add " + name + " Transform", "active " + name + " false", "add " + name + " " + type, "set " + name + " " + setter + " @" + name,
                    "set " + name + " " + type + " offset 1,2", "add " + name + " HideWithPlayer", "active " + name + " true");
            }
            Assert.NotNull(Engine.Find("GameplayEntry/Player/CapeSlot/Cape"));
            Assert.Equal("1,2,0", Run("show GameplayEntry/Player/WeaponSlot/Weapon Transform localPosition").Trim());

            // SwitchVisibility hides the HideWithPlayer objects along with the player, and
            // SetVisible shows them again.
            Run("add Visibility PlayerVisibilityController", "call Visibility PlayerVisibilityController SwitchVisibility");
            Assert.False(Engine.Find("GameplayEntry/Player/CapeSlot/Cape").activeSelf);
            Run("call Visibility PlayerVisibilityController SetVisible");
            Assert.True(Engine.Find("GameplayEntry/Player/WeaponSlot/Weapon").activeSelf);
        }

        [Fact]
        public void HealthEventsReachTheInspectorEventsOfTheirKind()
        {
            Run("add Events PlayerHealthEvents", "add Events PlayerReceivedDamageTriggerer");
            // Each inspector event is registered through Logged under its own field name, so
            // Capture shows which events fire and in what order.
            foreach (var field in new[] { "PlayerHealthEvents onPlayerReceivedDamage", "PlayerHealthEvents onPlayerRefusedDamage", "PlayerHealthEvents onPlayerAcceptedDamage",
                "PlayerHealthEvents onPlayerLosesExtraLive", "PlayerReceivedDamageTriggerer onAllDamage", "PlayerReceivedDamageTriggerer onKnockBackDamage", "PlayerReceivedDamageTriggerer onDeadlyDamage" })
            {
                var parts = field.Split(' ');
                Logged("Events", parts[0], parts[1], parts[1]);
            }
            var health = Entry.Model.Player.Health;
            // One extra life lets deadly damage be accepted and raise onPlayerLosesExtraLive.
            // Resistance time then makes the next deadly hit refused, with no kind-specific event.
            health.ExtraLives = 1;
            string Fired(DamageKindToPlayer kind) => string.Join(" ", Lines(Capture(() => health.ReceiveDamage(new DamageToPlayer { DamgeKind = kind }))));

            Assert.Equal("onPlayerReceivedDamage onPlayerAcceptedDamage onAllDamage onKnockBackDamage", Fired(DamageKindToPlayer.KnockBack));
            Assert.Equal("onPlayerReceivedDamage onPlayerAcceptedDamage onAllDamage onDeadlyDamage onPlayerLosesExtraLive", Fired(DamageKindToPlayer.Deadly));
            health.AddDamageResistanceTime(1);
            Assert.Equal("onPlayerReceivedDamage onPlayerRefusedDamage", Fired(DamageKindToPlayer.Deadly));
        }

        [Fact]
        public void PetPlaysItsSpecialAnimationOnceThenLoopsItsNormalOne()
        {
            Run("menu GameplayEntry/Player/Pet PetAnimationController TriggerSpecialAnimation", "menu GameplayEntry/Player/Pet PetAnimationController TriggerSpecialAnimation");

            var queue = Engine.Find("GameplayEntry/Player/Pet").GetComponent<Spine.Unity.SkeletonAnimation>().state.QueuedOn(0);
            // The first queued track is the special animation, without looping, followed once by
            // the looping bay track, even though the special animation was triggered twice.
            Assert.Equal(new[] { "nghich ngom False", "bay True" }, queue.Select(t => t.AnimationName + " " + t.Loop));
        }
    }
}
