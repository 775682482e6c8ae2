/*
 * At scene start, spawns a copy of the equipped cape prototype's CapeObject, looked up by the cape
 * id in player data; with no cape equipped, nothing is spawned.
 */
using GALDETRO.Core.Architecture;
using GALDETRO.Core.GameData;
using GALDETRO.Core.Gameplay.Model;
using GALDETRO.Core.PlayerData;
using UnityEngine;

namespace GALDETRO.Core.Gameplay.Controller
{
    public class CapeObjectLoader : MonoBehaviour
    {
        public void Awake()
        {
            PlayerOwnedObject capeOwned = PlayerDataManager.Instance.CapeProgress.Data.CurrentObject;
            // A negative id means no cape is equipped.
            if (capeOwned.ObjectId < 0)
            {
                return;
            }
            CapePrototype capePrototype = CapesManager.Instance.GetPrototype(capeOwned.ObjectId);
            Instantiate(capePrototype.CapeObject);
        }
    }
}
