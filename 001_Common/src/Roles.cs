using UnityEngine;
using TinyFrameWork;

/// <summary>
/// Game rules: a page with a close button.
/// </summary>
public class Roles : UIBaseWindow
{
    public GameObject closeButton;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_Roles;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(closeButton).onClick = CloseClick;
    }

    public override void InitWindowData()
    {
        base.InitWindowData();
        windowData.showMode = UIWindowShowMode.DoNothing;
        windowData.windowType = UIWindowType.PopUp;
        windowData.colliderMode = UIWindowColliderMode.Normal;
    }

    void CloseClick(GameObject button)
    {
        UIManager.GetInstance().HideWindow(windowID);
    }
}
