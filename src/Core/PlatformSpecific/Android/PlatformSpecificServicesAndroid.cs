/*
 * Bundles the Android implementations of leaderboard, purchase, analytics, ads, sharing and
 * notifications, which are assigned in the inspector. It exposes them through the common services
 * interface. On first awake it survives scene loads and registers itself as the global services
 * instance, and the provider accepts that registration only once.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.PlatformSpecific.Android;

using UnityEngine;

namespace GALDETRO.Core.PlatformSpecific.Android
{
    public class PlatformSpecificServicesAndroid : FirstWakeComponent, IPlatformSpecificServices
    {
        [SerializeField]
        private LeaderboardAndroid leaderboard;

        [SerializeField]
        private InappPurchaseAndroid inappPurchase;

        [SerializeField]
        private AnalyticsAndroid analytics;

        [SerializeField]
        private AdAndroid ad;

        [SerializeField]
        private SharingAndroid sharing;

        [SerializeField]
        private NativeNotificationAndroid nativeNotification;

        public ILeaderboard LeaderBoard
        {
            get
            {
                return leaderboard;
            }
        }

        public IInappPurchase InappPurchase
        {
            get
            {
                return inappPurchase;
            }
        }

        public IAnalytics Analytics
        {
            get
            {
                return analytics;
            }
        }

        public IAd Ad
        {
            get
            {
                return ad;
            }
        }

        public ISharing Sharing
        {
            get
            {
                return sharing;
            }
        }

        public INativeNotification NativeNotification
        {
            get
            {
                return nativeNotification;
            }
        }

        public override void FirstAwake()
        {
            // The object is detached to the scene root first, because Unity's DontDestroyOnLoad
            // only applies to root objects.
            transform.SetParent(null);
            DontDestroyOnLoad(gameObject);
            // Throws if another services object has already registered.
            PlatformSpecificServicesProvider.Services = this;
        }
    }
}
