/*
 * Holds the player's visibility, which starts visible. It raises OnVisible or OnInvisible only
 * when the value actually changes.
 */
using System;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Model.Player
{
    [Serializable]
    public class PlayerAppearance : IPlayerAppearance
    {
        [SerializeField]
        private bool visible = true;

        public event Action OnVisible;
        public event Action OnInvisible;

        public bool Visible
        {
            get { return visible; }
            set
            {
                // Setting the current value again returns here, so repeated assignments raise no
                // event and do not duplicate the work done by subscribers.
                if (visible == value)
                {
                    return;
                }

                visible = value;
                var handler = visible ? OnVisible : OnInvisible;
                if (handler != null)
                {
                    handler();
                }
            }
        }
    }
}
