/*
 * The result of IHorizontalVisibility.GetState: fully left, in the middle, or fully right.
 */
namespace GALDETRO.Core.Gameplay.Model
{
    public enum HorizontalVisibilityState
    {
        CompleteLeft, Middle, CompleteRight
    }
}
