/*
 * Holds the player's three float balances (gears, diamonds and energy), plus the energy refill
 * settings and the timestamp that EnergyGenerator uses. Spend deducts only when the balance covers
 * the cost, CanSpend runs the same check without changing anything, and Add credits without any
 * check. Each successful change, and each RestoreEnergy that does not return early, raises
 * FinanceChanged. An unrecognised currency makes Spend, CanSpend and Add throw
 * NotImplementedException.
 */
using System.Xml.Serialization;
using System;
using UnityEngine;

namespace GALDETRO.Core.PlayerData
{
    [Serializable]
    public class FinanceProgressData
    {
        [SerializeField]
        private float gears;
        [SerializeField]
        private float diamonds;

        /// <summary>
        /// Marked NonSerialized so subscriber delegates are not saved along with the balances.
        /// </summary>
        [NonSerialized]
        private Action financeChanged;
        public event Action FinanceChanged
        {
            add
            {
                financeChanged += value;
            }
            remove
            {
                financeChanged -= value;
            }
        }

        /// <summary>
        /// Balances are read-only from outside and change only through Spend, Add and
        /// RestoreEnergy.
        /// </summary>
        public float Gears
        {
            get
            {
                return gears;
            }
        }

        public float Diamonds
        {
            get
            {
                return diamonds;
            }
        }

        /// <summary>
        /// Spends the specified amount of funds on the specified item.
        /// </summary>
        /// <returns>True if the funds are sufficent, otherwise, False.</returns>
        public bool Spend(GameCost gameCost)
        {
            // A cost equal to the balance is allowed and leaves the balance at zero. On failure
            // the balance is untouched and no event is raised.
            switch (gameCost.Currency)
            {
                case GameCurrency.Gear:
                    if (gameCost.Value <= gears)
                    {
                        gears -= gameCost.Value;
                        DispatchFinanceChanged();

                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case GameCurrency.Diamond:
                    if (gameCost.Value <= diamonds)
                    {
                        diamonds -= gameCost.Value;
                        DispatchFinanceChanged();
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case GameCurrency.Energy:
                    if (gameCost.Value <= energy)
                    {
                        energy -= gameCost.Value;
                        DispatchFinanceChanged();
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Invokes subscribers synchronously; with none attached it does nothing.
        /// </summary>
        private void DispatchFinanceChanged()
        {
            if (financeChanged != null)
            {
                financeChanged();
            }
        }

        /// <summary>
        /// Mirrors the checks in Spend, so a true result here means Spend would succeed for the
        /// same cost.
        /// </summary>
        public bool CanSpend(GameCost gameCost)
        {
            switch (gameCost.Currency)
            {
                case GameCurrency.Gear:
                    if (gameCost.Value <= gears)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case GameCurrency.Diamond:
                    if (gameCost.Value <= diamonds)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                case GameCurrency.Energy:
                    if (gameCost.Value <= energy)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// No upper limit is applied here, so Add can push energy above EnergyAutoRestoreCapacity.
        /// </summary>
        public void Add(GameCost gameCost)
        {
            switch (gameCost.Currency)
            {
                case GameCurrency.Gear:
                    gears += gameCost.Value;
                    DispatchFinanceChanged();
                    break;
                case GameCurrency.Diamond:
                    diamonds += gameCost.Value;
                    DispatchFinanceChanged();
                    break;
                case GameCurrency.Energy:
                    energy += gameCost.Value;
                    DispatchFinanceChanged();
                    break;
                default:
                    throw new NotImplementedException();
            }
        }

        [SerializeField]
        private float energy;

        /// <summary>
        /// This is the ceiling for automatic refilling only, not a hard maximum for energy.
        /// </summary>
        [SerializeField, Header("Energy configuration")]
        private float energyAutoRestoreCapacity = 10;

        public float Energy
        {
            get
            {
                return energy;
            }
        }

        public float EnergyAutoRestoreCapacity
        {
            get
            {
                return energyAutoRestoreCapacity;
            }
            set
            {
                energyAutoRestoreCapacity = value;
            }
        }


        /// <summary>
        /// Seconds needed to regain one energy; the default is 300.
        /// </summary>
        [SerializeField]
        private float oneEnergyRestoreTimeInSecond = 300;

        public float OneEnergyRestoreTimeInSecond
        {
            get
            {
                return oneEnergyRestoreTimeInSecond;
            }
            set
            {
                oneEnergyRestoreTimeInSecond = value;
            }
        }


        /// <summary>
        /// Start of the current refill interval in DateTime ticks; zero means no refill is running.
        /// </summary>
        [SerializeField]
        private long lastEnergyRestoreTimeTicks;

        public long LastEnergyRestoreTimeTicks
        {
            get
            {
                return lastEnergyRestoreTimeTicks;
            }

            set
            {
                lastEnergyRestoreTimeTicks = value;
            }
        }

        /// <summary>
        /// With capacity 10 and energy 8, restoring 5 gives 13, which is clamped to 10. If energy
        /// already sits at or above capacity (for example 12 after Add), the method returns without
        /// lowering it and without raising FinanceChanged.
        /// </summary>
        public void RestoreEnergy(int amount)
        {
            if (energy >= EnergyAutoRestoreCapacity)
            {
                return;
            }

            energy += amount;

            if (energy > EnergyAutoRestoreCapacity)
            {
                energy = EnergyAutoRestoreCapacity;
            }

            DispatchFinanceChanged();
        }
    }
}
