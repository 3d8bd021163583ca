/*
 * Carries a match result read from JSON: match name, gold won and rank. The JSON constructor and
 * Load apply the same key checks, so an object can be built empty and filled later. A missing key
 * leaves 0 for the numbers and null for matchName.
 */
using LitJson;
using UnityEngine;

namespace Common
{
    public class Match_Result
    {
        public Match_Result()
        {
            
        }
        /// <summary>
        /// Performs the same reads as Load; keep the two in step when keys change.
        /// </summary>
        public Match_Result(JsonData jsonData)
        {
            if (jsonData.HasValue("matchName"))
            {
                matchName = (string)jsonData["matchName"];
            }
            if (jsonData.HasValue("winGold"))
            {
                winGold = jsonData.TryGet("winGold", 0);
                Debuger.Log("winGold====" + winGold);
            }
            if (jsonData.HasValue("rank"))
            {
                rank = jsonData.TryGet("rank", 0);
                Debuger.Log("rank====" + rank);
            }
        }

        public int winGold { get; set; } //奖励的金币
        public int rank { get; set; }  //排名
        public string matchName { get; set; }//比赛名
        /// <summary>
        /// Fields present in jsonData are overwritten and absent ones are kept, so repeated calls
        /// merge data. winGold and rank pass 0 as the TryGet fallback.
        /// </summary>
        public void Load(JsonData jsonData)
        {
            if (jsonData.HasValue("matchName"))
            {
                matchName = (string)jsonData["matchName"];
            }
            if (jsonData.HasValue("winGold"))
            {
                winGold = jsonData.TryGet("winGold", 0);
                Debuger.Log("winGold====" + winGold);
            }
            if (jsonData.HasValue("rank"))
            {
                rank = jsonData.TryGet("rank", 0);
                Debuger.Log("rank====" + rank);
            }
        }
    }
}
