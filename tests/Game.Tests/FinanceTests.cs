/*
 * Checks payments in the menu scene, where the wallet starts with 500 gears. PayGameCost spends
 * and saves when funds suffice. Otherwise, depending on the shop option, it stays silent, opens
 * the shop tab for the missing currency, or asks first in a message popup. It also checks wallet
 * spending and adding with their change event, and the EnergyGenerator refilling energy over time
 * up to a capacity.
 */
using System.IO;
using System.Threading;
using GALDETRO.Core;
using GALDETRO.Core.PlayerData;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class FinanceTests : HostTest
    {
        public FinanceTests() : base("menu")
        {
        }

        private static GameCost Gears(float value)
        {
            return new GameCost { Currency = GameCurrency.Gear, Value = value };
        }

        private static bool Pay(GameCost cost, PlayerFinanceServiceShopOption option)
        {
            return ApplicationEntry.Instance.Service.PlayerFinance.PayGameCost(cost, option);
        }

        private static bool Open(string path)
        {
            return Engine.Find(path).activeInHierarchy;
        }

        [Fact]
        public void PayingWithEnoughSpendsAndSaves()
        {
            // 500 minus 120 leaves 380. After a frame the progress file exists, and no popup
            // appears since the payment succeeded.
            Assert.True(Pay(Gears(120), PlayerFinanceServiceShopOption.AskFirst));
            Run("frame");

            Assert.Equal(380, PlayerDataManager.Instance.FinanceProgress.Data.Gears);
            Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "FinanceProgress")));
            Assert.False(Open("ApplicationEntry/MessagePopup"));
        }

        [Fact]
        public void PayingWithoutEnoughFollowsTheShopOption()
        {
            // Silent refuses the payment without opening the shop or a popup.
            Assert.False(Pay(Gears(900), PlayerFinanceServiceShopOption.Silent));
            Run("frame");
            Assert.False(Open("ApplicationEntry/Shop"));
            Assert.False(Open("ApplicationEntry/MessagePopup"));

            // Automatically opens only the Diamond tab for a diamond shortfall. The failed payment
            // spends nothing, so the gears stay at 500.
            Assert.False(Pay(new GameCost { Currency = GameCurrency.Diamond, Value = 50 }, PlayerFinanceServiceShopOption.Automatically));
            Run("frame");
            Assert.True(Open("ApplicationEntry/Shop/Diamond"));
            Assert.False(Open("ApplicationEntry/Shop/Gear"));
            Assert.Equal(500, PlayerDataManager.Instance.FinanceProgress.Data.Gears);
        }

        [Fact]
        public void AskingFirstOpensTheShopOnlyOnOk()
        {
            Pay(Gears(900), PlayerFinanceServiceShopOption.AskFirst);
            Run("frame");
            // AskFirst shows a popup naming the missing currency. Cancel closes it without opening
            // the shop, while Ok on an energy shortfall opens the Energy tab.
            Assert.Equal("You don't have enough Gear(s). Would you like to buy some more?", Run("show ApplicationEntry/MessagePopup/Message Text text").Trim());
            Run("call ApplicationEntry/MessagePopup MessagePopup PressCancel");
            Assert.False(Open("ApplicationEntry/Shop"));

            Pay(new GameCost { Currency = GameCurrency.Energy, Value = 90 }, PlayerFinanceServiceShopOption.AskFirst);
            Run("frame", "call ApplicationEntry/MessagePopup MessagePopup PressOk");
            Assert.True(Open("ApplicationEntry/Shop/Energy"));
        }

        [Fact]
        public void WalletSpendsAddsAndRestoresEnergyUpToCapacity()
        {
            var wallet = PlayerDataManager.Instance.FinanceProgress.Data;
            var changes = 0;
            wallet.FinanceChanged += () => changes++;

            // Exactly 500 can be spent. 501 fails and raises no FinanceChanged.
            Assert.True(wallet.CanSpend(Gears(500)));
            Assert.False(wallet.Spend(Gears(501)));
            Assert.Equal(0, changes);
            Assert.True(wallet.Spend(Gears(200)));
            // Spend, Add and RestoreEnergy each raise one change, for 3. Gears go from 500 to 300,
            // diamonds from 10 to 15, and restoring 20 leaves energy at the capacity.
            wallet.Add(new GameCost { Currency = GameCurrency.Diamond, Value = 5 });
            wallet.RestoreEnergy(20);

            Assert.Equal(300, wallet.Gears);
            Assert.Equal(15, wallet.Diamonds);
            Assert.Equal(wallet.EnergyAutoRestoreCapacity, wallet.Energy);
            Assert.Equal(3, changes);
        }

        [Fact]
        public void EnergyComesBackOneUnitPerIntervalUpToCapacity()
        {
            // The restart into the empty scene means only the EnergyGenerator added here refills
            // the wallet.
            Restart("empty");
            var wallet = PlayerDataManager.Instance.FinanceProgress.Data;
            wallet.OneEnergyRestoreTimeInSecond = 0.1f;
            wallet.EnergyAutoRestoreCapacity = 7;
            Run("add Energy EnergyGenerator");

            var seen = new System.Collections.Generic.List<float> { wallet.Energy };
            // Each frame sleeps 10 ms so real time passes between frames. 150 frames allow about
            // 1.5 s for the 0.1 s interval to reach capacity 7.
            for (var frame = 0; frame < 150 && wallet.Energy < 7; frame++)
            {
                Thread.Sleep(10);
                Run("frame");
                if (wallet.Energy != seen[seen.Count - 1])
                    seen.Add(wallet.Energy);
            }

            Assert.Equal(7, wallet.Energy);
            // Every value recorded after the start is above 5, and once energy is full the last
            // restore time is cleared to 0.
            Assert.All(seen.GetRange(1, seen.Count - 1), e => Assert.True(e > 5));
            Assert.Equal(0, wallet.LastEnergyRestoreTimeTicks);
        }
    }
}
