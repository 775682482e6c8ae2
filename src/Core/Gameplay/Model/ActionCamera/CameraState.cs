using UnityEngine;

namespace GALDETRO.Core.Gameplay.Model.ActionCamera
{
    /// <summary>
    /// Where the camera looks and how wide its view is.
    /// </summary>
    public struct CameraState
    {
        public Vector3 Position { get; set; }
        public float Width { get; set; }
    }
}
