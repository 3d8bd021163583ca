namespace Common
{
    /// <summary>
    /// Card codes as the server sends them in "type" and "index". Mahjong tiles: a suit type
    /// (WAN, BING, TIAO, index 1-9) or an honour type (winds, dragons, flowers). Poker suits go in
    /// PuckCard.type (-1 is a card back); poker ranks go in PuckCard.index: 3-13 for 3 to K, A and
    /// 2 as 14 and 15 where they rank high (NUMA, NUM2) or as 1 and 2 where they count low (NUMA_1,
    /// NUM2_1). A joker has type WANG, index 0 for the small one.
    /// </summary>
    public static class CardType
    {
        public const int WAN = 0;
        public const int BING = 1;
        public const int TIAO = 2;
        public const int DONG = 3;
        public const int NAN = 4;
        public const int XI = 5;
        public const int BEI = 6;
        public const int ZHONG = 7;
        public const int FA = 8;
        public const int BAI = 9;
        public const int HeiHua = 10;
        public const int HongHUa = 11;

        public const int MEIHUA = 0;
        public const int FANG = 1;
        public const int HONG = 2;
        public const int HEI = 3;
        public const int WANG = 4;

        public const int NUMA_1 = 1;
        public const int NUM2_1 = 2;
        public const int NUM3 = 3;
        public const int NUM4 = 4;
        public const int NUM5 = 5;
        public const int NUM6 = 6;
        public const int NUM7 = 7;
        public const int NUM8 = 8;
        public const int NUM9 = 9;
        public const int NUM10 = 10;
        public const int NUMJ = 11;
        public const int NUMQ = 12;
        public const int NUMK = 13;
        public const int NUMA = 14;
        public const int NUM2 = 15;
    }
}
