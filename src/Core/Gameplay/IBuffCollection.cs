/*
 * Buff storage contract. A buff can be added by property and value, as a Buff object or as a
 * sequence of Buff objects. Every overload takes a reverseValue flag, and one float value is read
 * back for each property.
 */
using System.Collections;
using System.Collections.Generic;

namespace GALDETRO.Core.Gameplay
{
    public interface IBuffCollection
    {
        void AddBuff(BuffProperty property, float value, bool reverseValue);
        void AddBuff(Buff buff, bool reverseValue);
        void AddBuff(IEnumerable<Buff> buffs, bool reverseValue);
        float GetBuffValue(BuffProperty buffProperty);
    }
}
