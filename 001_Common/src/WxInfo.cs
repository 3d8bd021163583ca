using LitJson;

/// <summary>
/// App settings the server sends with the login ("wxinfo") and in the upgrade notice: download
/// links put into share cards, and the gold given for sharing and for the daily reward.
/// </summary>
public class WxInfo
{
	public string androidUrl { get; set; }

	public string iosUrl { get; set; }

	public int shareGold1 { get; set; }

	public int shareGold2 { get; set; }

	public int DayRewardGold { get; set; }

	public void Load(JsonData jsonData)
	{
		if (jsonData.HasValue("androidUrl"))
		{
			this.androidUrl = (string)jsonData["androidUrl"];
		}
		if (jsonData.HasValue("iosUrl"))
		{
			this.iosUrl = (string)jsonData["iosUrl"];
		}
		if (jsonData.HasValue("shareGold1"))
		{
			this.shareGold1 = jsonData.TryGet<int>("shareGold1", 0);
		}
		if (jsonData.HasValue("shareGold2"))
		{
			this.shareGold2 = jsonData.TryGet<int>("shareGold2", 0);
		}
		if (jsonData.HasValue("DayRewardGold"))
		{
			this.DayRewardGold = jsonData.TryGet<int>("DayRewardGold", 0);
		}
	}
}
