using System;
using LitJson;

/// <summary>
/// One mail of the local user; mailId is what MSG_C2S_RemoveMail sends back.
/// </summary>
public class Mail
{
    public string mailId { get; set; }
    public string title { get; set; }
    public string content { get; set; }

    public void Load(JsonData jsonData)
    {
        if (jsonData.HasValue("mailId"))
        {
            mailId = jsonData["mailId"].ToString();
        }
        if (jsonData.HasValue("title"))
        {
            title = (string)jsonData["title"];
        }
        if (jsonData.HasValue("content"))
        {
            content = (string)jsonData["content"];
        }
    }
}
