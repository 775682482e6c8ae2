/*
 * Drives the gameplay scene through host commands to check the action camera. The scene camera
 * trails the player with a horizontal lead that flips with the player. Timed, persistent and
 * three-phase effects push the final camera state away from the stable one. A temporary stable
 * controller can replace the default following, and time scale and pause respond to effects and UI
 * calls. The constructor gives the player a run of 6 units per second and advances 30 frames, so
 * each test starts mid-run. Offset subtracts the stable state from the final state, so it reads
 * zero while no effect changes that value.
 */
using System.Collections.Generic;
using GALDETRO.Core.Gameplay;
using GALDETRO.Core.Gameplay.Controller;
using GALDETRO.Core.Gameplay.Model.ActionCamera;
using GALDETRO.Core.Gameplay.Model.Player;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CameraTests : HostTest
    {
        public CameraTests() : base("gameplay")
        {
            // Other tests show 60 frames moving the foot point 6 units at this velocity, so one
            // frame stands for 1/60 s; the frame counts below rest on that.
            Run("set GameplayEntry/Player PlayerModel location.velocity 6,0", "frame 30");
        }

        private static IActionCameraModel ActionCamera
        {
            get { return Entry.Model.ActionCamera; }
        }

        /// <summary>
        /// For example, a final width of 7 over a stable width of 5 gives 2, and a negative result
        /// means the effect shrinks the value.
        /// </summary>
        private static float Offset(System.Func<CameraState, float> value)
        {
            return value(ActionCamera.FinalState) - value(ActionCamera.StableState);
        }

        private static Camera SceneCamera
        {
            get { return Engine.Find("GameplayEntry/Camera").GetComponent<Camera>(); }
        }

        [Fact]
        public void CameraFollowsTheRunningJumpingAndFlippingPlayer()
        {
            var location = Entry.Model.Player.Location;
            // Facing forward, the camera leads the foot point by 4 units on x. Z stays at -10 and
            // the orthographic size at 4.5.
            Assert.Equal(location.FootPoint.x + 4, SceneCamera.transform.position.x, 3);
            Assert.Equal(-10, SceneCamera.transform.position.z);
            Assert.Equal(4.5f, SceneCamera.orthographicSize, 3);

            // The foot point is raised to y 4 and given 60 frames. The camera's y is then only
            // required to match within one decimal.
            location.FootPoint = new Vector3(location.FootPoint.x, 4, 0);
            Run("frame 60");
            Assert.Equal(4, SceneCamera.transform.position.y, 1);

            // Flipping the player moves the 4 unit lead to the other side, so 30 frames later the
            // camera sits at foot x minus 4.
            location.Flipped = true;
            Run("frame 30");
            Assert.Equal(location.FootPoint.x - 4, SceneCamera.transform.position.x, 3);
        }

        [Fact]
        public void TimedEffectsChangeTheFinalStateForTheirDuration()
        {
            // A duration of 0.5 s spans 30 frames. With a constant x translation curve of 1, the
            // final state sits 1 unit right of the stable one while the effect runs.
            Run("add Effect ActionCameraEffect", "set Effect ActionCameraEffect duration 0.5");
            Commands.SetMember(Engine.Find("Effect").GetComponent<GALDETRO.Core.Gameplay.HelperComponent.ActionCameraEffect>(), "xTranslationCurve", AnimationCurve.Linear(0, 1, 1, 1));
            // A vibrator shake starts together with the effect, so after 5 frames the offset is
            // not the plain 1. By frame 20 the shake has ended and only the effect's 1 remains.
            Run("menu Effect ActionCameraEffect Apply", "add Shake CameraVibrator", "call Shake CameraVibrator Vibrate", "frame 5");
            Assert.NotEqual(1, Offset(s => s.Position.x), 3);
            Run("frame 15");
            Assert.Equal(1, Offset(s => s.Position.x), 3);

            // At frame 35 the 30 frame effect is over. The offset is back to zero and the scene
            // camera rests on the stable position.
            Run("frame 15");
            Assert.Equal(0, Offset(s => s.Position.x), 3);
            Assert.Equal(SceneCamera.transform.position.x, ActionCamera.StableState.Position.x, 3);
        }

        [Fact]
        public void PersistentAndThreePhaseOffsetsAreAddedWhileApplied()
        {
            // Apply is called twice, yet one Cancel below clears the width, so the repeat does not
            // stack a second 2 units.
            Run("add Persistent ActionCameraPersistentEffect", "set Persistent ActionCameraPersistentEffect additionalWidth 2",
                "menu Persistent ActionCameraPersistentEffect Apply", "menu Persistent ActionCameraPersistentEffect Apply", "frame");
            Assert.Equal(2, Offset(s => s.Width), 3);
            Run("menu Persistent ActionCameraPersistentEffect Cancel", "frame");
            Assert.Equal(0, Offset(s => s.Width), 3);

            // Each outer phase lasts 0.5 s, or 30 frames. The open curve ramps the added width
            // from 0 to 3, the loop holds 3, and the close curve ramps 3 back to 0.
            Run("add Phases ActionCameraThreePhasesEffect", "set Phases ActionCameraThreePhasesEffect openPhaseDuration 0.5", "set Phases ActionCameraThreePhasesEffect closePhaseDuration 0.5");
            var phases = Engine.Find("Phases").GetComponent<GALDETRO.Core.Gameplay.HelperComponent.ActionCameraThreePhasesEffect>();
            Commands.SetMember(phases, "openCameraStateCurve.additionalWidthCurve", AnimationCurve.Linear(0, 0, 1, 3));
            Commands.SetMember(phases, "loopCameraStateCurve.additionalWidthCurve", AnimationCurve.Linear(0, 3, 1, 3));
            Commands.SetMember(phases, "closeCameraStateCurve.additionalWidthCurve", AnimationCurve.Linear(0, 3, 1, 0));
            // The second Apply is again a repeat. After 15 frames the open ramp is about halfway,
            // near 1.5, hence the range 1 to 2. By frame 45 the loop holds the full 3.
            Run("menu Phases ActionCameraThreePhasesEffect Apply", "menu Phases ActionCameraThreePhasesEffect Apply", "frame 15");
            Assert.InRange(Offset(s => s.Width), 1, 2);
            Run("frame 30");
            Assert.Equal(3, Offset(s => s.Width), 3);
            // The close ramp takes 30 frames, so 40 frames after Cancel the width offset is 0 and
            // the effect reports the Sleep phase.
            Run("menu Phases ActionCameraThreePhasesEffect Cancel", "frame 40");
            Assert.Equal(0, Offset(s => s.Width), 3);
            Assert.Equal("Sleep", Run("show Phases ActionCameraThreePhasesEffect currentPhase").Trim());

            // Cancel immediate skips the close ramp. One frame after cancelling during the loop,
            // the offset is already 0.
            Run("menu Phases ActionCameraThreePhasesEffect Apply", "frame 40", "menu Phases ActionCameraThreePhasesEffect Cancel immediate", "frame");
            Assert.Equal(0, Offset(s => s.Width), 3);
        }

        [Fact]
        public void TemporaryStableControllerTakesOverUntilRemoved()
        {
            // While the setter has it installed, the temporary controller keeps the camera on the
            // foot point itself, without the 4 unit lead.
            Run("add Temporary OnRoadStableCameraController", "set Temporary OnRoadStableCameraController followingSmoothness 5",
                "add Setter TemporaryStableActionCameraControllerSetter", "set Setter TemporaryStableActionCameraControllerSetter controller @Temporary",
                "menu Setter TemporaryStableActionCameraControllerSetter SetTemporaryController", "frame 30");
            var foot = Entry.Model.Player.Location.FootPoint.x;
            Assert.Equal(foot, SceneCamera.transform.position.x, 3);

            // Removing it brings back the default following, so 30 frames later the lead of 4 is
            // restored.
            Run("menu Setter TemporaryStableActionCameraControllerSetter RemoveTemporaryController", "frame 30");
            Assert.Equal(Entry.Model.Player.Location.FootPoint.x + 4, SceneCamera.transform.position.x, 3);
        }

        [Fact]
        public void TimeScaleFollowsTheEffectCurveThenReturnsToOne()
        {
            Run("add Slow TimeScaler", "set Slow TimeScaler duration 0.5");
            // A flat curve of 0.5 makes the scale exactly 0.5 for as long as the effect runs.
            Commands.SetMember(Engine.Find("Slow").GetComponent<GALDETRO.Core.Gameplay.HelperComponent.TimeScaler>(), "scaleCurve", AnimationCurve.Linear(0, 0.5f, 1, 0.5f));

            // Ten frames in, the scale is 0.5. After 40 frames in all, the effect has ended and
            // the scale is back at 1.
            Run("call Slow TimeScaler Apply", "frame 10");
            Assert.Equal(0.5f, Time.timeScale);
            Run("frame 30");
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void PauseFreezesTheRunOnlyFromPlayAndResumeRestartsIt()
        {
            var events = new List<string>();
            Entry.Controller.GameplayWorkflow.Pause += () => events.Add("Pause");
            Entry.Controller.GameplayWorkflow.Resume += () => events.Add("Resume");

            // The constructor already put the run in Play, so this Unpause resumes nothing and
            // raises no event. Pause then raises the single Pause event.
            Run("call GameplayEntry/UI GamePauseController UnpauseGame", "call GameplayEntry/UI GamePauseController PauseGame", "frame 2");
            var foot = Entry.Model.Player.Location.FootPoint.x;
            // A second Pause while already paused is not a pause from Play and raises nothing.
            // Over 10 frames the time scale is 0 and the foot point does not move.
            Run("call GameplayEntry/UI GamePauseController PauseGame", "frame 10");
            Assert.Equal(0f, Time.timeScale);
            Assert.Equal(foot, Entry.Model.Player.Location.FootPoint.x);

            // Unpause resumes the run and the foot point advances again. The listeners saw exactly
            // one Pause and one Resume.
            Run("call GameplayEntry/UI GamePauseController UnpauseGame", "frame 10");
            Assert.True(Entry.Model.Player.Location.FootPoint.x > foot);
            Assert.Equal(new[] { "Pause", "Resume" }, events);
        }
    }
}
