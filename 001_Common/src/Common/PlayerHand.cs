/*
 * Load fills a revealed hand from JSON, copying userId and the cards array only when those keys
 * hold values.
 */
using System;
using System.Collections.Generic;
using LitJson;

namespace Common
{
    /// <summary>
    /// A player's hand revealed at the end of a mahjong hand.
    /// </summary>
    public class PlayerHand
    {
        public string userId { get; set; }
        public List<Card> cards { get; set; }

        public void Load(JsonData jsonData)
        {
            if (jsonData.HasValue("userId"))
            {
                userId = (string)jsonData["userId"];
            }
            if (jsonData.HasValue("cards"))
            {
                JsonData array = jsonData["cards"];
                // A new list replaces cards, so a second Load never appends to the first; an empty
                // array gives an empty list, not null.
                List<Card> cs = new List<Card>(array.Count);
                for (int i = 0; i < array.Count; i++)
                {
                    cs.Add(new Card(array[i]));
                }
                cards = cs;
            }
        }
    }
}
