/*
 * Runs the main lobby window. It shows the local user's avatar, name, id and first currency value,
 * switches among three sub-panels, and routes each button click to another window after a click
 * sound. ShowWindow picks the background music from a saved preference, requests leaderboard data,
 * opens any pending popups and subscribes to MessageManager events; HideWindow and DestroyWindow
 * unsubscribe them in two stages. JoinSuccess opens a game window chosen by the room's roomType.
 * Update scrolls the notice label across the bar and swaps its text between passes. RankItem fills
 * one ranking row and, on click, requests that user's friend info.
 */
using UnityEngine;
using System;
using TinyFrameWork;
using System.Collections.Generic;
using Common;
using UnityEngine.UI;

public class MainMenu : UIBaseWindow
{
    /// <summary>
    /// Holds the same list object as User.Local.UserNotices once UpdateNotices has run; it stays
    /// null until then, and Update changes no notice text while it is null.
    /// </summary>
    public List<Notice> UserNotices;
    public LoadWebImage MLoadWebImage;
    public UILabel NameLabel;
    public UILabel IDLabel;
    public UILabel CurrenyLabel;

    /// <summary>
    /// Set in Awake and returned by GetInstanced: null before any MainMenu has awoken, and the most
    /// recently awoken instance if there are several.
    /// </summary>
    public static MainMenu instatce;
    public GameType gameType;
    private RankType rankType;
    private Transform UserInfoSprite;
    UIToggle[] toggles;
    void Start()
    {
        // wode is optional; its click is bound only when it is assigned in the scene.
        if (wode != null)
            UIEventListener.Get(wode).onClick = daikaiShow;
    }
    /// <summary>
    /// Each case sets all three panels, so at most one is active afterwards: 1 shows main, 2
    /// majing, 3 tuolaji, and any other value hides all three.
    /// </summary>
    public void ShowMain(int index = 1)
    {
        switch (index)
        {
            case 1:
                main.gameObject.SetActive(true);
                majing.gameObject.SetActive(false);
                tuolaji.gameObject.SetActive(false);
                break;
            case 2:
                main.gameObject.SetActive(false);
                majing.gameObject.SetActive(true);
                tuolaji.gameObject.SetActive(false);
                break;
            case 3:
                main.gameObject.SetActive(false);
                majing.gameObject.SetActive(false);
                tuolaji.gameObject.SetActive(true);
                break;
            default:
                main.gameObject.SetActive(false);
                majing.gameObject.SetActive(false);
                tuolaji.gameObject.SetActive(false);
                break;
        }

    }
    void daikaiShow(GameObject o)
    {
        UIManager.GetInstance().ShowWindow(WindowID.WindowID_DaiKaiPanel);
        AudioClip a = BundleManager.LoadAudioClip("anniu", ".ogg");
        MusicManager.Instance.PlayAudioSource(a);
    }

