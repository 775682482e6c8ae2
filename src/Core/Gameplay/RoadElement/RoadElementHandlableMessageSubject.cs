/*
 * Fixed list of six message subject strings, with a lookup from a subject to its array position.
 */
using UnityEngine;


namespace GALDETRO.Core.Gameplay.RoadElement
{
    public static class RoadElementHandlableMessageSubject
    {

        public static string[] messages = new string[6] { "Die", "Transform", "Freeze", "ComeToPlayer", "StopLaser", "CollectCoin" };


        public static int GetIndex(string message)
        {
            for (int i = 0; i < messages.Length; i++)
            {
                if (messages[i] == message)
                    return i;
            }

            // Uses ordinal equality, so an unknown or null subject gives -1.
            return -1;
        }
    }
}
