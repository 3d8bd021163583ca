using System;
using System.Collections.Generic;
using LitJson;

namespace Common
{
    /// <summary>
    /// One player's Niuniu hand result: the bull count, the score won or lost against the banker
    /// and the revealed cards. cards stays null when the key is absent.
    /// </summary>
    public class NnJuEnd
    {
        public string userId { get; set; }
        public int niuNum { get; set; }          //牛几
        public int winScore { get; set; }        //输赢的分数
        public List<PuckCard> cards { get; set; }        //亮出的牌

        public void Load(JsonData jsonData)
        {
            if (jsonData.HasValue("userId"))
            {
                userId = (string)jsonData["userId"];
            }
            if (jsonData.HasValue("niuNum"))
            {
                niuNum = jsonData.TryGet<int>("niuNum", 0);
            }
            if (jsonData.HasValue("winScore"))
            {
                winScore = jsonData.TryGet<int>("winScore", 0);
            }
            if (jsonData.HasValue("cards"))
            {
                JsonData array = jsonData["cards"];
                List<PuckCard> cs = new List<PuckCard>(array.Count);
                for (int i = 0; i < array.Count; i++)
                {
                    cs.Add(new PuckCard(array[i]));
                }
                cards = cs;
            }
        }
    }
}
