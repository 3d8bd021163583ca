using UnityEngine;
using TinyFrameWork;

/// <summary>
/// Table chat: free text, the quick phrases of MusicManager.StringChates ("yunyin<id>end") and the
/// emoji ("biaoqing<id>end", frame sets id/10), all sent with MSG_C2S_ChatString (519), which
/// hides this window. The room's chat history (LiaotianjiluList) is shown in jiluLabel.
/// </summary>
public class UILiaotian : UIBaseWindow
{
    public UIInput input;
    public GameObject sendButton;
    public Transform phraseGrid;
    public Transform biaoqingGrid;
    public UILabel jiluLabel;
    public GameObject closeButton;
    // Emoji frame sets in the atlas: set k shows sprites k*10+1 .. k*10+10.
    public int biaoqingCount = 3;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_UILiaotian;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(sendButton).onClick = go => Send(input.value);
        UIEventListener.Get(closeButton).onClick = go => UIManager.GetInstance().HideWindow(windowID);
        foreach (StringChat chat in MusicManager.Instance.StringChates ?? new StringChat[0])
        {
            AddButton(phraseGrid, "yunyin" + chat.id + "end").AddComponent<UILabel>().text = chat.Title;
        }
        for (int k = 0; k < biaoqingCount; k++)
        {
            AddButton(biaoqingGrid, "biaoqing" + (k * 10 + 1) + "end").AddComponent<UISprite>().spriteName = (k * 10 + 1).ToString();
        }
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
        input.value = string.Empty;
        jiluLabel.text = string.Join("\n", User.Local.LocalUserSHRoom.LiaotianjiluList);
    }

    GameObject AddButton(Transform grid, string message)
    {
        GameObject button = new GameObject(message);
        button.transform.parent = grid;
        UIEventListener.Get(button).onClick = go => Send(message);
        return button;
    }

    void Send(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return;
        }
        MessageManager.Instance.MSG_C2S_ChatString(text);
    }
}
