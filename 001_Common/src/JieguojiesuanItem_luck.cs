using System.Collections.Generic;
using System.Text;
using TinyFrameWork;
using Common;

/// <summary>
/// Luck tiles of a finished match hand, shown briefly by the mahjong table. The table opens it
/// with ShowWindow and casts it, so it is a window.
/// </summary>
public class JieguojiesuanItem_luck : UIBaseWindow
{
    public UILabel cardsLabel;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_UIjieguojiesuan_luck;
        base.InitWindowOnAwake();
        InitWindowData();
    }

    /// <summary>
    /// Lists the tiles as type-index pairs.
    /// </summary>
    public void SetData(List<Card> cards)
    {
        StringBuilder sb = new StringBuilder();
        foreach (Card c in cards)
        {
            sb.Append(c.type).Append('-').Append(c.index).Append(' ');
        }
        cardsLabel.text = sb.ToString().TrimEnd();
    }
}