    Transform zhuanshijia;
    Transform DimmSprite;
    Transform GangangSprite1;
    Transform MailSrpite;
    Transform ShareSprite;
    Transform ShopSprite;
    UILabel UIGonggao;
    public List<string> Notices;
    /// <summary>
    /// Subscribed to Action_MSG_S2C_Rank in ShowWindow, so a rank message from the server opens the
    /// ranking window.
    /// </summary>
    public void Action_Rank()
    {
        UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIPaihang);
    }
    public static MainMenu GetInstanced()
    {
        return instatce;
    }

    protected override void Awake()
    {
        base.Awake();
        instatce = this;

    }



    public void Action_RankInfo()
    {

    }

    /// <summary>
    /// InitWindowData also fills the labels from User.Local here, so User.Local must already hold a
    /// user when the window awakes. UIGonggao is found by name; Update uses it every frame. Both
    /// join buttons share one handler, and so do both back buttons.
    /// </summary>
    public override void InitWindowOnAwake()
    {
        base.InitWindowOnAwake();
        InitWindowData();
        UIGonggao = GameUtility.FindDeepChild<UILabel>(gameObject, "UIGonggao");
        UIEventListener.Get(UIButtonShezhi.gameObject).onClick = ButtonClick1;
        UIEventListener.Get(UIButtonwanfa.gameObject).onClick = ButtonClick2;
        UIEventListener.Get(UIButtonzhanji.gameObject).onClick = ButtonClick3;
        UIEventListener.Get(UIButtonfenxiang.gameObject).onClick = ButtonClick4;
        UIEventListener.Get(UIButtonShimingrenzheng.gameObject).onClick = ButtonClick5;
        UIEventListener.Get(UIbuttonXiaoxi.gameObject).onClick = ButtonClick6;
        UIEventListener.Get(UIButtondailizhixun.gameObject).onClick = ButtonClickDaiLi;
        UIEventListener.Get(UIButtonhuodong.gameObject).onClick = ButtonClickHuoDong;
        UIEventListener.Get(UIButtonwentifankui.gameObject).onClick = ButtonClickfankui;
        UIEventListener.Get(UIButtonmajing.gameObject).onClick = onClickUIButtonmajing;
        UIEventListener.Get(UIButtontuolaji.gameObject).onClick = onClickUIButtontuolaji;
        UIEventListener.Get(UIButtoncreatemajiang.gameObject).onClick = onClickUIButtoncreatemajiang;
        UIEventListener.Get(UIButtonjoinmajiang.gameObject).onClick = onClickUIButtonjoin;
        UIEventListener.Get(UIButtonmajiangfanhuimain.gameObject).onClick = onClickfanhuimain;
        UIEventListener.Get(UIButtoncreatetuolaji.gameObject).onClick = onClickUIButtoncreatetuolaji;
        UIEventListener.Get(UIButtonjointuolaji.gameObject).onClick = onClickUIButtonjoin;
        UIEventListener.Get(UIButtontuolajifanhuimain.gameObject).onClick = onClickfanhuimain;
        UIEventListener.Get(UIButtonBangding.gameObject).onClick = onClockButtonBangDing;
        UIEventListener.Get(UIButtonE_Mail.gameObject).onClick = onClickButtonE_Mail;
    }




    public override void ShowWindow()
    {
        gameObject.SetActive(true);
        base.ShowWindow();
        MusicManager.Instance.AS.clip = MusicManager.Instance.homebg;
        // Saved values 1 to 3 are passed on as they are. Any other value, including the 0 that
        // GetInt returns when the key is missing, falls back to 1.
        if (PlayerPrefs.GetInt("bgyingyue") == 1 || PlayerPrefs.GetInt("bgyingyue") == 2 || PlayerPrefs.GetInt("bgyingyue") == 3)
        {
            MusicManager.Instance.AgainYinYue(PlayerPrefs.GetInt("bgyingyue"));
        }
        else
        {
            MusicManager.Instance.AgainYinYue(1);
        }
        // The request is sent on every show, so the data is fetched again each time the lobby
        // reappears.
        MessageManager.Instance.MSG_C2S_Leaderboards(0, 0, 19);

        // This popup opens only when both conditions hold, i.e. dayReward is set and the reward
        // amount is above zero.
        if (User.Local.dayReward && User.wxinfo.DayRewardGold > 0)
        {
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIFankuixinxi);
        }



        var now = System.DateTime.Now;
        // MessageManager gets the previously saved date string (empty on first run) before the
        // preference is updated, so it keeps the older value until the next show. The preference
        // is rewritten only when it differs from today's date in the short "d" format, which
        // depends on the device culture.
        MessageManager.Instance.XianShiHuoShiJian = PlayerPrefs.GetString("XianShiHuoShiJian", string.Empty);
        Debuger.LogError("MessageManager.Instance.XianShiHuoShiJian==" + MessageManager.Instance.XianShiHuoShiJian);
        if (!(MessageManager.Instance.XianShiHuoShiJian.Equals(string.Format("{0:d}", now))))
        {
            PlayerPrefs.SetString("XianShiHuoShiJian", string.Format("{0:d}", now));
        }

        MLoadWebImage.seturl(User.Local.img);
        NameLabel.text = User.Local.nickName;
        IDLabel.text = "ID:" + User.Local.id;
        // Curreny must have at least one element, otherwise this index throws.
        CurrenyLabel.text = User.Local.Curreny[0].ToString();
        if (MessageManager.Instance.isShowUpgrade)
        {
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIGengxin);
            // The flag is cleared after the upgrade window opens, so that window opens at most
            // once per flag set.
            MessageManager.Instance.isShowUpgrade = false;
        }
        // Handlers are added on every ShowWindow and removed in HideWindow. UIManager runs
        // ShowWindow only for a hidden window, so they are attached once, and JoinSuccess opens the
        // game window once.
        MessageManager.Instance.Action_MSG_S2C_Match_List += Action_MSG_S2C_Match_List;
        MessageManager.Instance.Action_S2C_RoomInfo += JoinSuccess;
        // These three handlers stay attached after HideWindow, so removing before adding keeps
        // exactly one subscription each across repeated show/hide cycles.
        MessageManager.Instance.Action_S2C_UserUpdate -= InitWindowData;
        MessageManager.Instance.Action_S2C_UserUpdate += InitWindowData;
        MessageManager.Instance.Action_MSG_S2C_AddNotice -= UpdateNotices;
        MessageManager.Instance.Action_MSG_S2C_AddNotice += UpdateNotices;
        MessageManager.Instance.Action_MSG_S2C_Rank -= Action_Rank;
        MessageManager.Instance.Action_MSG_S2C_Rank += Action_Rank;
    }

    public override void HideWindow(Action action = null)
    {
        base.HideWindow(action);
        MessageManager.Instance.Action_MSG_S2C_Match_List -= Action_MSG_S2C_Match_List;
        MessageManager.Instance.Action_S2C_RoomInfo -= JoinSuccess;
    }
    /// <summary>
    /// Runs on Action_S2C_RoomInfo while the lobby is shown. roomType 0 to 3 each open one game
    /// window, and type 0 also opens the IP prompt when IsShowSameIP is set; any other roomType
    /// opens nothing.
    /// </summary>
    public void JoinSuccess()
    {
        Debug.Log("收到消息  加入成功  开始跳转界面");
        if (User.Local.LocalUserSHRoom.roomType == 0)
        {
            Debuger.LogError("收到消息  加入成功  开始跳转界面");
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIGameMain);
            if (MessageManager.Instance.IsShowSameIP)
            {
                UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIIPTiShi);
            }
        }
        else if (User.Local.LocalUserSHRoom.roomType == 1)
        {
            Debug.Log("收到消息  加入成功  开始跳转 拼三张界面······");
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIZGameMain);
        }
        else if (User.Local.LocalUserSHRoom.roomType == 2)
        {
            Debuger.LogError("收到消息  加入成功  开始跳转 斗地主界面······");
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_DDZUIGameMain);
        }
        else if (User.Local.LocalUserSHRoom.roomType == 3)
        {
            Debuger.LogError("收到消息  加入成功  开始跳转 牛牛······");
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_UINNGameMain);
        }
    }

    /// <summary>
    /// Set by the back buttons just before the match list is requested, and cleared on the first
    /// reply. A Match_List reply therefore opens the match window only once per click, and replies
    /// that arrive without a click are ignored.
    /// </summary>
    public bool isButtonBiSai;
    public void Action_MSG_S2C_Match_List()
    {
        if (isButtonBiSai)
        {
            isButtonBiSai = false;
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIBiSaiChang);
        }
    }

    /// <summary>
    /// Also subscribed to Action_S2C_UserUpdate in ShowWindow, so every user update re-runs this
    /// and refreshes the avatar, name, id and currency labels from User.Local.
    /// </summary>
    public override void InitWindowData()
    {
        base.InitWindowData();
        windowData.showMode = UIWindowShowMode.HideOther;
        windowData.windowType = UIWindowType.Normal;
        windowData.colliderMode = UIWindowColliderMode.None;
        MLoadWebImage.seturl(User.Local.img);
        NameLabel.text = User.Local.nickName;
        IDLabel.text = "ID:" + User.Local.id;
        CurrenyLabel.text = User.Local.Curreny[0].ToString();
    }

    public override void DestroyWindow()
    {
        // The Leaderboards removal covers a handler this class never adds. The Match_List and
        // RoomInfo handlers are removed in HideWindow instead.
        MessageManager.Instance.Action_MSG_S2C_Leaderboards -= Action_RankInfo;
        MessageManager.Instance.Action_S2C_UserUpdate -= InitWindowData;
        MessageManager.Instance.Action_MSG_S2C_AddNotice -= UpdateNotices;
        MessageManager.Instance.Action_MSG_S2C_Rank -= Action_Rank;
        base.DestroyWindow();
    }

    #region 按钮事件


    void onClockButtonBangDing(GameObject button)
    {
        AudioClip a = BundleManager.LoadAudioClip("anniu", ".ogg");
        MusicManager.Instance.PlayAudioSource(a);
        Debuger.Log("点");
        UIManager.GetInstance().ShowWindow(WindowID.WindowID_ZhuanPan);
    }

    void onClickButtonE_Mail(GameObject go)
    {
        AudioClip a = BundleManager.LoadAudioClip("anniu", ".ogg");
        MusicManager.Instance.PlayAudioSource(a);
        Debuger.Log("点");
        UIManager.GetInstance().ShowWindow(WindowID.WindowID_E_MailPanel);
    }

    void onClickUIButtonjoin(GameObject button)
    {
        AudioClip a = BundleManager.LoadAudioClip("anniu", ".ogg");
        MusicManager.Instance.PlayAudioSource(a);
        // A non-zero matchId blocks joining before the room checks run.
        if (User.Local.matchId != 0)
        {
            UIToast.Instance.SetText("您已报名比赛场，暂时不能加入房间！", 3);
            return;
        }
        // If the local user owns the current room, the matching game window is reopened directly
        // by roomType (0 to 3; any other type does nothing). Otherwise the join-room dialog opens.
        if (User.Local.id.Equals(User.Local.LocalUserSHRoom.ownerId))
        {
            if (User.Local.LocalUserSHRoom.roomType == 0)
            {
                UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIGameMain);
            }
            else if (User.Local.LocalUserSHRoom.roomType == 1)
            {
                UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIZGameMain);
            }
            else if (User.Local.LocalUserSHRoom.roomType == 2)
            {
                UIManager.GetInstance().ShowWindow(WindowID.WindowID_DDZUIGameMain);
            }
            else if (User.Local.LocalUserSHRoom.roomType == 3)
            {
                UIManager.GetInstance().ShowWindow(WindowID.WindowID_UINNGameMain);
            }

        }
        else
        {
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_JoinRoom);
        }


    }

    // 创建拖拉机
    void onClickUIButtoncreatetuolaji(GameObject button)
    {

        // When the local user owns the current room, a toast points to the join button and the
        // create window does not open.
        if (User.Local.id.Equals(User.Local.LocalUserSHRoom.ownerId))
        {
            AudioClip a = BundleManager.LoadAudioClip("anniu", ".ogg");
            MusicManager.Instance.PlayAudioSource(a);
            UIToast.Instance.SetText("您已在房间中，请点击加入房间！", 3);
            return;
        }
        AudioClip b = BundleManager.LoadAudioClip("anniu", ".ogg");
        MusicManager.Instance.PlayAudioSource(b);
        UIManager.GetInstance().ShowWindow(WindowID.WindowID_CreateMajing2);
    }

    // 创建麻将
    void onClickUIButtoncreatemajiang(GameObject button)
    {
        // matchId is checked before room ownership, so a user who is in a match and also owns a
        // room sees the match message.
        if (User.Local.matchId != 0)
        {
            AudioClip a = BundleManager.LoadAudioClip("anniu", ".ogg");
            MusicManager.Instance.PlayAudioSource(a);
            UIToast.Instance.SetText("您已报名比赛场，暂时不能创建房间！", 3);
            return;
        }
        if (User.Local.id.Equals(User.Local.LocalUserSHRoom.ownerId))
        {
            AudioClip a = BundleManager.LoadAudioClip("anniu", ".ogg");
            MusicManager.Instance.PlayAudioSource(a);
            UIToast.Instance.SetText("您已在房间中，请点击加入房间！", 3);
            return;
        }
        AudioClip b = BundleManager.LoadAudioClip("anniu", ".ogg");
        MusicManager.Instance.PlayAudioSource(b);
        UIManager.GetInstance().ShowWindow(WindowID.WindowID_CreateMajing);
    }

    void onClickfanhuimain(GameObject button)
    {
        AudioClip a = BundleManager.LoadAudioClip("anniu", ".ogg");
        MusicManager.Instance.PlayAudioSource(a);
        // The match window does not open here: the flag is set first and the window opens in
        // Action_MSG_S2C_Match_List once the server's list arrives.
        isButtonBiSai = true;
        MessageManager.Instance.C2S_Match_List();
    }

    //点击群内娱乐按钮
    void onClickUIButtonmajing(GameObject button)
    {
        AudioClip a = BundleManager.LoadAudioClip("anniu", ".ogg");
        MusicManager.Instance.PlayAudioSource(a);
        // Switches to the majing panel; its back button goes through onClickfanhuimain rather than
        // ShowMain(1).
        ShowMain(2);
    }
    //点击拖拉机娱乐按钮
    void onClickUIButtontuolaji(GameObject button)
    {
        AudioClip a = BundleManager.LoadAudioClip("anniu", ".ogg");
        MusicManager.Instance.PlayAudioSource(a);
        Debuger.Log("点");
        ShowMain(3);

    }
    //反馈
    void ButtonClickfankui(GameObject button)
    {
        AudioClip a = BundleManager.LoadAudioClip("anniu", ".ogg");
        MusicManager.Instance.PlayAudioSource(a);
        Debuger.Log("点");
        UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIFankuixinxi2);
    }

    void ButtonClickHuoDong(GameObject button)
    {
        AudioClip a = BundleManager.LoadAudioClip("anniu", ".ogg");
        MusicManager.Instance.PlayAudioSource(a);
        Debuger.Log("点");
        UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIHuodong);
    }

    void ButtonClickDaiLi(GameObject button)
    {
        AudioClip a = BundleManager.LoadAudioClip("anniu", ".ogg");
        MusicManager.Instance.PlayAudioSource(a);
        Debuger.Log("点");
        UIManager.GetInstance().ShowWindow(WindowID.WindowID_UILianxiwomen);


    }
    void ButtonClick6(GameObject button)
    {
        Debuger.Log("GameObject " + button.name);
        AudioClip a = BundleManager.LoadAudioClip("anniu", ".ogg");
        MusicManager.Instance.PlayAudioSource(a);
        UIManager.GetInstance().ShowWindow(WindowID.WindowID_Xiaoxi);
    }


    void ButtonClick5(GameObject button)
    {
        Debuger.Log("GameObject " + button.name);
        AudioClip a = BundleManager.LoadAudioClip("anniu", ".ogg");
        MusicManager.Instance.PlayAudioSource(a);
        UIManager.GetInstance().ShowWindow(WindowID.WindowID_Shimingrenzheng);
    }

    void ButtonClick4(GameObject button)
    {
        Debuger.Log("GameObject " + button.name);
        AudioClip a = BundleManager.LoadAudioClip("anniu", ".ogg");
        MusicManager.Instance.PlayAudioSource(a);
        UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIFenxiang);
    }

    void ButtonClick1(GameObject button)
    {
        Debuger.Log("GameObject " + button.name);
        AudioClip a = BundleManager.LoadAudioClip("anniu", ".ogg");
        MusicManager.Instance.PlayAudioSource(a);
        // Hiding first lets ShowWindow run again even when the settings window is already open.
        // The result is cast with "as", so w would be null if the window were another type.
        UIManager.GetInstance().HideWindow(WindowID.WindowID_Shezhi);
        UIShezhi w = UIManager.GetInstance().ShowWindow(WindowID.WindowID_Shezhi) as UIShezhi;
        w.setShezhi(true);

    }


    void ButtonClick2(GameObject button)
    {
        Debuger.Log("GameObject " + button.name);
        AudioClip a = BundleManager.LoadAudioClip("anniu", ".ogg");
        MusicManager.Instance.PlayAudioSource(a);
        UIManager.GetInstance().ShowWindow(WindowID.WindowID_RolesMajiang);
    }

    void ButtonClick3(GameObject button)
    {
        // The owner of the current room gets a toast instead of the record window.
        if (User.Local.id.Equals(User.Local.LocalUserSHRoom.ownerId))
        {
            AudioClip a = BundleManager.LoadAudioClip("anniu", ".ogg");
            MusicManager.Instance.PlayAudioSource(a);
            UIToast.Instance.SetText("您已在游戏中，无法查看战绩！", 3);
            return;
        }
        Debuger.Log("GameObject " + button.name);
        AudioClip b = BundleManager.LoadAudioClip("anniu", ".ogg");
        MusicManager.Instance.PlayAudioSource(b);
        UIManager.GetInstance().ShowWindow(WindowID.WindowID_Zhanjizhong);

    }

    public Transform Back2;
    public Transform main;
    public Transform majing;
    public Transform tuolaji;
    public UIButton UIButtonShezhi;
    public UIButton UIButtonwanfa;
    public UIButton UIButtonzhanji;
    public UIButton UIButtonfenxiang;
    public UIButton UIbuttonXiaoxi;
    public UIButton UIButtonShimingrenzheng;
    public UIButton UIButtondailizhixun;
    public UIButton UIButtonhuodong;
    public UIButton UIButtonwentifankui;
    public UISprite UISpritejairu;
    public UIButton UIButtonmajing;
    public UIButton UIButtontuolaji;
    public UIButton UIButtoncreatemajiang;
    public UIButton UIButtonjoinmajiang;
    public UIButton UIButtonmajiangfanhuimain;
    public UIButton UIButtoncreatetuolaji;
    public UIButton UIButtonjointuolaji;
    public UIButton UIButtontuolajifanhuimain;
    public GameObject wode;
    public UIButton UIButtonBangding;
    public UIButton UIButtonE_Mail;
    #endregion
    bool isSHOW;

    //公告

    public float startTime;
    /// <summary>
    /// isAnnMove is true while the notice scrolls, startTime counts seconds down while it is
    /// paused, IsGDown marks that the label has jumped back to the right side, and NextNotice
    /// indexes the next text to show.
    /// </summary>
    public bool isAnnMove;
    private Vector3[] vecTar;
    public bool IsGDown;
    int NextNotice;

    /// <summary>
    /// Stores a reference rather than a copy, so later changes to User.Local.UserNotices are seen
    /// by Update without another call.
    /// </summary>
    public void UpdateNotices()
    {
        UserNotices = User.Local.UserNotices;
    }

    /// <summary>
    /// Cycle: while paused, startTime falls by the frame time; once it reaches 0 it is reset to 1
    /// and scrolling starts. Each frame the label moves up to 3 units left regardless of frame
    /// time. With width 200 the target x is -668 and the wrap limit is -658; starting at 460, the
    /// 373rd step reaches -659, the label jumps to 460 and, in the same frame, the pause restarts
    /// and the text is swapped.
    /// </summary>
    public void Update()
    {
        if (!isAnnMove)
        {
            startTime -= Time.deltaTime;
        }
        if (startTime <= 0)
        {
            startTime = 1;
            isAnnMove = true;

        }
        if (isAnnMove)
        {
            // MoveTowards also brings y and z to 0, so the label is kept on the bar's centre line
            // while it moves.
            vecTar = new Vector3[] { new Vector3((-438 - UIGonggao.width - 30), 0, 0), new Vector3(0, 0, 0) };
            UIGonggao.transform.localPosition = Vector3.MoveTowards(UIGonggao.transform.localPosition, vecTar[0], 3f);
            Vector3 pos = UIGonggao.transform.localPosition;
            //当公告移动到某个位置时 重置位置   判断停止滚动的位置
            if (pos.x < -438 - UIGonggao.width - 20)
            {
                UIGonggao.transform.localPosition = new Vector3(460, 0, 0);
                IsGDown = true;
            }

            if (IsGDown)
            {
                if (UIGonggao.transform.localPosition.x > 459)
                {
                    UIGonggao.transform.localPosition = new Vector3(460, 0, 0);
                    startTime = 1;
                    isAnnMove = false;
                    IsGDown = false;
                    // Text is swapped only when there are at least two notices; with exactly one,
                    // the label keeps its current text.
                    if (UserNotices != null && UserNotices.Count > 1)
                    {
                        // The index wraps to 0 when it passes the end, which also covers a list
                        // that shrank since the last pass.
                        if (NextNotice > UserNotices.Count - 1)
                        {
                            NextNotice = 0;
                        }
                        UIGonggao.text = UserNotices[NextNotice].desc.Trim();
                        NextNotice++;
                    }

                }
            }


        }






    }
}

