using UnityEngine;
using TinyFrameWork;

/// <summary>
/// Login screen: one login button that signs in through ShareManager.
/// </summary>
public class Loading : UIBaseWindow
{
    public GameObject loginButton;
    public UILabel loginLabel;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_Loading;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(loginButton).onClick = LoginClick;
        MessageManager.Instance.Action_MSG_C2S_RECV_COMMON += LoginSuccess;
        MessageManager.Instance.Action_MSG_C2S_BreakConnect += BackToRoom;
    }

    /// <summary>
    /// Logged in with no room to return to: the lobby.
    /// </summary>
    void LoginSuccess()
    {
        Reopen(WindowID.WindowID_MainMenu);
    }

    /// <summary>
    /// A window still open from before the login is hidden first, so that it shows the new login's data.
    /// </summary>
    UIBaseWindow Reopen(WindowID id)
    {
        UIManager.GetInstance().HideWindow(id);
        return UIManager.GetInstance().ShowWindow(id);
    }

    /// <summary>
    /// Logged in while a game of ours runs: its table is reopened and restored.
    /// </summary>
    void BackToRoom()
    {
        switch (User.Local.LocalUserSHRoom.roomType)
        {
            case 0:
                (Reopen(WindowID.WindowID_UIGameMain) as BRIDEMEX.GameMain).Connection_Again();
                break;
            case 1:
                (Reopen(WindowID.WindowID_UIZGameMain) as BRIDEMEX.FennoDorMain).Connection_Again();
                break;
            case 2:
                (Reopen(WindowID.WindowID_DDZUIGameMain) as BRIDEMEX.DDZGameMain).Connection_Again();
                break;
            case 3:
                (Reopen(WindowID.WindowID_UINNGameMain) as BRIDEMEX.NNGameMain).Connection_Again();
                break;
        }
    }

    /// <summary>
    /// Called once the server has told the login type: the button reads WeChat or guest login.
    /// </summary>
    public void HaveChat()
    {
        loginButton.SetActive(true);
        loginLabel.text = ShareManager.Instance.IsNoHaveChat ? "游客登录" : "微信登录";
    }

    void LoginClick(GameObject button)
    {
        ShareManager.Instance.LoginWechat();
    }
}
