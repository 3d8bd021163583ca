/*
 * Fills another player's profile from JSON: identity strings, charm and score values, play
 * statistics, stored items, a currency list and grouped playback results. Flat keys are read
 * directly. The nested "UserStatistics", "UserStorage", "Curreny" and "UserPlayBacks" objects are
 * serialized with ToJson and parsed again by JsonMapper.ToObject before their inner keys are read.
 * Storage items and result groups are handed to UserStorage.Load and ShResults.Load one element at
 * a time. LocalUserSHRoom and playback are created with the instance, and Load does not touch
 * them.
 */
using System;
using System.Collections.Generic;

using LitJson;

using Debuger = C5.Debuger;

public class OtherUser : Common.IUser
{
	public string ip { get; set; }

	public string id { get; set; }

	public string address { get; set; }

	public string userId { get; set; }

	public string username { get; set; }

	public string nickName { get; set; }

	public string img { get; set; }

	public int charmValue { get; set; }

	public int score { get; set; }

	public int totalNum { get; set; }

	public int winNum { get; set; }

	/// <summary>
	/// Filled from the "value" array inside the "Curreny" object; each entry must be a JSON int.
	/// </summary>
	public List<int> Curreny { get; set; }


	public List<Common.UserStorage> UserStorages { get; set; }
	/// <summary>
	/// 局日志集合
	/// </summary>
	public List<Common.ShResults> backList { get; set; }

	/// <summary>
	/// This field and playback are allocated at construction, so they are non-null before any Load
	/// and stay empty until other code fills them.
	/// </summary>
	public Common.SHRoom LocalUserSHRoom = new Common.SHRoom();

	public Common.Playback playback = new Common.Playback();

	public void Load(JsonData jsonData)
	{
		if (jsonData.HasValue("ip"))
		{
			this.ip = (string)jsonData["ip"];
			Debuger.Log("ip========" + this.ip);
		}

		if (jsonData.HasValue("address"))
		{
			this.address = (string)jsonData["address"];
			Debuger.LogError("address========" + this.address);
		}
		if (jsonData.HasValue("userId"))
		{
			this.userId = (string)jsonData["userId"];
			Debuger.Log("userId========" + this.userId);
		}
		if (jsonData.HasValue("username"))
		{
			this.username = (string)jsonData["username"];
		}
		if (jsonData.HasValue("nickName"))
		{
            this.nickName = (string)jsonData["nickName"];
			Debuger.Log("nickName========" + this.nickName);
		}

		if (jsonData.HasValue("img"))
		{
			this.img = (string)jsonData["img"];
			Debuger.Log("img======" + this.img);
		}
		if (jsonData.HasValue("charmValue"))
		{
			this.charmValue = jsonData.TryGet<int>("charmValue", 0);
		}
		if (jsonData.HasValue("score"))
		{
            this.score = jsonData.TryGet<int>("score", 0);
		}
		// Inside "UserStatistics", totalNum and winNum are each optional with fallback 0; a
		// missing one keeps its previous value.
		if (jsonData.HasValue("UserStatistics")) {

			JsonData userdata =LitJson.JsonMapper.ToObject(jsonData["UserStatistics"].ToJson());
			Debuger.Log ("UserStatistics===================" + userdata.ToString());
			if (userdata.HasValue ("totalNum")) {
				this.totalNum = userdata.TryGet<int>("totalNum",0);
				Debuger.Log ("totalNum===================" + totalNum);
			}
			if (userdata.HasValue ("winNum")) {
				this.winNum = userdata.TryGet<int>("winNum",0);
				Debuger.Log ("winNum===================" +winNum);
			}
		}
		if (jsonData.HasValue("UserStorage"))
		{
			JsonData jsonbull1 = jsonData["UserStorage"];
			// Unlike the outer key, "itemList" is indexed without a HasValue check, so the
			// "UserStorage" object must contain it as an array.
			JsonData itemListdata =LitJson.JsonMapper.ToObject(jsonbull1.ToJson())["itemList"];
			List<Common.UserStorage> userstorages = new List<Common.UserStorage> (itemListdata.Count);
			for (int i = 0; i < itemListdata.Count; i++) {
				JsonData useritemList = itemListdata [i];
				Common.UserStorage userstorage1 = new Common.UserStorage ();
				userstorage1.Load (useritemList);
				userstorages.Add (userstorage1);
			}
			this.UserStorages = userstorages;
		}

		if (jsonData.HasValue("Curreny"))
		{
			JsonData jsonbull1 = jsonData["Curreny"];
			// "value" is likewise read without a check and must be an array of ints.
			JsonData itemListdata =LitJson.JsonMapper.ToObject(jsonbull1.ToJson())["value"];
			List<int> userValues = new List<int> (itemListdata.Count);
			for (int i = 0; i < itemListdata.Count; i++) {
				JsonData useritemList = itemListdata [i];
				userValues.Add ((int)useritemList);
			}
			this.Curreny = userValues;
		}

		if (jsonData.HasValue("UserPlayBacks")) {

			JsonData jsonbull1 = jsonData ["UserPlayBacks"];
			// "backList" must exist inside "UserPlayBacks". Each of its elements becomes one
			// ShResults, kept in source order.
			JsonData itemListdata = LitJson.JsonMapper.ToObject (jsonbull1.ToJson ()) ["backList"];
			List<Common.ShResults> backList1 = new List<Common.ShResults> (itemListdata.Count);
			Debuger.Log ("战绩数量-----itemListdata.Count================" + itemListdata.Count);
			for (int i = 0; i < itemListdata.Count; i++) {
				JsonData useritemList = itemListdata [i];
				Common.ShResults userstorage1 = new Common.ShResults ();
				userstorage1.Load (useritemList);
				backList1.Add (userstorage1);
			}
			this.backList = backList1;
		}
	}
}
