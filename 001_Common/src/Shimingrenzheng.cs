/*
 * Real-name verification window. The OK button sends the three input values as typed and hides the
 * window at once, without waiting for a reply. The close button only hides it.
 */
using UnityEngine;
using TinyFrameWork;

/// <summary>
/// Real-name check: name, id number and phone go out with MSG_C2S_Real_Auth (521).
/// </summary>
public class Shimingrenzheng : UIBaseWindow
{
    public UIInput nameInput;
    public UIInput idInput;
    public UIInput phoneInput;
    public GameObject okButton;
    public GameObject closeButton;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_Shimingrenzheng;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(okButton).onClick = OkClick;
        UIEventListener.Get(closeButton).onClick = CloseClick;
    }

    void OkClick(GameObject button)
    {
        // No field is checked here, so empty inputs are sent as they are.
        MessageManager.Instance.MSG_C2S_Real_Auth(nameInput.value, idInput.value, phoneInput.value);
        UIManager.GetInstance().HideWindow(windowID);
    }

    void CloseClick(GameObject button)
    {
        UIManager.GetInstance().HideWindow(windowID);
    }
}
