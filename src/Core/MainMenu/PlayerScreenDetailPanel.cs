using GALDETRO.Core.GameData;
using GALDETRO.Core.PlayerData;
using UnityEngine;
using UnityEngine.UI;

namespace GALDETRO.Core.MainMenu
{
    /// <summary>
    /// Shows an object's name, the skills of its level and of the next one, and its level; an
    /// object the player does not own is shown at level 1.
    /// </summary>
    public abstract class PlayerScreenDetailPanel : MonoBehaviour
    {
        [SerializeField]
        private Text textName;

        [SerializeField]
        private Text textDescription;

        [SerializeField]
        private Text textLevel;

        [SerializeField, Multiline]
        private string nextLevelText = "Next level:\n{0}";

        [SerializeField, Multiline]
        private string maxedLevelText = "You've reached maximum level";

        private int currentObjectId = -1;

        public void SetContent(int objectId)
        {
            currentObjectId = objectId;
            var prototype = GetObjectsManger().GetPrototype(objectId);
            var levels = prototype.Levels;
            var level = GetPlayerOwnedObjectProgressData().GetPlayerFakedOwnedObject(objectId, new PlayerOwnedObject()).ObjectLevel;

            textName.text = prototype.Name;
            textDescription.text = string.Join("\n", levels.GetSkillsDescription(level)) + "\n"
                + (level < levels.LevelsCount - 1 ? string.Format(nextLevelText, string.Join("\n", levels.GetSkillsDescription(level + 1))) : maxedLevelText);
            textLevel.text = string.Format("Level: {0}/{1}", level + 1, levels.LevelsCount);
        }

        /// <summary>
        /// Shows the last object again, as after it was bought or upgraded.
        /// </summary>
        public void RefreshContent()
        {
            SetContent(currentObjectId);
        }

        protected abstract IObjectsManager GetObjectsManger();

        protected abstract PlayerOwnedObjectProgressData GetPlayerOwnedObjectProgressData();
    }
}
