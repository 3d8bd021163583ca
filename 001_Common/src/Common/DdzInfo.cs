/*
 * Reads one player's in-round Dou Dizhu hand size and bomb count from JSON.
 */
using System;
using LitJson;

namespace Common
{
    /// <summary>
    /// Per-player Dou Dizhu state during a round.
    /// </summary>
    public class DdzInfo
    {
        public string userId { get; set; }
        public int handSize { get; set; }        //手牌数量
        public int bombNum { get; set; }         //炸弹数量

        /// <summary>
        /// Only keys present in the JSON overwrite properties; absent ones keep their current
        /// values, which are null or 0 on a new instance.
        /// </summary>
        public void Load(JsonData jsonData)
        {
            if (jsonData.HasValue("userId"))
            {
                userId = (string)jsonData["userId"];
            }
            if (jsonData.HasValue("handSize"))
            {
                handSize = jsonData.TryGet<int>("handSize", 0);
            }
            if (jsonData.HasValue("bombNum"))
            {
                bombNum = jsonData.TryGet<int>("bombNum", 0);
            }
        }
    }
}
