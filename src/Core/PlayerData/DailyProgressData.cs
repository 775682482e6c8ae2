/*
 * Tracks a day counter for a repeating daily cycle, together with the moment it was last
 * refreshed, and leaves the rule for advancing the day to subclasses. Callers check ShouldRefresh,
 * which compares local calendar dates. They then call Refresh, which passes the old and current
 * dates to RefreshDayNumber and only afterwards stamps the current time.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace GALDETRO.Core.PlayerData
{
    [Serializable]
    public abstract class DailyProgressData
    {
        [SerializeField]
        private int lastDayNumber;
        [SerializeField]
        private long lastDateTicks;
        /// <summary>
        /// Length of the cycle, used by subclasses as the modulus for the day number. It is
        /// serialized, so an asset can override the default of 5.
        /// </summary>
        [SerializeField]
        private int numberOfDays = 5;

        public int LastDayNumber
        {
            get
            {
                return lastDayNumber;
            }

            protected set
            {
                lastDayNumber = value;
            }
        }

        public long LastDateTicks
        {
            get
            {
                return lastDateTicks;
            }

            private set
            {
                lastDateTicks = value;
            }
        }

        public bool ShouldRefresh
        {
            get
            {
                return new DateTime(LastDateTicks).Date != DateTime.Now.Date;
            }
        }

        public int NumberOfDays
        {
            get
            {
                return numberOfDays;
            }
        }

        public void Refresh()
        {
            // This runs before the stamp is updated, so the subclass still sees the previous
            // LastDateTicks, including zero on the first refresh.
            RefreshDayNumber(new DateTime(LastDateTicks).Date, DateTime.Now.Date);
            LastDateTicks = DateTime.Now.Ticks;
        }

        protected abstract void RefreshDayNumber(DateTime lastDate, DateTime currentDate);
    }
}
