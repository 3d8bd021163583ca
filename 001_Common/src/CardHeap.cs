using System.Collections.Generic;
using Common;
using LitJson;

/// <summary>
/// A meld of mahjong tiles (a chow or a single-tile set) as the server sends it: {"cards":[...]}.
/// </summary>
public class CardHeap
{
    public List<Card> cards = new List<Card>();

    public CardHeap(JsonData jsonData)
    {
        if (jsonData.HasValue("cards"))
        {
            JsonData array = jsonData["cards"];
            for (int i = 0; i < array.Count; i++)
            {
                cards.Add(new Card(array[i]));
            }
        }
    }
}
