/*
 * Starts and force-stops the lens effect service's effect for the serialized RectTransform. The
 * same transform is passed to both calls.
 */
using GALDETRO.Core.Architecture;

using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
	public class LensEffectActivator : MonoBehaviour
	{
		[SerializeField]
		private RectTransform rectTransform;

		public void Activate()
		{
			MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.LensEffect.PlayEffect(this.rectTransform);
		}

		public void Deactivate()
		{
			MonoBehaviourSingleton<IGameplayEntry>.Instance.Service.LensEffect.ForceStopEffect(this.rectTransform);
		}
	}
}
