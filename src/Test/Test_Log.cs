/*
 * Logs a serialized message, with a serialized object as its context, when Log is called.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GALDETRO.Test
{
    public class Test_Log : MonoBehaviour
    {
        [SerializeField]
        private string logMessage;
        [SerializeField]
        private Object objectMessage;

        public void Log()
        {
            Debug.Log(logMessage, objectMessage);
        }
    }
}
