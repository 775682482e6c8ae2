/*
 * Revive offer contract. It decides whether to show the save-me popup, lists the usable characters
 * and exposes the current cost, with an event when that cost changes. It records that a video was
 * watched and tries a revive for a character, paid or not.
 */
using System;

namespace GALDETRO.Core.Gameplay
{
    public interface ISaveMe
    {
        event Action UsingCharacterCostChanged;
        GameCost UsingCharacterCost { get; }
        int[] UsableCharacters { get; }
        bool ShouldShowSaveMePopup();
        void MarkAsWatchedVideo();
        void TryRevive(int characterId, bool paid);
    }
}
