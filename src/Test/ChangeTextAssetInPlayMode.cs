/*
 * Test component that logs a TextAsset's text, or replaces it through TextAssetManipulator with a
 * serialized string, passing along a refresh flag.
 */
using GALDETRO.DevTool;
using UnityEngine;

namespace GALDETRO.Test
{
    public class ChangeTextAssetInPlayMode : MonoBehaviour
    {
        [SerializeField]
        private TextAsset textAsset;
        [SerializeField]
        private string newText;
        [SerializeField]
        private bool refresh;

        public void LogText()
        {
            GALDETROLog.Log(textAsset.text);
        }

        public void ChangeAsset()
        {
            TextAssetManipulator.ChangeTextData(textAsset, newText, refresh);
        }
    }
}
