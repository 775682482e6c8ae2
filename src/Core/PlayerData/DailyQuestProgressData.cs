/*
 * Advances the daily quest day by the number of calendar days elapsed, wrapping at NumberOfDays.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace GALDETRO.Core.PlayerData
{
    [Serializable]
    public class DailyQuestProgressData : DailyProgressData
    {
        protected override void RefreshDayNumber(DateTime lastDate, DateTime currentDate)
        {
            if (lastDate == currentDate)
            {
                return;
            }

            // Zero ticks means no refresh has happened yet, so the cycle starts at day 0.
            if (LastDateTicks == 0)
            {
                LastDayNumber = 0;
            }
            else
            {
                // With day 3, four days elapsed and a five-day cycle, (3 + 4) % 5 gives day 2.
                LastDayNumber = (LastDayNumber + Mathf.Abs((currentDate - lastDate).Days)) % NumberOfDays;
            }
        }
    }
}
