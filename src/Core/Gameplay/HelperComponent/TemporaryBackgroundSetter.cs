/*
 * Swaps the background model's tint and scrolling background for this component's values and
 * remembers the previous ones. TryRestore puts each one back only if it still holds this
 * component's value, so a change made by something else in the meantime is kept. Set must run
 * before TryRestore.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
	public class TemporaryBackgroundSetter : MonoBehaviour
	{
		[SerializeField]
		private Color tintColor;
		[SerializeField]
		private ScrollingBackground scrollingBackground;
		private IBackgroundModel backgroundModel;
		private Color savedTintColor;
		private IScrollingBackground savedScrollingBackground;

		public IBackgroundModel BackgroundModel
		{
			get
			{
				if (this.backgroundModel == null)
				{
					this.backgroundModel = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Background;
				}

				return this.backgroundModel;
			}
		}

		public void Set()
		{
			// Calling Set twice saves this component's own values, so a later restore would keep
			// them.
			this.savedTintColor = this.BackgroundModel.TintColor;
			this.savedScrollingBackground = this.BackgroundModel.ScrollingBackground;

			this.BackgroundModel.TintColor = this.tintColor;
			this.BackgroundModel.ScrollingBackground = this.scrollingBackground;
		}

		public void TryRestore()
		{
			if (this.BackgroundModel.TintColor == this.tintColor)
			{
				this.BackgroundModel.TintColor = this.savedTintColor;
			}

			// Compares object identity, not content.
			if (ReferenceEquals(this.BackgroundModel.ScrollingBackground, this.scrollingBackground))
			{
				this.BackgroundModel.ScrollingBackground = this.savedScrollingBackground;
			}
		}
	}
}
