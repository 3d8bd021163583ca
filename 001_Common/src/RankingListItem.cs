/*
 * Fills a leaderboard row from a JSON object. Each field is set only when its key is present, so a
 * reused row keeps its old value for any key the new JSON lacks.
 */
using System;
using LitJson;

/// <summary>
/// One leaderboard row. rank is zero-based.
/// </summary>
public class RankingListItem
{
    public string userID { get; set; }
    public string img { get; set; }          //头像地址
    public string nickname { get; set; }
    public int rank { get; set; }
    public int score { get; set; }           //魅力值

    public void Load(JsonData jsonData)
    {
        if (jsonData.HasValue("userID"))
        {
            userID = (string)jsonData["userID"];
        }
        if (jsonData.HasValue("img"))
        {
            img = (string)jsonData["img"];
        }
        if (jsonData.HasValue("nickname"))
        {
            nickname = (string)jsonData["nickname"];
        }
        if (jsonData.HasValue("rank"))
        {
            rank = jsonData.TryGet<int>("rank", 0);
        }
        if (jsonData.HasValue("score"))
        {
            score = jsonData.TryGet<int>("score", 0);
        }
    }
}
