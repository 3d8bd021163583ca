using System.Collections.Generic;

using LitJson;

/// <summary>
/// The logged-in player: profile from the login message, the room being played, playbacks,
/// match, notices, mails and rankings.
/// </summary>
public class User : Common.IUser
{
	public static User Local = new User();

	public static WxInfo wxinfo = new WxInfo();

	public string id { get; set; }

	public string nickName { get; set; }

	public string img { get; set; }

	public List<int> Curreny { get; set; }

	public bool dayReward { get; set; }

	/// <summary>
	/// The match the player has joined, 0 when none.
	/// </summary>
	public int matchId { get; set; }

	/// <summary>
	/// 1 when the player may see the other hands.
	/// </summary>
	public int ZuoBi { get; set; }

	/// <summary>
	/// The last match list message, for the match window.
	/// </summary>
	public JsonData matchList { get; set; }

	public List<Notice> UserNotices = new List<Notice>();

	public List<Mail> UserMails = new List<Mail>();

	public List<RankingListItem> RankingListes { get; set; }

	public List<RankingListItem> FriendRankingListes { get; set; }

	public OtherUser otherUser = new OtherUser();

	public Common.SHRoom LocalUserSHRoom = new Common.SHRoom();

	public Common.Playback playback = new Common.Playback();

	public Common.DdzPlayBack ddzPlayBack = new Common.DdzPlayBack();

	/// <summary>
	/// The player's past rooms (records), each with its hands ("UserPlayBacks":{"backList":[...]}, the key OtherUser reads).
	/// </summary>
	public List<Common.RoomBack> backList = new List<Common.RoomBack>();

	public void Load(JsonData jsonData)
	{
		if (jsonData.HasValue("userId"))
		{
			this.id = (string)jsonData["userId"];
		}
		if (jsonData.HasValue("nickName"))
		{
			this.nickName = (string)jsonData["nickName"];
		}
		if (jsonData.HasValue("img"))
		{
			this.img = (string)jsonData["img"];
		}
		if (jsonData.HasValue("dayReward"))
		{
			this.dayReward = jsonData.TryGet<bool>("dayReward", false);
		}
		if (jsonData.HasValue("matchId"))
		{
			this.matchId = jsonData.TryGet<int>("matchId", 0);
		}
		if (jsonData.HasValue("ZuoBi"))
		{
			this.ZuoBi = jsonData.TryGet<int>("ZuoBi", 0);
		}
		if (jsonData.HasValue("Curreny"))
		{
			// Same shape as OtherUser: {"value":[int, ...]}, the list position names the currency.
			JsonData itemListdata = JsonMapper.ToObject(jsonData["Curreny"].ToJson())["value"];
			List<int> userValues = new List<int>(itemListdata.Count);
			for (int i = 0; i < itemListdata.Count; i++)
			{
				userValues.Add((int)itemListdata[i]);
			}
			this.Curreny = userValues;
		}
		if (jsonData.HasValue("UserPlayBacks"))
		{
			JsonData itemListdata = JsonMapper.ToObject(jsonData["UserPlayBacks"].ToJson())["backList"];
			List<Common.RoomBack> backList1 = new List<Common.RoomBack>(itemListdata.Count);
			for (int i = 0; i < itemListdata.Count; i++)
			{
				Common.RoomBack roomBack = new Common.RoomBack();
				roomBack.Load(itemListdata[i]);
				backList1.Add(roomBack);
			}
			this.backList = backList1;
		}
	}

	/// <summary>
	/// A player's profile (the answer to a profile request).
	/// </summary>
	public void LoadotherUser(JsonData jsonData)
	{
		OtherUser user = new OtherUser();
		user.Load(jsonData);
		this.otherUser = user;
	}

	public void LoadmatchList(JsonData jsonData)
	{
		this.matchList = jsonData;
	}

	public void LoadmatchId(JsonData jsonData)
	{
		if (jsonData.HasValue("matchId"))
		{
			this.matchId = jsonData.TryGet<int>("matchId", 0);
		}
	}

	/// <summary>
	/// The ranking list ("ranks"), the same entries as the leaderboard message.
	/// </summary>
	public void LoadRank(JsonData jsonData)
	{
		if (jsonData.HasValue("ranks"))
		{
			JsonData ranks = JsonMapper.ToObject(jsonData["ranks"].ToJson());
			List<RankingListItem> list = new List<RankingListItem>(ranks.Count);
			for (int i = 0; i < ranks.Count; i++)
			{
				RankingListItem item = new RankingListItem();
				item.Load(ranks[i]);
				list.Add(item);
			}
			this.RankingListes = list;
		}
	}

	/// <summary>
	/// Drops the room that was played: a new empty room waits for the next room message.
	/// </summary>
	public void Clean()
	{
		this.LocalUserSHRoom = new Common.SHRoom();
	}
}
