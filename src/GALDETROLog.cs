using UnityEngine;

namespace GALDETRO
{
    /// <summary>
    /// The game's log, written through Unity's Debug log.
    /// </summary>
    public static class GALDETROLog
    {
        public static void Log(object message)
        {
            Debug.Log(message);
        }

        public static void Log(object message, Object context)
        {
            Debug.Log(message, context);
        }

        public static void LogWarning(object message)
        {
            Debug.LogWarning(message);
        }
    }
}
