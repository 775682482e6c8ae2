/*
 * Charges in-game costs against the player's finance data and, when funds fall short, steers the
 * player toward the shop. PayGameCost spends through FinanceProgressData and saves on success. On
 * failure it starts a coroutine that, depending on the shop option, does nothing, opens the
 * matching shop tab, or first asks through a message popup. PayCash passes real-money purchases
 * straight to the platform in-app purchase service.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.PlayerData;
using GALDETRO.Core.PlatformSpecific;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.Core
{
    public class PlayerFinanceService : MonoBehaviour, IPlayerFinanceService
    {
        [SerializeField]
        private GameObject shopObject;

        public bool PayGameCost(GameCost gameCost, PlayerFinanceServiceShopOption shopOption)
        {
            var financeProgress = PlayerDataManager.Instance.FinanceProgress;

            // Spend leaves balances untouched on failure, so only the success path needs SaveData.
            if (financeProgress.Data.Spend(gameCost))
            {
                financeProgress.SaveData();
                return true;
            }
            else
            {
                // Returns false at once; any shop prompt appears later from the coroutine, after
                // the end of the current frame.
                StartCoroutine(ShowShop(gameCost, shopOption));
                return false;
            }
        }

        public void PayCash(string itemId, object itemObject, InappPurchaseResultHandler resultCallback)
        {
            PlatformSpecificServicesProvider.Services.InappPurchase.Purchase(itemId, itemObject, resultCallback);
        }

        private IEnumerator ShowShop(GameCost gameCost, PlayerFinanceServiceShopOption shopOption)
        {
            yield return new WaitForEndOfFrame();

            // An option outside these three cases falls through with no action.
            switch (shopOption)
            {
                case PlayerFinanceServiceShopOption.Silent:
                    yield return null;
                    break;
                case PlayerFinanceServiceShopOption.Automatically:
                    OpenShop(gameCost);
                    break;
                case PlayerFinanceServiceShopOption.AskFirst:
                    // The shop opens only if the callback reports confirmation; cancelling does
                    // nothing further.
                    MonoBehaviourSingleton<ApplicationEntry>.Instance.Service.MessagePopup.ShowMessage("Navigate to Shop", GetOpenShopComfirmationMessage(gameCost), "OK", "Cancel", true, rs =>
                    {
                        if (rs)
                        {
                            OpenShop(gameCost);
                        }
                    });
                    break;
            }

            yield return null;
        }

        private string GetOpenShopComfirmationMessage(GameCost gameCost)
        {
            // Energy is worded as hearts. A currency outside the three cases leaves the name empty
            // rather than throwing.
            string currencyName = string.Empty;
            switch (gameCost.Currency)
            {
                case GameCurrency.Gear:
                    currencyName = "Gear(s)";
                    break;
                case GameCurrency.Diamond:
                    currencyName = "Diamond(s)";
                    break;
                case GameCurrency.Energy:
                    currencyName = "Heart(s)";
                    break;
            }
            return string.Format("You don't have enough {0}. Would you like to buy some more?", currencyName);
        }

        private void OpenShop(GameCost gameCost)
        {
            ShopTab shopTab;
            switch (gameCost.Currency)
            {
                case GameCurrency.Gear:
                    shopTab = ShopTab.Gear;
                    break;
                case GameCurrency.Diamond:
                    shopTab = ShopTab.Diamond;
                    break;
                case GameCurrency.Energy:
                    shopTab = ShopTab.Energy;
                    break;
                default:
                    // Unlike the message builder, this method throws on an unrecognised currency.
                    throw new NotImplementedException();
            }

            MonoBehaviourSingleton<ApplicationEntry>.Instance.Service.Shop.ShowShop(shopTab);
        }


    }
}
