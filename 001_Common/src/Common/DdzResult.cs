using System;
using System.Collections.Generic;
using LitJson;

namespace Common
{
    /// <summary>
    /// One player's Dou Dizhu round result: the cards left in hand when the round ended.
    /// </summary>
    public class DdzResult
    {
        public string userId { get; set; }
        public List<PuckCard> hand { get; set; }        //剩余的手牌

        public void Load(JsonData jsonData)
        {
            if (jsonData.HasValue("userId"))
            {
                userId = (string)jsonData["userId"];
            }
            if (jsonData.HasValue("hand"))
            {
                JsonData array = jsonData["hand"];
                List<PuckCard> cs = new List<PuckCard>(array.Count);
                for (int i = 0; i < array.Count; i++)
                {
                    cs.Add(new PuckCard(array[i]));
                }
                hand = cs;
            }
        }
    }
}
