/*
 * Root access point of a gameplay session, which groups the model, view, controller and service
 * sides.
 */
using GALDETRO.Core.Gameplay.Model;
using GALDETRO.Core.Gameplay.View;
using GALDETRO.Core.Gameplay.Controller;

namespace GALDETRO.Core.Gameplay
{
    public interface IGameplayEntry
    {
        IGameplayModel Model { get; }
        IGameplayView View { get; }
        IGameplayController Controller { get; }
        IGameplayService Service { get; }
    }
}
