/*
 * Holds a match status message read from JSON: current round, rank, runNum, whether leaving is
 * allowed, total players and match name. Both the JSON constructor and Load run the same guarded
 * reads. A missing key therefore keeps the current value, which is 0, false or null on a new
 * object.
 */
using LitJson;
using UnityEngine;

namespace Common
{
    public class Match_RoundEnd
    {
        public Match_RoundEnd()
        { 
        }
        /// <summary>
        /// Mirrors Load line for line, so a change to the parsed keys must be made in both places
        /// to keep the two construction paths in step.
        /// </summary>
        public Match_RoundEnd(JsonData jsonData)
        {
            if (jsonData.HasValue("matchName"))
            {
                matchName = (string)jsonData["matchName"];
            }
            if (jsonData.HasValue("allUserNum"))
            {
                allUserNum = jsonData.TryGet("allUserNum", 0);
                Debuger.Log("allUserNum====" + allUserNum);
            }
            if (jsonData.HasValue("curLun"))
            {
                curLun = jsonData.TryGet("curLun", 0);
                Debuger.Log("curLun====" + curLun);
            }
            if (jsonData.HasValue("rank"))
            {
                rank = jsonData.TryGet("rank", 0);
                Debuger.Log("rank====" + rank);
            }
            if (jsonData.HasValue("runNum"))
            {
                runNum = jsonData.TryGet("runNum", 0);
                Debuger.Log("runNum====" + runNum);
            }
            // canLeave stays false unless a message sets it, so a new object reports that leaving
            // is not allowed.
            if (jsonData.HasValue("canLeave"))
            {
                canLeave = jsonData.TryGet("canLeave", false);
            }
        }
        public int curLun { get; set; } //轮数
        public int rank { get; set; }  //排名
        public int runNum { get; set; }  //添加记牌器的数量
        public bool canLeave { get; set; }  //是否能退出比赛
        public int allUserNum { get; set; }//总人数
        public string matchName { get; set; }//比赛名
        /// <summary>
        /// Calling Load on an existing object updates only the keys the message carries. The
        /// integers pass 0 and canLeave passes false as their TryGet fallbacks.
        /// </summary>
        public void Load(JsonData jsonData)
        {
            if (jsonData.HasValue("matchName"))
            {
                matchName = (string)jsonData["matchName"];
            }
            if (jsonData.HasValue("allUserNum"))
            {
                allUserNum = jsonData.TryGet("allUserNum", 0);
                Debuger.Log("allUserNum====" + allUserNum);
            }
            if (jsonData.HasValue("curLun"))
            {
                curLun = jsonData.TryGet("curLun", 0);
                Debuger.Log("curLun====" + curLun);
            }
            if (jsonData.HasValue("rank"))
            {
                rank = jsonData.TryGet("rank", 0);
                Debuger.Log("rank====" + rank);
            }
            if (jsonData.HasValue("runNum"))
            {
                runNum = jsonData.TryGet("runNum", 0);
                Debuger.Log("runNum====" + runNum);
            }
            if (jsonData.HasValue("canLeave"))
            {
                canLeave = jsonData.TryGet("canLeave", false);
            }
        }
    }
}
