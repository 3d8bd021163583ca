/*
 * Base popup message box built on UIBaseWindow. On awake it finds its OK, cancel, middle and close
 * buttons and the content and middle-button labels by child name. Each Set...BtnCallBack shows one
 * button and binds its click, while ResetWindow hides the three action buttons, so callers reset
 * first and then enable the buttons they need. Show and hide toggle the GameObject and set IsLock.
 */
using System;
using UnityEngine;

namespace TinyFrameWork
{
public class UIMessageBox : UIBaseWindow
{
  
    protected GameObject btnOK;
    protected GameObject btnCancle;
    protected GameObject btnService;
    protected GameObject btnClose;
    private UILabel lbCenter;
    protected UISprite Icon;

    protected UILabel lbBtnMidTxt;

    /// <summary>
    /// 窗口初始化
    /// </summary>
    public override void InitWindowOnAwake() 
    {
		// InitWindowData runs before the base awake setup, so windowData already holds the popup
		// settings when base.InitWindowOnAwake runs.
		InitWindowData ();
        base.InitWindowOnAwake();
         // Lookups depend on exact child names in the prefab, such as BtnService and its nested
         // Btn-Label.
         btnService = GameUtility.FindDeepChild(gameObject, "BtnService").gameObject;
         btnOK = GameUtility.FindDeepChild(gameObject, "BtnOK").gameObject;
         btnCancle = GameUtility.FindDeepChild(gameObject, "BtnCancle").gameObject;
         btnClose = GameUtility.FindDeepChild(gameObject, "BtnClose").gameObject;
        lbCenter = GameUtility.FindDeepChild<UILabel>(gameObject, "content-Label");
        lbBtnMidTxt = GameUtility.FindDeepChild<UILabel>(gameObject, "BtnService/Btn-Label");
        lbCenter.text = string.Empty;
    }

    /// <summary>
    /// 窗口初始化数据
    /// </summary>
    public override void InitWindowData() 
    {
        base.InitWindowData();

        // Popup with a WithBg collider mode; UIMessageBoxLabel uses Normal instead.
        windowData.windowType = UIWindowType.PopUp;
        windowData.showMode = (UIWindowShowMode.DoNothing);
        windowData.colliderMode = UIWindowColliderMode.WithBg;
    }

    public override void ResetWindow() 
    {
        base.ResetWindow();
        NGUITools.SetActive(btnService, false);
        NGUITools.SetActive(btnCancle, false);
        NGUITools.SetActive(btnOK, false);
    }

    public override void ShowWindow() 
    {

        NGUITools.SetActive(gameObject, true);
		IsLock = true;

    }

    public override void HideWindow(Action onComplete)
    {
        IsLock = true;
        NGUITools.SetActive(gameObject, false);
        // onComplete runs right after deactivation, in the same call; null is allowed.
        if (onComplete != null)
            onComplete();
    }

    public virtual void SetCenterBtnCallBack(UIEventListener.VoidDelegate callBack)
    {
        // Binding a callback is also what makes the button visible, since ResetWindow hides it.
        NGUITools.SetActive(btnService, true);
        UIEventListener.Get(btnService).onClick = callBack;
    }

    public virtual void SetLeftBtnCallBack(UIEventListener.VoidDelegate callBack)
    {
        NGUITools.SetActive(btnCancle, true);
        UIEventListener.Get(btnCancle).onClick = callBack;
    }

    public virtual void SetRightBtnCallBack(UIEventListener.VoidDelegate callBack)
    {
        NGUITools.SetActive(btnOK, true);
        UIEventListener.Get(btnOK).onClick = callBack;
    }

    public void SetMsg(string msg)
    {
        lbCenter.text = msg;
    }

    public void SetSprite(string spritename)
    {
        Icon.spriteName = spritename;
    }

    public void SetMidBtnTxt(string name)
    {
        lbBtnMidTxt.text = name;
    }

    /// <summary>
    /// True shows the close button and false hides it, so a box can be shown without a way to
    /// dismiss it.
    /// </summary>
    public void SetCanCleable(bool b)
    {
        if(b)
        {
            btnClose.SetActive(true);
        }
        else
        {
            btnClose.SetActive(false);

        }
    }
}
}
