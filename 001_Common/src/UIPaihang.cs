/*
 * Shows either the world or the friends leaderboard. rankType chooses which grid is visible, which
 * cached list on User.Local fills it, and which row prefab is used. A tab click sends the request
 * and redraws at once from whatever is cached. While the window is shown, both server list events
 * call FillList again, so the rows are replaced when fresh data arrives. Each redraw clears the
 * visible grid before adding rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TinyFrameWork;

/// <summary>
/// Leaderboard: the world list (User.Local.RankingListes, asked with 1557 or 775 type 0) in RankItem
/// rows, the friends list (FriendRankingListes, 775 type 1) in UIRankGamePannelItem rows.
/// </summary>
public class UIPaihang : UIBaseWindow
{
    public GameObject worldButton;
    public GameObject friendButton;
    public GameObject closeButton;
    public Transform worldGrid;
    public Transform friendGrid;
    /// <summary>
    /// Each opening starts on whichever tab was last chosen; a new instance starts on the world
    /// list.
    /// </summary>
    RankType rankType = RankType.AllR;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_UIPaihang;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(worldButton).onClick = WorldClick;
        UIEventListener.Get(friendButton).onClick = FriendClick;
        UIEventListener.Get(closeButton).onClick = CloseClick;
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
        MessageManager.Instance.Action_MSG_S2C_Leaderboards -= FillList;
        MessageManager.Instance.Action_MSG_S2C_Leaderboards += FillList;
        MessageManager.Instance.Action_MSG_S2C_Rank -= FillList;
        MessageManager.Instance.Action_MSG_S2C_Rank += FillList;
        // Draws the cached list at once, without waiting for a server event.
        FillList();
    }

    public override void HideWindow(Action onComplete = null)
    {
        MessageManager.Instance.Action_MSG_S2C_Leaderboards -= FillList;
        MessageManager.Instance.Action_MSG_S2C_Rank -= FillList;
        base.HideWindow(onComplete);
    }

    void WorldClick(GameObject button)
    {
        rankType = RankType.AllR;
        MessageManager.Instance.MSG_C2S_Rank();
        // Redraws from the old cache now; the reply event redraws with the new data.
        FillList();
    }

    void FriendClick(GameObject button)
    {
        rankType = RankType.Friends;
        MessageManager.Instance.MSG_C2S_Leaderboards(1, 0, 19);
        FillList();
    }

    void FillList()
    {
        bool world = rankType == RankType.AllR;
        worldGrid.gameObject.SetActive(world);
        friendGrid.gameObject.SetActive(!world);
        Transform grid = world ? worldGrid : friendGrid;
        // Destroy takes effect at the end of the frame, so childCount stays fixed and GetChild(i)
        // walks every old row.
        for (int i = 0; i < grid.childCount; i++)
        {
            Destroy(grid.GetChild(i).gameObject);
        }
        List<RankingListItem> list = world ? User.Local.RankingListes : User.Local.FriendRankingListes;
        if (list == null)
        {
            // A missing list leaves the grid empty after the clear above.
            return;
        }
        foreach (RankingListItem item in list)
        {
            // The prefab is loaded again for each row and parented under the visible grid.
            GameObject row = Instantiate(BundleManager.LoadPrefab(world ? "RankItem" : "UIRankGamePannelItem", "UI/prefab")) as GameObject;
            row.transform.parent = grid;
            if (world)
            {
                row.GetComponent<RankItem>().InitItem(item, false);
            }
            else
            {
                // The rank is shown one-based, so a stored rank of 0 shows as "1".
                row.GetComponent<UIRankGamePannelItem>().SetLabel((item.rank + 1) + "", item.nickname, item.score + "");
            }
        }
    }

    void CloseClick(GameObject button)
    {
        UIManager.GetInstance().HideWindow(windowID);
    }
}
