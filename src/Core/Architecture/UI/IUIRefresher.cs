/*
 * Contract for UI parts that redraw themselves when Refresh is called.
 */
namespace GALDETRO.Core.Architecture.UI
{
    public interface IUIRefresher
    {
        void Refresh();
    }
}
