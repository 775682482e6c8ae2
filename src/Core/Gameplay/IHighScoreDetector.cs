/*
 * Reports whether a new high score was reached and raises an event for it.
 */
using System;

namespace GALDETRO.Core.Gameplay
{
    public interface IHighScoreDetector
    {
        bool NewHighScore { get; }
        event Action OnHighScore;

    }
}
