using TinyFrameWork;
using Common;

/// <summary>
/// Compare-cards popup: the two players compared and who won.
/// </summary>
public class UIBipai : UIBaseWindow
{
    public UILabel leftLabel;
    public UILabel rightLabel;
    public UILabel resultLabel;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_UIBipai;
        base.InitWindowOnAwake();
        InitWindowData();
    }

    public override void InitWindowData()
    {
        base.InitWindowData();
        windowData.showMode = UIWindowShowMode.DoNothing;
        windowData.windowType = UIWindowType.PopUp;
        windowData.colliderMode = UIWindowColliderMode.Normal;
    }

    public void InitUIBipaiData(string userId, string oppoUserId, string winUser)
    {
        leftLabel.text = NameOf(userId);
        rightLabel.text = NameOf(oppoUserId);
        resultLabel.text = NameOf(winUser) + " 赢";
    }

    string NameOf(string userId)
    {
        Player p = User.Local.LocalUserSHRoom.GetPlayerFromID(userId);
        return p != null ? p.nickName : userId;
    }
}
