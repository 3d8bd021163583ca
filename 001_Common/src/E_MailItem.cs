/*
 * Each row keeps its mail and panel so the delete click can reach both.
 */
using UnityEngine;

/// <summary>
/// One mail row of E_MailPanel: title, content and a delete button.
/// </summary>
public class E_MailItem : MonoBehaviour
{
    public UILabel titleLabel;
    public UILabel contentLabel;
    public GameObject deleteButton;
    Mail mail;
    E_MailPanel panel;

    public void InitItem(Mail mail, E_MailPanel panel)
    {
        this.mail = mail;
        this.panel = panel;
        titleLabel.text = mail.title;
        contentLabel.text = mail.content;
        UIEventListener.Get(deleteButton).onClick = DeleteClick;
    }

    void DeleteClick(GameObject button)
    {
        // The mail leaves the local list right away, without waiting for a reply, and FillList
        // then rebuilds every row, this one included.
        MessageManager.Instance.MSG_C2S_RemoveMail(mail.mailId);
        User.Local.UserMails.Remove(mail);
        panel.FillList();
    }
}
