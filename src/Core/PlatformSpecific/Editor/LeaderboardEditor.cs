/*
 * Replaces leaderboard calls with console log lines during editor runs.
 */
using UnityEngine;

namespace GALDETRO.Core.PlatformSpecific.Editor
{
    public class LeaderboardEditor : MonoBehaviour, ILeaderboard
    {
        public void ShowUI()
        {
            Debug.Log("LeaderboardEditor.ShowUI");
        }

        public void UpdateScore(int score)
        {
            Debug.Log("LeaderboardEditor.UpdateScore");
        }
    }
}
