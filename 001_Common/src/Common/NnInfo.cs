using System;
using LitJson;

namespace Common
{
    /// <summary>
    /// Per-player Niuniu state; it ties the entry to its seated player by userId.
    /// </summary>
    public class NnInfo
    {
        public string userId { get; set; }

        public void Load(JsonData jsonData)
        {
            if (jsonData.HasValue("userId"))
            {
                userId = (string)jsonData["userId"];
            }
        }
    }
}
