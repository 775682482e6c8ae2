/*
 * Submits scores to a named Google Play leaderboard and opens it, connecting first when needed.
 * Calls made while disconnected are queued as closures in connectedCallback and replayed when the
 * player-connected event fires. A player disconnect, or a state change to disconnected, drops the
 * queue without running it. Awake subscribes to the connection events and starts connecting at
 * once.
 */
using System;

using UnityEngine;

namespace GALDETRO.Core.PlatformSpecific.Android
{
    public class LeaderboardAndroid : MonoBehaviour, ILeaderboard
    {
        [SerializeField]
        private string leaderboardName = string.Empty;

        private bool isConnected = false;
        private Action connectedCallback;

        public void ShowUI()
        {
            if (!isConnected)
            {
                // The queued retry calls ShowUI again, and by then isConnected is true, so it
                // opens the leaderboard. Several calls made before connecting all queue up and run
                // in order.
                connectedCallback += () =>
                {
                    ShowUI();
                };

                ConnectToGoogleplayService();
            }
            else
            {
                GooglePlayManager.Instance.ShowLeaderBoard(leaderboardName);
            }
        }

        public void UpdateScore(int score)
        {
            if (!isConnected)
            {
                connectedCallback += () =>
                {
                    // The closure captures score, so each queued submit keeps its own value.
                    UpdateScore(score);
                };

                ConnectToGoogleplayService();
            }
            else
            {
                GooglePlayManager.Instance.SubmitScore(leaderboardName, score);
            }
        }

        public void Awake()
        {
            GooglePlayConnection.ActionPlayerConnected += GooglePlayConnection_ActionPlayerConnected;
            GooglePlayConnection.ActionPlayerDisconnected += GooglePlayConnection_ActionPlayerDisconnected;
            GooglePlayConnection.ActionConnectionStateChanged += GooglePlayConnection_ActionConnectionStateChanged;

            ConnectToGoogleplayService();
        }

        public void OnValidate()
        {
        }

        private void ConnectToGoogleplayService()
        {
            GooglePlayConnection.ActionConnectionResultReceived += GooglePlayConnection_ActionConnectionResultReceived;
            GooglePlayConnection.Instance.Connect();
        }

        private void GooglePlayConnection_ActionConnectionStateChanged(GPConnectionState state)
        {
            if (state == GPConnectionState.STATE_DISCONNECTED)
            {
                connectedCallback = null;
            }
        }

        private void GooglePlayConnection_ActionConnectionResultReceived(GooglePlayConnectionResult result)
        {
            // The handler removes itself after the first result, so each subscription made in
            // ConnectToGoogleplayService fires only once.
            GooglePlayConnection.ActionConnectionResultReceived -= GooglePlayConnection_ActionConnectionResultReceived;
        }

        private void GooglePlayConnection_ActionPlayerDisconnected()
        {
            connectedCallback = null;
            isConnected = false;
        }

        private void GooglePlayConnection_ActionPlayerConnected()
        {
            isConnected = true;

            // Queued actions run with isConnected already true, so they take the direct path and
            // add nothing back to the queue before it is cleared.
            if (connectedCallback != null)
            {
                connectedCallback();
                connectedCallback = null;
            }
        }
    }
}
