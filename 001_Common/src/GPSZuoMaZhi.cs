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
        // 座位 player0-2 下有 name、SpriteIcon，标签 label0-2（按名字找，空白占位时也有）
        List<Player> players = User.Local.LocalUserSHRoom.playerList;
        string[] ids = new string[3];
        for (int i = 0; i < 3; i++)
        {
            Transform seat = playertran.Find("player" + i);
            seat.Find("name").GetComponent<UILabel>().text = i < players.Count ? players[i].nickName : "等待玩家";
            if (i < players.Count)
            {
                ids[i] = players[i].userId;
                seat.Find("SpriteIcon").GetComponent<LoadWebImage>().seturl(players[i].img);
            }
        }
        int[,] pairs = new int[,] { { 0, 1 }, { 0, 2 }, { 1, 2 } };
        for (int k = 0; k < 3; k++)
        {
            string text = fanhuimishu(ids[pairs[k, 0]], ids[pairs[k, 1]]);
            UILabel label = uabeltran.Find("label" + k).GetComponent<UILabel>();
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
