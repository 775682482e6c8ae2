/*
 * Shows a character on the main menu by passing its id, the animator, the Spine skeleton animator
 * and the triggers to reset to PlayerAnimationLoader, and remembers which id is shown. Awake shows
 * the equipped character; ViewCharacterId previews any id.
 */
using UnityEngine;
using GALDETRO.Core.PlayerData;
using GALDETRO.Core.Gameplay.Controller;
using GALDETRO.Core.Gameplay.View;

namespace GALDETRO.Core.MainMenu
{
	public class CharacterBoxChracterViewLoader : MonoBehaviour, ICharacterBoxChracterViewLoader
	{
		[SerializeField]
		private Animator animator;
		
		[SerializeField]
		private Spine.Unity.SkeletonAnimator skeletonAnimator;
		
		[SerializeField]
		private string[] triggersToReset;

		/// <summary>
		/// Holds -1 until the first load in Awake.
		/// </summary>
		private int currentViewingCharacterId = -1;

		/// <summary>
		/// Reads saved progress on every access, so it becomes false as soon as the equipped
		/// character changes while another one is still on screen.
		/// </summary>
		public bool IsVewingCurrentCharacterId { get { return  currentViewingCharacterId == GetCurrentCharacterId(); } }
		public int ViewingCharacterId { get { return currentViewingCharacterId; } }

		[ContextMenu("RefreshCharacterView")]
		public void ViewCurrentOwnedCharacter ()
		{
			currentViewingCharacterId = GetCurrentCharacterId();
			PlayerAnimationLoader.LoadCharacterAnimation(currentViewingCharacterId, animator, skeletonAnimator, triggersToReset);
		}
		
		public void ViewCharacterId (int characterId)
		{
			currentViewingCharacterId = characterId;
			PlayerAnimationLoader.LoadCharacterAnimation(characterId, animator, skeletonAnimator, triggersToReset);
		}

		public void Awake ()
		{
			ViewCurrentOwnedCharacter();
		}

		private int GetCurrentCharacterId ()
		{
			return PlayerDataManager.Instance.CharacterProgress.Data.CurrentObject.ObjectId;
		}
	}
}
