/*
 * In Awake, initializes and hides every listed background and, if setAtAwake is on, sets one at
 * once. Set assigns the background at the next index from a PermutationList sized to the list.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
	public class SetBackgroundRandom : MonoBehaviour
	{
		[SerializeField]
		private List<ScrollingBackground> backgrounds = new List<ScrollingBackground>();
		[SerializeField]
		private bool setAtAwake;
		private PermutationList permutationList;
		private IBackgroundModel backgroundModel;

		public void Awake()
		{
			// The permutation is sized once here, so backgrounds added to the list later are never
			// picked.
			permutationList = new PermutationList(this.backgrounds.Count);
			backgroundModel = MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Background;

			this.InitializeBackgrounds();

			if (setAtAwake)
			{
				this.Set();
			}
		}

		private void InitializeBackgrounds()
		{
			foreach (var background in this.backgrounds)
			{
				background.Initialize();
				// Every background starts hidden after being initialized.
				background.SelfVisible = false;
			}
		}

		public void Set()
		{
			backgroundModel.ScrollingBackground = this.backgrounds[permutationList.GetNextIndex()];
		}
	}
}
