using UnityEngine;
using TinyFrameWork;
using Common;

/// <summary>
/// Match award (Zhuo Mazi table): match name, final rank and gold won; OK returns to the lobby.
/// </summary>
public class UIJiangZhuang : UIBaseWindow
{
    public UILabel matchNameLabel;
    public UILabel rankLabel;
    public UILabel goldLabel;
    public GameObject okButton;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_UIJiangZhuang;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(okButton).onClick = OkClick;
    }

    public void InitData(Match_Result result)
    {
        matchNameLabel.text = result.matchName;
        rankLabel.text = "第" + result.rank + "名";
        goldLabel.text = "奖励金币：" + result.winGold;
    }

    void OkClick(GameObject button)
    {
        UIManager.GetInstance().HideWindow(windowID);
        User.Local.Clean();
        UIManager.GetInstance().ShowWindow(WindowID.WindowID_MainMenu);
    }
}
