/*
 * Prefixes each message with a fixed tag and the given type, then writes it to Unity's log as
 * information or as an error.
 */
using System;
using UnityEngine;

namespace com.lib.program
{
    public class Loggers
    {
        public static void Log(Type t, object msg)
        {
            Debug.Log("log int xc.dll at class " + t + " msg " + msg);
        }

        public static void Error(Type t, object msg)
        {
            Debug.LogError("log int xc.dll at class " + t + " msg " + msg);
        }
    }
}
