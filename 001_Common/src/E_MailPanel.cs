/*
 * Rebuilds the mail list each time the window shows and whenever a row deletes a mail, destroying
 * the old rows before adding the new.
 */
using UnityEngine;
using TinyFrameWork;

/// <summary>
/// Mail: one E_MailItem row per User.Local.UserMails entry (added by 8707); a row's delete button
/// sends MSG_C2S_RemoveMail (8708) and drops the mail.
/// </summary>
public class E_MailPanel : UIBaseWindow
{
    public Transform mailGrid;
    public GameObject closeButton;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_E_MailPanel;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(closeButton).onClick = CloseClick;
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
        FillList();
    }

    public void FillList()
    {
        // Destroy takes effect at frame end, so childCount stays the same during this loop and
        // forward indexing reaches every old row.
        for (int i = 0; i < mailGrid.childCount; i++)
        {
            Destroy(mailGrid.GetChild(i).gameObject);
        }
        // An empty mail list leaves the grid with no rows.
        foreach (Mail mail in User.Local.UserMails)
        {
            GameObject row = Instantiate(BundleManager.LoadPrefab("E_MailItem", "UI/prefab")) as GameObject;
            row.transform.parent = mailGrid;
            row.GetComponent<E_MailItem>().InitItem(mail, this);
        }
    }

    void CloseClick(GameObject button)
    {
        UIManager.GetInstance().HideWindow(windowID);
    }
}
