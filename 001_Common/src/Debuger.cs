// One logger for the whole program. Nine files reach it as `using Debuger = C5.Debuger;`, the rest
// by its plain name, which this global using gives them (a global class of that name would clash with
// those aliases).
global using C5;
using UnityEngine;

namespace C5
{
    public static class Debuger
    {
        public static bool EnableLog = true;

        public static void Log(object message)
        {
            if (EnableLog)
            {
                Debug.Log(message);
            }
        }

        public static void LogWarning(object message)
        {
            if (EnableLog)
            {
                Debug.LogWarning(message);
            }
        }

        public static void LogError(object message)
        {
            Debug.LogError(message);
        }
    }
}
