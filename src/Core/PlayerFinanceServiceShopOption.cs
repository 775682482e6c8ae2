namespace GALDETRO.Core
{
    /// <summary>
    /// What to do when the player cannot pay: nothing, open the shop, or ask first.
    /// </summary>
    public enum PlayerFinanceServiceShopOption
    {
        Silent, Automatically, AskFirst
    }
}
