/*
 * Exposes the gameplay view's roadline view through one read-only property.
 */
namespace GALDETRO.Core.Gameplay.View {
    public interface IGameplayView {

        IRoadlineView Roadline { get; }

    }
}
