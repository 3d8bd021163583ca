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
