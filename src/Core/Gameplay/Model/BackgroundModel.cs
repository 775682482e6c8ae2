using System;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Model
{
    /// <summary>
    /// The camera position and tint that the current scrolling background follows.
    /// </summary>
    [Serializable]
    public class BackgroundModel : IBackgroundModel
    {
        [SerializeField]
        private Color tintColor = new Color(1, 1, 1, 1);

        public float CameraPositionX { get; set; }

        public float CameraPositionY { get; set; }

        public Color TintColor
        {
            get { return tintColor; }
            set { tintColor = value; }
        }

        public IScrollingBackground ScrollingBackground { get; set; }
    }
}
