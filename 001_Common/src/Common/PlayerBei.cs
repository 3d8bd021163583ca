using System;
using LitJson;

namespace Common
{
    /// <summary>
    /// The extra stake (加跑) a player chose; uid is the player's userId.
    /// </summary>
    public class PlayerBei
    {
        public string uid { get; set; }
        public int jiaBei { get; set; }          //加跑的倍数

        public PlayerBei(JsonData jsonData)
        {
            if (jsonData.HasValue("uid"))
            {
                uid = (string)jsonData["uid"];
            }
            if (jsonData.HasValue("jiaBei"))
            {
                jiaBei = jsonData.TryGet<int>("jiaBei", 0);
            }
        }
    }
}
