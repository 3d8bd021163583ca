using System.Collections.Generic;
using LitJson;

namespace Common
{
    /// <summary>
    /// A playing card: suit in type (CardType.HEI..WANG, -1 a card back), rank in index, and
    /// weight, the Dou Dizhu order: 3-13 for 3 to K, 14 for A, 15 for 2, 16 and 17 for the small
    /// and big joker. Also compares two cards by suit and rank.
    /// </summary>
    public class PuckCard : IEqualityComparer<PuckCard>
    {
        public int type;
        public int index;
        public int weight;

        public PuckCard(int weight)
        {
            this.weight = weight;
        }

        public PuckCard(JsonData jsonData)
        {
            type = jsonData.TryGet<int>("type", -1);
            index = jsonData.TryGet<int>("index", 0);
            weight = GetWeight(type, index);
        }

        static int GetWeight(int type, int index)
        {
            if (type < 0)
            {
                return 0;
            }
            if (type == CardType.WANG)
            {
                return index == 0 ? 16 : 17;
            }
            if (index == CardType.NUMA_1)
            {
                return CardType.NUMA;
            }
            if (index == CardType.NUM2_1)
            {
                return CardType.NUM2;
            }
            return index;
        }

        public bool Equals(PuckCard x, PuckCard y)
        {
            if (x == null || y == null)
            {
                return x == y;
            }
            return x.type == y.type && x.index == y.index;
        }

        public int GetHashCode(PuckCard obj)
        {
            return obj.type * 100 + obj.index;
        }
    }
}
