using System;
using LitJson;

namespace Common
{
    /// <summary>
    /// One player's Tui Gang Gang score row, used both for the room ranking and the final results.
    /// </summary>
    public class TggResult
    {
        public string userId { get; set; }
        public int score { get; set; }

        public void Load(JsonData jsonData)
        {
            if (jsonData.HasValue("userId"))
            {
                userId = (string)jsonData["userId"];
            }
            if (jsonData.HasValue("score"))
            {
                score = jsonData.TryGet<int>("score", 0);
            }
        }
    }
}
