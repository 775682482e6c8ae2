/*
 * Computes the camera's stable state while the player is on the road. X sits at the player's foot
 * plus offsetX, Y eases toward a height above the roadline that grows as the player rises, and
 * width eases toward the design WidthNormal times widthMultiplier. OnActive records the gap
 * between the camera's current X and that target; the gap is added to X and shrunk to zero over
 * xTransitionDuration, so switching controllers does not jump.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model;
using GALDETRO.Core.Gameplay.Model.ActionCamera;
using GALDETRO.Core.Gameplay.Model.Player;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Controller.ActionCamera
{
    public class OnRoadStableCameraController : StableCameraControllerMonoBehavior
    {

		[Header("X transition")]
		[SerializeField]
		[Tooltip("Normally this controller user hard-following for X component, but between transition, this is time duration it takes to correct position X")]
		private float xTransitionDuration = 0.2f;

        [Header("Misc.")]
        [SerializeField]
        private float widthMultiplier = 1;
        [SerializeField]
        private bool followX = true;

        [SerializeField]
        private float minOffsetY;
        [SerializeField]
        private float maxOffsetY;
        [SerializeField]
        private float minOffsetYJumpFactor;
        [SerializeField]
        private float offsetX;
        [SerializeField]
        private float followingSmoothness;

        /// <summary>
        /// Inspector read-only view of the transition: the starting gap, the gap still applied, and
        /// the time elapsed since OnActive.
        /// </summary>
        [SerializeField]
        [ReadOnly]
        private float xTransitionDelta;
        [SerializeField]
        [ReadOnly]
        private float xTransitionDeltaCurrent;
        [SerializeField]
        [ReadOnly]
        private float xTransitonTimeTracker;

        private IActionCameraDesignParameters actionCameraDesignParameters;
        private IPlayerLocation playerLocation;
        private IRoadlineModel roadlineModel;

        private IPlayerLocation PlayerLocation
        {
            get
            {
                if (playerLocation == null)
                {
                    playerLocation = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Player.Location;
                }
                return playerLocation;
            }
        }

        private IRoadlineModel RoadlineModel
        {
            get
            {
                if (roadlineModel == null)
                {
                    roadlineModel = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Roadline;
                }
                return roadlineModel;
            }
        }

        private IActionCameraDesignParameters ActionCameraDesignParameters
        {
            get
            {
                if (actionCameraDesignParameters == null)
                {
                    actionCameraDesignParameters = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.ActionCamera.DesignParameters;
                }
                return actionCameraDesignParameters;
            }
        }

        public bool FollowX
        {
            get
            {
                return followX;
            }

            set
            {
                followX = value;
            }
        }

        private Vector3 GetTargetCameraPosition()
        {
            var offsetPositionX = PlayerLocation.FootPoint.x + offsetX;
            // Height offset above the road: foot 3, road 1, minOffsetY 2 and factor 0.5 give 2 + 2
            // × 0.5 = 3. That is capped by maxOffsetY (say 2.5), and the road height is added back
            // for 3.5. Only the top is capped.
            var offsetPositionY = (minOffsetY + (PlayerLocation.FootPoint.y -RoadlineModel.YPosition) * minOffsetYJumpFactor);
            if (offsetPositionY > maxOffsetY)
            {
                offsetPositionY = maxOffsetY;
            }
            offsetPositionY = offsetPositionY + RoadlineModel.YPosition;

            return new Vector3(offsetPositionX, offsetPositionY, 0);
        }

		private void UpdateXTransitionDelta()
        {
			// Mathf.Lerp clamps its fraction to 1, so once the elapsed time passes the duration
			// the gap becomes exactly 0 and this early return stops further work.
			if (xTransitionDeltaCurrent == 0) {
				return;
			}
			// The fraction uses the time from before this frame: gap 2, duration 0.2 and 0.1
			// elapsed give 1. UpdateStableState adds the gap before calling this method, so each
			// frame applies the previous value.
			xTransitionDeltaCurrent = Mathf.Lerp(
				xTransitionDelta,
				0,
				xTransitonTimeTracker / xTransitionDuration);
			xTransitonTimeTracker += Time.deltaTime;
        }

		public override CameraState UpdateStableState(CameraState lastStableState)
        {
			var targetCameraPosition = GetTargetCameraPosition();
			targetCameraPosition.z = lastStableState.Position.z;
			// Vector3.Lerp clamps t to 1, so a large followingSmoothness snaps straight to the
			// target.
			var newStablePosition = Vector3.Lerp(
				lastStableState.Position,
				targetCameraPosition,
				Time.deltaTime * followingSmoothness);
			if (!FollowX) {
				// With FollowX off, X stays put and the transition gap does not advance.
				newStablePosition.x = lastStableState.Position.x;
			} else {
                newStablePosition.x = targetCameraPosition.x + xTransitionDeltaCurrent;
				UpdateXTransitionDelta();
			}
			float newWidth;
			// A smoothness of 0 would make the Lerp fraction 0 and freeze the width, so the width
			// jumps to the target instead.
			if (followingSmoothness != 0)
            {
			    newWidth = Mathf.Lerp(
				    lastStableState.Width,ActionCameraDesignParameters.WidthNormal * widthMultiplier,
				    Time.deltaTime * followingSmoothness);
			} else {
				newWidth = ActionCameraDesignParameters.WidthNormal * widthMultiplier;
			}
            
			return new CameraState {
				Position = newStablePosition,
				Width = newWidth
			};
		}

		public override void OnActive(CameraState currentStableState)
		{
			// A zero duration skips the transition entirely, so UpdateXTransitionDelta never
			// divides by it.
			if (xTransitionDuration == 0) {
				xTransitionDeltaCurrent = 0;
				return;
			}
			var targetCameraPosition = GetTargetCameraPosition();
			xTransitonTimeTracker = 0;
			xTransitionDelta = currentStableState.Position.x - targetCameraPosition.x;
			xTransitionDeltaCurrent = xTransitionDelta;
		}

    }

}
