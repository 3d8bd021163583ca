/*
 * Shows the dissolve-room vote and keeps it current. SetUILabel draws the title and one reply line
 * per player from the room, hides the buttons once the local player has replied, and sets the
 * deadline. Update then counts down every frame. While the window is shown it listens for two
 * server events: the disband reply, which it treats as a refusal, and the disband itself. Either
 * event hides the window, and HideWindow removes both listeners.
 */
using System;
using System.Text;
using UnityEngine;
using TinyFrameWork;
using Common;

/// <summary>
/// Dissolve-room vote: who asked, each player's reply, the countdown, and agree/refuse buttons.
/// </summary>
public class UIJiesantishi : UIBaseWindow
{
    public UILabel titleLabel;
    public UILabel playersLabel;
    public UILabel timeLabel;
    public GameObject agreeButton;
    public GameObject refuseButton;

    /// <summary>
    /// The Time.time at which the countdown reaches zero; SetUILabel sets it.
    /// </summary>
    float endTime;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_UIJiesantishi;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(agreeButton).onClick = AgreeClick;
        UIEventListener.Get(refuseButton).onClick = RefuseClick;
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
        // Removing the handler before adding it keeps a second ShowWindow without a HideWindow
        // from subscribing twice.
        MessageManager.Instance.Action_MSG_S2C_RoomDisbandReply -= Close;
        MessageManager.Instance.Action_MSG_S2C_RoomDisbandReply += Close;
        MessageManager.Instance.Action_MSG_S2C_RoomDisband -= Disbanded;
        MessageManager.Instance.Action_MSG_S2C_RoomDisband += Disbanded;
    }

    public override void HideWindow(Action onComplete = null)
    {
        MessageManager.Instance.Action_MSG_S2C_RoomDisbandReply -= Close;
        MessageManager.Instance.Action_MSG_S2C_RoomDisband -= Disbanded;
        base.HideWindow(onComplete);
    }

    /// <summary>
    /// firstId asked to dissolve; leaveId (when set) is the player whose dropping out started it.
    /// </summary>
    public void SetUILabel(string firstId, string leaveId)
    {
        SHRoom room = User.Local.LocalUserSHRoom;
        // A leave id of "-1" is treated like no id, so the title falls back to naming the
        // requester.
        if (!string.IsNullOrEmpty(leaveId) && leaveId != "-1")
        {
            titleLabel.text = NameOf(leaveId) + "掉线，申请解散房间";
        }
        else
        {
            titleLabel.text = NameOf(firstId) + "申请解散房间";
        }
        StringBuilder sb = new StringBuilder();
        bool selfReplied = false;
        foreach (Player p in room.playerList)
        {
            // The requester always counts as having agreed, whatever his stored reply. A reply of
            // 1 is agree and 2 is refuse; any other value reads as still waiting.
            int reply = p.userId == firstId ? 1 : p.disbandReply;
            sb.Append(p.nickName).Append("：").Append(reply == 1 ? "同意" : reply == 2 ? "拒绝" : "等待选择").Append("\n");
            // A local player who asked, or who already answered, gets no buttons.
            if (p.userId == User.Local.id && reply != 0)
            {
                selfReplied = true;
            }
        }
        playersLabel.text = sb.ToString();
        agreeButton.SetActive(!selfReplied);
        refuseButton.SetActive(!selfReplied);
        // For example, a lastSecond of 30 gives 30 seconds from now; zero or a negative value
        // gives 600.
        endTime = Time.time + (room.lastSecond > 0 ? room.lastSecond : 600);
        // Draws the time once now, so the label is right before the next frame.
        Update();
    }

    void Update()
    {
        // Rounding up shows 1 second while 0.2 remain, and the clamp keeps it at 0 after the
        // deadline. This class does nothing when the count reaches zero.
        timeLabel.text = Math.Max(0, (int)Math.Ceiling(endTime - Time.time)) + "秒";
    }

    string NameOf(string userId)
    {
        Player p = User.Local.LocalUserSHRoom.GetPlayerFromID(userId);
        // Falls back to the raw id when the player is no longer in the room.
        return p != null ? p.nickName : userId;
    }

    void AgreeClick(GameObject button)
    {
        MessageManager.Instance.MSG_C2S_RoomDisbandReply(1);
        // The buttons are hidden as soon as the reply is sent, without waiting for the server.
        agreeButton.SetActive(false);
        refuseButton.SetActive(false);
    }

    void RefuseClick(GameObject button)
    {
        MessageManager.Instance.MSG_C2S_RoomDisbandReply(2);
        agreeButton.SetActive(false);
        refuseButton.SetActive(false);
    }

    void Close()
    {
        // The toast stays up for 3 seconds, after which the window hides.
        UIToast.Instance.SetText("有玩家拒绝解散房间", 3);
        UIManager.GetInstance().HideWindow(windowID);
    }

    void Disbanded(string firstId)
    {
        UIManager.GetInstance().HideWindow(windowID);
    }
}
