/*
 * Checks the platform-specific services chosen through Scenes.Platform for the editor and android
 * platforms. Each test calls Start to pick a platform and restart into the menu scene. It then
 * drives services either directly through PlatformSpecificServicesProvider.Services or through Run
 * commands against scene objects. Editor implementations answer through the application message
 * popup, which PopupText reads back. Android implementations are checked through what their
 * manager singletons record, such as scheduled notifications, submitted scores and shared content.
 */
using System.Collections.Generic;
using System.Linq;
using GALDETRO.Core;
using GALDETRO.Core.PlatformSpecific;
using GALDETRO.Core.PlatformSpecific.Android;
using GoogleMobileAds.Api;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PlatformTests : HostTest
    {
        /// <summary>
        /// Read on every access, so the tests see whichever instance the provider holds after a
        /// restart or a scene load.
        /// </summary>
        private static IPlatformSpecificServices Services
        {
            get { return PlatformSpecificServicesProvider.Services; }
        }

        private void Start(string platform)
        {
            // The platform is set first and the menu scene restarted afterwards, so the services
            // the test reads belong to the chosen platform.
            Scenes.Platform = platform;
            Restart("menu");
        }

        private string PopupText()
        {
            // Joins the trimmed popup title and message with a colon. For example, title
            // "AdEditor" and message "This is demo for Interstitial ad" give "AdEditor: This is
            // demo for Interstitial ad".
            return Run("show ApplicationEntry/MessagePopup/Title Text text").Trim() + ": " + Run("show ApplicationEntry/MessagePopup/Message Text text").Trim();
        }

        [Theory]
        [InlineData("editor")]
        [InlineData("android")]
        public void ServicesAreRegisteredOnceAndSurviveASceneLoad(string platform)
        {
            Start(platform);
            var services = Services;
            Assert.NotNull(services);

            // Loading gameplay and then menu again checks that the same services object outlives
            // scene changes.
            Run("scene gameplay", "scene menu");

            Assert.Same(services, Services);
            // Exactly one line of the list output may start with PlatformSpecificServices, so
            // reloading the menu must not add a second copy.
            Assert.Single(Lines(Run("list")), line => line.StartsWith("PlatformSpecificServices:"));
            // The services interface is implemented by a component, and its gameObject must be the
            // object found under that name.
            Assert.Same(Engine.Find("PlatformSpecificServices"), ((Component)services).gameObject);
            // The provider rejects a second assignment with InvalidOperationException, even of the
            // same instance.
            Assert.Throws<System.InvalidOperationException>(() => PlatformSpecificServicesProvider.Services = services);
        }

        [Fact]
        public void EditorAdsShowDemoPopupsAndTheVideoReportsCompletion()
        {
            Start("editor");
            // The interstitial is shown through a scene component rather than the service, so the
            // component's wiring is covered too.
            Run("add Ad ShowInterstitialAd", "call Ad ShowInterstitialAd Show");
            Assert.Equal("AdEditor: This is demo for Interstitial ad", PopupText());

            var watched = new List<bool>();
            // The editor video waits on the popup. The callback list stays empty until PressOk,
            // after which it holds a single true.
            Services.Ad.ShowOfferVideo(watched.Add);
            Run("call ApplicationEntry/MessagePopup MessagePopup PressOk");
            Assert.Equal(new[] { true }, watched);
        }

        [Fact]
        public void AndroidInterstitialLoadsShowsAndRequestsTheNextAndVideoFinishes()
        {
            Start("android");
            var ad = Engine.Find("PlatformSpecificServices").GetComponent<AdAndroid>();
            // admobInterstitial is read by reflection through Commands.GetMember. It reports not
            // loaded until one frame has run.
            var first = (InterstitialAd)Commands.GetMember(ad, "admobInterstitial");
            Assert.False(first.IsLoaded());
            Run("frame");
            Assert.True(first.IsLoaded());

            // Showing the loaded ad and stepping a frame puts a new, loaded interstitial in the
            // field, while the shown one reports unloaded.
            Run("add Ad ShowInterstitialAd", "call Ad ShowInterstitialAd Show", "frame");
            var next = (InterstitialAd)Commands.GetMember(ad, "admobInterstitial");
            Assert.NotSame(first, next);
            Assert.False(first.IsLoaded());
            Assert.True(next.IsLoaded());

            var watched = new List<bool>();
            // On android the callback fires with true straight away, with no popup to confirm.
            Services.Ad.ShowOfferVideo(watched.Add);
            Assert.Equal(new[] { true }, watched);
        }

        [Fact]
        public void EditorPurchaseAsksAndReportsTheChosenResult()
        {
            Start("editor");
            var results = new List<string>();
            // The finance route and the direct service call both end at the purchase popup. The
            // callback gets success, id and item, so cancelling gives "False gems 7" and
            // confirming gives "True gems 8".
            ApplicationEntry.Instance.Service.PlayerFinance.PayCash("gems", 7, (ok, id, item) => results.Add(ok + " " + id + " " + item));
            Assert.StartsWith("Tes cash payment", PopupText());
            Run("call ApplicationEntry/MessagePopup MessagePopup PressCancel");
            Services.InappPurchase.Purchase("gems", 8, (ok, id, item) => results.Add(ok + " " + id + " " + item));
            Run("call ApplicationEntry/MessagePopup MessagePopup PressOk");

            Assert.Equal(new[] { "False gems 7", "True gems 8" }, results);
        }

        [Fact]
        public void AndroidPurchaseIsUnpaidUnlessTheStoreSaysPaid()
        {
            Start("android");
            var results = new List<bool>();
            // Without the paid flag the android store reports failure. SetNextPurchasePaid(true)
            // makes the following purchase succeed, giving false then true; a null item is
            // accepted both times.
            ApplicationEntry.Instance.Service.PlayerFinance.PayCash("gems", null, (ok, id, item) => results.Add(ok));
            AndroidInAppPurchaseManager.SetNextPurchasePaid(true);
            Services.InappPurchase.Purchase("gems", null, (ok, id, item) => results.Add(ok));

            Assert.Equal(new[] { false, true }, results);
        }

        [Fact]
        public void LeaderboardScoresAndUiReachThePlatform()
        {
            Start("editor");
            // The editor leaderboard only logs method names, and these are captured as lines in
            // call order.
            Assert.Equal(new[] { "LeaderboardEditor.UpdateScore", "LeaderboardEditor.ShowUI" }, Lines(Capture(() =>
            {
                Services.LeaderBoard.UpdateScore(42);
                Services.LeaderBoard.ShowUI();
            })));

            Start("android");
            Services.LeaderBoard.UpdateScore(42);
            Services.LeaderBoard.ShowUI();
            // The android leaderboard submits to the leaderboard named HighScores, with the score
            // passed unchanged.
            Assert.Equal(new[] { new KeyValuePair<string, int>("HighScores", 42) }, GooglePlayManager.Instance.SubmittedScores);
            Assert.Equal(new[] { "HighScores" }, GooglePlayManager.Instance.ShownLeaderboards);
        }

        [Fact]
        public void AnalyticsEventsAndScreensReachThePlatform()
        {
            Start("editor");
            Assert.Equal("AnalyticsEditor.SetScreen: screenName: Shop", Capture(() => Services.Analytics.SetScreen("Shop")).Trim());

            Start("android");
            Services.Analytics.SendEvent("run", "end", "score", 12.7f);
            Services.Analytics.SetScreen("Shop");
            // Tracking starts before the first recorded call, and the value 12.7 is recorded as
            // 12, cut to its whole part.
            Assert.Equal(new[] { "StartTracking()", "SendEvent(run, end, score, 12)", "SendView(Shop)" }, AndroidGoogleAnalytics.Instance.Calls);
        }

        [Fact]
        public void NotificationsAreScheduledOnFocusLossAndCancelled()
        {
            Start("editor");
            // focus false stands for losing application focus, which is when
            // TestNativeNotification schedules. The editor logs title, message, time 30 and tag
            // before the component logs Scheduled.
            var output = Run("add Notify TestNativeNotification", "focus false");
            Assert.Equal(new[] { "NativeNotificationEditor.Schedule(title=Test title, message=Test message, time=30, tag=TestTag)", "TestNativeNotification.Scheduled" }, Lines(output));

            Start("android");
            Run("add Notify TestNativeNotification", "focus false");
            Assert.Equal("Test title", Assert.Single(AndroidNotificationManager.Instance.Scheduled).Title);
            // Cancelling empties everything the android manager holds as scheduled.
            Services.NativeNotification.CancelAllPendingNotifications();
            Assert.Empty(AndroidNotificationManager.Instance.Scheduled);
        }

        [Fact]
        public void SharingReachesThePlatform()
        {
            Start("editor");
            // An empty ShareContent is enough for the editor, which shows a fixed demo popup.
            Services.Sharing.Share(new ShareContent());
            Assert.Equal("SharingEditor: Demo sharing", PopupText());

            Start("android");
            var content = new ShareContent();
            // caption is set through Commands.SetMember, and the android share passes it to
            // AndroidSocialGate unchanged.
            Commands.SetMember(content, "caption", "My score");
            Services.Sharing.Share(content);
            Assert.Equal("My score", Assert.Single(AndroidSocialGate.Shared).Caption);
        }
    }
}
