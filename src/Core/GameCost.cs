/*
 * Pairs a currency with a float amount, both serialized so they can be set in the inspector. The
 * amount is not limited to whole numbers or to any range.
 */
using System;
using UnityEngine;

namespace GALDETRO.Core
{
    /// <summary>
    /// An amount of one in-game currency.
    /// </summary>
    [Serializable]
    public class GameCost
    {
        [SerializeField]
        private GameCurrency currency;

        [SerializeField]
        private float value;

        public GameCurrency Currency
        {
            get { return currency; }
            set { currency = value; }
        }

        public float Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}
