/*
 * Window listing rooms opened for others; while shown it listens for the server's list update and
 * rebuilds its rows from MessageManager.daikaiList on each one.
 */
using System.Collections.Generic;
using UnityEngine;
using TinyFrameWork;

/// <summary>
/// Rooms opened for others: one Pk4DaiItem row for each room in MessageManager.daikaiList,
/// refreshed when the server sends another one.
/// </summary>
public class DaiKaiPanel : UIBaseWindow
{
    public UIGrid grid;
    public GameObject closeButton;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_DaiKaiPanel;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(closeButton).onClick = go => UIManager.GetInstance().HideWindow(windowID);
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
        // Removing before adding keeps a second ShowWindow from subscribing Refresh twice.
        MessageManager.Instance.Action_MSG_S2C_DaiKaiXianShi -= Refresh;
        MessageManager.Instance.Action_MSG_S2C_DaiKaiXianShi += Refresh;
        Refresh();
    }

    public override void HideWindow(System.Action onComplete = null)
    {
        // Unsubscribing on hide stops a later update from rebuilding a hidden window's rows.
        MessageManager.Instance.Action_MSG_S2C_DaiKaiXianShi -= Refresh;
        base.HideWindow(onComplete);
    }

    void Refresh()
    {
        for (int i = grid.transform.childCount - 1; i >= 0; i--)
        {
            // Destroy takes effect at frame end, so the old rows are still children while the new
            // ones are added below.
            Destroy(grid.transform.GetChild(i).gameObject);
        }
        foreach (DaiKaiCunCu room in MessageManager.Instance.daikaiList.Values)
        {
            GameObject row = (GameObject)Instantiate(BundleManager.LoadPrefab("Pk4DaiItem", "UI/prefab"));
            row.name = "Pk4DaiItem" + room.fangjianId;
            row.transform.parent = grid.transform;
            Pk4DaiItem item = row.GetComponent<Pk4DaiItem>();
            // The row prefab's five avatars (player0..player4), each with its name label.
            for (int i = item.playerlist.Count; i < 5; i++)
            {
                // Starting at the list's current count adds only the avatars not already wired in
                // the prefab, so no slot is added twice.
                item.playerlist.Add(GameUtility.FindDeepChild(row, "player" + i + "/Label").parent.GetComponent<UITexture>());
            }
            item.Init(room);
        }
        grid.enabled = true;
    }
}
