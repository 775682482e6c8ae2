using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.Core.GameData
{
    /// <summary>
    /// How many times a run can be revived, and the cost of each revive. Loaded from Resources on
    /// first use.
    /// </summary>
    [CreateAssetMenu(fileName = "RevivalConfiguration", menuName = "GALDETRO/RevivalConfiguration")]
    public class RevivalConfiguration : ScriptableObject
    {
        [SerializeField]
        private int maxNumberOfRevival = 2;

        [SerializeField]
        private List<GameCost> usingCharacterCost = new List<GameCost>();

        private const string assetName = "RevivalConfiguration";

        private static RevivalConfiguration instance = null;

        public static RevivalConfiguration Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = Resources.Load<RevivalConfiguration>(ApplicationConstances.ApplicationDataResourcePath + "/" + assetName);

                    if (instance == null)
                    {
                        instance = CreateInstance<RevivalConfiguration>();
                    }
                }

                return instance;
            }
        }

        public int MaxNumberOfRevival
        {
            get { return maxNumberOfRevival; }
        }

        public List<GameCost> UsingCharacterCost
        {
            get { return usingCharacterCost; }
        }
    }
}
