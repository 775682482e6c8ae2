/*
 * Lazily provides the single PlayerDataManager, which holds references to ten progress assets and
 * exposes each through an interface. The first Instance access loads the asset from Resources. If
 * none is found, it builds one whose progress assets are new in-memory instances. Later accesses
 * reuse the cached static, and callers such as EnergyGenerator and PlayerFinanceService reach
 * player data through it.
 */
using System.Xml.Serialization;
using UnityEngine;

namespace GALDETRO.Core.PlayerData
{
    public class PlayerDataManager : ScriptableObject, IPlayerDataManager
    {
        [SerializeField]
        private CharacterProgress characterProgress;
        [SerializeField]
        private PetProgress petProgress;
        [SerializeField]
        private FinanceProgress financeProgress;
        [SerializeField]
        private WeaponProgress weaponProgress;
        [SerializeField]
        private CapeProgress capeProgress;
        [SerializeField]
        private GameplayStatisticsProgress gameplayStatisticsProgress;
        [SerializeField]
        private AchievementProgress achievementProgress;
        [SerializeField]
        private DailyQuestProgress dailyQuestProgress;
        [SerializeField]
        private GameSetting gameSetting;
        [SerializeField]
        private DailyBonusProgress dailyBonusProgress;

        /// <summary>
        /// Private so other code cannot construct it with new; instances come only from
        /// Resources.Load or CreateInstance.
        /// </summary>
        private PlayerDataManager()
        { }

        private const string assetName = "PlayerDataManager_ASSET";

        /// <summary>
        /// Cached after the first Instance access; a null value here is what triggers loading.
        /// </summary>
        private static PlayerDataManager instance = null;

        public static IPlayerDataManager Instance
        {
            get
            {
                // Loading, the fallback and Initialize run only on the first access, not on every
                // read.
                if (instance == null)
                {
                    instance = LoadAsset();

                    // Without the resource, a new asset with default progress assets is used.
                    if (instance == null)
                    {
                        instance = CreateAsset();
                    }
                    // Runs for both a loaded and a created asset; its body is empty.
                    instance.Initialize();
                }

                return instance;
            }
        }

        private void Initialize()
        {
        }

        /// <summary>
        /// Uses ScriptableObject.CreateInstance for every object, as Unity requires for
        /// ScriptableObject types. Nothing in this method writes the new objects to disk.
        /// </summary>
        static PlayerDataManager CreateAsset()
        {
            var asset = CreateInstance<PlayerDataManager>();
            asset.characterProgress = CreateInstance<CharacterProgress>();
            asset.petProgress = CreateInstance<PetProgress>();
            asset.financeProgress = CreateInstance<FinanceProgress>();
            asset.weaponProgress = CreateInstance<WeaponProgress>();
            asset.capeProgress = CreateInstance<CapeProgress>();
            asset.gameplayStatisticsProgress = CreateInstance<GameplayStatisticsProgress>();
            asset.achievementProgress = CreateInstance<AchievementProgress>();
            asset.dailyQuestProgress = CreateInstance<DailyQuestProgress>();
            asset.gameSetting = CreateInstance<GameSetting>();
            asset.dailyBonusProgress = CreateInstance<DailyBonusProgress>();
            return asset;
        }

        static PlayerDataManager LoadAsset()
        {
            // The path is the application data resource folder joined with the fixed asset name.
            // Resources.Load returns null when nothing is found there, which sends Instance to
            // CreateAsset.
            var resourcePath = ApplicationConstances.ApplicationDataResourcePath + "/" + assetName;
            return Resources.Load<PlayerDataManager>(resourcePath);
        }

        /// <summary>
        /// These properties return the serialized references as they are, so a field left empty in
        /// a loaded asset reaches callers as null.
        /// </summary>
        public ICharacterProgress CharacterProgress
        {
            get
            {
                return characterProgress;
            }
        }

        public IPetProgress PetProgress
        {
            get
            {
                return petProgress;
            }
        }

        public IFinanceProgress FinanceProgress
        {
            get
            {
                return financeProgress;
            }
        }

        public IWeaponProgress WeaponProgress
        {
            get
            {
                return weaponProgress;
            }
        }

        public ICapeProgress CapeProgress
        {
            get
            {
                return capeProgress;
            }
        }

        public IGameplayStatisticsProgress GameplayStatisticsProgress
        {
            get
            {
                return gameplayStatisticsProgress;
            }
        }

        public IAchievementProgress AchievementProgress
        {
            get
            {
                return achievementProgress;
            }
        }

        public IDailyQuestProgress DailyQuestProgress
        {
            get
            {
                return dailyQuestProgress;
            }
        }

        public IGameSetting GameSetting
        {
            get { return gameSetting; }
        }

        public IDailyBonusProgress DailyBonusProgress
        {
            get
            {
                return dailyBonusProgress;
            }
        }

        /// <summary>
        /// Has no body, so editor validation changes nothing here.
        /// </summary>
        public void OnValidate()
        {
        }
    }
}
