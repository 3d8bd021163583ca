/*
 * Deserializes a room summary: date, roomId, juNum, a list of UserBack entries, and lists of
 * names, urls and scores. Each array key yields a freshly built list, and absent keys leave their
 * field unchanged.
 */
using System;
using System.Collections.Generic;

using LitJson;

using Debuger = C5.Debuger;

namespace Common
{
	public class RoomBack
	{
		public string date { get; set; }

		public int roomId { get; set; }

		public int juNum { get; set; }

        public List<UserBack> backs;

		public List<string> names;

		public List<string> urls;

		public List<int> scores;

		public virtual void Load(JsonData jsonData) 
		{
			if (jsonData.HasValue("date")) 
			{
				this.date = (string)jsonData["date"];
			}

			if (jsonData.HasValue("roomId")) 
			{
				this.roomId = jsonData.TryGet<int>("roomId",-1);
			}
			if (jsonData.HasValue("juNum")) 
			{
				this.juNum = jsonData.TryGet<int>("juNum",-1);
			}

			// Each element of "backs" goes to its own UserBack.Load, and the results keep source
			// order.
			if (jsonData.HasValue("backs")) 
			{
				JsonData roomBacks = jsonData["backs"];
				List<UserBack> roomBacks1 = new List<UserBack>(roomBacks.Count);
				for (int i = 0; i < roomBacks.Count; i++) 
				{
					UserBack roomBack = new UserBack();
					roomBack.Load(roomBacks[i]);
					roomBacks1.Add(roomBack);
				}
				this.backs = roomBacks1;
			}
			// Names and urls take each element's ToString rather than a string cast.
			if (jsonData.HasValue("names")) {
				JsonData ns = jsonData ["names"];

				List<string> names1 = new List<string> (ns.Count);

				for (int i = 0; i < ns.Count; i++) {
					string name = ns [i].ToString ();
					names1.Add (name);
				}
				this.names = names1;
			}
			if (jsonData.HasValue("urls")) {
				JsonData us = jsonData ["urls"];

				List<string> urls1 = new List<string> (us.Count);

				for (int i = 0; i < us.Count; i++) {
					string url = us [i].ToString ();
					urls1.Add (url);
				}
				this.urls = urls1;
			}
			// Each element must hold a JSON int for the explicit (int) conversion, otherwise
			// LitJson throws InvalidCastException.
			if (jsonData.HasValue("scores")) {
				JsonData scs = jsonData ["scores"];

				List<int> scores1 = new List<int> (scs.Count);

				for (int i = 0; i < scs.Count; i++) {
					JsonData score = scs [i];
					scores1.Add ((int)score);
				}
				this.scores = scores1;
			}
		}
	}
}
