/*
 * On scene start, reads the equipped weapon from saved player progress and, if one is equipped,
 * spawns that weapon's gameplay object. It then adds an ImmortalTimeAfterRevive buff to the
 * gameplay model's buff collection.
 */
using UnityEngine;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.GameData;
using GALDETRO.Core.PlayerData;
using GALDETRO.Core.Gameplay.View;
using GALDETRO.Core.HelperComponent;
using GALDETRO.Core.Gameplay;

namespace GALDETRO.Core.Gameplay.Controller
{
	public class WeaponLoader : MonoBehaviour
	{

		public void Awake ()
		{
			var weaponObject = PlayerDataManager.Instance.WeaponProgress.Data.CurrentObject;
			// A negative id means no weapon is equipped.
			if (weaponObject.ObjectId < 0)
			{
				return;
			}
			var weaponPrototype = WeaponsManager.Instance.GetWeaponPrototype(weaponObject.ObjectId);
            var weaponObjectInstance = Instantiate(weaponPrototype.WeaponObject);

            // The buff value is taken from the level entry that matches the weapon's saved level,
            // not from a fixed setting.
            var immortalTimeAfterRevive = weaponPrototype.WeaponLevels.GetLevelInfo(weaponObject.ObjectLevel).ImmortalTimeAfterRevive;
            MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.BuffCollection.AddBuff (BuffProperty.ImmortalTimeAfterRevive, immortalTimeAfterRevive, false);
		}
	}
}
