/*
 * Pairs an object id with its level in a small serializable struct. Because it is a value type, a
 * copy taken from a list is independent, so changing a level means writing the modified copy back,
 * as LevelUpObject does. A default instance has id 0 and level 0.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace GALDETRO.Core.PlayerData
{
    /// <summary>
    /// Holding the information of an object owned by the player
    /// </summary>
    [Serializable]
    public struct PlayerOwnedObject
    {
        public PlayerOwnedObject(int objectId, int objectLevel)
        {
            this.objectId = objectId;
            this.objectLevel = objectLevel;
        }

        [SerializeField]
        private int objectId;
        public int ObjectId
        {
            get
            {
                return objectId;
            }

            set
            {
                objectId = value;
            }
        }

        [SerializeField]
        private int objectLevel;
        public int ObjectLevel
        {
            get
            {
                return objectLevel;
            }

            set
            {
                objectLevel = value;
            }
        }
    }
}
