/*
 * Defines a quest asset whose settings are edited in the inspector: name, description, icon,
 * criterion, target value, context and reward. Its progress lives in the writable QuestData.
 * IncreaseCriterionValue accumulates criterionValue, and rewardedFlag marks the payout. Completion
 * is derived by comparing the accumulated value with the target, and ResetQuest restores the
 * default data. Descriptions are format strings whose {0} slot is filled either with the target or
 * with a "current/target" progress text.
 */
using System;

using GALDETRO.Core.Architecture;
using GALDETRO.Core.Architecture.Helper;
using GALDETRO.Core.Architecture.WritableData;

using UnityEngine;

namespace GALDETRO.Core
{
    [Serializable]
    [CreateAssetMenu(fileName = "Quest", menuName = "GALDETRO/Quest")]
    public class QuestScriptableObject : WritableScriptableObject<QuestData>, IQuest
    {
        [Header("Quest info")]
        [SerializeField]
        private string questName;

        [SerializeField, Multiline]
        private string description;

        [SerializeField]
        private Sprite questIcon;

        [Space]
        [SerializeField]
        private QuestCriterion criterion;

        [SerializeField]
        private float requiredCriterionValue;

        [SerializeField]
        private QuestContext context;

        [SerializeField]
        private GameCost reward;

        /// <summary>
        /// Not serialized, so it lives only in memory and starts false each time the asset loads.
        /// </summary>
        [NonSerialized]
        private bool meetCurrentConditionFlag;

        // Properties
        #region Properties

        public float RequiredCriterionValue
        {
            get
            {
                return requiredCriterionValue;
            }
        }

        public string QuestName
        {
            get
            {
                return questName;
            }
        }

        public Sprite QuestIcon
        {
            get
            {
                return questIcon;
            }
        }

        public bool Completed
        {
            get
            {
                // Reaching exactly the target counts as completed, and going past it stays
                // completed.
                return Data.criterionValue >= requiredCriterionValue;
            }
        }

        public QuestContext Context
        {
            get
            {
                return context;
            }
        }

        public QuestCriterion Criterion
        {
            get
            {
                return criterion;
            }
        }

        public GameCost Reward
        {
            get
            {
                return reward;
            }
        }

        public float CriterionValue
        {
            get
            {
                return Data.criterionValue;
            }
        }

        public bool RewardedFlag
        {
            get
            {
                return Data.rewardedFlag;
            }

            set
            {
                Data.rewardedFlag = value;
            }
        }

        public string Description
        {
            get
            {
                // The description may use only the {0} placeholder; a {1} would make string.Format
                // throw FormatException.
                return string.Format(description, requiredCriterionValue);
            }
        }

        public bool MeetCurrentConditionFlag
        {
            get
            {
                return meetCurrentConditionFlag;
            }

            set
            {
                meetCurrentConditionFlag = value;
            }
        }

        #endregion Properties

        // Public methods
        #region Public methods

        public void IncreaseCriterionValue(float increment)
        {
            Data.criterionValue += increment;
        }

        public void ResetQuest()
        {
            CopyDefaultDataToCurrentData();
        }

        #endregion Public methods

        // Public override methods
        #region Public override methods

        public override void OnValidate()
        {
            base.OnValidate();
            // Replaces {0} in the name with the target value in place. After that the placeholder
            // is gone, so later changes to requiredCriterionValue no longer update the name.
            if (questName.Contains("{0}"))
            {
                questName = string.Format(questName, requiredCriterionValue);
            }
        }

        #endregion Public override methods

        // Public
        #region Public

        public string GetProgressDescription()
        {
            // Progress is clamped to the range 0 to target, then truncated to int. For example,
            // 12.7 with a target of 10 shows "10/10", and 3.9 shows "3/10".
            int clampedCriterionValue = (int)Mathf.Clamp(CriterionValue, 0, requiredCriterionValue);

            return string.Format(
                description,
                string.Format("{0:0}/{1}", clampedCriterionValue, requiredCriterionValue)
                );
        }

        public string GetProgressDescription(string progressColor)
        {
            int clampedCriterionValue = (int)Mathf.Clamp(CriterionValue, 0, requiredCriterionValue);

            // progressColor goes into the rich-text color tag unchanged; for example "#FF0000"
            // with 3 of 10 gives the tag around NumberReducer.ToMegaFormat of 3 and of 10.
            return string.Format(
                description,
                string.Format(
                    "<color={0}>{1}/{2}</color>",
                    progressColor,
                    NumberReducer.ToMegaFormat(clampedCriterionValue),
                    NumberReducer.ToMegaFormat(requiredCriterionValue))
                );
        }

        #endregion Public

        // Explicit
        #region Explicit

        void IQuest.SaveData()
        {
            // Forwards to the inherited SaveData so it can be called through IQuest.
            SaveData();
        }

        #endregion Explicit
    }
}
