/*
 * At scene start, adds the equipped cape's buffs to the gameplay buff collection. The cape id
 * picks its prototype from CapesManager, and the owned level picks which buff set applies.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.GameData;
using GALDETRO.Core.Gameplay.Model;
using GALDETRO.Core.PlayerData;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Controller
{
    public class CapeBuffLoader : MonoBehaviour
    {
        public void Awake()
        {
            PlayerOwnedObject capeOwned = PlayerDataManager.Instance.CapeProgress.Data.CurrentObject;
            // A negative id means no cape is equipped.
            if (capeOwned.ObjectId < 0)
            {
                return;
            }
            CapePrototype prototype = CapesManager.Instance.GetPrototype(capeOwned.ObjectId);
            Buff[] buffs = prototype.Levels.GetLevelInfo(capeOwned.ObjectLevel).Buffs;
            // Not reversed, so the buffs are added on top of the current totals.
            MonoBehaviourSingleton<IGameplayEntry>.Instance.Model.BuffCollection.AddBuff(buffs, false);
        }
        
    }
}
