/*
 * Writes the serialized color to the background model's tint every frame while enabled, so changes
 * to the field show up at once.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
	public class BackgroundTintColorRealtimeSetter : MonoBehaviour
	{
		[SerializeField]
		private Color color;
		private IBackgroundModel backgroundModel;

		public void Awake()
		{
			backgroundModel = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Background;
		}

		public void Update()
		{
			backgroundModel.TintColor = color;
		}
	}
}
