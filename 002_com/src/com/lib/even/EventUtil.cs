/*
 * Keeps one callback per key in a static dictionary. Registering a key again replaces its earlier
 * callback, RemoveEvent drops the entry, and SendEvent calls the stored callback synchronously, or
 * does nothing when the key is unknown.
 */
using System.Collections.Generic;

namespace com.lib.even
{
    public class EventUtil
    {
        private static Dictionary<object, EventPool.EventCall> item = new Dictionary<object, EventPool.EventCall>();

        public static void RegisterEvent(object id, EventPool.EventCall call)
        {
            // A key that is already registered is removed first, so the Add below does not throw
            // on a duplicate.
            if (item.ContainsKey(id))
            {
                item[id] -= item[id];
                item.Remove(id);
            }
            item.Add(id, call);
        }

        public static void RemoveEvent(object id)
        {
            if (item.ContainsKey(id))
            {
                item[id] -= item[id];
                item.Remove(id);
            }
        }

        /// <summary>
        /// The parameter defaults to null, so callbacks must cope with a null argument.
        /// </summary>
        public static void SendEvent(object id, IToolsParam param = null)
        {
            if (item.ContainsKey(id))
            {
                item[id](param);
            }
        }
    }
}
