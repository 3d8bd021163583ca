using LitJson;

namespace Common
{
    /// <summary>
    /// A mahjong tile: its type (CardType), its index, and what the server adds to it.
    /// </summary>
    public class Card
    {
        public int type;
        public int index;
        /// <summary>
        /// Count of identical tiles when a meld row is merged; set by the table code.
        /// </summary>
        public int SameNum;
        /// <summary>
        /// userId of the player the tile was taken from, or null.
        /// </summary>
        public string hurtId;
        /// <summary>
        /// How many of this tile are still unseen, shown next to a ting hint.
        /// </summary>
        public string LastNum;

        public Card()
        {
        }

        public Card(int type, int index)
        {
            this.type = type;
            this.index = index;
        }

        public Card(JsonData jsonData)
        {
            type = jsonData.TryGet<int>("type", -1);
            index = jsonData.TryGet<int>("index", 0);
            if (jsonData.HasValue("hurtId"))
            {
                hurtId = jsonData["hurtId"].ToString();
            }
            if (jsonData.HasValue("LastNum"))
            {
                LastNum = jsonData["LastNum"].ToString();
            }
        }
    }
}
