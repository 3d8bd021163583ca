/*
 * Match list window. Each show rebuilds one row per entry of the match list stored on the local
 * user, and subscribes to the join, leave and start notifications; hiding unsubscribes them. The
 * status line and the leave button follow User.Local.matchId, where 0 means not signed up.
 */
using System;
using LitJson;
using UnityEngine;
using TinyFrameWork;

/// <summary>
/// Match list (6404, User.Local.matchList "list": [{matchId, matchName}]): one BiSaiChangItem row
/// per match to sign up (2305 → 6401); the leave button cancels the sign-up (2322 → 6418). The
/// window closes when the match starts (6402).
/// </summary>
public class UIBiSaiChang : UIBaseWindow
{
    public Transform matchGrid;
    public UILabel stateLabel;
    public GameObject leaveButton;
    public GameObject closeButton;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_UIBiSaiChang;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(leaveButton).onClick = LeaveClick;
        UIEventListener.Get(closeButton).onClick = CloseClick;
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
        // Removing before adding keeps each handler subscribed once, even when ShowWindow runs
        // twice without a hide in between.
        MessageManager.Instance.Action_MSG_S2C_Join_Match -= ShowState;
        MessageManager.Instance.Action_MSG_S2C_Join_Match += ShowState;
        MessageManager.Instance.Action_MSG_S2C_Match_Leave -= ShowState;
        MessageManager.Instance.Action_MSG_S2C_Match_Leave += ShowState;
        MessageManager.Instance.Action_MSG_S2C_Match_Start -= MatchStart;
        MessageManager.Instance.Action_MSG_S2C_Match_Start += MatchStart;
        for (int i = 0; i < matchGrid.childCount; i++)
        {
            // Destroy takes effect at the end of the frame, so the old rows still count in
            // childCount during this loop and the index walk skips none of them.
            Destroy(matchGrid.GetChild(i).gameObject);
        }
        // No stored list, or no list key in it, gives an empty grid.
        JsonData list = User.Local.matchList != null && User.Local.matchList.HasValue("list") ? User.Local.matchList["list"] : null;
        for (int i = 0; list != null && i < list.Count; i++)
        {
            GameObject row = Instantiate(BundleManager.LoadPrefab("BiSaiChangItem", "UI/prefab")) as GameObject;
            row.transform.parent = matchGrid;
            // Each row receives its own JSON entry, and signing up is started from the row.
            row.GetComponent<BiSaiChangItem>().InitItem(list[i]);
        }
        // The status is set once on show, and again on each join or leave notification.
        ShowState();
    }

    public override void HideWindow(Action onComplete = null)
    {
        MessageManager.Instance.Action_MSG_S2C_Join_Match -= ShowState;
        MessageManager.Instance.Action_MSG_S2C_Match_Leave -= ShowState;
        MessageManager.Instance.Action_MSG_S2C_Match_Start -= MatchStart;
        base.HideWindow(onComplete);
    }

    void ShowState()
    {
        // A match id of 0 shows 未报名 and hides the leave button. Any other id appears in the text,
        // for example 已报名比赛：12.
        stateLabel.text = User.Local.matchId != 0 ? "已报名比赛：" + User.Local.matchId : "未报名";
        leaveButton.SetActive(User.Local.matchId != 0);
    }

    void MatchStart()
    {
        UIManager.GetInstance().HideWindow(windowID);
    }

    void LeaveClick(GameObject button)
    {
        MessageManager.Instance.MSG_C2S_Match_Leave();
    }

    void CloseClick(GameObject button)
    {
        UIManager.GetInstance().HideWindow(windowID);
    }
}
