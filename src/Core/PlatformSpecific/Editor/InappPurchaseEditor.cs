/*
 * Simulates a purchase in the editor with a two-button popup, so the tester can pick success or
 * failure.
 */
using GALDETRO.Core.Architecture;

namespace GALDETRO.Core.PlatformSpecific.Editor
{
    public class InappPurchaseEditor : UnityEngine.MonoBehaviour, IInappPurchase
    {
        public void Purchase(string itemId, object itemObject, InappPurchaseResultHandler resultCallback)
        {
            ApplicationEntry.Instance.Service.MessagePopup.ShowMessage(
                "Tes cash payment",
                "This is test version of cash payment. What result do you want this to be?",
                "Success",
                "Failure",
                true,
                (ok) =>
                    {
                        // The popup's boolean answer becomes the purchase result and is passed
                        // back with the same item id and object.
                        if (resultCallback != null)
                        {
                            resultCallback(ok, itemId, itemObject);
                        }
                    }
                );
        }
    }
}
