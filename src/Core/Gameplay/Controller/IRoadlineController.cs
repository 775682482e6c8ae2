/*
 * Roadline contract with one command, Burn, which takes a target safety distance of the same kind
 * that IRoadlineModel.GetSafetyDistance returns.
 */
namespace GALDETRO.Core.Gameplay.Controller
{
    public interface IRoadlineController
    {
        void Burn(float targetSafetyDistance);
    }
}
