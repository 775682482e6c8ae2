/*
 * Classifies a horizontal span, given by its left and right ends, as fully left, in the middle or
 * fully right.
 */
using GALDETRO.Core.Gameplay.Controller.ActionCamera;
using GALDETRO.Core.Gameplay.Controller;

namespace GALDETRO.Core.Gameplay.Model
{
	public interface IHorizontalVisibility
	{
        HorizontalVisibilityState GetState(float leftEnd, float rightEnd);
    }
}
