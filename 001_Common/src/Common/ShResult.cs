using System;
using LitJson;

namespace Common
{
    /// <summary>
    /// One player's final score row of a room (the SH game's room-over results and the game history).
    /// </summary>
    public class ShResult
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
