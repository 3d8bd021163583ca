/*
 * Shows a scrollable pop-up list of play-record entries and opens the playback view the server
 * reply asks for. SetuserBacks stores the records and starts FillItem, which clears old rows,
 * waits a frame and instantiates one row per record, newest first. ShowWindow subscribes to the
 * playback message and HideWindow removes that subscription, so the two calls must stay paired.
 * Drag callbacks record the scroll position and spring the panel back to it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TinyFrameWork;
using Common;

public class UIzhanji : UIBaseWindow
{
    Transform itemsGrid;

    UIScrollView scrollView;
    static youjian instance;

    /// <summary>
    /// Row scripts built by FillItem, in display order.
    /// </summary>
    List<ZhanjizhongItemXiaoJu> ZhanjiItemList = new List<ZhanjizhongItemXiaoJu>();
    /// <summary>
    /// Scroll panel position recorded at drag start, used as the spring-back target.
    /// </summary>
    Vector3 startPos = Vector3.zero;
    List<UserBack> ZhanjiList;
    public UIButton UIButton1;

    public UILabel toplabel;

    /// <summary>
    /// Game type passed to each row, read by FillItem only after its first yield.
    /// </summary>
    int gametype = 0;

    #region 控件响应函数
    public UIButton UIButton0;

    /// <summary>
    /// Opens the chakanhuifang window without closing this one.
    /// </summary>
    void OnButton1Click(GameObject button)
    {
        Debuger.Log("GameObject " + button.name);
        AudioClip clip = BundleManager.LoadAudioClip("ui_click", ".ogg", "sounds");
        MusicManager.Instance.PlayAudioSource(clip);
        UIManager.GetInstance().ShowWindow(WindowID.WindowID_chakanhuifang);
    }
    /// <summary>
    /// Closes this window first. Type 0 then opens UIPlayBack and type 3 opens
    /// BackDDZGameMainPanel; any other type only closes. The parameter hides the field of the same
    /// name.
    /// </summary>
    public void Action_MSG_S2C_SHRoomPlayBack_Succe(int gametype)
    {
        UIManager.GetInstance().HideWindow(WindowID.WindowID_Zhanji);
        if (gametype == 0)
        {
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIPlayBack);
        }
        else if (gametype == 3)
        {
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_BackDDZGameMainPanel);
        }


    }
    #endregion

    #region 界面显示和隐藏
    public override void ShowWindow()
    {
        Debuger.Log("gozhanjiInitIniShowWindow");
        base.ShowWindow();
        MessageManager.Instance.Action_MSG_S2C_SHRoomPlayBack += Action_MSG_S2C_SHRoomPlayBack_Succe;
    }
    /// <summary>
    /// StartCoroutine runs FillItem up to its first yield before gametype is assigned, but FillItem
    /// reads gametype only after that yield, so the rows still get the new type. The title label
    /// text is fixed and does not depend on type.
    /// </summary>
    public void SetuserBacks(List<UserBack> userBack,int type=0)
    {
        ZhanjiList = userBack;
        StartCoroutine(FillItem());
        gametype = type;
        if (toplabel != null)
        {
            toplabel.text = "延庆麻将";
        }
    }
    /// <summary>
    /// Also wired to onStoppedMoving. It springs back to startPos only when the view cannot scroll
    /// vertically and uses the MomentumAndSpring drag effect.
    /// </summary>
    void dragFinishedmajiang()
    {
        if (scrollView != null)
        {
            if (!scrollView.shouldMoveVertically)
            {
                if (scrollView.dragEffect == UIScrollView.DragEffect.MomentumAndSpring)
                {
                    // Spring strength 13 is passed to Begin and then overridden to 8.
                    SpringPanel sp = SpringPanel.Begin(scrollView.GetComponent<UIPanel>().gameObject, startPos, 13);
                    sp.strength = 8f;
                }
            }

        }
        else
        {
            Debuger.Log("grid or scroll view is null" + " FUNC:dragFinished POS:PackageTypeClick.cs");
        }
    }



    void dragStartmajiang()
    {
        startPos = scrollView.gameObject.transform.localPosition;
        Debuger.LogError("scrollView    dragStart   startPos==" + startPos);

    }
    /// <summary>
    /// Sets the window up as a pop-up with a normal collider and the DoNothing show mode.
    /// </summary>
    public override void InitWindowData()
    {
        Debuger.Log("gozhanjiInitInitWindowData");
        base.InitWindowData();
        windowData.showMode = UIWindowShowMode.DoNothing;
        windowData.windowType = UIWindowType.PopUp;
        windowData.colliderMode = UIWindowColliderMode.Normal;
    }
    public override void InitWindowOnAwake()
    {
        Debuger.Log("gozhanjiInitWindowOnAwake");
        // Both IDs are assigned before the base awake call runs.
        windowID = WindowID.WindowID_Zhanji;
        preWindowID = WindowID.WindowID_MainMenu;
        base.InitWindowOnAwake();
        InitWindowData();
        // Both lookups depend on this exact child hierarchy in the window prefab, since the scroll
        // view is used at once to attach callbacks.
        itemsGrid = GameUtility.FindDeepChild(gameObject, "Panel/bg1Sprite/Sprite/ScrollView/Grid");
        scrollView = GameUtility.FindDeepChild<UIScrollView>(gameObject, "Panel/bg1Sprite/Sprite/ScrollView");
        scrollView.onDragStarted = dragStartmajiang;
        scrollView.onDragFinished = dragFinishedmajiang;
        scrollView.onStoppedMoving = dragFinishedmajiang;
        

        UIEventListener.Get(UIButton0.gameObject).onClick = ButtonClick0;
        UIEventListener.Get(UIButton1.gameObject).onClick = OnButton1Click;
    }
    /// <summary>
    /// Closes this window only.
    /// </summary>
    void ButtonClick0(GameObject button)
    {
        Debuger.Log("GameObject " + button.name);
        AudioClip clip = BundleManager.LoadAudioClip("ui_click", ".ogg", "sounds");
        MusicManager.Instance.PlayAudioSource(clip);
        UIManager.GetInstance().HideWindow(windowID);
    }
    public override void HideWindow(System.Action action = null)
    {
        base.HideWindow(action);
        MessageManager.Instance.Action_MSG_S2C_SHRoomPlayBack -= Action_MSG_S2C_SHRoomPlayBack_Succe;
    }
    #endregion

    #region 自定义函数

    //填放战绩数据
    public IEnumerator FillItem()
    {
        // Removing the first element Count times empties the list.
        int Count = ZhanjiItemList.Count;
        for (int i = 0; i < Count; i++)
        {
            ZhanjiItemList.Remove(ZhanjiItemList[0]);
        }
        Count = itemsGrid.childCount;
        // Unity's Destroy only takes effect at the end of the frame, so childCount and the indexes
        // stay valid during this loop.
        for (int j = 0; j < Count; j++)
        {
            Destroy(itemsGrid.GetChild(j).gameObject);
        }
        // Waits for the destroyed rows to go away before new rows are added and the grid
        // repositions.
        yield return new WaitForEndOfFrame();
        if (ZhanjiList == null)
        { Debuger.Log("战绩对象为空"); }
        else
        {
            Debuger.Log("战绩数量为======" + ZhanjiList.Count);
        }
        if (ZhanjiList != null)
        {
            for (int i = 0; i < ZhanjiList.Count; i++)
            {
                GameObject itemGo;

                itemGo = Instantiate(BundleManager.LoadPrefab("ZhanjiItemXiaoJu", "UI/prefab")) as GameObject;
                itemGo.transform.parent = itemsGrid;
                itemGo.transform.localScale = Vector3.one;
                itemGo.transform.localPosition = Vector2.zero;
                itemGo.SetActive(true);
                ZhanjizhongItemXiaoJu itemScript;
                itemScript = itemGo.GetComponent<ZhanjizhongItemXiaoJu>();
                ZhanjiItemList.Add(itemScript);
                itemScript.SetScrollView(scrollView);
                // Rows are built in reverse order: with three records, row 0 shows ZhanjiList[2]
                // and row 2 shows ZhanjiList[0].
                UserBack user = ZhanjiList[ZhanjiList.Count-1-i];
                itemScript.InitItem(user, i, gametype);
            }

           
            // Enables the grid and lays out all new rows once, after every row is created.
            itemsGrid.GetComponent<UIGrid>().enabled = true;
            itemsGrid.GetComponent<UIGrid>().Reposition();
        }
    }
    //FillItem结束
    #endregion
}
