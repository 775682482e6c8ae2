/*
 * In Awake, moves a weapon root under the player's weapon slot and places it at a fixed local
 * offset from that slot.
 */
using UnityEngine;
using GALDETRO.Core.Gameplay;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class WeaponPositionSetter : MonoBehaviour
    {
        [SerializeField]
        private Transform weaponRootPosition;
        [SerializeField]
        private Vector3 offset;
        public void Awake()
        {
            weaponRootPosition.SetParent(GameplayEntry.Instance.Model.Player.Location.WeaponSlot,false);
            weaponRootPosition.localPosition=offset;
        }
    }
}
