/*
 * Keeps a running float total per BuffProperty, built up by AddBuff and read by GetBuffValue.
 * ExtraLives is not stored here; it is added straight to the player's health. Passing reverseValue
 * true subtracts the same amounts, so a buff set can be taken off by adding it again reversed.
 */
using GALDETRO.Core.Architecture;
using UnityEngine;
using System.Collections.Generic;

namespace GALDETRO.Core.Gameplay
{
    public class BuffCollection : MonoBehaviour, IBuffCollection
    {
        private Dictionary<BuffProperty, float> buffDictionary = new Dictionary<BuffProperty, float>();

        public void AddBuff(BuffProperty property, float value, bool reverseValue)
        {
            if (reverseValue)
            {
                value *= -1f;
            }
            if (property == BuffProperty.ExtraLives)
            {
                // The float is truncated toward zero: 1.7 adds one life, and reversed (-1.7)
                // removes one.
                MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.Player.Health.ExtraLives += (int)value;
            } else
            {
                InitiateBuffProperty(property);
                buffDictionary[property] += value;
            }
        }

        public void AddBuff(Buff buff, bool reverseValue)
        {
            AddBuff(buff.Property, buff.Value, reverseValue);
        }

        public void AddBuff(IEnumerable<Buff> buffs, bool reverseValue)
        {
            foreach (var buff in buffs)
            {
                AddBuff(buff, reverseValue);
            }
        }

        public float GetBuffValue(BuffProperty buffProperty)
        {
            // A property never added reads as 0, and reading it creates its entry.
            InitiateBuffProperty(buffProperty);
            return buffDictionary[buffProperty];
        }

        private void InitiateBuffProperty(BuffProperty buffProperty)
        {
            if (!buffDictionary.ContainsKey(buffProperty))
            {
                buffDictionary.Add(buffProperty, 0);
            }
        }
    }
}
