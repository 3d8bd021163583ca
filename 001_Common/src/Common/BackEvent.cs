/*
 * Parses one recorded event from a LitJson object into public card lists, a skill type, counters
 * and a flag. Load checks each known key with HasValue and, for array keys, builds a new
 * List<Card> (or List<CardHeap> for "chis") of the same length by passing every element to that
 * type's JsonData constructor. Keys that are absent leave the matching field untouched, so on a
 * fresh instance those lists stay null and callers must check before using them. Playback.Load
 * creates one instance per entry of its "eventList" array and calls Load once on each.
 */
using System;
using System.Collections.Generic;

using LitJson;

using Debuger = C5.Debuger;

namespace Common
{
	public class BackEvent
	{
		/// <summary>
		/// Read from key "i"; -1 is the fallback passed to TryGet.
		/// </summary>
		public int i { get; set; }

		public List<Card> hand;

		public List<Card> dui;

		public List<Card> gang;

        public List<Card> angang;
        public List<Card> outs;

        /// <summary>
        /// Unlike the other collections, filled with CardHeap objects, one per element of "chis".
        /// </summary>
        public List<CardHeap> chis;

        /// <summary>
        /// card and baoCard are single objects, each built from its own key when present and
        /// otherwise left as they were.
        /// </summary>
        public Card card;

        public List<Card> gang9List;

        public List<Card> gangFengList;

        public List<Card> gang1List;

        public List<Card> gangJianList;
        public List<Card> huapaiList;


        public Card baoCard;

        /// <summary>
        /// Set through Enum.Parse on the text of "t", so that value must be a DoSkillType member
        /// name or number.
        /// </summary>
        public DoSkillType t { get; set; }
		public int jiNum { get; set; }

		/// <summary>
		/// Assigned only when "ting" exists; false is the fallback passed to TryGet.
		/// </summary>
		public bool ting;

