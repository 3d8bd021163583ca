/*
 * Holds one player's identity, seat, sex, score and hand as read from JSON, and Load fills only
 * the keys present. The "hand" array is parsed twice, once into Card objects for hand and once
 * into PuckCard objects for handPuckCard. Both lists therefore have the same length and order.
 */
using System;
using System.Collections.Generic;

using LitJson;

using Debuger = C5.Debuger;

namespace Common
{
	public class Role
	{
		public string userId { get; set; }

		public string img { get; set; }

		public string nickName { get; set; }

		/// <summary>
		/// Read with fallback -1. It stays 0 when the key is absent, which DdzPlayBack then treats
		/// as slot 0.
		/// </summary>
		public int tableIndex { get; set; }

		public int sex { get; set; }

		public List<Card> hand;

		public List<PuckCard> handPuckCard;

		/// <summary>
		/// Read from "score" with fallback 100; it stays 0 when the key is absent.
		/// </summary>
		public int score;

		public virtual void Load(JsonData jsonData)
		{
			if (jsonData.HasValue("sex"))
			{
				// Fallback 1 is passed to TryGet.
				this.sex = jsonData.TryGet<int>("sex", 1);
				Debuger.Log("sex======" + this.sex);
			}

			if (jsonData.HasValue("userId"))
			{
				this.userId = (string)jsonData["userId"];
				Debuger.Log("userId======" + this.userId);
			}

			if (jsonData.HasValue("img"))
			{
				this.img = (string)jsonData["img"];
				Debuger.Log("img======" + this.img);
			}

			if (jsonData.HasValue("nickName"))
			{
				this.nickName = (string)jsonData["nickName"];
				Debuger.Log("nickName======" + this.nickName);
			}

			if (jsonData.HasValue("tableIndex"))
			{
				this.tableIndex = jsonData.TryGet<int>("tableIndex", -1);
				Debuger.Log("tableIndex======" + this.tableIndex);
			}

			if (jsonData.HasValue("score"))
			{
				this.score = jsonData.TryGet<int>("score", 100);
				Debuger.Log("score======" + this.tableIndex);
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

			// Reads the same "hand" array again, this time building one PuckCard per element.
			if (jsonData.HasValue("hand"))
			{
				JsonData hands = jsonData["hand"];
				List<PuckCard> handPuckCard1 = new List<PuckCard>(hands.Count);
				for (int i = 0; i < hands.Count; i++)
				{
					JsonData handdata = hands[i];
					PuckCard puckCard = new PuckCard(handdata);
					handPuckCard1.Add(puckCard);
				}
				this.handPuckCard = handPuckCard1;
				Debuger.Log("handPuckCard===============" + this.handPuckCard.Count);
			}
		}
	}
}
