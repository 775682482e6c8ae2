/*
 * Contracts for a holder whose Data value can be read, replaced and persisted, and for a helper
 * with an editor-prefixed call that loads the current data.
 */
namespace GALDETRO.Core.Architecture.WritableData
{
    public interface IWritableData<T>
    {
        T Data { get; set; }
        void SaveData();
    }

    public interface IWritableScriptableObjectHelper
    {
        void Editor_LoadCurrentData();
    }
}
