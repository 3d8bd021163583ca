using UnityEngine;
using TinyFrameWork;

/// <summary>
/// Asks whether to dissolve the room; confirming sends the dissolve request.
/// </summary>
public class UIJiesanfangjian : UIBaseWindow
{
    public UILabel textLabel;
    public GameObject okButton;
    public GameObject cancelButton;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_UIJiesanfangjian;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(okButton).onClick = OkClick;
        UIEventListener.Get(cancelButton).onClick = CancelClick;
    }

    /// <summary>
    /// notStarted: the game has not started yet.
    /// </summary>
    public void SetUILabel(bool notStarted)
    {
        textLabel.text = notStarted ? "游戏还未开始，确定要解散房间吗？" : "游戏已经开始，确定要申请解散房间吗？需要其他玩家同意。";
    }

    void OkClick(GameObject button)
    {
        MessageManager.Instance.MSG_C2S_RoomDisbandRequest();
        UIManager.GetInstance().HideWindow(windowID);
    }

    void CancelClick(GameObject button)
    {
        UIManager.GetInstance().HideWindow(windowID);
    }
}
