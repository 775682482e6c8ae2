using UnityEngine;
using UnityEngine.UI;

namespace GALDETRO.Core.HelperComponent
{
    /// <summary>
    /// Shows the amount of a game cost.
    /// </summary>
    public class UIGameCost : MonoBehaviour
    {
        [SerializeField]
        private Text textValue;

        public void SetContent(GameCost gameCost)
        {
            textValue.text = gameCost.Value.ToString();
        }
    }
}
