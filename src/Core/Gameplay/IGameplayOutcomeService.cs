/*
 * Service wrapper that exposes the gameplay outcome recorder.
 */
namespace GALDETRO.Core.Gameplay
{
    public interface IGameplayOutcomeService
    {
        IGameplayOutcomeRecorder Recorder {get;}
    }
}
