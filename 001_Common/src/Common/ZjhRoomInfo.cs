using System;
using System.Collections.Generic;
using LitJson;

namespace Common
{
    /// <summary>
    /// Room-wide Zha Jin Hua state: the current round, the pot, the current stake and the chips on
    /// the table. Fields whose keys are absent keep their values.
    /// </summary>
    public class ZjhRoomInfo
    {
        public int curLun { get; set; }          //当前轮数
        public int totalBet { get; set; }        //总下注数
        public int curBet { get; set; }          //当前注
        public List<int> chipList { get; set; }  //桌上的筹码

        public void Load(JsonData jsonData)
        {
            if (jsonData.HasValue("curLun"))
            {
                curLun = jsonData.TryGet<int>("curLun", 0);
            }
            if (jsonData.HasValue("totalBet"))
            {
                totalBet = jsonData.TryGet<int>("totalBet", 0);
            }
            if (jsonData.HasValue("curBet"))
            {
                curBet = jsonData.TryGet<int>("curBet", 0);
            }
            if (jsonData.HasValue("chipList"))
            {
                JsonData array = jsonData["chipList"];
                List<int> li = new List<int>(array.Count);
                for (int i = 0; i < array.Count; i++)
                {
                    li.Add((int)array[i]);
                }
                chipList = li;
            }
        }
    }
}
