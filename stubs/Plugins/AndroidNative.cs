// Stand-in for the Android native plug-in (billing, Google Play, analytics, notifications, sharing):
// only the members the game calls, plus test hooks; every call is answered in place, nothing goes to a device or network.
using System;
using System.Collections.Generic;
using UnityEngine;

public class BillingResult
{
    public BillingResult(bool isSuccess)
    {
        this.isSuccess = isSuccess;
    }

    public bool isSuccess { get; private set; }
}

public class AndroidInAppPurchaseManager
{
    public static readonly AndroidInAppPurchaseManager Instance = new AndroidInAppPurchaseManager();

    private static bool nextPurchasePaid;
    private readonly List<string> bought = new List<string>();

    public static event Action<BillingResult> ActionProductPurchased;
    public static event Action<BillingResult> ActionProductConsumed;
    public static event Action<BillingResult> ActionBillingSetupFinished;

    // Test hook: only a test's own call may make a purchase succeed. It applies to the next Purchase only.
    public static void SetNextPurchasePaid(bool paid)
    {
        nextPurchasePaid = paid;
    }

    public void LoadStore()
    {
        // Store setup always reports success here, without connecting to any billing service, so
        // the game never meets a setup failure.
        ActionBillingSetupFinished?.Invoke(new BillingResult(true));
    }

    public void Purchase(string productId)
    {
        var paid = nextPurchasePaid;
        nextPurchasePaid = false;
        // Unless the test hook was set just before, every purchase reports failure, and the result
        // carries only the success flag.
        if (paid)
        {
            bought.Add(productId);
        }
        ActionProductPurchased?.Invoke(new BillingResult(paid));
    }

    public void Consume(string productId)
    {
        // Consuming succeeds only for a product bought through this class and not yet consumed, so
        // each paid purchase allows exactly one successful consume.
        ActionProductConsumed?.Invoke(new BillingResult(bought.Remove(productId)));
    }

    internal static void Reset()
    {
        ActionProductPurchased = null;
        ActionProductConsumed = null;
        ActionBillingSetupFinished = null;
        nextPurchasePaid = false;
        Instance.bought.Clear();
    }
}

public enum GPConnectionState
{
    STATE_DISCONNECTED,
    STATE_CONNECTING,
    STATE_CONNECTED
}

public class GooglePlayConnectionResult
{
}

public class GooglePlayConnection
{
    public static readonly GooglePlayConnection Instance = new GooglePlayConnection();

    public static event Action ActionPlayerConnected;
    public static event Action ActionPlayerDisconnected;
    public static event Action<GPConnectionState> ActionConnectionStateChanged;
    public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived;

    public GPConnectionState State { get; private set; }

    // Every call answers with a successful connection, so a caller that asks again still hears it.
    public void Connect()
    {
        // The state goes straight to connected, never through connecting, and no sign-in takes
        // place.
        SetState(GPConnectionState.STATE_CONNECTED);
        ActionConnectionResultReceived?.Invoke(new GooglePlayConnectionResult());
        ActionPlayerConnected?.Invoke();
    }

    private void SetState(GPConnectionState state)
    {
        if (State == state)
        {
            return;
        }
        State = state;
        ActionConnectionStateChanged?.Invoke(state);
    }

    internal static void Reset()
    {
        ActionPlayerConnected = null;
        ActionPlayerDisconnected = null;
        ActionConnectionStateChanged = null;
        ActionConnectionResultReceived = null;
        Instance.State = GPConnectionState.STATE_DISCONNECTED;
    }
}

public class GooglePlayManager
{
    public static readonly GooglePlayManager Instance = new GooglePlayManager();

    private readonly List<KeyValuePair<string, int>> submittedScores = new List<KeyValuePair<string, int>>();
    private readonly List<string> shownLeaderboards = new List<string>();

    // Test views: (leaderboard, score) pairs submitted, and leaderboards asked to be shown, in call order.
    public IReadOnlyList<KeyValuePair<string, int>> SubmittedScores
    {
        get { return submittedScores; }
    }

    public IReadOnlyList<string> ShownLeaderboards
    {
        get { return shownLeaderboards; }
    }

    public void SubmitScore(string leaderboardName, int score)
    {
        submittedScores.Add(new KeyValuePair<string, int>(leaderboardName, score));
    }

    public void ShowLeaderBoard(string leaderboardName)
    {
        shownLeaderboards.Add(leaderboardName);
    }

    internal void Reset()
    {
        submittedScores.Clear();
        shownLeaderboards.Clear();
    }
}

public class AndroidGoogleAnalytics
{
    public static readonly AndroidGoogleAnalytics Instance = new AndroidGoogleAnalytics();

    private readonly List<string> calls = new List<string>();

    // Test view: one line per call, e.g. "SendEvent(category, action, label, 3)".
    public IReadOnlyList<string> Calls
    {
        get { return calls; }
    }

    public void StartTracking()
    {
        calls.Add("StartTracking()");
    }

    public void SendEvent(string category, string action, string label, long value)
    {
        calls.Add("SendEvent(" + category + ", " + action + ", " + label + ", " + value + ")");
    }

    public void SendView(string screenName)
    {
        calls.Add("SendView(" + screenName + ")");
    }

    internal void Reset()
    {
        calls.Clear();
    }
}

public class ScheduledNotification
{
    public string Title;
}

public class AndroidNotificationManager
{
    public static readonly AndroidNotificationManager Instance = new AndroidNotificationManager();

    private readonly List<ScheduledNotification> scheduled = new List<ScheduledNotification>();
    private int lastId;

    // Test view: the notifications scheduled and not cancelled.
    public IReadOnlyList<ScheduledNotification> Scheduled
    {
        get { return scheduled; }
    }

    public int ScheduleLocalNotification(string title, string message, int seconds)
    {
        // The message and delay are ignored and nothing is ever shown; only the title is kept, and
        // ids count up from 1 after each reset.
        lastId++;
        scheduled.Add(new ScheduledNotification { Title = title });
        return lastId;
    }

    public void CancelAllLocalNotifications()
    {
        scheduled.Clear();
    }

    internal void Reset()
    {
        scheduled.Clear();
        lastId = 0;
    }
}

public class ShareIntent
{
    public string Caption;
}

public static class AndroidSocialGate
{
    private static readonly List<ShareIntent> shared = new List<ShareIntent>();

    // Test view: the share intents started, in call order.
    public static IReadOnlyList<ShareIntent> Shared
    {
        get { return shared; }
    }

    public static void StartShareIntent(string caption, string message, Texture2D texture, string packageNamePattern)
    {
        // No share sheet opens; the message, texture and package pattern are dropped and only the
        // caption is recorded.
        shared.Add(new ShareIntent { Caption = caption });
    }

    internal static void Reset()
    {
        shared.Clear();
    }
}

// Test hook: forgets every subscriber, recorded call, purchase and connection, for a fresh start between tests.
public static class AndroidNativeStandIn
{
    public static void Reset()
    {
        AndroidInAppPurchaseManager.Reset();
        GooglePlayConnection.Reset();
        GooglePlayManager.Instance.Reset();
        AndroidGoogleAnalytics.Instance.Reset();
        AndroidNotificationManager.Instance.Reset();
        AndroidSocialGate.Reset();
    }
}