		/// <summary>
		/// Every branch replaces its field with a new list rather than appending. A second Load on
		/// the same instance therefore discards a list whose key is present again, while fields
		/// whose keys are missing keep their earlier values. An empty JSON array yields an empty,
		/// non-null list.
		/// </summary>
		public virtual void Load(JsonData jsonData)
		{
            // The same pattern repeats for every array key below: the list is sized to the array's
            // Count and filled in source order, so a "gang9List" of three elements becomes a
            // three-card list in the same order.
            if (jsonData.HasValue("gang9List"))
            {
                JsonData gang9Lists = jsonData["gang9List"];
                List<Card> gang9Lists1 = new List<Card>(gang9Lists.Count);
                for (int i = 0; i < gang9Lists.Count; i++)
                {
                    JsonData gang9Listdata = gang9Lists[i];
                    Card card = new Card(gang9Listdata);
                    gang9Lists1.Add(card);
                }
                this.gang9List = gang9Lists1;
                Debuger.Log("i=====" + this.i +"         gang9List===============" + this.gang9List.Count);
            }

            if (jsonData.HasValue("gangFengList"))
            {
                JsonData gangFengLists = jsonData["gangFengList"];
                List<Card> gangFengLists1 = new List<Card>(gangFengLists.Count);
                for (int i = 0; i < gangFengLists.Count; i++)
                {
                    JsonData gangFengListdata = gangFengLists[i];
                    Card card = new Card(gangFengListdata);
                    gangFengLists1.Add(card);
                }
                this.gangFengList = gangFengLists1;
                Debuger.Log("i=====" + this.i  +  "         gangFengList===============" + this.gangFengList.Count);
            }
            if (jsonData.HasValue("gang1List"))
            {
                JsonData gang1Lists = jsonData["gang1List"];
                List<Card> gang1Lists1 = new List<Card>(gang1Lists.Count);
                for (int i = 0; i < gang1Lists.Count; i++)
                {
                    JsonData gang1Listdata = gang1Lists[i];
                    Card card = new Card(gang1Listdata);
                    gang1Lists1.Add(card);
                }
                this.gang1List = gang1Lists1;
                Debuger.Log("i=====" + this.i  +"         gang1List===============" + this.gang1List.Count);
            }

            if (jsonData.HasValue("gangJianList"))
            {
                JsonData gangJianLists = jsonData["gangJianList"];
                List<Card> gangJianLists1 = new List<Card>(gangJianLists.Count);
                for (int i = 0; i < gangJianLists.Count; i++)
                {
                    JsonData gangJianListdata = gangJianLists[i];
                    Card card = new Card(gangJianListdata);
                    gangJianLists1.Add(card);
                }
                this.gangJianList = gangJianLists1;
                Debuger.Log("i=====" + this.i + "         gangJianList===============" + this.gangJianList.Count);
            }
            if (jsonData.HasValue("t"))
            {
                // Enum.Parse accepts a member name or a numeric string. An unknown value throws
                // ArgumentException, which ends Load here, so the keys read after "t" stay unset.
                this.t = (DoSkillType)Enum.Parse(typeof(DoSkillType), jsonData["t"].ToString());
                Debuger.Log("t======" + this.t);
            }

            if (jsonData.HasValue("ting"))
            {
                this.ting = jsonData.TryGet<bool>("ting",false);
                Debuger.Log("ting======" + this.ting);
            }
            if (jsonData.HasValue("i"))
            {
                this.i = jsonData.TryGet<int>("i",-1);
                Debuger.Log("i======" + this.i);
            }
            if (jsonData.HasValue("jiNum"))
            {
                // -1 is the fallback passed to TryGet.
                this.jiNum = jsonData.TryGet<int>("jiNum",-1);
                Debuger.Log("jiNum======" + this.jiNum);
            }
            if (jsonData.HasValue("hand")) 
			{
				JsonData hands = jsonData["hand"];
				List<Card> hand1 = new List<Card>(hands.Count);
				for (int i = 0; i < hands.Count; i++) 
				{
					JsonData handdata = hands[i];
					Card card = new Card(handdata);
					hand1.Add(card);
				}
				this.hand = hand1;
				Debuger.Log("hand===============" + this.hand.Count);
			}

			if (jsonData.HasValue("dui")) 
			{
				JsonData duis = jsonData["dui"];
				List<Card> dui1 = new List<Card>(duis.Count);
				for (int i = 0; i < duis.Count; i++) 
				{
					JsonData duidata = duis[i];
					Card dui = new Card(duidata);
					dui1.Add(dui);
				}
				this.dui = dui1;
				Debuger.Log("dui===============" + this.dui.Count);
			}

            if (jsonData.HasValue("huapaiList"))
            {
                JsonData huapaiLists = jsonData["huapaiList"];
                List<Card> huapaiLists1 = new List<Card>(huapaiLists.Count);
                for (int i = 0; i < huapaiLists.Count; i++)
                {
                    JsonData huapaiListdata = huapaiLists[i];
                    Card huapai = new Card(huapaiListdata);
                    huapaiLists1.Add(huapai);
                }
                this.huapaiList = huapaiLists1;
                Debuger.Log("huapaiList===============" + this.huapaiList.Count);
            }

			if (jsonData.HasValue("gang")) 
			{
				JsonData gangs = jsonData["gang"];
				List<Card> gang1 = new List<Card>(gangs.Count);
				for (int i = 0; i < gangs.Count; i++) 
				{
					JsonData gangdata = gangs[i];
					Card gang = new Card(gangdata);
					gang1.Add(gang);
				}
				this.gang = gang1;
				Debuger.Log("gang===============" + this.gang.Count);
			}

			if (jsonData.HasValue("angang")) 
			{
                JsonData anGangs = jsonData["angang"];
                List<Card> anGang1 = new List<Card>(anGangs.Count);
                for (int i = 0; i < anGangs.Count; i++) 
				{
                    JsonData anGangdata = anGangs[i];
                    Card anGang = new Card(anGangdata);
                    anGang1.Add(anGang);
				}
                this.angang = anGang1;
                Debuger.Log("回放暗杠anGang===============" + this.angang.Count);
			}

			if (jsonData.HasValue("outs")) 
			{
				JsonData outs = jsonData["outs"];
				List<Card> out1 = new List<Card>(outs.Count);
				for (int i = 0; i < outs.Count; i++) 
				{
					JsonData outdata = outs[i];
					Card outs1 = new Card(outdata);
					out1.Add(outs1);
				}
				this.outs = out1;
				Debuger.Log("i=====" + this.i + "         outs===============" + this.outs.Count);
			}

			// Each element is given to the CardHeap(JsonData) constructor; "chis" is the only key
			// built from that type.
			if (jsonData.HasValue("chis")) 
			{
				JsonData chis = jsonData["chis"];
				List<CardHeap> chi1 = new List<CardHeap>(chis.Count);
				for (int i = 0; i < chis.Count; i++) 
				{
					JsonData chidata = chis[i];
					CardHeap chi = new CardHeap(chidata);
					chi1.Add(chi);
				}
				this.chis = chi1;
			}

			if (jsonData.HasValue("card")) 
			{
				this.card = new Card(jsonData["card"]);
			}
			if (jsonData.HasValue("baoCard"))
			{
				this.baoCard = new Card(jsonData["baoCard"]);
			}
		}
	}
}
