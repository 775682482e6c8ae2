/*
 * Snapshot contract that pairs saving the current state with restoring the state saved last.
 */
namespace GALDETRO.Core.Architecture.Pool
{
    public interface IResetableObject
    {
        void SaveCurrentState();
        void ResetToLastSavedState();
    }

}