/// <summary>
/// One ranking row. Awake finds the icon and labels by child name and binds the row click, which
/// sends a friend-info request for the stored item's userID. MLoadWebImage is not looked up, so it
/// must be assigned in the scene.
/// </summary>
public class RankItem : MonoBehaviour
{

    public Transform IconSprite;
    public UILabel RankNum;
    public UILabel NickName;
    public UILabel MeiliNum;
    public LoadWebImage MLoadWebImage;

    public bool IsUpdate;
    public RankingListItem RankingListItem;
    public void Awake()
    {
        IconSprite = GameUtility.FindDeepChild(gameObject, "SpriteIcon");
        RankNum = GameUtility.FindDeepChild<UILabel>(gameObject, "RankNumLabel");
        NickName = GameUtility.FindDeepChild<UILabel>(gameObject, "WeixinNameLabel");
        MeiliNum = GameUtility.FindDeepChild<UILabel>(gameObject, "MeiliLabel");

        UIEventListener.Get(gameObject).onClick = (GameObject a) =>
        {
            GetMoreInfo(); AudioClip b = BundleManager.LoadAudioClip("anniu", ".ogg");
            MusicManager.Instance.PlayAudioSource(b);
            Debuger.Log("点击了玩家头像");
            // RankingListItem must have been set by InitItem before the row is clicked, since its
            // userID is read here.
            MessageManager.Instance.MSG_C2S_FreindInfo(RankingListItem.userID);
        };
    }

    public void GetMoreInfo()
    {

    }
    public void InitItem(RankingListItem RankingListItem, bool IsUpdate)
    {
        // A null item leaves both the stored item and the displayed values unchanged.
        if (RankingListItem != null)
        {
            this.RankingListItem = RankingListItem;
            this.IsUpdate = IsUpdate;

            MLoadWebImage.seturl(RankingListItem.img);
            // rank is zero-based here: rank 0 is shown as "1", rank 9 as "10".
            RankNum.text = (RankingListItem.rank + 1) + "";
            NickName.text = RankingListItem.nickname;
            MeiliNum.text = "魅力值：" + RankingListItem.score;
        }
    }

    public void SetScrollView(UIScrollView s)
    {
        // The row must carry a UIDragScrollView component; dragging on it then scrolls the given
        // view.
        transform.gameObject.GetComponent<UIDragScrollView>().scrollView = s;
    }
}
