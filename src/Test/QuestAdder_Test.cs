/*
 * Registers a serialized quest with the application's quest updater on Awake. It registers the
 * quest again each time the context menu is used.
 */
using GALDETRO.Core;
using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Test
{
    public class QuestAdder_Test : MonoBehaviour
    {
        [SerializeField]
        private QuestScriptableObject quest;

        public void Awake()
        {
            Add();
        }

        [ContextMenu("Add")]
        private void Add()
        {
            MonoBehaviourSingleton<ApplicationEntry>.Instance.Service.QuestUpdater.Register(quest);
            Debug.Log("Added quest");
        }
    }
}
