/*
 * Generic handler that pairs an effect controller of type T with a total duration and a current
 * time.
 */
using GALDETRO.Core.Gameplay.Controller;
using UnityEngine;
using GALDETRO.Core.Gameplay.Controller.ActionCamera;

namespace GALDETRO.Core.Gameplay.Model
{
    public interface IEffectHandler<T>
    {
        T EffectController { get; }
        float Duration { get; }
        float CurrentTime { get; }
    }
}
