using UnityEngine;
using TinyFrameWork;

/// <summary>
/// Quit prompt opened by the Android back key: quit the game or stay.
/// </summary>
public class UITuiChu : UIBaseWindow
{
    public UILabel textLabel;
    public GameObject okButton;
    public GameObject cancelButton;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_UITuiChu;
        base.InitWindowOnAwake();
        InitWindowData();
        textLabel.text = "确定要退出游戏吗？";
        UIEventListener.Get(okButton).onClick = go => Application.Quit();
        UIEventListener.Get(cancelButton).onClick = go => UIManager.GetInstance().HideWindow(windowID);
    }

}
