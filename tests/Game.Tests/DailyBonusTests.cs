/*
 * Checks the daily bonus in the menu scene. On a first run the progress is dated today, and the
 * panel opens on an unclaimed day 1 cell worth 100 gears. Claiming pays once and persists across a
 * restart, and the panel trigger acts once per run. Refresh continues or resets the streak by
 * calendar day.
 */
using System;
using GALDETRO.Core.PlayerData;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class DailyBonusTests : HostTest
    {
        public DailyBonusTests() : base("menu")
        {
        }

        [Fact]
        public void FirstRunOpensTheBonusAndClaimPaysOnceMarkedAndSaved()
        {
            var bonus = PlayerDataManager.Instance.DailyBonusProgress.Data;
            Assert.Equal(DateTime.Now.Date, new DateTime(bonus.LastDateTicks).Date);
            Assert.True(Engine.Find("DailyBonus/Panel").activeSelf);
            Assert.Equal("Day 1", Run("show DailyBonus/Panel/Day1/Day Text text").Trim());
            Assert.Equal("100", Run("show DailyBonus/Panel/Day1/Value Text text").Trim());
            Assert.Equal("Gear", Run("show DailyBonus/Panel/Day1/Currency Image sprite").Trim());
            Assert.False(Engine.Find("DailyBonus/Panel/Day1/CheckedIcon").activeSelf);

            // The wallet starts with 500 gears in the menu scene, so the 100 gear claim gives 600.
            Run("menu DailyBonus/Panel ClaimDailyBonus Claim");
            Assert.Equal(600, PlayerDataManager.Instance.FinanceProgress.Data.Gears);

            // After the restart the bonus stays marked rewarded, the gears stay at 600 and the
            // panel no longer opens.
            Restart("menu");
            Assert.True(PlayerDataManager.Instance.DailyBonusProgress.Data.Rewarded);
            Assert.Equal(600, PlayerDataManager.Instance.FinanceProgress.Data.Gears);
            Assert.False(Engine.Find("DailyBonus/Panel").activeSelf);
        }

        [Fact]
        public void TheTriggerChecksOncePerRun()
        {
            Engine.Find("DailyBonus/Panel").SetActive(false);

            // Reloading the menu scene after the panel was hidden leaves it hidden, since the
            // trigger has already run during this run.
            Run("scene menu");

            Assert.False(Engine.Find("DailyBonus/Panel").activeSelf);
        }

        [Fact]
        public void StreakContinuesOnTheNextDayAndRestartsAfterAMissedDay()
        {
            var bonus = PlayerDataManager.Instance.DailyBonusProgress.Data;

            // A last claim at 23:00 yesterday counts as one day back even though fewer than 24
            // hours passed. The streak moves to day number 1 and today's bonus is unclaimed.
            Host.Commands.SetMember(bonus, "lastDateTicks", DateTime.Now.Date.AddDays(-1).AddHours(23).Ticks);
            bonus.Refresh();
            Assert.Equal(1, bonus.LastDayNumber);
            Assert.False(bonus.Rewarded);

            // A last date two calendar days back breaks the streak and resets the day number to 0.
            Host.Commands.SetMember(bonus, "lastDateTicks", DateTime.Now.Date.AddDays(-2).AddHours(20).Ticks);
            bonus.Refresh();
            Assert.Equal(0, bonus.LastDayNumber);
        }

        [Fact]
        public void DayCellIsCheckedForDaysBeforeTheStreakDay()
        {
            var bonus = PlayerDataManager.Instance.DailyBonusProgress.Data;
            Host.Commands.SetMember(bonus, "lastDayNumber", 2);

            // Toggling Day1 off and on lets the cell pick up the new day number. At day number 2,
            // the day 1 cell shows its check.
            Run("active DailyBonus/Panel/Day1 false", "active DailyBonus/Panel/Day1 true");

            Assert.True(Engine.Find("DailyBonus/Panel/Day1/CheckedIcon").activeSelf);
        }
    }
}
