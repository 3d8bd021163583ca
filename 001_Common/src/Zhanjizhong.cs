/*
 * Lists the rooms in User.Local.backList as rows built from the ZhanjiItem prefab, with the last
 * room in the list shown first. Clicking a row opens UIzhanji with that room's hands and the
 * current game type. The two type buttons set gametype to 0 or 3 and change the title. Each show
 * re-applies the kept type and rebuilds every row.
 */
using System.Collections.Generic;
using UnityEngine;
using TinyFrameWork;
using Common;

/// <summary>
/// 战绩：玩家打过的房间（User.Local.backList），最新的在上；点一个房间，UIzhanji 列出它的每一局。
/// 麻将/捉麻子两个按钮选回放的类型。
/// </summary>
public class Zhanjizhong : UIBaseWindow
{
    public UILabel toplabel;
    public UIButton UIButtonClose;
    public UIButton UIButtonMaJiang;
    public UIButton UIButtonZhuoMaZi;
    public Transform itemsGrid;

    /// <summary>
    /// This is 0 for the mahjong title and 3 for the other one. It is kept between shows and handed
    /// to UIzhanji when a row is clicked.
    /// </summary>
    int gametype = 0;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_Zhanjizhong;
        preWindowID = WindowID.WindowID_MainMenu;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(UIButtonClose.gameObject).onClick = go => UIManager.GetInstance().HideWindow(windowID);
        UIEventListener.Get(UIButtonMaJiang.gameObject).onClick = go => SetGameType(0);
        UIEventListener.Get(UIButtonZhuoMaZi.gameObject).onClick = go => SetGameType(3);
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
        // Re-applying the type keeps the title label in step with the game type kept from the last
        // visit.
        SetGameType(gametype);
        FillItem();
    }

    void SetGameType(int type)
    {
        gametype = type;
        toplabel.text = type == 3 ? "捉麻子" : "延庆麻将";
    }

    void FillItem()
    {
        // Removes the rows of an earlier show before the list is built again.
        for (int j = itemsGrid.childCount - 1; j >= 0; j--)
        {
            Destroy(itemsGrid.GetChild(j).gameObject);
        }
        List<RoomBack> rooms = User.Local.backList;
        for (int i = 0; i < rooms.Count; i++)
        {
            // Reads the list from the end. With three rooms, i = 0, 1, 2 takes rooms[2], rooms[1],
            // rooms[0], so the last room in backList is drawn at the top.
            RoomBack room = rooms[rooms.Count - 1 - i];
            GameObject itemGo = Instantiate(BundleManager.LoadPrefab("ZhanjiItem", "UI/prefab")) as GameObject;
            itemGo.name = "ZhanjiItem" + i;
            itemGo.transform.parent = itemsGrid;
            itemGo.transform.localScale = Vector3.one;
            itemGo.SetActive(true);
            itemGo.transform.Find("LabelTime").GetComponent<UILabel>().text = room.date;
            itemGo.transform.Find("LabelRoomID").GetComponent<UILabel>().text = "房间号:" + room.roomId;
            itemGo.transform.Find("LabelJuNum").GetComponent<UILabel>().text = "共" + room.juNum + "局";
            List<string> lines = new List<string>();
            // Names and scores are paired by index. A score missing for a name shows as 0, and a
            // null names list leaves the label empty.
            for (int k = 0; room.names != null && k < room.names.Count; k++)
            {
                lines.Add(room.names[k] + "  " + (room.scores != null && k < room.scores.Count ? room.scores[k] : 0));
            }
            itemGo.transform.Find("LabelScores").GetComponent<UILabel>().text = string.Join("\n", lines);
            // room is a new variable on each pass of the loop, so each row's click opens its own
            // room.
            UIEventListener.Get(itemGo).onClick = go => OpenRoom(room);
        }
        itemsGrid.GetComponent<UIGrid>().Reposition();
    }

    void OpenRoom(RoomBack room)
    {
        AudioClip clip = BundleManager.LoadAudioClip("ui_click", ".ogg", "sounds");
        MusicManager.Instance.PlayAudioSource(clip);
        // The game type chosen at the moment of the click travels with the room's hands.
        UIzhanji zhanji = UIManager.GetInstance().ShowWindow(WindowID.WindowID_Zhanji) as UIzhanji;
        zhanji.SetuserBacks(room.backs, gametype);
    }
}
