/*
 * Shows the equipped or previewed pet on the main menu. Each pet prototype is instantiated once,
 * cached by id, and switched on or off as pets change. Every newly shown pet is moved to the
 * position provider's position.
 */
using System.Collections.Generic;
using UnityEngine;
using GALDETRO.Core.GameData;
using GALDETRO.Core.PlayerData;
using GALDETRO.Core.Gameplay;

namespace GALDETRO.Core.MainMenu
{
	public class MainMenuPetLoader : MonoBehaviour, IMainMenuPetLoader
	{
		public int ViewingPetId {
			get {
				return viewingPetId;
			}
			private set {
				viewingPetId = value;
			}
		}

		private GameObject currentPet;
		private Dictionary<int, GameObject> petObjects = new Dictionary<int, GameObject>();
		/// <summary>
		/// Starts at -2, so an equipped id of -1 still passes the repeat check in Awake and just
		/// records the no-pet state.
		/// </summary>
		private int viewingPetId = -2;

		[SerializeField]
		private PositionProvider initialPositionProvider;

		public void Awake ()
		{
			ViewCurrentPet();
		}

		[ContextMenu("RefreshPet")]
		public void ViewCurrentPet ()
		{
			ViewPetId(GetCurrentPetId());
		}

		public void ViewPetId (int petId)
		{
			if (petId == ViewingPetId)
			{
				return;
			}

			ViewingPetId = petId;
			if (currentPet != null)
			{
				currentPet.SetActive(false);
			}
			
			if (petId >= 0)
			{
				currentPet = LoadPet(petId);
				currentPet.SetActive(true);
				currentPet.transform.position = initialPositionProvider.Position ;
			}
		}

		private GameObject LoadPet (int petId)
		{
			GameObject petObject = null;
			if (!petObjects.TryGetValue(petId, out petObject))
			{
				var prototype = PetsManager.Instance.GetPetProprotype(petId);
				// Pets are instantiated with no parent, unlike capes, which go under the cape
				// slot.
				petObject = Instantiate(prototype.PetMainMenuObject).gameObject;
				petObjects[petId] =  petObject;
			}

			return petObject;
		}

		private int GetCurrentPetId ()
		{
			return PlayerDataManager.Instance.PetProgress.Data.CurrentObject.ObjectId;
		}
	}
}
