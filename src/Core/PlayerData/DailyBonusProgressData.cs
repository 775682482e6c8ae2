/*
 * Tracks the day index of a consecutive daily-bonus streak. Each time RefreshDayNumber is called
 * with the last and current dates, it clears the rewarded flag and then advances, wraps or resets
 * LastDayNumber.
 */
using System;

using UnityEngine;

namespace GALDETRO.Core.PlayerData
{
    [Serializable]
    public class DailyBonusProgressData : DailyProgressData
    {
        [SerializeField]
        private bool rewarded;

        // Properties
        #region Properties

        public bool Rewarded
        {
            get
            {
                return rewarded;
            }

            set
            {
                rewarded = value;
            }
        }

        #endregion Properties

        // Protected override methods
        #region Protected override methods

        protected override void RefreshDayNumber(DateTime lastDate, DateTime currentDate)
        {
            rewarded = false;

            if (currentDate < lastDate)
            {
                LastDayNumber = 0;
            }
            else
            {
                // TimeSpan.Days truncates, so the streak only counts whole days. A 47-hour gap
                // gives 1 and continues the streak, while 48 hours gives 2 and resets it.
                int daysBetween = Mathf.Abs((currentDate - lastDate).Days);

                if (daysBetween > 1)
                {
                    LastDayNumber = 0;
                }
                else
                {
                    LastDayNumber++;

                    // With NumberOfDays 7, index 6 advances to 7 and wraps to 0, so the index
                    // stays between 0 and NumberOfDays-1.
                    if (LastDayNumber >= NumberOfDays)
                    {
                        LastDayNumber = 0;
                    }
                }
            }
        }

        #endregion Protected override methods
    }
}
