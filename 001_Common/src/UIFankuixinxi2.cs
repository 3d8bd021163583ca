/*
 * Feedback window. Submit sends the typed text and phone number, and two different reply
 * notifications both lead to Submitted, which clears the text, shows a success toast and hides the
 * window. The handlers are attached on each show and removed on hide, so replies that arrive while
 * the window is hidden do nothing here.
 */
using System;
using UnityEngine;
using TinyFrameWork;

/// <summary>
/// Feedback: the text and a phone number go out with MSG_C2S_Feedback (1559); an empty text is not
/// sent. The window closes on the reply (5655 or 4614).
/// </summary>
public class UIFankuixinxi2 : UIBaseWindow
{
    public UIInput contentInput;
    public UIInput phoneInput;
    public GameObject submitButton;
    public GameObject closeButton;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_UIFankuixinxi2;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(submitButton).onClick = SubmitClick;
        UIEventListener.Get(closeButton).onClick = CloseClick;
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
        MessageManager.Instance.Action_MSG_S2C_Feedback -= Submitted;
        // Removing before adding keeps one subscription per handler across repeated shows.
        MessageManager.Instance.Action_MSG_S2C_Feedback += Submitted;
        MessageManager.Instance.Action_S2C_SubmitAdvice -= SubmitAdvice;
        MessageManager.Instance.Action_S2C_SubmitAdvice += SubmitAdvice;
    }

    public override void HideWindow(Action onComplete = null)
    {
        MessageManager.Instance.Action_MSG_S2C_Feedback -= Submitted;
        MessageManager.Instance.Action_S2C_SubmitAdvice -= SubmitAdvice;
        base.HideWindow(onComplete);
    }

    void SubmitClick(GameObject button)
    {
        // Only the text is required; the phone number may be empty.
        if (string.IsNullOrEmpty(contentInput.value))
        {
            UIToast.Instance.SetText("请输入反馈内容！", 3);
            return;
        }
        MessageManager.Instance.MSG_C2S_Feedback(contentInput.value, phoneInput.value);
    }

    /// <summary>
    /// The result code is ignored, so any reply of this kind counts as success.
    /// </summary>
    void SubmitAdvice(int result)
    {
        Submitted();
    }

    void Submitted()
    {
        contentInput.value = "";
        UIToast.Instance.SetText("反馈提交成功！", 3);
        UIManager.GetInstance().HideWindow(windowID);
    }

    void CloseClick(GameObject button)
    {
        UIManager.GetInstance().HideWindow(windowID);
    }
}
