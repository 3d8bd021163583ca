/*
 * Deserializes a playback record whose events are BackEvent objects, and offers seat and user
 * lookups over its roles. Load reads each optional key into its field, building the Role,
 * BackEvent and PlayerResult lists one element at a time in source order. The lookup methods
 * search the roles of User.Local.playback rather than those of the instance they are called on.
 * They only give answers once that shared Playback has been loaded.
 */
using System;
using System.Collections.Generic;

using LitJson;

using Debuger = C5.Debuger;

namespace Common
{
	public class Playback
	{
		public string date { get; set; }
		public string zhuangId { get; set; }
		public Card jinCard { get; set; }
		/// <summary>
		/// Protected, so code outside the class reaches roles only through the lookup methods
		/// below.
		/// </summary>
		protected List<Role> roles;
        public List<BackEvent> eventList;
        public List<PlayerResult> resultList;

        public  HSRoomSetting roomSetting = new HSRoomSetting();

        public int roomId { get; set; }
		public int juNum { get; set; }

        /// <summary>
        /// Read from "sieve" with -1 as the TryGet fallback.
        /// </summary>
        public int sieve { get; set; }

		public virtual void Load(JsonData jsonData)
		{
			if (jsonData.HasValue("date")) 
			{
				this.date = (string)jsonData["date"];
				Debuger.Log("date======" + this.date);
			}

			if (jsonData.HasValue("zhuangId")) 
			{
				this.zhuangId = (string)jsonData["zhuangId"];
				Debuger.Log("zhuangId======" + this.zhuangId);
			}

			if (jsonData.HasValue("jinCard")) 
			{
				this.jinCard = new Card(jsonData["jinCard"]);
				Debuger.Log("jinCard======" + this.jinCard.type +  "  jinCard.index=====" + this.jinCard.index );
			}
			if (jsonData.HasValue("roomId")) 
			{
				this.roomId = jsonData.TryGet<int>("roomId",-1);
				Debuger.Log("roomId======" + this.roomId);
			}
			if (jsonData.HasValue("juNum")) 
			{
				this.juNum = jsonData.TryGet<int>("juNum",-1);
				Debuger.Log("juNum======" + this.juNum);
			}

			if (jsonData.HasValue("sieve")) 
			{
				this.sieve = jsonData.TryGet<int>("sieve",-1);
				Debuger.Log("sieve======" + this.sieve);
			}

            // Roles are appended in JSON order, so list position need not equal tableIndex. Seat
            // lookups go through GetRoleFromTableIndex instead of indexing.
            if (jsonData.HasValue("roles")) 
			{
				JsonData roles = jsonData["roles"];
				List<Role> roles1 = new List<Role>(roles.Count);
				for (int i = 0; i < roles.Count; i++) 
				{
					JsonData rolesdata = roles[i];
					Role role = new Role();
					role.Load(rolesdata);
					roles1.Add(role);
				}
				this.roles = roles1;
			}

            if (jsonData.HasValue("roomSetting")) {
                roomSetting.Load (jsonData ["roomSetting"]);
            }

			if (jsonData.HasValue("eventList")) 
			{
				JsonData eventLists = jsonData["eventList"];
				List<BackEvent> eventLists1 = new List<BackEvent>(eventLists.Count);
				for (int i = 0; i < eventLists.Count; i++) 
				{
					JsonData eventListdata = eventLists[i];
					BackEvent eventList = new BackEvent();
					eventList.Load(eventListdata);
					eventLists1.Add(eventList);
				}
				this.eventList = eventLists1;
			}

			if (jsonData.HasValue("resultList")) 
			{
				JsonData resultLists = jsonData["resultList"];
				List<PlayerResult> resultLists1 = new List<PlayerResult>(resultLists.Count);
				for (int i = 0; i < resultLists.Count; i++) 
				{
					JsonData resultListdata = resultLists[i];
					PlayerResult resultList = new PlayerResult();
					resultList.Load(resultListdata);
					resultLists1.Add(resultList);
				}
				this.resultList = resultLists1;
			}
		}
		/// <summary>
		/// Matches User.Local.id against each role's userId and returns null when the local user is
		/// not among the roles.
		/// </summary>
		public Role GetPlayerSelf ()
		{
			return GetRoleFromID (User.Local.id);
		}
		/// <summary>
		/// A linear scan that returns the first role whose userId equals ID, or null when none
		/// matches. ID.Equals is called on the argument, so a null ID throws
		/// NullReferenceException, while a role with a null userId simply does not match.
		/// User.Local.playback.roles must already be loaded, because Count is read without a null
		/// check.
		/// </summary>
		public Role GetRoleFromID(string ID)
		{
			int count = User.Local.playback.roles.Count;
			for (int i = 0; i < count; i++) {
				if (ID.Equals (User.Local.playback.roles [i].userId)) {
					return User.Local.playback.roles [i];
				}
			}
			return null;
		}
		/// <summary>
		/// The four seat helpers pass the fixed table indexes 0, 1, 2 and 3 to
		/// GetRoleFromTableIndex. Each returns null when no role has that index.
		/// </summary>
		public Role GetPlayerNan ()
		{
			return GetRoleFromTableIndex (0);
			
		}
		public Role GetPlayerDong ()
		{
			return GetRoleFromTableIndex (1);
			
		}
		public Role GetPlayerBei ()
		{
			return GetRoleFromTableIndex (2);
			
		}
		public Role GetPlayerXi ()
		{
			return GetRoleFromTableIndex (3);
		}
		/// <summary>
		/// Returns the first role whose tableIndex equals the argument. For example, 2 finds the
		/// role loaded with "tableIndex": 2, or null if there is none.
		/// </summary>
		public Role GetRoleFromTableIndex(int tableIndex)
		{
			int count = User.Local.playback.roles.Count;
			for (int i = 0; i < count; i++) {
				if (tableIndex ==User.Local.playback.roles[i].tableIndex ) {
					return User.Local.playback.roles[i];
				}
			}
			return null;
		}
	}
}
