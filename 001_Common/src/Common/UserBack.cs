/*
 * Deserializes one user's record of a room: ids, date, room number and counters, a list of
 * DoSkillType event types, and lists of names, urls and scores. Load reads each key independently.
 * It does not read roles, so the roles field has to be set elsewhere before GetRoleFromID is
 * called.
 */
using System;
using System.Collections.Generic;

using LitJson;

using Debuger = C5.Debuger;

namespace Common
{
	public class UserBack
	{
        public string id { get; set; }

        public string date { get; set; }

        public int roomId { get; set; }

        public int juNum { get; set; }

        /// <summary>
        /// result and score are read with fallback -1 and stay 0 when their keys are absent.
        /// </summary>
        public int result { get; set; }

        public int score { get; set; }

		public List<DoSkillType> eventTypes;

		public List<Role> roles;

		public List<string> names;

		public List<string> urls;

		public List<int> scores;

		public virtual void Load(JsonData jsonData) 
		{
			Debuger.LogError ("jsonData======" + jsonData);
			if (jsonData.HasValue("id")) 
			{
				this.id = (string)jsonData["id"];
			}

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
			if (jsonData.HasValue("result")) 
			{
				this.result = jsonData.TryGet<int>("result",-1);
			}
			if (jsonData.HasValue("score")) 
			{
				this.score = jsonData.TryGet<int>("score",-1);
			}
			// Each element's text goes through Enum.Parse, which accepts member names or numeric
			// strings. A single unknown value throws and ends Load before names, urls and scores
			// are read.
			if (jsonData.HasValue("eventTypes")) 
			{

				JsonData eTypes= jsonData["eventTypes"];

				List<DoSkillType> eventTypes1 = new List<DoSkillType> (eTypes.Count);

				for (int i = 0; i < eTypes.Count; i++) 
				{
					string t = eTypes [i].ToString ();
					DoSkillType type = (DoSkillType)Enum.Parse(typeof(DoSkillType), t);
					eventTypes1.Add ((DoSkillType)type);
				}
				this.eventTypes = eventTypes1;
			}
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
			if (jsonData.HasValue("scores")) {
				JsonData scs = jsonData ["scores"];

				List<int> scores1 = new List<int> (scs.Count);

				// Each element must be a JSON int for the (int) conversion.
				for (int i = 0; i < scs.Count; i++) {
					JsonData score = scs [i];
					scores1.Add ((int)score);
				}
				this.scores = scores1;
			}
		}

		/// <summary>
		/// Returns the first role whose userId equals ID, or null. A null ID throws, and so does a
		/// null roles list, because Count is read without a check.
		/// </summary>
		public Role GetRoleFromID(string ID)
		{
			int count = roles.Count;
			for (int i = 0; i < count; i++) {
				if (ID.Equals (roles [i].userId)) {
					return roles [i];
				}
			}
			return null;
		}
	}
}
