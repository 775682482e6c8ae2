/*
 * The phases of a gameplay session, as reported by the GameplayState property of
 * IGameplayWorkflow.
 */
namespace GALDETRO.Core.Gameplay.Controller
{
    public enum GameplayState
    {
        Initialize,Play,Pause,Die,Over
    }
}
