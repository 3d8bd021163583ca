using System.Collections.Generic;
using UnityEngine;
using TinyFrameWork;
using Common;

/// <summary>
/// Same-IP warning shown on entering a mahjong room after the server reported players sharing
/// an IP: the players of the room that share one, and a close button.
/// </summary>
public class UIIPTiShi : UIBaseWindow
{
    public UILabel textLabel;
    public GameObject closeButton;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_UIIPTiShi;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(closeButton).onClick = go => UIManager.GetInstance().HideWindow(windowID);
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
        MessageManager.Instance.IsShowSameIP = false;
        Dictionary<string, string> byIp = new Dictionary<string, string>();
        Dictionary<string, int> count = new Dictionary<string, int>();
        foreach (Player p in User.Local.LocalUserSHRoom.playerList)
        {
            string ip = p.ip ?? string.Empty;
            byIp[ip] = byIp.ContainsKey(ip) ? byIp[ip] + "、" + p.nickName : p.nickName;
            count[ip] = count.ContainsKey(ip) ? count[ip] + 1 : 1;
        }
        string message = "IP相同，请保持警惕！";
        foreach (KeyValuePair<string, int> c in count)
        {
            if (c.Value > 1)
            {
                message += "\n" + byIp[c.Key] + "（" + c.Key + "）";
            }
        }
        textLabel.text = message;
    }
}
