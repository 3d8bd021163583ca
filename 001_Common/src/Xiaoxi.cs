/*
 * Shows every notice in User.Local.UserNotices as one block of text, each notice's desc followed
 * by a newline.
 */
using System.Text;
using UnityEngine;
using TinyFrameWork;

/// <summary>
/// Messages: the notices of User.Local.UserNotices (added by 8709), one per line.
/// </summary>
public class Xiaoxi : UIBaseWindow
{
    public UILabel noticeLabel;
    public GameObject closeButton;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_Xiaoxi;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(closeButton).onClick = CloseClick;
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
        // The text is rebuilt from the list on each show, so notices added while the window was
        // hidden appear. An empty list leaves the label blank.
        StringBuilder sb = new StringBuilder();
        foreach (Notice notice in User.Local.UserNotices)
        {
            sb.Append(notice.desc).Append("\n");
        }
        noticeLabel.text = sb.ToString();
    }

    void CloseClick(GameObject button)
    {
        UIManager.GetInstance().HideWindow(windowID);
    }
}
