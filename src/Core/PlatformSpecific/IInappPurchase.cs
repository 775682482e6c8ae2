/*
 * Requests an in-app purchase; the handler reports success along with the item id and item object.
 */
namespace GALDETRO.Core.PlatformSpecific {

    public delegate void InappPurchaseResultHandler(bool success, string itemId, object itemObject);

    public interface IInappPurchase {

        void Purchase(string itemId, object itemObject, InappPurchaseResultHandler resultCallback);

    }

}
