/*
 * Reads one player's whole-room Dou Dizhu totals from a JSON object into settable properties.
 */
using System;
using LitJson;

namespace Common
{
    /// <summary>
    /// One player's Dou Dizhu totals over the whole room.
    /// </summary>
    public class DdzAllResult
    {
        public string userId { get; set; }
        public int score { get; set; }           //总积分
        public int maxScore { get; set; }        //单局最高分
        public int allBombNum { get; set; }      //炸弹总数
        public int winNum { get; set; }          //赢的局数
        public int lostNum { get; set; }         //输的局数

        /// <summary>
        /// Each property is set only when its key is present, so loading into a reused instance
        /// keeps earlier values for keys the JSON omits, and a new one leaves them null or 0.
        /// </summary>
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
            if (jsonData.HasValue("maxScore"))
            {
                maxScore = jsonData.TryGet<int>("maxScore", 0);
            }
            if (jsonData.HasValue("allBombNum"))
            {
                allBombNum = jsonData.TryGet<int>("allBombNum", 0);
            }
            if (jsonData.HasValue("winNum"))
            {
                winNum = jsonData.TryGet<int>("winNum", 0);
            }
            if (jsonData.HasValue("lostNum"))
            {
                lostNum = jsonData.TryGet<int>("lostNum", 0);
            }
        }
    }
}
