/*
 * Deserializes a playback record: header strings and numbers, the roles, room settings, a
 * DdzBackEvent list, a DdzResult list and the diPai PuckCards. Nested objects are handed to their
 * own Load method or JsonData constructor, one per array element. roomSetting is allocated up
 * front and filled in place. Every list is rebuilt whenever its key is present.
 */
using System;
using System.Collections.Generic;

using LitJson;

using Debuger = C5.Debuger;

namespace Common
{
	public class DdzPlayBack
	{
		public string date { get; set; }

		public string diZhuId { get; set; }

		public List<Role> roles;

        /// <summary>
        /// Allocated at construction and filled by Load only when "roomSetting" exists, so it is
        /// non-null even without that key.
        /// </summary>
        public HSRoomSetting roomSetting = new HSRoomSetting();

		public List<DdzBackEvent> eventList;

        public List<DdzResult> resultList;

        public List<PuckCard> diPai;

        public int roomId { get; set; }

		public int juNum { get; set; }

		public virtual void Load(JsonData jsonData)
		{
			if (jsonData.HasValue("date")) 
			{
				this.date = (string)jsonData["date"];
				Debuger.Log("date======" + this.date);
			}

			if (jsonData.HasValue("diZhuId")) 
			{
				this.diZhuId = (string)jsonData["diZhuId"];
				Debuger.Log("diZhuId======" + this.diZhuId);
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
			// Roles are ordered by seat rather than by arrival. The list is first padded with
			// empty Role placeholders, then each loaded role is written to the slot equal to its
			// tableIndex. For example, elements with tableIndex 2, 0, 1 land at positions 0, 1, 2.
			// Each tableIndex must lie between 0 and Count-1, or the List indexer throws
			// ArgumentOutOfRangeException. A role without the key keeps the default 0. When two
			// roles share an index, the later one wins and the unused slot keeps its placeholder.
			if (jsonData.HasValue("roles")) {
				JsonData roles = jsonData["roles"];
				Debuger.LogError ("Currenydata.Count====="+roles.Count);
				List<Role> roles1 = new List<Role>(roles.Count);
				for (int i = 0; i < roles.Count; i++) {
					roles1.Add (new Role ());
				}

				for (int i = 0; i < roles.Count; i++) 
				{
					JsonData rolesdata = roles[i];
					Role role = new Role();
					role.Load(rolesdata);
					Debuger.LogError ("a.tableIndex===="+role.tableIndex);
					roles1[role.tableIndex] = role;
				}
				this.roles = roles1;
			}
			if (jsonData.HasValue("roomSetting")) {
				roomSetting.Load (jsonData ["roomSetting"]);
			}
			if (jsonData.HasValue("eventList")) 
			{
				// Each event is loaded in source order, so list position matches the array
				// position.
				JsonData eventLists = jsonData["eventList"];
				List<DdzBackEvent> eventLists1 = new List<DdzBackEvent>(eventLists.Count);
				for (int i = 0; i < eventLists.Count; i++) 
				{
					JsonData eventListdata = eventLists[i];
					DdzBackEvent eventList = new DdzBackEvent();
					eventList.Load(eventListdata);
					eventLists1.Add(eventList);
				}
				this.eventList = eventLists1;
            }
            if (jsonData.HasValue("resultList"))
            {
                JsonData resultLists = jsonData["resultList"];
                List<DdzResult> resultLists1 = new List<DdzResult>(resultLists.Count);
                for (int i = 0; i < resultLists.Count; i++)
                {
                    JsonData resultListdata = resultLists[i];
                    DdzResult resultList = new DdzResult();
                    resultList.Load(resultListdata);
                    resultLists1.Add(resultList);
                }
                this.resultList = resultLists1;
            }
            // Each diPai element is built with the PuckCard(JsonData) constructor.
            if (jsonData.HasValue("diPai"))
            {
                JsonData diPaidatas = jsonData["diPai"];
                List<PuckCard> diPaidatas1 = new List<PuckCard>(diPaidatas.Count);
                for (int i = 0; i < diPaidatas.Count; i++)
                {
                    JsonData diPaidata = diPaidatas[i];
                    PuckCard diPai = new PuckCard(diPaidata);
                    diPaidatas1.Add(diPai);
                }
                this.diPai = diPaidatas1;
            }
		}
	}
}
