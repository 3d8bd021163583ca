using System.Collections.Generic;

namespace com.lib.param
{
    /// <summary>
    /// One key/value record of the local tables and of me.hsdb.
    /// </summary>
    public class ConfigTools
    {
        public Dictionary<string, object> data { get; set; }

        public ConfigTools()
        {
            data = new Dictionary<string, object>();
        }

        /// <summary>
        /// Adds the key or overwrites an existing one.
        /// </summary>
        public void Set(string key, object val)
        {
            data[key] = val;
        }
    }
}
