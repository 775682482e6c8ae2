/*
 * Plays or force-stops a lens effect on a UI RectTransform, with a tint color that can be set.
 */
using UnityEngine;

namespace GALDETRO.Core.Gameplay
{
    public interface ILensEffectService
    {
        void PlayEffect(RectTransform rectTrasnform);
        void ForceStopEffect(RectTransform rectTrasnform);
        Color TintColor { get; set; }
    }
}
