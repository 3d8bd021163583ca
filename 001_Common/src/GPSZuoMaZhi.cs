using System.Collections.Generic;
using UnityEngine;
using Common;

/// <summary>
/// 捉马子三人的 GPS 距离面板。标签 0、1、2 显示座位 0-1、0-2、1-2 的距离，未开 GPS 时显示红字
/// </summary>
public class GPSZuoMaZhi : MonoBehaviour
{
    public GameObject back;

    public Transform playertran;

    public Transform uabeltran;

    void Start()
    {
        UIEventListener.Get(back).onClick = (p) =>
        {
            gameObject.SetActive(false);
        };
    }

    public void Init()
    {
        List<Player> players = User.Local.LocalUserSHRoom.playerList;
        for (int i = 0; i < playertran.childCount; i++)
        {
            playertran.GetChild(i).Find("name").GetComponent<UILabel>().text = "等待玩家";
        }
        for (int i = 0; i < players.Count && i < playertran.childCount; i++)
        {
            playertran.GetChild(i).name = players[i].userId;
            playertran.GetChild(i).Find("SpriteIcon").GetComponent<LoadWebImage>().seturl(players[i].img);
            playertran.GetChild(i).Find("name").GetComponent<UILabel>().text = players[i].nickName;
        }
        int[,] pairs = new int[,] { { 0, 1 }, { 0, 2 }, { 1, 2 } };
        for (int k = 0; k < 3; k++)
        {
            string text = fanhuimishu(playertran.GetChild(pairs[k, 0]).name, playertran.GetChild(pairs[k, 1]).name);
            UILabel label = uabeltran.GetChild(k).GetComponent<UILabel>();
            label.color = text.EndsWith("开") ? Color.red : Color.white;
            label.text = text;
        }
    }

    /// <summary>
    /// 两个玩家的距离；有人纬度为 0 视为 GPS 未开，不在房间里则为空
    /// </summary>
    private string fanhuimishu(string id1, string id2)
    {
        Player p1 = User.Local.LocalUserSHRoom.GetPlayerFromID(id1);
        Player p2 = User.Local.LocalUserSHRoom.GetPlayerFromID(id2);
        if (p1 == null || p2 == null)
        {
            return string.Empty;
        }
        if (p1.weidu == 0.0 && p2.weidu == 0.0)
        {
            return "两人GPS都未开";
        }
        if (p1.weidu == 0.0)
        {
            return p1.nickName + "GPS未开";
        }
        if (p2.weidu == 0.0)
        {
            return p2.nickName + "GPS未开";
        }
        return SNumTools.getInt(GPSxianshi.getDistance(p1.weidu, p1.jingdu, p2.weidu, p2.jingdu)) + "米";
    }
}
