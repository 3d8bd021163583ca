/*
 * Round-result window for the local room. On show it fills the title, the multiplier line and one
 * line per entry of DdzResultList. Each win is decided from whether the player was the landlord
 * and whether the landlord won. Continue hides the window and, when the table is open and the game
 * is not over, resets the room's start flag and clears the table.
 */
using System.Text;
using UnityEngine;
using TinyFrameWork;
using Common;

/// <summary>
/// Zhuo Mazi round result: win or loss for the local player, multiplier, bombs, spring, and each
/// player's side. Continue clears the table for the next hand.
/// </summary>
public class UIDDZjieguojiesuan : UIBaseWindow
{
    public UILabel titleLabel;
    public UILabel infoLabel;
    public UILabel playersLabel;
    public GameObject continueButton;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_UIDDZjieguojiesuan;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(continueButton).onClick = ContinueClick;
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
        SHRoom room = User.Local.LocalUserSHRoom;
        titleLabel.text = Won(room, User.Local.id) ? "胜利" : "失败";
        // Spring is appended only when isChunTian is set, giving for example 倍数：4  炸弹：1  春天.
        infoLabel.text = "倍数：" + room.curBei + "  炸弹：" + room.bombNum + (room.isChunTian ? "  春天" : "");
        StringBuilder sb = new StringBuilder();
        if (room.DdzResultList != null)
        {
            foreach (DdzResult r in room.DdzResultList)
            {
                Player p = room.GetPlayerFromID(r.userId);
                sb.Append(p != null ? p.nickName : r.userId)
                  .Append(r.userId == room.diZhuId ? "（地主）" : "（农民）")
                  .Append(Won(room, r.userId) ? "  胜" : "  负").Append("\n");
            }
        }
        playersLabel.text = sb.ToString();
    }

    static bool Won(SHRoom room, string userId)
    {
        // The landlord wins exactly when isDzWin is true, and every other player wins exactly when
        // it is false. For a farmer with isDzWin false this gives (false == false), which is true.
        return (userId == room.diZhuId) == room.isDzWin;
    }

    protected virtual void ContinueClick(GameObject button)
    {
        UIManager.GetInstance().HideWindow(windowID);
        BRIDEMEX.DDZGameMain table = BRIDEMEX.DDZGameMain.instance;
        // Once AllOver is set, the table is left as it is.
        if (table != null && table.gameObject.activeSelf && !MessageManager.Instance.AllOver)
        {
            User.Local.LocalUserSHRoom.isStartGame = false;
            table.ClearData();
        }
    }
}
