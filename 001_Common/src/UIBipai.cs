using TinyFrameWork;
using Common;

/// <summary>
/// Compare-cards popup: the two players compared, each with his cards and the win or loss mark,
/// and who won.
/// </summary>
public class UIBipai : UIBaseWindow
{
    public PuckCardPKItem leftItem;
    public PuckCardPKItem rightItem;
    public UILabel resultLabel;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_UIBipai;
        base.InitWindowOnAwake();
        InitWindowData();
    }

    public void InitUIBipaiData(string userId, string oppoUserId, string winUser)
    {
        SHRoom room = User.Local.LocalUserSHRoom;
        leftItem.InitPuckCardPK(room.GetPlayerFromID(userId), userId.Equals(winUser));
        rightItem.InitPuckCardPK(room.GetPlayerFromID(oppoUserId), oppoUserId.Equals(winUser));
        Player winner = room.GetPlayerFromID(winUser);
        resultLabel.text = (winner != null ? winner.nickName : winUser) + " 赢";
    }
}
