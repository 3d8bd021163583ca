/*
 * Fills one played hand from a JSON object: a high card, a low card, a card list and an integer
 * value, each read by its key. Load1 reads the object as given. Load first reparses it into a new
 * JsonData tree and logs the card count, then follows the same steps.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace Common
{
    public class DdzHand
    {
        public List<PuckCard> cards { get; set; }                      //牌值
        public int value { get; set; }
        public PuckCard bigcard;//大牌
        public PuckCard smallCard;//小牌

        /// <summary>
        /// Reads the caller's object in place. Each call overwrites bigcard, smallCard and cards,
        /// and sets a card field to null when its key is absent rather than keeping the old value.
        /// </summary>
        public void Load1(JsonData jsonData)
        {
            if (jsonData.HasValue("bigcard"))
            {
                bigcard = new PuckCard(jsonData["bigcard"]);

            }
            else
            {
                bigcard = null;
            }
            if (jsonData.HasValue("smallCard"))
            {
                smallCard = new PuckCard(jsonData["smallCard"]);

            }
            else
            {
                smallCard = null;
            }
            if (jsonData.HasValue("cards"))
            {
                JsonData array = jsonData["cards"];
                // The list is presized to the array length. An empty array gives an empty list,
                // not null, so callers can tell a hand with no cards from a message with no cards
                // key.
                List<PuckCard> cs = new List<PuckCard>(array.Count);
                for (int i = 0; i < array.Count; i++)
                {
                    var item = array[i];
                    PuckCard c = new PuckCard(item);
                    cs.Add(c);
                }
                this.cards = cs;
            }
            else
            {
                this.cards = null;
            }
            // Unlike the card fields, value is left untouched when its key is missing, so it keeps
            // the number from an earlier load.
            if (jsonData.HasValue("value"))
            {
                value = jsonData.TryGet<int>("value", 0);
            }
        }

        public void Load(JsonData jsonData)
        {

            // Serialises the input and parses it again, so the reads below work on a fresh tree
            // built from the JSON text rather than on the caller's object.
            jsonData = JsonMapper.ToObject(jsonData.ToJson());

            if (jsonData.HasValue("bigcard"))
            {
                bigcard = new PuckCard(jsonData["bigcard"]);

            }
            else
            {
                bigcard = null;
            }
            if (jsonData.HasValue("smallCard"))
            {
                smallCard = new PuckCard(jsonData["smallCard"]);

            }
            else
            {
                smallCard = null;
            }
            if (jsonData.HasValue("cards"))
            {
                JsonData array = jsonData["cards"];
                List<PuckCard> cs = new List<PuckCard>(array.Count);
                for (int i = 0; i < array.Count; i++)
                {
                    var item = array[i];
                    PuckCard c = new PuckCard(item);
                    cs.Add(c);
                }
                this.cards = cs;
                Debuger.Log("斗地主打出来的牌cards===============" + cards.Count);
            }
            else
            {
                this.cards = null;
            }
            if (jsonData.HasValue("value"))
            {
                value = jsonData.TryGet<int>("value", 0);
            }
        }
    }
}
