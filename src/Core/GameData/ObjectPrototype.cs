/*
 * Holds the serialized fields that every item prototype shares. The level table is typed by
 * TLevels, so subclasses read their own level record type, while code using IObjectPrototype sees
 * only IObjectLevels.
 */
using System;
using UnityEngine;

namespace GALDETRO.Core.GameData
{
    /// <summary>
    /// What every item has: name, text, picture, price and levels.
    /// </summary>
    [Serializable]
    public abstract class ObjectPrototype<TLevels> : IObjectPrototype where TLevels : IObjectLevels
    {
        [SerializeField]
        private string name;

        [SerializeField, Multiline]
        private string description;

        [SerializeField]
        private Sprite avatar;

        /// <summary>
        /// The price of the item itself, separate from the per-level costs kept in the level
        /// records.
        /// </summary>
        [SerializeField]
        private GameCost cost;

        [SerializeField]
        private TLevels levels;

        public string Name
        {
            get { return name; }
        }

        public string Description
        {
            get { return description; }
        }

        public Sprite Avatar
        {
            get { return avatar; }
        }

        public GameCost Cost
        {
            get { return cost; }
        }

        public TLevels Levels
        {
            get { return levels; }
        }

        IObjectLevels IObjectPrototype.Levels
        {
            get { return levels; }
        }
    }
}
