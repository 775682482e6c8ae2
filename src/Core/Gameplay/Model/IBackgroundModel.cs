/*
 * Background state: camera x and y, a tint color and the scrolling background, whose
 * UpdatePosition takes the same camera coordinates.
 */
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Model
{
    public interface IBackgroundModel
    {
        float CameraPositionX { get; set; }
        float CameraPositionY {get; set;}
        Color TintColor { get; set; }
        IScrollingBackground ScrollingBackground { get; set; }
    }
}
