using UnityEngine;
using TinyFrameWork;

/// <summary>
/// Join a room by its number: the number typed into roomInput is sent with the join button; an
/// empty or short number is refused. The room's table opens on the room info reply.
/// </summary>
public class JoinRoom : UIBaseWindow
{
    public UIInput roomInput;
    public GameObject joinButton;
    public GameObject closeButton;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_JoinRoom;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(joinButton).onClick = JoinClick;
        UIEventListener.Get(closeButton).onClick = go => UIManager.GetInstance().HideWindow(windowID);
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
        roomInput.value = string.Empty;
    }

    void JoinClick(GameObject button)
    {
        AudioClip clip = BundleManager.LoadAudioClip("anniu", ".ogg");
        MusicManager.Instance.PlayAudioSource(clip);
        string roomNumber = roomInput.value.Trim();
        int roomId;
        if (roomNumber.Length < 6 || !int.TryParse(roomNumber, out roomId))
        {
            UIToast.Instance.SetText("请输入6位房间号！", 3);
            return;
        }
        MessageManager.Instance.MSG_C2S_RoomJoin(roomId);
    }
}
