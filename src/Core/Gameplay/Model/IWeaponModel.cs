/*
 * Weapon state: a settable fill progress and lock flag, a read-only state and ready flag, and Use
 * as the action. Events cover becoming ready, being used, becoming empty, and being locked or
 * unlocked.
 */
using System;

namespace GALDETRO.Core.Gameplay.Model
{
    public enum WeaponState { FillUp, Consume, Lock }

    public interface IWeaponModel
    {
        event Action OnReady;
        event Action OnUse;
        event Action OnEmpty;
        event Action OnLocked;
        event Action OnUnlocked; 

        bool Locked { get; set; }
        WeaponState State { get; }
        float FillProgress { get; set; }
        bool ReadyToUse { get; }

        void Use();
    }
}
