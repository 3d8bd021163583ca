/*
 * Replays a recorded mahjong hand from User.Local.playback. ShowWindow fixes the seat layout and
 * starts the UpdatePlayBack coroutine. The coroutine draws step mLun, waits 2 seconds and
 * advances. PlayBack rebuilds a step from the first hands, so going backward costs the same as
 * going forward. Step and pause stop the coroutine and restart it by name. Because it was started
 * with a string, it can only be stopped that way.
 */
using System;
using System.Collections;
using UnityEngine;
using TinyFrameWork;
using Common;
using BRIDEMEX;
using Tools;

/// <summary>
/// 麻将回放：第 0 步是起手牌，第 k 步是前 k 个事件之后的牌（手牌、牌池、碰杠吃），每 2 秒前进一步；
/// 暂停/继续、快进、快退、返回大厅、分享回放码。
/// </summary>
public class UIPlayBack : UIBaseWindow
{
    public UILabel LabelJinDu;
    public UILabel LabelRoomID;
    public UILabel LabelJuNum;
    public UIButton SpriteKuaiTui;
    public UIButton SpriteFanHui;
    public UIButton SpriteZanting;
    public UIButton SpriteKuaiJin;
    public UIButton SpriteFenXiang;
    public PbUpdateCard updateCard;

    /// <summary>
    /// The step on screen, from 0 up to MAXNum.
    /// </summary>
    private int mLun = 0;
    /// <summary>
    /// The number of recorded events, which is also the last step.
    /// </summary>
    private int MAXNum = 0;
    /// <summary>
    /// When this is true, the coroutine loop exits at once.
    /// </summary>
    private bool isZanTing;
    private DireCtionID directionMyID;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_UIPlayBack;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(SpriteKuaiTui.gameObject).onClick = go => Step(-1);
        UIEventListener.Get(SpriteKuaiJin.gameObject).onClick = go => Step(1);
        UIEventListener.Get(SpriteZanting.gameObject).onClick = ClickSpriteZanting;
        UIEventListener.Get(SpriteFanHui.gameObject).onClick = ClickSpriteFanHui;
        UIEventListener.Get(SpriteFenXiang.gameObject).onClick = go => ShareManager.Instance.ShareHuiFang(MessageManager.Instance.PlayBackId);
    }

    public override void InitWindowData()
    {
        base.InitWindowData();
        windowData.showMode = UIWindowShowMode.HideOther;
        windowData.windowType = UIWindowType.Normal;
        windowData.colliderMode = UIWindowColliderMode.Normal;
    }

    /// <summary>
    /// The local player sits at the bottom (seat 0 when watching someone else's game), the others
    /// around as GameMain places them.
    /// </summary>
    public override void ShowWindow()
    {
        base.ShowWindow();
        Playback playback = User.Local.playback;
        Role self = playback.GetPlayerSelf();
        // Without a role of his own, the viewer watches from seat 0.
        int tableIndex = self != null ? self.tableIndex : 0;
        directionMyID = (DireCtionID)tableIndex;
        // The seats are rotated so the viewer is at the bottom. For example, tableIndex 2 gives
        // Bottom 2, Right 3, Top 0 and Left 1.
        DIR_LTBR.Bottom1 = tableIndex;
        DIR_LTBR.Right1 = (tableIndex + 1) % 4;
        DIR_LTBR.Top1 = (tableIndex + 2) % 4;
        DIR_LTBR.Left1 = (tableIndex + 3) % 4;
        LabelRoomID.text = "房间号:" + playback.roomId;
        LabelJuNum.text = "第" + playback.juNum + "局";
        // With no event list there is only step 0.
        MAXNum = playback.eventList != null ? playback.eventList.Count : 0;
        mLun = 0;
        isZanTing = false;
        StopCoroutine("UpdatePlayBack");
        StartCoroutine("UpdatePlayBack");
    }

    /// <summary>
    /// Draws step lun from nothing: the first hands, then each event's seat as it stood after it.
    /// </summary>
    public void PlayBack(int lun)
    {
        // Shown one-based: with 5 events, step 0 reads "1/6".
        LabelJinDu.text = "进度：" + (lun + 1) + "/" + (MAXNum + 1);
        // Everything is cleared first, because each step is rebuilt from the first hands plus
        // events 0 to lun-1.
        updateCard.ClaearAll();
        updateCard.UpdateAllFirstHand(User.Local.playback);
        for (int j = 0; j < lun; j++)
        {
            BackEvent backEvent = User.Local.playback.eventList[j];
            updateCard.SetCardPool(backEvent, (DireCtionID)backEvent.i, directionMyID);
        }
    }

    IEnumerator UpdatePlayBack()
    {
        while (!isZanTing)
        {
            PlayBack(mLun);
            yield return new WaitForSeconds(2.0f);
            // The clamp means that at the end, the last step is redrawn every 2 seconds and the
            // coroutine keeps running.
            mLun = Math.Min(mLun + 1, MAXNum);
        }
    }

    /// <summary>
    /// Forward and back move one step inside 0..MAXNum and draw it at once, paused or not.
    /// </summary>
    void Step(int delta)
    {
        StopCoroutine("UpdatePlayBack");
        // For example, stepping back from 0 stays at 0, and stepping forward from MAXNum stays at
        // MAXNum.
        mLun = Math.Max(0, Math.Min(mLun + delta, MAXNum));
        if (isZanTing)
        {
            // While paused, no coroutine is running, so the step is drawn here.
            PlayBack(mLun);
        }
        else
        {
            // Restarting draws the new step at once and starts the 2-second wait over.
            StartCoroutine("UpdatePlayBack");
        }
    }

    void ClickSpriteZanting(GameObject go)
    {
        StopCoroutine("UpdatePlayBack");
        isZanTing = !isZanTing;
        // When pausing, the restarted loop exits without drawing. When resuming, it redraws mLun
        // and goes on.
        StartCoroutine("UpdatePlayBack");
    }

    void ClickSpriteFanHui(GameObject go)
    {
        StopCoroutine("UpdatePlayBack");
        UIManager.GetInstance().HideWindow(WindowID.WindowID_UIPlayBack);
        UIManager.GetInstance().ShowWindow(WindowID.WindowID_MainMenu);
    }
}
