/*
 * Runs one Android in-app purchase at a time through the billing manager singleton. Awake
 * subscribes to the purchase events and starts loading the store, and a successful setup sets the
 * connected flag. A purchase requested before setup finishes is parked in a deferred callback.
 * That callback runs when setup reports back: it buys if connected and fails the purchase
 * otherwise. The item id, caller object and result callback are held in fields until the purchase
 * event arrives, then handed to the callback and cleared.
 */
using System;

using UnityEngine;

namespace GALDETRO.Core.PlatformSpecific.Android
{
    public class InappPurchaseAndroid : MonoBehaviour, IInappPurchase
    {
        /// <summary>
        /// Set only by a successful billing setup and never reset here.
        /// </summary>
        private bool isConnected = false;
        /// <summary>
        /// Holds the purchase waiting for billing setup; isInProcess keeps it to a single pending
        /// purchase.
        /// </summary>
        private Action finishSetupCallback;

        private string processingItemId = string.Empty;
        private object processingItemObject = null;
        private InappPurchaseResultHandler processingResultCallback = null;

        private bool isInProcess = false;

        public void Purchase(string itemId, object itemObject, InappPurchaseResultHandler resultCallback)
        {
            // Only one purchase may be in flight, so a second call before the result is dispatched
            // throws.
            if (isInProcess)
            {
                throw new InvalidOperationException();
            }

            isInProcess = true;
            processingItemId = itemId;
            processingItemObject = itemObject;
            processingResultCallback = resultCallback;

            if (isConnected)
            {
                AndroidInAppPurchaseManager.Instance.Purchase(itemId);
            }
            else
            {
                finishSetupCallback = () =>
                {
                    if (isConnected)
                    {
                        AndroidInAppPurchaseManager.Instance.Purchase(itemId);
                    }
                    else
                    {
                        DispatchPurchaseResultAndCleanProcessingData(false);
                    }
                };
            }
        }

        public void Awake()
        {
            AndroidInAppPurchaseManager.ActionProductPurchased += AndroidInAppPurchaseManager_ActionProductPurchased;
            AndroidInAppPurchaseManager.ActionProductConsumed += AndroidInAppPurchaseManager_ActionProductConsumed;

            ConnectToGoogleBillingService();
        }

        private void ConnectToGoogleBillingService()
        {
            AndroidInAppPurchaseManager.ActionBillingSetupFinished += AndroidInAppPurchaseManager_ActionBillingSetupFinished;
            AndroidInAppPurchaseManager.Instance.LoadStore();
        }

        private void DispatchPurchaseResultAndCleanProcessingData(bool success)
        {
            if (processingResultCallback != null)
            {
                processingResultCallback(success, processingItemId, processingItemObject);
            }

            processingResultCallback = null;
            processingItemId = string.Empty;
            processingItemObject = null;

            isInProcess = false;
        }

        private void AndroidInAppPurchaseManager_ActionProductConsumed(BillingResult obj)
        {
        }

        private void AndroidInAppPurchaseManager_ActionProductPurchased(BillingResult obj)
        {
            if (obj.isSuccess)
            {
                // Consume has to run before dispatch, because dispatch clears processingItemId.
                AndroidInAppPurchaseManager.Instance.Consume(processingItemId);
            }

            DispatchPurchaseResultAndCleanProcessingData(obj.isSuccess);
        }

        private void AndroidInAppPurchaseManager_ActionBillingSetupFinished(BillingResult obj)
        {
            // Unsubscribes so this handler runs for this one setup round only.
            AndroidInAppPurchaseManager.ActionBillingSetupFinished -= AndroidInAppPurchaseManager_ActionBillingSetupFinished;

            if (obj.isSuccess)
            {
                isConnected = true;
            }

            if (finishSetupCallback != null)
            {
                finishSetupCallback();
                finishSetupCallback = null;
            }
        }
    }
}
