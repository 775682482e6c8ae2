/*
 * Shows one cape at a time on the main menu character. Each cape is instantiated under the
 * character box's cape slot on first view, cached by id, and afterwards only shown or hidden.
 * Awake shows the equipped cape.
 */
using System.Collections.Generic;
using UnityEngine;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.GameData;
using GALDETRO.Core.PlayerData;

namespace GALDETRO.Core.MainMenu
{
	public class MainMenuCapeLoader : MonoBehaviour, IMainMenuCapeLoader
	{
		public int ViewingCapeId { get { return viewingCapeId; } }

		private GameObject currentCape;
		private Dictionary<int, GameObject> capes = new Dictionary<int, GameObject>();
		/// <summary>
		/// Starting at -1 means an equipped id of -1 at Awake returns early and nothing is shown.
		/// </summary>
		private int viewingCapeId = -1;

		public void Awake ()
		{
			ViewCurrentCape();
		}

		[ContextMenu("ViewCurrentCape")]
		public void ViewCurrentCape ()
		{
			ViewCapeId(GetCurrentCapeId());
		}

		public void ViewCapeId (int capeId)
		{
			// A repeat request for the shown id returns before anything is hidden, so the current
			// cape stays active.
			if (capeId == viewingCapeId)
			{
				return;
			}

			viewingCapeId = capeId;

			if (currentCape != null)
			{
				currentCape.SetActive(false);
			}
			
			// A negative id means no cape: the old one stays hidden.
			if (capeId >= 0)
			{
				currentCape = LoadCape(capeId);
				currentCape.SetActive(true);
			}
		}

		private GameObject LoadCape (int capeId)
		{
			GameObject capeObject = null;
			if (!capes.TryGetValue(capeId, out capeObject))
			{
				var prototype = CapesManager.Instance.GetPrototype(capeId);
				capeObject = Instantiate(prototype.CapeMainMenuObject, MonoBehaviourSingleton<IMainMenuEntry>.Instance.CharacterBox.CapeSlot);
				capes[capeId] =  capeObject;
			}

			return capeObject;
		}

		private int GetCurrentCapeId ()
		{
			return PlayerDataManager.Instance.CapeProgress.Data.CurrentObject.ObjectId;
		}
	}
}
