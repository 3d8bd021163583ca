/*
 * Reads a group of results: its ShResult list, built with ShResult.Load per element, then
 * createDate, createTime and roomId. OtherUser.Load creates one instance for each entry of
 * "backList".
 */
using System;
using System.Collections.Generic;

using LitJson;

using Debuger = C5.Debuger;

namespace Common
{
	public class ShResults
	{
		public string createDate { get; set; }

        public string createTime { get; set; }

        public int roomId { get; set; }

        /// <summary>
        /// Stays null when "resultList" is absent; an empty array gives an empty list.
        /// </summary>
        public List<ShResult> resultList;
        public virtual void Load(JsonData jsonData)
		{
			if (jsonData.HasValue("resultList")) 
			{
				JsonData resultLists = jsonData["resultList"];
				List<ShResult> resultLists1 = new List<ShResult>(resultLists.Count);
				for (int i = 0; i < resultLists.Count; i++) 
				{
					JsonData resultListdata = resultLists[i];
					ShResult resultList = new ShResult();
					resultList.Load(resultListdata);
					resultLists1.Add(resultList);
				}
				this.resultList = resultLists1;
			}
				
				if (jsonData.HasValue("createDate")) 
			{
				this.createDate = (string)jsonData["createDate"];
					Debuger.Log("date======" + this.createDate);
			}
            if (jsonData.HasValue("createTime"))
            {
                this.createTime = (string)jsonData["createTime"];
                Debuger.Log("date======" + this.createTime);
            }
            if (jsonData.HasValue("roomId")) 
			{
				// -1 is the fallback passed to TryGet.
				this.roomId = jsonData.TryGet<int>("roomId",-1);
				Debuger.Log("roomId======" + this.roomId);
			}
		}
	}
}
