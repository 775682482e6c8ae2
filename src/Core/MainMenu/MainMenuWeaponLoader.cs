/*
 * Shows the equipped or previewed weapon on the main menu from a per-id cache of weapon objects,
 * each instantiated without a parent on first view. Awake shows the equipped weapon.
 */
using System.Collections.Generic;
using UnityEngine;
using GALDETRO.Core.GameData;
using GALDETRO.Core.PlayerData;

namespace GALDETRO.Core.MainMenu
{
	public class MainMenuWeaponLoader : MonoBehaviour, IMainMenuWeaponLoader
	{
		public int ViewingWeaponId{ get { return viewingWeaponId; } }

		private GameObject currentWeapon;
		private Dictionary<int, GameObject> weapons = new Dictionary<int, GameObject>();
		/// <summary>
		/// Holds -1 until the first view in Awake.
		/// </summary>
		private int viewingWeaponId = -1;

		public void Awake ()
		{
			ViewCurrentWeapon();
		}

		[ContextMenu("ViewCurrentWeapon")]
		public void ViewCurrentWeapon ()
		{
			ViewWeaponId(GetCurrentWeaponId());
		}

		public void ViewWeaponId (int weaponId)
		{
			// There is no repeat check here: viewing the shown id again hides the cached object
			// and immediately re-activates it.
			if (currentWeapon != null)
			{
				currentWeapon.SetActive(false);
			}
			
			viewingWeaponId = weaponId;
			// A negative id means no weapon: the old one stays hidden.
			if (weaponId >= 0)
			{
				currentWeapon = LoadWeapon(weaponId);
				currentWeapon.SetActive(true);
			}
		}

		private GameObject LoadWeapon (int weaponId)
		{
			GameObject weaponObject = null;
			if (!weapons.TryGetValue(weaponId, out weaponObject))
			{
				var prototype = WeaponsManager.Instance.GetWeaponPrototype(weaponId);
				weaponObject = Instantiate(prototype.WeaponMainMenuObject);
				weapons[weaponId] =  weaponObject;
			}

			return weaponObject;
		}

		private int GetCurrentWeaponId ()
		{
			return PlayerDataManager.Instance.WeaponProgress.Data.CurrentObject.ObjectId;
		}
	}
}
