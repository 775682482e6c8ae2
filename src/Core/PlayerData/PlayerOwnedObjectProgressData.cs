/*
 * Keeps the list of objects the player has unlocked, each an id and a level, plus the list index
 * of the one in use. Equipping raises CurrentObjectChanged and unlocking raises UnlockedNewObject,
 * while levelling and Unequip raise nothing. Lookups scan the list by id. The Get, Try and faked
 * variants differ only in what happens when the id is absent.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

namespace GALDETRO.Core.PlayerData
{
    [Serializable]
    public class PlayerOwnedObjectProgressData
    {
        [SerializeField]
        private List<PlayerOwnedObject> unlockedObjects = new List<PlayerOwnedObject>();
        /// <summary>
        /// Index into unlockedObjects, not an object id; -1 means nothing is equipped. It starts at
        /// 0, so CurrentObject needs at least one unlocked object until the index is changed.
        /// </summary>
        [SerializeField]
        private int currentObjectIdInList;

        /// <summary>
        /// Both delegates are NonSerialized, so subscribers are not saved with the list.
        /// </summary>
        [NonSerialized]
        private Action<PlayerOwnedObject> currentObjectChanged;
        [NonSerialized]
        private Action<PlayerOwnedObject> unlockedNewObject;

        public event Action<PlayerOwnedObject> CurrentObjectChanged
        {
            add
            {
                currentObjectChanged += value;
            }
            remove
            {
                currentObjectChanged -= value;
            }
        }

        public event Action<PlayerOwnedObject> UnlockedNewObject
        {
            add
            {
                unlockedNewObject += value;
            }
            remove
            {
                unlockedNewObject -= value;
            }
        }

        public PlayerOwnedObject CurrentObject
        {
            get
            {
                // A nonnegative index must lie inside the list, or the List indexer throws. A
                // negative index yields a placeholder whose id and level are both -1.
                if (currentObjectIdInList >= 0)
                {
                    return unlockedObjects[currentObjectIdInList];
                }
                else
                {
                    return new PlayerOwnedObject(-1, -1);
                }
            }
        }

        public int UnlockedObjectsCount
        {
            get
            {
                return unlockedObjects.Count;
            }
        }

        public IEnumerable<PlayerOwnedObject> Enumerator
        {
            get { return unlockedObjects; }
        }

        /// <summary>
        /// With unlocked [(3,1),(7,2)], passing 7 sets the index to 1 and raises
        /// CurrentObjectChanged with (7,2). The scan does not stop at a match, so with duplicate
        /// ids the last match is kept and the event fires once per match. An unknown id changes
        /// nothing.
        /// </summary>
        public void SetCurrentObjectId(int objectId)
        {
            for (int i = 0; i < unlockedObjects.Count; i++)
            {
                if (unlockedObjects[i].ObjectId == objectId)
                {
                    currentObjectIdInList = i;

                    if (currentObjectChanged != null)
                    {
                        currentObjectChanged(unlockedObjects[i]);
                    }
                }
            }
        }

        public void Unequip()
        {
            // Only the index changes, so CurrentObject returns the (-1,-1) placeholder afterwards.
            currentObjectIdInList = -1;
        }

        public void UnlockNewObject(int objectId, int level)
        {
            var newObject = new PlayerOwnedObject(objectId, level);
            // Appended without a duplicate check, so unlocking the same id twice gives two
            // entries.
            unlockedObjects.Add(newObject);
            if (unlockedNewObject != null)
            {
                unlockedNewObject(newObject);
            }
        }

        public void LevelUpObject(int objectId, int increment = 1)
        {
            for (int i = 0; i < unlockedObjects.Count; i++)
            {
                if (unlockedObjects[i].ObjectId == objectId)
                {
                    // Reads a copy, changes it and stores it back, because changing the copy alone
                    // would leave the list entry untouched. For (3,1) and the default increment
                    // the entry becomes (3,2). Every entry with that id is changed, and an unknown
                    // id is ignored.
                    var item = unlockedObjects[i];
                    item.ObjectLevel += increment;
                    unlockedObjects[i] = item;
                }
            }
        }

        public bool IsObjectUnlocked(int objectId)
        {
            foreach (var unlockedObject in unlockedObjects)
            {
                if (unlockedObject.ObjectId == objectId)
                {
                    return true;
                }
            }
            return false;
        }

        public PlayerOwnedObject GetPlayerOwnedObject(int objectId)
        {
            foreach (var unlockedObject in unlockedObjects)
            {
                if (unlockedObject.ObjectId == objectId)
                {
                    return unlockedObject;
                }
            }

            // An absent id throws; TryGetPlayerOwnedObject and GetPlayerFakedOwnedObject avoid the
            // exception.
            throw new ArgumentOutOfRangeException();
        }

        public PlayerOwnedObject GetPlayerFakedOwnedObject(int objectId, PlayerOwnedObject fakeObject)
        {
            PlayerOwnedObject playerObject;

            if (TryGetPlayerOwnedObject(objectId, out playerObject))
            {
                return playerObject;
            }
            else
            {
                return fakeObject;
            }
        }

        public bool TryGetPlayerOwnedObject(int objectId, out PlayerOwnedObject playerOwnedObject)
        {
            foreach (var unlockedObject in unlockedObjects)
            {
                if (unlockedObject.ObjectId == objectId)
                {
                    playerOwnedObject = unlockedObject;
                    return true;
                }
            }

            // On failure the out value is the default struct, with id 0 and level 0.
            playerOwnedObject = new PlayerOwnedObject();
            return false;
        }
    }
}
