using System;
using LitJson;

namespace Common
{
    /// <summary>
    /// One player's mahjong hand result (round end and playback).
    /// </summary>
    public class PlayerResult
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
