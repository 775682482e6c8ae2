using UnityEngine;

using GALDETRO.Core.Architecture;

namespace GALDETRO.Core.PlatformSpecific.Editor
{
    public class PlatformSpecificServicesEditor : FirstWakeComponent, IPlatformSpecificServices
    {
        [SerializeField]
        private LeaderboardEditor leaderboard;

        [SerializeField]
        private InappPurchaseEditor inappPurchase;

        [SerializeField]
        private AnalyticsEditor analyticsEditor;

        [SerializeField]
        private AdEditor ad;

        [SerializeField]
        private SharingEditor sharing;

        [SerializeField]
        private NativeNotificationEditor nativeNotification;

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
                return analyticsEditor;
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
            DontDestroyOnLoad(gameObject);
            // The provider accepts one registration, so this object and the Android services
            // object cannot both reach this line in one session without an exception.
            PlatformSpecificServicesProvider.Services = this;
        }
    }
}
