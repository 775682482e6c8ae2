/*
 * Relays the weapon model's ready, empty and use events to three dispatchers set up in the
 * inspector, subscribing in Awake so scene effects can follow the weapon's fill state. Each
 * handler only forwards its event and adds no filtering.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.Gameplay.Model;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.HelperComponent
{
    public class WeaponFillEvents : MonoBehaviour
    {
        [SerializeField]
        private OrderedEventDispatcher onReady=new OrderedEventDispatcher();
        [SerializeField]
        private OrderedEventDispatcher onEmpty=new OrderedEventDispatcher();
        [SerializeField]
        private OrderedEventDispatcher onUse=new OrderedEventDispatcher();
        public void Awake()
        {
            IWeaponModel weaponModel=  GameplayEntry.Instance.Model.Weapon;
            weaponModel.OnEmpty+=WeaponModel_OnEmpty;
            weaponModel.OnReady+=WeaponModel_OnReady;
            weaponModel.OnUse+=WeaponModel_OnUse;
        }
        void WeaponModel_OnUse ()
        {
            onUse.Dispatch();
        }

        void WeaponModel_OnReady ()
        {
            onReady.Dispatch();
        }

        void WeaponModel_OnEmpty ()
        {
            onEmpty.Dispatch();
        }
    }
}
