using System;
using UnityEngine;

namespace GALDETRO.Core
{
    /// <summary>
    /// Where a quest counts: with one character (a negative id means any), and within a single
    /// game or across games.
    /// </summary>
    [Serializable]
    public class QuestContext
    {
        [SerializeField]
        private int characterId = -1;

        [SerializeField]
        private bool singleGame;

        public int CharacterId
        {
            get { return characterId; }
        }

        public bool SingleGame
        {
            get { return singleGame; }
        }
    }
}
