using UnityEngine;

namespace GALDETRO.Core.Gameplay.Model.ActionCamera
{
    /// <summary>
    /// How an effect changes the camera state: the width is multiplied then added to, and the
    /// position translated.
    /// </summary>
    public struct CameraEffectState
    {
        public float WidthMultiplier { get; set; }
        public float WidthAddition { get; set; }
        public Vector3 PositionTranslation { get; set; }
    }
}
