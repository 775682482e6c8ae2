/*
 * Handles revival offers after a game over. It tracks which owned characters can still be used to
 * revive, what the next revive costs and how many revives remain. The cost comes from the revival
 * configuration, indexed by the number of revives so far. After a watched video, a serialized
 * override cost applies to the next revive only. Each revive switches the player's character,
 * dispatches the resurrect, removes that character from the usable list and raises
 * UsingCharacterCostChanged.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.GameData;
using GALDETRO.Core.PlayerData;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.Core.Gameplay
{
    public class SaveMe : MonoBehaviour, ISaveMe
    {
        /// <summary>
        /// Counts completed revives; it both limits how many are offered and selects the cost
        /// entry.
        /// </summary>
        private int revivedTimes = 0;
        private List<int> characterIds;
        private bool watchedVideoThisTime;
        /// <summary>
        /// Cost of the one revive that follows a watched video; zero diamonds unless set in the
        /// inspector.
        /// </summary>
        [SerializeField]
        private GameCost reviveCostAfterWatchingVideo = new GameCost
        {
            Currency = GameCurrency.Diamond,
            Value = 0
        };
        public void Awake()
        {
            GetInitialCharacterIds();
        }

        public int[] UsableCharacters
        {
            get
            {
                if(characterIds == null)
                {
                    GetInitialCharacterIds();
                }
                // Returns a copy, so callers cannot change the usable list.
                return characterIds.ToArray();
            }
        }

        public GameCost UsingCharacterCost
        {
            get
            {
                if (watchedVideoThisTime)
                {
                    return reviveCostAfterWatchingVideo;
                }
                else
                {
                    // The first revive uses entry 0, the second entry 1, and so on.
                    return RevivalConfiguration.Instance.UsingCharacterCost[revivedTimes];
                }
            }
        }

        public event Action UsingCharacterCostChanged;

        public bool ShouldShowSaveMePopup()
        {
            // A revive is offered only while the count is under the configured maximum and at
            // least one character is still unused.
            return revivedTimes < RevivalConfiguration.Instance.MaxNumberOfRevival
                && characterIds.Count > 0;
        }

        public void TryRevive(int characterId, bool paid)
        {

            // When paid is true, no cost is charged here.
            if (paid)
            {
                Revive(characterId);
                return;
            }

            // Otherwise the current cost is charged with the ask-first shop option, and the revive
            // happens only if payment returns true.
            if(MonoBehaviourSingleton<ApplicationEntry>.Instance.Service.PlayerFinance.PayGameCost(
                UsingCharacterCost, PlayerFinanceServiceShopOption.AskFirst))
            {
                Revive(characterId);
            }
            else
            {
                GALDETROLog.Log("Failed to revive");
            }
        }

        void Revive(int characterId)
        {
            // The new character id is written before the resurrect dispatch. revivedTimes rises
            // after it, which moves UsingCharacterCost to the next entry.
            MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Player.CharacterId = characterId;
            MonoBehaviourSingleton<IGameplayEntry>.Instance.Controller.GameplayWorkflow.DispatchResurrect();
            revivedTimes++;
            // Clearing the flag limits the video cost to a single revive.
            watchedVideoThisTime = false;
            // Removes the first matching id; an id not in the list leaves it unchanged.
            characterIds.Remove(characterId);
            if (UsingCharacterCostChanged != null)
            {
                UsingCharacterCostChanged();
            }
        }

        void GetInitialCharacterIds()
        {
            characterIds = new List<int>();
            // Every character in the player's character progress data becomes a revive option.
            foreach (var ownedCharacter in PlayerDataManager.Instance.CharacterProgress.Data.Enumerator)
            {
                characterIds.Add(ownedCharacter.ObjectId);
            }
        }

        /// <summary>
        /// Switches the next revive to the override cost and notifies listeners.
        /// </summary>
        public void MarkAsWatchedVideo()
        {
            watchedVideoThisTime = true;
            if (UsingCharacterCostChanged != null)
            {
                UsingCharacterCostChanged();
            }
        }
    }
}
