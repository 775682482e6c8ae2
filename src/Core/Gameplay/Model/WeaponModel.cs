/*
 * Tracks a weapon's charge as a fill value clamped to 0..1. Reaching 0 sets FillUp and raises
 * OnEmpty. Reaching 1 marks it ready, sets Lock and raises OnReady. Use sets Consume and clears
 * readiness. A separate lock flag, with its own events, makes ReadyToUse false without touching
 * fill or state.
 */
using System;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Model
{
	public class WeaponModel : MonoBehaviour, IWeaponModel
	{
		public event Action OnEmpty;
		public event Action OnReady;
		public event Action OnUse;
		public event Action OnLocked;
		public event Action OnUnlocked;

		[SerializeField]
		[ReadOnly]
		private float fillProgress;

		[SerializeField]
		[ReadOnly]
		private WeaponState state;

		[SerializeField]
		[ReadOnly]
		private bool readyToUse;

        [SerializeField]
        [ReadOnly]
        private bool locked;

		public WeaponState State
		{
			get { return state;	}
		}

        public bool Locked
        {
            get { return locked; }
            set 
            {
                // Lock events fire only on a real change and before the field is written, so
                // handlers that read Locked still see the old value.
                if (locked != value)
                {
                    if (value)
                    {
                        if (OnLocked != null)
                        {
                            OnLocked();
                        }
                    }
                    else
                    {
                        if (OnUnlocked != null)
                        {
                            OnUnlocked();
                        }
                    }

                    locked = value;
                }
            }
        }

		public float FillProgress
		{
			get
			{
				return this.fillProgress;
			}
			set
			{
				value = Mathf.Clamp01(value);
				
				// State and events change only when the clamped value differs, so repeated writes
				// of 1, or of 1.3 clamped to 1, raise OnReady once; handlers run before
				// fillProgress is updated.
				if (value != fillProgress)
				{
					if (value == 0)
					{
                        state = WeaponState.FillUp;
						if (OnEmpty != null)
						{
							OnEmpty();
						}
					}
					
					if (value == 1)
					{
						readyToUse = true;
                        state = WeaponState.Lock;
						if (OnReady != null)
						{
							OnReady();
						}
					}

					fillProgress = value;
				}
			}
		}

		public bool ReadyToUse
		{
			get { return readyToUse && !locked; }
		}

		public void Use ()
		{
            state = WeaponState.Consume;
			readyToUse = false;
			
			if (OnUse != null)
			{
				OnUse();
			}
		}
	}
}
