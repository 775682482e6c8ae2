// Stand-in for the Unity Ads plug-in (UnityEngine.Advertisements): only the members the game calls; no network.
// A video is always ready, and showing one reports a finished view at once.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool IsReady()
        {
            return true;
        }

        public static void Show(string placementId = null, ShowOptions options = null)
        {
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
