using System;
using LitJson;

/// <summary>
/// One notice line of the lobby marquee.
/// </summary>
public class Notice
{
    public string desc { get; set; }

    public void Load(JsonData jsonData)
    {
        if (jsonData.HasValue("desc"))
        {
            desc = (string)jsonData["desc"];
        }
    }
}
