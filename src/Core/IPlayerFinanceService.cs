using GALDETRO.Core.PlatformSpecific;

namespace GALDETRO.Core
{
    /// <summary>
    /// Pays in-game costs from the player's wallet, and real-money purchases.
    /// </summary>
    public interface IPlayerFinanceService
    {
        bool PayGameCost(GameCost gameCost, PlayerFinanceServiceShopOption shopOption);
        void PayCash(string itemId, object itemObject, InappPurchaseResultHandler resultCallback);
    }
}
