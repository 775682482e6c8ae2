/*
 * Base for camera controller components: subclasses compute the next stable state from the last
 * one, and OnActive is an optional hook that does nothing here.
 */
using GALDETRO.Core.Gameplay.Model.ActionCamera;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Controller.ActionCamera
{
    public abstract class StableCameraControllerMonoBehavior:MonoBehaviour,IStableCameraController{
	    public abstract CameraState UpdateStableState(CameraState lastStableState);

		public virtual void OnActive(CameraState currentStableState)
        {

        }
    }

}
