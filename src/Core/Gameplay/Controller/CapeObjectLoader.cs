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
            CapePrototype capePrototype = CapesManager.Instance.GetPrototype(capeOwned.ObjectId);
            Instantiate(capePrototype.CapeObject);
        }
    }
}
