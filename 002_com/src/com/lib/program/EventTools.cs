/*
 * Maps integer ids to one callback each in a static table. Registering an id again overwrites its
 * callback, sending to an unknown id only logs, and sending to a known id calls its callback
 * synchronously.
 */
using UnityEngine;
using System.Collections.Generic;

namespace com.lib.program
{
    public class EventTools
    {
        public delegate void EventCall(object param);

        private static Dictionary<int, EventCall> data = new Dictionary<int, EventCall>();

        public static void RegisterEvent(int id, EventCall callBack)
        {
            // Every registration is logged, including one that replaces an existing callback.
            Loggers.Log(typeof(EventTools), "RegisterEvent event of id = " + id + " be Register");
            if (data.ContainsKey(id))
            {
                data[id] = callBack;
            }
            else
            {
                data.Add(id, callBack);
            }
        }

        public static void RemoveEvent(int id)
        {
            if (data.ContainsKey(id))
            {
                data.Remove(id);
            }
        }

        public static void SendEvent(int id, object param = null)
        {
            if (data.ContainsKey(id))
            { 
                // The callback runs inside SendEvent, so any exception it throws reaches the
                // sender.
                data[id](param);
            }
            else
            {
                Loggers.Log(typeof(EventTools), "send event of id = " + id + " is not be Register");
            }
        }
    }
}
