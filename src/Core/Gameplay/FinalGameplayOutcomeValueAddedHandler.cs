/*
 * Callback that receives an outcome item and the final value added to it, which is distinct from
 * the raw value passed to AddValue.
 */
using UnityEngine;

namespace GALDETRO.Core.Gameplay
{
    public delegate void FinalGameplayOutcomeValueAddedHandler(GameplayOutcomeItem item, float finalAddedValue);
}
