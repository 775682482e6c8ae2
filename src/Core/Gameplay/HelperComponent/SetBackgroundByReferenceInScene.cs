/*
 * Initializes a scene background in Awake if it is not already initialized. Set makes it the
 * background model's current scrolling background.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
	public class SetBackgroundByReferenceInScene : MonoBehaviour
	{
		[SerializeField]
		private ScrollingBackground scrollingBackgroundController;
		private IBackgroundModel backgroundModel;

		public void Awake()
		{
			backgroundModel = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Background;

			this.TryInitializeBackground();
		}

		private void TryInitializeBackground()
		{
			// The check stops a second Initialize when another component has already set this
			// background up.
			if (!scrollingBackgroundController.IsInitialized)
			{
				scrollingBackgroundController.Initialize();
			}
		}

		[ContextMenu("Set")]
		public void Set()
		{
			backgroundModel.ScrollingBackground = scrollingBackgroundController;
		}
	}
}
