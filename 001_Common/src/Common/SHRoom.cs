/*
 * Holds one room's client-side state for several card games and fills it from LitJson messages
 * sent for that room. Each Load method checks for a key, turns nested arrays into model lists, and
 * replaces the matching property. Many loaders leave a property unchanged when its key is absent,
 * while some reset it to null or empty first. LoadRoom, reached directly or through Load, rebuilds
 * playerList with fresh Player objects; later loaders find players by user id or seat index and
 * push per-player data into those objects, so LoadRoom must run first. Lookups read
 * User.Local.LocalUserSHRoom, and the turn loaders write MessageManager.Instance.isSelfTurn.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
/// <summary>
/// 类名: com.qf.jsonServer.protocol.Common.SHRoom
/// 
/// 功能: 麻将房间数据
/// 
/// 属性:
///      int          id          房间号
///      string       ownerId     房主
///      List<Player> playerList  牌桌上的玩家
///      string       state       房间状态
///      bool         isStartGame 是否已经开始
/// </summary>
namespace Common
{
    public class SHRoom
    {
        /// <summary>
        /// These object fields are created with the room, so they are never null unless a caller
        /// reassigns them; loaders such as LoadroomBet and LoadroomZjhInfo fill them in place
        /// instead of replacing them.
        /// </summary>
        public Match_RoundEnd match_RoundEnd = new Match_RoundEnd();
        public Match_Result match_Result = new Match_Result();
        public ZjhRoomInfo roomZjhInfo = new ZjhRoomInfo();
        public List<string> LiaotianjiluList = new List<string>();
        public List<int> JiangPin = new List<int>();
        public HSRoomSetting hsRoomSetting = new HSRoomSetting();

        /// <summary>
        /// Both steps leave LiaotianjiluList as a new empty list, so a fresh room always starts
        /// with zero chat entries.
        /// </summary>
        public SHRoom()
        {
            LiaotianjiluList.Clear();
            LiaotianjiluList = new List<string>();
        }

        /// <summary>
        /// The list and object properties from here on start as null and stay null until the loader
        /// that reads their key runs, so readers must handle null before the first matching
        /// message.
        /// </summary>
        public List<PuckCard> MyEndPuckCards { set; get; }
        public List<PuckCard> hand0EndPuckCards { set; get; }
        public List<PuckCard> hand1EndPuckCards { set; get; }
        public List<PuckCard> hand2EndPuckCards { set; get; }
        public List<PuckCard> hand3EndPuckCards { set; get; }
        public List<PuckCard> hand4EndPuckCards { set; get; }
        public List<PuckCard> hand5EndPuckCards { set; get; }
        public List<int> playerScores { set; get; }
        public Card baoCard { set; get; }
        /// <summary>
        /// 最后几秒
        /// </summary>
        /// <value>The last second.</value>
        public int lastSecond {
            set;
            get;
        }
        public int sieve { set; get; }// 筛子
        public int seed1 { set; get; }
        public int faPaiIndex { set; get; }
        public List<Card> luckCards {
            set;
            get;
        }

        public string zhuangId { set; get; }// 庄id
        public string lastZhuangId { set; get; }
        public int curwhosTurn { set; get; }// 要该谁出牌
        public bool isQiang { set; get; }// 是否强制，吃碰必须杠，强制检测cardId是否相同，
        public string lastUserId { set; get; }
        public int playNum { set; get; }
        public int curBei { set; get; }
        public string playBackId { set; get; }

        public bool isRemindDisband { set; get; }
        public List<Player> playerList {
            set;
            get;
        }// 玩家列表
        public List<ZjhInfo> userZjhInfoList {
            set;
            get;
        }
        public List<NnInfo> userNuInfoList {
            set;
            get;
        }
        public List<NnJuEnd> userNnJuEndList {
            set;
            get;
        }
        public List<DdzInfo> ddzInfoList {
            set;
            get;
        }
        public List<DdzResult> DdzResultList {
            set;
            get;
        }
        public bool isDzWin { set; get; }
        public bool isChunTian { set; get; }
        public int bombNum { set; get; }
        public string lastOutUserId { set; get; }// 最后出牌

        public List<DdzAllResult> resultList {
            set;
            get;
        }
        public List<PlayerBei> PlayerBeiList {
            set;
            get;
        }
        public List<PlayerResult> playerResult {
            set;
            get;
        }
        public List<PlayerHand> playerHands {
            set;
            get;
        }
        public List<ShResult> shResult {
            set;
            get;
        }
        /// <summary>
        /// Filled in place by LoadroomBet and LoadRoom through its own load method; the instance
        /// itself is kept for the room's lifetime.
        /// </summary>
        public BetRegion1 roomBet = new BetRegion1();
        /// <summary>
        /// 匹到的可抢的Hand
        /// </summary>
        public DdzHand lastOutHand = new DdzHand();
        public bool isMatchRoom { set; get; }
        public int id {
            set;
            get;
        }
        public int tableSize {
            set;
            get;
        }
        public int roomType {
            set;
            get;
        }
        public string state {
            set;
            get;
        }
        public String ownerId {
            set;
            get;
        }
        public bool isStartGame {
            set;
            get;
        }

        public bool IsGameIng {
            set;
            get;
        }
        public static int MAX_ROOM_NUM = 4;
        public string heZhuangId {
            get;
            set;
        }
        public int maxPlayerNum {
            get;
            set;
        }
        public List<TggResult> ranks {
            get;
            set;
        }
        public List<TggResult> tggResult {
            get;
            set;
        }
        public List<Bing> tableBing {
            get;
            set;
        }
        public List<ZoushiItem> zoushi {
            get;
            set;
        }
        public Card jinPai {
            get;
            set;
        }
        /// <summary>
        /// 获取是否所有人准备好
        /// </summary>
        /// <returns><c>true</c>, if all players is ready was gotten, <c>false</c> otherwise.</returns>
        public bool GetALLPlayersIsReady()
        {
            // Returns true only when every entry's state equals "Ready" exactly (case-sensitive);
            // an empty playerList returns true, and a null playerList or a player with a null
            // state throws. For example, states Ready, Ready, Wait give false. The loop does not
            // stop early, but the result is the same.
            bool isReady = true;
            for (int i = 0; i < playerList.Count; i++) {
                if (!playerList [i].state.Equals ("Ready")) {
                    isReady = false;
                }
            }
            return isReady;
        }
        /// <summary>
        /// 清除掉斗地主的出牌信息。
        /// </summary>
        public void ClearDDZRoomData()
        {
            // lastOutCard becomes null here, and LoadDdzResult re-creates it before loading, so
            // that pair must stay in step. diZhuId becomes an empty string rather than null, so
            // checks against it should test for empty.
            this.diPai = null;
            this.lastOutCard = null;
            this.diZhuId = String.Empty;
        }
        /// <summary>
        /// Starts as an empty hand; ClearDDZRoomData sets it to null and LoadDdzResult creates a
        /// new DdzHand when it finds it null.
        /// </summary>
        public DdzHand lastOutCard = new DdzHand();
        /// <summary>
        /// 底牌
        /// </summary>
        public List<PuckCard> diPai {
            get;
            set;
        }
        /// <summary>
        /// 斗地主的上一次庄家的ID
        /// </summary>
        public string diZhuId {
            get;
            set;
        }
        /// <summary>
        /// 如果后台发过来了有fuCards；则为滚动信
        /// </summary>
        public List<Card> FuzhuCards {
            get;
            set;
        }
        /// <summary>
        /// 加载辅助的牌
        /// </summary>
        /// <param name="jsonData">Json data.</param>
        public void LoadFuCards(JsonData jsonData)
        {
            // The cards come from the "table" key; when that key is absent, FuzhuCards keeps
            // whatever an earlier message set, possibly null.
            if (jsonData.HasValue ("table")) {
                JsonData zhuanjson = jsonData ["table"];
                // Serializing with ToJson and parsing with JsonMapper.ToObject builds a separate
                // JsonData tree, so the loop below reads a copy and not the caller's object; many
                // loaders below repeat this step.
                zhuanjson = JsonMapper.ToObject (zhuanjson.ToJson ());
                // This local has the same name as the property, so the property must be written
                // through this.FuzhuCards at the end.
                List<Card> FuzhuCards = new List<Card> (zhuanjson.Count);
                for (int i = 0; i < zhuanjson.Count; ++i) {
                    JsonData jsonCard = zhuanjson [i];
                    Card card = new Card (jsonCard);
                    FuzhuCards.Add (card);
                }
                this.FuzhuCards = FuzhuCards;
                Debuger.Log ("辅助张数：============" + FuzhuCards.Count);
            }
        }
        /// <summary>
        /// Reads "playerScores" as a plain int array; LitJson's explicit int conversion throws if
        /// an element is not stored as an int, for example a float or a string. When the key is
        /// absent, the earlier list stays.
        /// </summary>
        public void LoadplayerScores(JsonData jsonData)
        {
            Debuger.Log ("LoadplayerScores======" + jsonData.ToString ());
            if (jsonData.HasValue ("playerScores")) {
                JsonData zhuanjson = jsonData ["playerScores"];
                JsonData tableBingjson = JsonMapper.ToObject (zhuanjson.ToJson ());
                List<int> bings = new List<int> (tableBingjson.Count);
                for (int i = 0; i < tableBingjson.Count; ++i) {
                    JsonData jsonBing = tableBingjson [i];
                    bings.Add ((int)jsonBing);
                }
                this.playerScores = bings;
                Debuger.Log ("playerScores.Count======" + playerScores.Count);
            }
        }
        /// <summary>
        /// 区分断线不断线的
        /// </summary>
        /// <param name="jsonData">Json data.</param>
        public void LoaddiPaidiZhuId(JsonData jsonData)
        {
            // Sets diZhuId when present but always clears diPai first, so a message without
            // "diPai" leaves diPai null. This reads top-level keys, while LoadDuanXiandiPaidiZhuId
            // reads diPai nested under "ddzRoomInfo".
            Debuger.Log ("jsonData=======Loadhand====" + jsonData);
            if (jsonData.HasValue ("diZhuId")) {
                this.diZhuId = (String)jsonData ["diZhuId"];
            }
            this.diPai = null;
            if (jsonData.HasValue ("diPai")) {
                JsonData diPaijson = jsonData ["diPai"];
                diPaijson = JsonMapper.ToObject (diPaijson.ToJson ());
                List<PuckCard> diPais = new List<PuckCard> (diPaijson.Count);
                for (int i = 0; i < diPaijson.Count; ++i) {
                    JsonData jsonCard = diPaijson [i];
                    PuckCard card = new PuckCard (jsonCard);
                    diPais.Add (card);
                }
                this.diPai = diPais;
            }
        }
        /// <summary>
        /// diPai is cleared only when "ddzRoomInfo" exists; if it exists without "diPai", diPai
        /// ends up null, and if "ddzRoomInfo" is absent the old diPai stays. Here the array is read
        /// directly without the ToJson round trip. LoadRoom calls this first on every room message.
        /// </summary>
        public void LoadDuanXiandiPaidiZhuId(JsonData jsonData)
        {
            if (jsonData.HasValue ("diZhuId")) {
                this.diZhuId = (String)jsonData ["diZhuId"];
            }
            if (jsonData.HasValue ("ddzRoomInfo")) {
                this.diPai = null;
                JsonData ddzRoomInfo = jsonData ["ddzRoomInfo"];
                if (ddzRoomInfo.HasValue ("diPai")) {
                    JsonData diPaijson = ddzRoomInfo ["diPai"];
                    List<PuckCard> diPais = new List<PuckCard> (diPaijson.Count);
                    for (int i = 0; i < diPaijson.Count; ++i) {
                        JsonData jsonCard = diPaijson [i];
                        PuckCard card = new PuckCard (jsonCard);
                        diPais.Add (card);
                    }
                    this.diPai = diPais;
                }
            }
        }

        #region 拼三张的手牌，数组不同
        /// <summary>
        /// Each of this region's seven loaders sets its field to null before checking its key
        /// ("myhand", then "hand0" to "hand5"), so an end message without that key leaves the field
        /// null rather than holding the last round's cards. They differ only in key and target
        /// property, so a change to one usually belongs in all seven.
        /// </summary>
        public void LoadZJHendMyHandPuckCard(JsonData jsonData)
        {
            Debuger.Log ("jsonData=======Loadhand====" + jsonData);
            this.MyEndPuckCards = null;
            if (jsonData.HasValue ("myhand")) {
                JsonData tableBingjson = jsonData ["myhand"];
                tableBingjson = JsonMapper.ToObject (tableBingjson.ToJson ());
                List<PuckCard> bings = new List<PuckCard> (tableBingjson.Count);
                for (int i = 0; i < tableBingjson.Count; ++i) {
                    JsonData jsonBing = tableBingjson [i];
                    PuckCard card = new PuckCard (jsonBing);
                    bings.Add (card);
                }
                this.MyEndPuckCards = bings;
                Debuger.Log ("MyEndPuckCards.Count  拼三张手牌张数：============" + this.MyEndPuckCards.Count); 
            }
        }

        /// <summary>
        /// Same pattern with key "hand0" into hand0EndPuckCards; the seat numbering of the key is
        /// taken as sent.
        /// </summary>
        public void LoadZJHendhand0PuckCard(JsonData jsonData)
        {
            Debuger.Log ("jsonData=======Loadhand====" + jsonData);
            this.hand0EndPuckCards = null;
            if (jsonData.HasValue ("hand0")) {
                JsonData tableBingjson = jsonData ["hand0"];
                tableBingjson = JsonMapper.ToObject (tableBingjson.ToJson ());
                List<PuckCard> bings = new List<PuckCard> (tableBingjson.Count);
                for (int i = 0; i < tableBingjson.Count; ++i) {
                    JsonData jsonBing = tableBingjson [i];
                    PuckCard card = new PuckCard (jsonBing);
                    bings.Add (card);
                }
                this.hand0EndPuckCards = bings;
                Debuger.Log ("hand0EndPuckCards.Count拼三张手牌张数：============" + this.hand0EndPuckCards.Count); 
            }
        }

        /// <summary>
        /// Same pattern with key "hand1" into hand1EndPuckCards.
        /// </summary>
        public void LoadZJHendhand1PuckCard(JsonData jsonData)
        {
            Debuger.Log ("jsonData=======Loadhand====" + jsonData);
            this.hand1EndPuckCards = null;
            if (jsonData.HasValue ("hand1")) {
                JsonData tableBingjson = jsonData ["hand1"];
                tableBingjson = JsonMapper.ToObject (tableBingjson.ToJson ());
                List<PuckCard> bings = new List<PuckCard> (tableBingjson.Count);
                for (int i = 0; i < tableBingjson.Count; ++i) {
                    JsonData jsonBing = tableBingjson [i];
                    PuckCard card = new PuckCard (jsonBing);
                    bings.Add (card);
                }
                this.hand1EndPuckCards = bings;
                Debuger.Log ("hand1EndPuckCards.Count拼三张手牌张数：============" + this.hand1EndPuckCards.Count); 
            }
        }

        /// <summary>
        /// Same pattern with key "hand2" into hand2EndPuckCards.
        /// </summary>
        public void LoadZJHendhand2PuckCard(JsonData jsonData)
        {
            Debuger.Log ("jsonData=======Loadhand====" + jsonData);
            this.hand2EndPuckCards = null;
            if (jsonData.HasValue ("hand2")) {
                JsonData tableBingjson = jsonData ["hand2"];
                tableBingjson = JsonMapper.ToObject (tableBingjson.ToJson ());
                List<PuckCard> bings = new List<PuckCard> (tableBingjson.Count);
                for (int i = 0; i < tableBingjson.Count; ++i) {
                    JsonData jsonBing = tableBingjson [i];
                    PuckCard card = new PuckCard (jsonBing);
                    bings.Add (card);
                }
                this.hand2EndPuckCards = bings;

                Debuger.Log (" hand2EndPuckCards.Count拼三张手牌张数：============" + this.hand2EndPuckCards.Count);
            }

        }

        /// <summary>
        /// Same pattern with key "hand3" into hand3EndPuckCards.
        /// </summary>
        public void LoadZJHendhand3PuckCard(JsonData jsonData)
        {
            Debuger.Log ("jsonData=======Loadhand====" + jsonData);
            this.hand3EndPuckCards = null;
            if (jsonData.HasValue ("hand3")) {
                JsonData tableBingjson = jsonData ["hand3"];
                tableBingjson = JsonMapper.ToObject (tableBingjson.ToJson ());
                List<PuckCard> bings = new List<PuckCard> (tableBingjson.Count);
                for (int i = 0; i < tableBingjson.Count; ++i) {
                    JsonData jsonBing = tableBingjson [i];
                    PuckCard card = new PuckCard (jsonBing);
                    bings.Add (card);
                }
                this.hand3EndPuckCards = bings;
                Debuger.Log ("hand3EndPuckCards.Count拼三张手牌张数：============" + this.hand3EndPuckCards.Count); 
                             
            }

        }

        /// <summary>
        /// Same pattern with key "hand4" into hand4EndPuckCards.
        /// </summary>
        public void LoadZJHendhand4PuckCard(JsonData jsonData)
        {
            Debuger.Log ("jsonData=======Loadhand====" + jsonData);
            this.hand4EndPuckCards = null;
            if (jsonData.HasValue ("hand4")) {
                JsonData tableBingjson = jsonData ["hand4"];
                tableBingjson = JsonMapper.ToObject (tableBingjson.ToJson ());
                List<PuckCard> bings = new List<PuckCard> (tableBingjson.Count);
                for (int i = 0; i < tableBingjson.Count; ++i) {
                    JsonData jsonBing = tableBingjson [i];
                    PuckCard card = new PuckCard (jsonBing);
                    bings.Add (card);
                }
                this.hand4EndPuckCards = bings;
                Debuger.Log ("hand4EndPuckCards.Count拼三张手牌张数：============" + this.hand4EndPuckCards.Count);          
            }

        }

        /// <summary>
        /// Same pattern with key "hand5" into hand5EndPuckCards, the last of the six seat slots
        /// these properties cover.
        /// </summary>
        public void LoadZJHendhand5PuckCard(JsonData jsonData)
        {
            Debuger.Log ("jsonData=======Loadhand====" + jsonData);
            this.hand5EndPuckCards = null;
            if (jsonData.HasValue ("hand5")) {
                JsonData tableBingjson = jsonData ["hand5"];
                tableBingjson = JsonMapper.ToObject (tableBingjson.ToJson ());
                List<PuckCard> bings = new List<PuckCard> (tableBingjson.Count);
                for (int i = 0; i < tableBingjson.Count; ++i) {
                    JsonData jsonBing = tableBingjson [i];
                    PuckCard card = new PuckCard (jsonBing);
                    bings.Add (card);
                }
                this.hand5EndPuckCards = bings;
                Debuger.Log ("hand5EndPuckCards.Count拼三张手牌张数：============" + this.hand5EndPuckCards.Count);          
            }

        }

        #endregion

        /**
         * 加载轮盘信息转动
         */
        public void LoadLunPan(JsonData jsonData)
        {
            if (jsonData.HasValue ("jiang")) {
                JsonData zhuanjson = jsonData ["jiang"];
                JsonData tableBingjson = JsonMapper.ToObject (zhuanjson.ToJson ());
            }
        }

        /**
        * 加载每个玩家推杠杠下注列表
        */
        public void LoadPlayerBeiList(JsonData jsonData)
        {
            // The list comes from the generic "data" key, so this loader should only receive the
            // message whose "data" array holds PlayerBei entries; other messages that use "data"
            // would be parsed as PlayerBei too.
            if (jsonData.HasValue ("data")) {
                JsonData zhuanjson = jsonData ["data"];
                JsonData tableBingjson = JsonMapper.ToObject (zhuanjson.ToJson ());
                List<PlayerBei> bings = new List<PlayerBei> (tableBingjson.Count);
                for (int i = 0; i < tableBingjson.Count; ++i) {
                    JsonData jsonBing = tableBingjson [i];
                    PlayerBei bing = new PlayerBei (jsonBing);
                    bings.Add (bing);
                }
                this.PlayerBeiList = bings;
                Debuger.Log ("PlayerBeiList.Count=========" + PlayerBeiList.Count);    
            }
        }

        /**
         * 加载走势
         */
        public void Loadzoushi(JsonData jsonData)
        {
            // Replaces zoushi with one ZoushiItem per array element, in the order received; when
            // the key is absent the old list stays.
            if (jsonData.HasValue ("zoushi")) {
                JsonData zhuanjson = jsonData ["zoushi"];
                JsonData tableBingjson = JsonMapper.ToObject (zhuanjson.ToJson ());
                List<ZoushiItem> bings = new List<ZoushiItem> (tableBingjson.Count);
                for (int i = 0; i < tableBingjson.Count; ++i) {
                    JsonData jsonBing = tableBingjson [i];
                    ZoushiItem bing = new ZoushiItem (jsonBing);
                    bings.Add (bing);
                }
                this.zoushi = bings;
                Debuger.Log ("推杠杠走势解析数量zoushi.Count=========" + zoushi.Count);    
            }
        }

        /**
         * 加载剩余有多少牌
         */
        public void LoadBingList(JsonData jsonData)
        {
            // The four keys are read independently, so a message may update any subset. For
            // example, one with only "faPaiIndex" changes faPaiIndex and leaves tableSize,
            // tableBing and seed1 as they were.
            if (jsonData.HasValue ("tableSize")) {
                this.tableSize = jsonData.TryGet<int> ("tableSize", 0);
                Debuger.Log ("推杠杠剩余牌的数量tableSize=====" + this.tableSize);    
            }
            if (jsonData.HasValue ("tableBing")) {
                JsonData zhuanjson = jsonData ["tableBing"];
                JsonData tableBingjson = JsonMapper.ToObject (zhuanjson.ToJson ());
                List<Bing> bings = new List<Bing> (tableBingjson.Count);
                for (int i = 0; i < tableBingjson.Count; ++i) {
                    JsonData jsonBing = tableBingjson [i];
                    Bing bing = new Bing (jsonBing);
                    bings.Add (bing);
                }
                this.tableBing = bings;
                Debuger.Log ("推杠杠发的牌数tableBing=========" + tableBing.Count);    
            }
            

            if (jsonData.HasValue ("faPaiIndex")) {
                this.faPaiIndex = jsonData.TryGet<int> ("faPaiIndex", 0);
            }
            if (jsonData.HasValue ("seed1")) {
                this.seed1 = jsonData.TryGet<int> ("seed1", 0);
            }
           
        }

        /// <summary>
        /// 谁的回合出牌，和是否抢
        /// </summary>
        /// <param name="jsonData">Json data.</param>
        public void LoadcurwhosTurn(JsonData jsonData)
        {
            // curwhosTurn is a seat index, compared with the local player's tableIndex from
            // User.Local.LocalUserSHRoom.GetSelfPlayer(). If the local user is not in that room's
            // playerList, GetSelfPlayer returns null and the comparison throws. For example,
            // curwhosTurn 2 with the local tableIndex 2 sets isSelfTurn to true.
            if (jsonData.HasValue ("curwhosTurn")) {
                this.curwhosTurn = jsonData.TryGet<int> ("curwhosTurn", 0);
                if (this.curwhosTurn == User.Local.LocalUserSHRoom.GetSelfPlayer ().tableIndex) {
                    MessageManager.Instance.isSelfTurn = true;
                } else {
                    MessageManager.Instance.isSelfTurn = false;
                }
            }
            if (jsonData.HasValue ("isQiang")) {
                this.isQiang = jsonData.TryGet<bool> ("isQiang", false);
            }
            // lastUserId becomes empty both when the key is missing and when its value is null, so
            // it never keeps a previous user's id across turn messages.
            if (jsonData.HasValue ("lastUserId")) {
                if (jsonData ["lastUserId"] != null) {
                    this.lastUserId = (String)jsonData ["lastUserId"];
                } else {
                    this.lastUserId = String.Empty;
                }
            } else {
                this.lastUserId = String.Empty;
            }

            // lastOutHand is loaded in place only for a real value. A missing key, a null entry,
            // or an entry whose text is "null" leaves the previous hand's contents untouched
            // rather than clearing them.
            if (jsonData.HasValue ("lastOutHand")) {
                if (jsonData ["lastOutHand"] != null && !"null".Equals (jsonData ["lastOutHand"].ToString ())) {
                    this.lastOutHand.Load (jsonData ["lastOutHand"]);
                }
            }
        }
        /// <summary>
        /// 谁的回合出牌，和是否抢
        /// </summary>
        /// <param name="jsonData">Json data.</param>
        public void LoadcurwhosTurnAndtableSize(JsonData jsonData)
        {
            // Same turn handling as LoadcurwhosTurn plus hand size, tableSize and card walls.
            // curwhosTurn must be parsed before "handSize" because the size is written to the
            // player seated at curwhosTurn. When the message has no "curwhosTurn", the seat from
            // an earlier message is used, and a seat with no player throws.
            if (jsonData.HasValue ("curwhosTurn")) {
                this.curwhosTurn = jsonData.TryGet<int> ("curwhosTurn", 0);
                Debuger.Log ("该谁出牌：curwhosTurn=====" + this.curwhosTurn); 
                if (this.curwhosTurn == User.Local.LocalUserSHRoom.GetSelfPlayer ().tableIndex) {
                    MessageManager.Instance.isSelfTurn = true;
                } else {
                    MessageManager.Instance.isSelfTurn = false;
                }
            }
            if (jsonData.HasValue ("isQiang")) {
                this.isQiang = jsonData.TryGet<bool> ("isQiang", false);
            }
            if (jsonData.HasValue ("handSize")) {				
                User.Local.LocalUserSHRoom.GetPlayerFromTableIndex (this.curwhosTurn).handSize = jsonData.TryGet<int> ("handSize", 0);
                Debuger.LogError ("User.Local.LocalUserSHRoom.GetPlayerFromTableIndex(curwhosTurn).handSize====" + User.Local.LocalUserSHRoom.GetPlayerFromTableIndex (this.curwhosTurn).handSize);
            }
            if (jsonData.HasValue ("tableSize")) {
                this.tableSize = jsonData.TryGet<int> ("tableSize", 0);
            }
            // Only the first N entries are used, where N is the player count of
            // User.Local.LocalUserSHRoom; for example, with 4 players a 5-entry cardWall skips the
            // fifth. Each entry's "index" picks the seat, and an index that matches no player is
            // skipped.
            if (jsonData.HasValue ("cardWall")) {
                JsonData zhuanjson = jsonData ["cardWall"];
                JsonData tableBingjson = JsonMapper.ToObject (zhuanjson.ToJson ());
                for (int i = 0; i < tableBingjson.Count; ++i) {
                    JsonData jsonBing = tableBingjson [i];
                    if (i < User.Local.LocalUserSHRoom.playerList.Count) {
                        int index = jsonBing.TryGet <int> ("index", 0);
                        if (GetPlayerFromTableIndex (index) != null) {
                            // The wall is a new CardWall built from the entry and replaces the
                            // player's previous one.
                            GetPlayerFromTableIndex (index).cardWall = new CardWall (jsonBing);
                            if (GetPlayerFromTableIndex (index).cardWall != null) {
                                Debuger.Log ("GetPlayerFromTableIndex(玩家方向=====" + index + ").=====的拍墙个数==" + GetPlayerFromTableIndex (index).cardWall.size);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 加载所有人的出牌
        /// </summary>
        /// <param name="jsonData">Json data.</param>
        public void LoadTableHands(JsonData jsonData)
        {
            // Does not replace playerList. Each entry is matched to an existing player by
            // "userId", and that Player parses its own table cards. Entries without a userId, or
            // with an id not in playerList, are skipped silently.
            if (jsonData.HasValue ("playerList")) {
                JsonData zhuanjson = jsonData ["playerList"];
                JsonData tableBingjson = JsonMapper.ToObject (zhuanjson.ToJson ());
                List<Player> playerlists = new List<Player> (tableBingjson.Count);
                for (int i = 0; i < tableBingjson.Count; ++i) {
                    JsonData jsonBing = tableBingjson [i];
                    //userId不一定是这个值
                    if (jsonBing.HasValue ("userId")) {
                        String userId = (String)jsonBing ["userId"];
                        if (GetPlayerFromID (userId) != null) {
                            GetPlayerFromID (userId).LoadTableCards (jsonBing);
                        }
                    }
                }
            }
        }

        /**
        * 解析杠杠结果
        */
        public void Loadtggranks(JsonData jsonData)
        {
            // Reads "ranks" into ranks with the same TggResult parser LoadtggResult uses on
            // "results", so both lists have the same shape but come from different keys.
            if (jsonData.HasValue ("ranks")) {
                JsonData zhuanjson = jsonData ["ranks"];
                JsonData tableBingjson = JsonMapper.ToObject (zhuanjson.ToJson ());
                List<TggResult> playerlists = new List<TggResult> (tableBingjson.Count);
                for (int i = 0; i < tableBingjson.Count; ++i) {
                    JsonData jsonBing = tableBingjson [i];
                    TggResult tggResult = new TggResult ();
                    tggResult.Load (jsonBing);
                    playerlists.Add (tggResult);
                }
                this.ranks = playerlists;
                Debuger.Log ("杠杠房间内排行榜数量ranks=========" + ranks.Count);   
            }
        }
        /// <summary>
        /// 解析results
        /// </summary>
        /// <param name="jsonData">Json data.</param>
        public void LoadtggResult(JsonData jsonData)
        {
            // "results" is also read by LoadDdzResult, Loadresults and LoadShResult, each into a
            // different type, so the caller must pick the loader that matches the game of the
            // message.
            if (jsonData.HasValue ("results")) {
                JsonData zhuanjson = jsonData ["results"];
                JsonData tableBingjson = JsonMapper.ToObject (zhuanjson.ToJson ());
                List<TggResult> playerlists = new List<TggResult> (tableBingjson.Count);
                for (int i = 0; i < tableBingjson.Count; ++i) {
                    JsonData jsonBing = tableBingjson [i];
                    TggResult tggResult = new TggResult ();
                    tggResult.Load (jsonBing);
                    playerlists.Add (tggResult);
                }
                this.tggResult = playerlists;
            }
        }

        /// <summary>
        /// Updates playNum only when the key is present; LoadDdzResult, Loadresults and LoadRoom
        /// also write playNum, so the last message handled wins.
        /// </summary>
        public void LoadplayNum(JsonData jsonData)
        {
            if (jsonData.HasValue ("playNum")) {
                this.playNum = jsonData.TryGet<int> ("playNum", 0);
            }
        }

        /// <summary>
        /// The two ids are set independently, so a message with only "zhuangId" leaves lastZhuangId
        /// from an earlier message.
        /// </summary>
        public void LoadzhuangId(JsonData jsonData)
        {
            if (jsonData.HasValue ("zhuangId")) {
                this.zhuangId = (string)jsonData ["zhuangId"];
            }
            if (jsonData.HasValue ("lastZhuangId")) {
                this.lastZhuangId = (string)jsonData ["lastZhuangId"];
            }
        }

        /// <summary>
        /// 解析牌胡牌结果，每轮结束结
        /// </summary>
        /// <param name="jsonData">Json data.</param>
        public void LoadplayerHands(JsonData jsonData)
        {
            // Replaces playerHands with one PlayerHand per element; unlike LoadDdzResult, nothing
            // is copied into Player objects.
            if (jsonData.HasValue ("playerHands")) {
                JsonData zhuanjson = jsonData ["playerHands"];
                JsonData playerHandsjson = JsonMapper.ToObject (zhuanjson.ToJson ());
                List<PlayerHand> playerlists = new List<PlayerHand> (playerHandsjson.Count);
                for (int i = 0; i < playerHandsjson.Count; ++i) {
                    JsonData jsonBing = playerHandsjson [i];
                    PlayerHand playerHand = new PlayerHand ();
                    playerHand.Load (jsonBing);
                    playerlists.Add (playerHand);
                }
                this.playerHands = playerlists;
            }
        }

        /// <summary>
        /// Each result is also stored on its Player through GetPlayerFromID. A userId not in
        /// playerList returns null and the assignment throws NullReferenceException, so playerList
        /// must already hold every player in "results". The scalar keys after the list are each
        /// optional and independent.
        /// </summary>
        public void LoadDdzResult(JsonData jsonData)
        {
            if (jsonData.HasValue ("results")) {
                JsonData zhuanjson = jsonData ["results"];
                JsonData DdzResultjson = JsonMapper.ToObject (zhuanjson.ToJson ());
                List<DdzResult> DdzResultlists = new List<DdzResult> (DdzResultjson.Count);
                for (int i = 0; i < DdzResultjson.Count; ++i) {
                    JsonData jsonBing = DdzResultjson [i];
                    DdzResult DdzResult = new DdzResult ();
                    DdzResult.Load (jsonBing);
                    GetPlayerFromID (DdzResult.userId).ddzResult = DdzResult;
                    DdzResultlists.Add (DdzResult);
                }
                this.DdzResultList = DdzResultlists;
                Debuger.Log ("DdzResultList    DdzResultList.Count====" + DdzResultList.Count);
            }
            if (jsonData.HasValue ("isDzWin")) {
                this.isDzWin = jsonData.TryGet<bool> ("isDzWin", false);
            }
            if (jsonData.HasValue ("isChunTian")) {
                this.isChunTian = jsonData.TryGet<bool> ("isChunTian", false);
            }
            if (jsonData.HasValue ("bombNum")) {
                this.bombNum = jsonData.TryGet<int> ("bombNum", 0);
            }

            if (jsonData.HasValue ("curBei")) {
                this.curBei = jsonData.TryGet<int> ("curBei", 0);
                Debug.LogError ("LoadDdzResult       curBei====================" + this.curBei);
            }
            if (jsonData.HasValue ("playNum")) {
                this.playNum = jsonData.TryGet<int> ("playNum", 0);
            }
            if (jsonData.HasValue ("lastOutUserId")) {
                this.lastOutUserId = (String)jsonData ["lastOutUserId"];
            }
            if (jsonData.HasValue ("lastOutCard")) {
                Debuger.LogError ("jsonData[lastOutCard].ToString()========" + jsonData ["lastOutCard"]);
                // A null entry or the text "null" leaves lastOutCard unchanged. Otherwise the hand
                // is created if ClearDDZRoomData set it to null, then loaded in place.
                if (jsonData ["lastOutCard"] != null && !"null".Equals (jsonData ["lastOutCard"].ToString ())) {
                    if (this.lastOutCard == null) {
                        this.lastOutCard = new DdzHand ();
                    }
                    this.lastOutCard.Load (jsonData ["lastOutCard"]);
                }
            }
        }

        /// <summary>
        /// Replaces resultList with one DdzAllResult per element of "resultList"; unlike
        /// LoadDdzResult, the players are not touched.
        /// </summary>
        public void LoadDdzAllResult(JsonData jsonData)
        {
            if (jsonData.HasValue ("resultList")) {
                JsonData zhuanjson = jsonData ["resultList"];
                JsonData DdzResultjson = JsonMapper.ToObject (zhuanjson.ToJson ());
                List<DdzAllResult> DdzResultlists = new List<DdzAllResult> (DdzResultjson.Count);
                for (int i = 0; i < DdzResultjson.Count; ++i) {
                    JsonData jsonBing = DdzResultjson [i];
                    DdzAllResult DdzResult = new DdzAllResult ();
                    DdzResult.Load (jsonBing);
                    DdzResultlists.Add (DdzResult);
                }
                this.resultList = DdzResultlists;
                Debuger.Log ("LoadDdzAllResult    resultList.Count====" + resultList.Count);
            }
        }

        /// <summary>
        /// luckCards is reset to null first, so a result message without "luckCards" clears the
        /// previous value. The other keys update zhuangId, lastZhuangId, playerResult and playNum
        /// only when present.
        /// </summary>
        public void Loadresults(JsonData jsonData)
        {
            this.luckCards = null;
            if (jsonData.HasValue ("luckCards")) {
                JsonData zhuanjson = jsonData ["luckCards"];
                zhuanjson = JsonMapper.ToObject (zhuanjson.ToJson ());
                List<Card> luckCards = new List<Card> (zhuanjson.Count);
                for (int i = 0; i < zhuanjson.Count; ++i) {
                    JsonData jsonCard = zhuanjson [i];
                    Card card = new Card (jsonCard);
                    luckCards.Add (card);
                }
                this.luckCards = luckCards;
                Debuger.LogError ("luckCards===============" + luckCards.Count);
            }
            if (jsonData.HasValue ("zhuangId")) {
                this.zhuangId = (string)jsonData ["zhuangId"];
            }
            if (jsonData.HasValue ("lastZhuangId")) {
                this.lastZhuangId = (string)jsonData ["lastZhuangId"];
            }
            if (jsonData.HasValue ("results")) {
                JsonData zhuanjson = jsonData ["results"];
                JsonData playerResultjson = JsonMapper.ToObject (zhuanjson.ToJson ());
                List<PlayerResult> playerResultlists = new List<PlayerResult> (playerResultjson.Count);
                for (int i = 0; i < playerResultjson.Count; ++i) {
                    JsonData jsonBing = playerResultjson [i];
                    PlayerResult playerResult = new PlayerResult ();
                    playerResult.Load (jsonBing);
                    playerResultlists.Add (playerResult);
                }
                this.playerResult = playerResultlists;
            }
            if (jsonData.HasValue ("playNum")) {
                this.playNum = jsonData.TryGet<int> ("playNum", 0);
            }
        }

        /// <summary>
        /// Reads "results" into ShResult objects and replaces shResult; an absent key keeps the
        /// previous list.
        /// </summary>
        public void LoadShResult(JsonData jsonData)
        {
            if (jsonData.HasValue ("results")) {
                JsonData zhuanjson = jsonData ["results"];
                JsonData ShResultjson = JsonMapper.ToObject (zhuanjson.ToJson ());
                List<ShResult> ShResultlists = new List<ShResult> (ShResultjson.Count);
                for (int i = 0; i < ShResultjson.Count; ++i) {
                    JsonData jsonBing = ShResultjson [i];
                    ShResult ShResult = new ShResult ();
                    ShResult.Load (jsonBing);
                    ShResultlists.Add (ShResult);
                }
                this.shResult = ShResultlists;
            }

        }

        /// <summary>
        /// roomBet is loaded in place from a round-tripped copy of "roomBet"; LoadRoom loads the
        /// same field from the original node without the copy.
        /// </summary>
        public void LoadroomBet(JsonData jsonData)
        {
            if (jsonData.HasValue ("roomBet")) {
                roomBet.load (JsonMapper.ToObject (jsonData ["roomBet"].ToJson ()));
            }
        }

        /// <summary>
        /// Loads roomZjhInfo in place from a copy of "roomZjhInfo"; called by LoadRoom and at the
        /// end of LoaduserZjhInfoList.
        /// </summary>
        public void LoadroomZjhInfo(JsonData jsonData)
        {
            if (jsonData.HasValue ("roomZjhInfo")) {
                roomZjhInfo.Load (JsonMapper.ToObject (jsonData ["roomZjhInfo"].ToJson ()));
            }
        }

        /// <summary>
        /// Each DdzInfo is pushed into its Player when the userId is found, and unknown ids are
        /// skipped, so a player outside playerList still appears in ddzInfoList but not on any
        /// Player.
        /// </summary>
        public void LoadddzInfoList(JsonData jsonData)
        {
            if (jsonData.HasValue ("ddzInfoList")) {
                JsonData zhuanjson = jsonData ["ddzInfoList"];
                JsonData ddzjson = JsonMapper.ToObject (zhuanjson.ToJson ());
                List<DdzInfo> DdzInfolists = new List<DdzInfo> (ddzjson.Count);
                for (int i = 0; i < ddzjson.Count; ++i) {
                    JsonData jsonBing = ddzjson [i];
                    DdzInfo ddzInfo = new DdzInfo ();
                    ddzInfo.Load (jsonBing);
                    DdzInfolists.Add (ddzInfo);
                    if (GetPlayerFromID (ddzInfo.userId) != null) {
                        GetPlayerFromID (ddzInfo.userId).setDdzInfo (ddzInfo);
                    }
                }
                this.ddzInfoList = DdzInfolists;
            }
            if (jsonData.HasValue ("curBei")) {
                this.curBei = jsonData.TryGet<int> ("curBei", 0);
            }
        }

        /// <summary>
        /// The JSON key is "nnEndList", which differs from the property name userNnJuEndList; the
        /// list is replaced only when that key is present.
        /// </summary>
        public void LoaduserNnJuEndList(JsonData jsonData)
        {
            if (jsonData.HasValue ("nnEndList")) {
                JsonData zhuanjson = jsonData ["nnEndList"];
                JsonData ddzjson = JsonMapper.ToObject (zhuanjson.ToJson ());
                List<NnJuEnd> DdzInfolists = new List<NnJuEnd> (ddzjson.Count);
                for (int i = 0; i < ddzjson.Count; ++i) {
                    JsonData jsonBing = ddzjson [i];
                    NnJuEnd nnJuEnd = new NnJuEnd ();
                    nnJuEnd.Load (jsonBing);
                    DdzInfolists.Add (nnJuEnd);
                }
                this.userNnJuEndList = DdzInfolists;
                Debuger.Log ("LoaduserNnJuEndList-------this.userNnJuEndList.Count--------+" + userNnJuEndList.Count);
            }
        }

        /// <summary>
        /// Unlike LoadddzInfoList, a userId not in playerList gives null from GetPlayerFromID and
        /// setNnInfo then throws, so the player list must be current before this runs.
        /// </summary>
        public void LoaduserNuInfoList(JsonData jsonData)
        {
            if (jsonData.HasValue ("userNuInfoList")) {
                JsonData zhuanjson = jsonData ["userNuInfoList"];
                JsonData ddzjson = JsonMapper.ToObject (zhuanjson.ToJson ());
                List<NnInfo> NnInfolists = new List<NnInfo> (ddzjson.Count);
                for (int i = 0; i < ddzjson.Count; ++i) {
                    JsonData jsonBing = ddzjson [i];
                    NnInfo nnInfo = new NnInfo ();
                    nnInfo.Load (jsonBing);
                    NnInfolists.Add (nnInfo);
                    GetPlayerFromID (nnInfo.userId).setNnInfo (nnInfo);
                }
                this.userNuInfoList = NnInfolists;
            }
        }

        /// <summary>
        /// Updates curwhosTurn without touching MessageManager.Instance.isSelfTurn, unlike
        /// LoadcurwhosTurn. Each ZjhInfo is pushed into its Player with no null check, so an
        /// unknown userId throws. roomZjhInfo is then loaded from the same message.
        /// </summary>
        public void LoaduserZjhInfoList(JsonData jsonData)
        {
            if (jsonData.HasValue ("curwhosTurn")) {
                this.curwhosTurn = jsonData.TryGet<int> ("curwhosTurn", 0);
                Debuger.Log ("该谁出牌：curwhosTurn=====" + this.curwhosTurn); 
            }
            if (jsonData.HasValue ("isQiang")) {
                this.isQiang = jsonData.TryGet<bool> ("isQiang", false);
            }
            if (jsonData.HasValue ("userZjhInfoList")) {
                JsonData zhuanjson = jsonData ["userZjhInfoList"];
                JsonData ddzjson = JsonMapper.ToObject (zhuanjson.ToJson ());
                List<ZjhInfo> ZjhInfolists = new List<ZjhInfo> (ddzjson.Count);
                for (int i = 0; i < ddzjson.Count; ++i) {
                    JsonData jsonBing = ddzjson [i];
                    ZjhInfo zjhInfo = new ZjhInfo ();
                    zjhInfo.Load (jsonBing);
                    ZjhInfolists.Add (zjhInfo);
                    GetPlayerFromID (zjhInfo.userId).setZjhInfo (zjhInfo);
                }
                this.userZjhInfoList = ZjhInfolists;
            }
            LoadroomZjhInfo (jsonData);
        }

        /// <summary>
        /// Writes only zhuangId; lastZhuangId is left as it was, unlike LoadzhuangId.
        /// </summary>
        public void LoadRoomzhuangId(JsonData jsonData)
        {
            if (jsonData.HasValue ("zhuangId")) {
                this.zhuangId = (string)jsonData ["zhuangId"];
            }
        }

        /// <summary>
        /// Loads the room.
        /// </summary>
        /// <param name="jsonData">Json data.</param>
        public void LoadRoom(JsonData jsonData)
        {
            // Keys are applied independently, so a partial room message updates only what it
            // carries. When "playerList" is present, every Player is replaced by a new object,
            // which drops per-player data set earlier by other loaders, so those loaders must run
            // after this. baoCard is always reset, while jinPai keeps its old value when absent.
            Debug.Log ("接收房间消息======================" + jsonData);

            LoadDuanXiandiPaidiZhuId (jsonData);

            LoadroomZjhInfo (jsonData);
            if (jsonData.HasValue ("roomBet")) {
                Debuger.Log ("jsonData[roomBet]================" + jsonData ["roomBet"].ToString ());
                roomBet.load (jsonData ["roomBet"]);
            }
            if (jsonData.HasValue ("heZhuangId")) {
                this.heZhuangId = (string)jsonData ["heZhuangId"];
            }
            if (jsonData.HasValue ("maxPlayerNum")) {
                this.maxPlayerNum = jsonData.TryGet<int> ("maxPlayerNum", 0);
            }
            if (jsonData.HasValue ("roomType")) {
                // The fallback passed for roomType is 1, while most other integer keys here pass
                // 0.
                this.roomType = jsonData.TryGet<int> ("roomType", 1);
            }
            if (jsonData.HasValue ("sieve")) {
                this.sieve = jsonData.TryGet<int> ("sieve", 0);
            }
            if (jsonData.HasValue ("faPaiIndex")) {
                this.faPaiIndex = jsonData.TryGet<int> ("faPaiIndex", 0);
            }
            if (jsonData.HasValue ("zhuangId")) {
                this.zhuangId = (string)jsonData ["zhuangId"];
            }
            if (jsonData.HasValue ("lastZhuangId")) {
                this.lastZhuangId = (string)jsonData ["lastZhuangId"];
            }
            if (jsonData.HasValue ("curwhosTurn")) {
                this.curwhosTurn = jsonData.TryGet<int> ("curwhosTurn", 0);
            }
            if (jsonData.HasValue ("isQiang")) {
                this.isQiang = jsonData.TryGet<bool> ("isQiang", false);
            }
            if (jsonData.HasValue ("tableSize")) {
                this.tableSize = jsonData.TryGet<int> ("tableSize", 0);
            }
            if (jsonData.HasValue ("isMatchRoom")) {
                this.isMatchRoom = jsonData.TryGet<bool> ("isMatchRoom", false);
                Debuger.LogError ("isMatchRoom=====" + isMatchRoom);
            }
            if (jsonData.HasValue ("isRemindDisband")) {
                this.isRemindDisband = jsonData.TryGet<bool> ("isRemindDisband", false);
            }
            if (jsonData.HasValue ("playerList")) {
                JsonData zhuanjson = jsonData ["playerList"];
                // Players are read straight from the message node without the ToJson round trip,
                // in array order; lookups later match by userId or tableIndex, not by list
                // position.
                List<Player> playerlists = new List<Player> (zhuanjson.Count);
                for (int i = 0; i < zhuanjson.Count; ++i) {
                    JsonData jsonBing = zhuanjson [i];
                    Player player = new Player ();
                    player.Load (jsonBing);
                    playerlists.Add (player);
                }
                this.playerList = playerlists;
            }
            if (jsonData.HasValue ("jinPai")) {
                this.jinPai = new Card (jsonData ["jinPai"]);
            }

            this.baoCard = null;
            if (jsonData.HasValue ("baoCard")) {
                this.baoCard = new Card (jsonData ["baoCard"]);
            }
            if (jsonData.HasValue ("id")) {
                this.id = jsonData.TryGet<int> ("id", 0);
                Debuger.Log ("房间号:id===================" + id);
            }
            if (jsonData.HasValue ("playNum")) {
                this.playNum = jsonData.TryGet<int> ("playNum", 0);
            }
            if (jsonData.HasValue ("roomSetting")) {
                hsRoomSetting.Load (jsonData ["roomSetting"]);
            }
            if (jsonData.HasValue ("state")) {
                this.state = (string)jsonData ["state"];
            }
            if (jsonData.HasValue ("ownerId")) {
                this.ownerId = (string)jsonData ["ownerId"];
            }
            if (jsonData.HasValue ("isStartGame")) {
                this.isStartGame = jsonData.TryGet<bool> ("isStartGame", false);
                Debuger.Log ("房间isStartGame3#############################" + isStartGame);
            }
        }

        /// <summary>
        /// Load the specified jsonData.
        /// </summary>
        /// <param name="jsonData">Json data.</param>
        public void Load(JsonData jsonData)
        {
            // Only the nested "room" object is used, copied by the ToJson round trip before
            // LoadRoom; a message without "room" changes nothing.
            if (jsonData.HasValue ("room")) {
                JsonData zhuanjson = jsonData ["room"];
                LoadRoom (JsonMapper.ToObject (zhuanjson.ToJson ()));
            }
        }

        /// <summary>
        /// 获取玩家的手牌列表
        /// </summary>
        /// <returns>The self cards.</returns>
        public List<Card> GetSelfCards()
        {
            // Throws when the local user is not in playerList or playerList is null, because
            // GetSelfPlayer then returns null.
            return GetSelfPlayer ().cards;
        }

        /// <summary>
        /// 获取自己得到对象
        /// </summary>
        /// <returns>The self.</returns>
        public Player GetSelfPlayer()
        {
            // Matches User.Local.id against each userId and returns the first match. The loop
            // count comes from this instance's playerList while entries are read from
            // User.Local.LocalUserSHRoom.playerList; when this instance is that room they are the
            // same list.
            if (this.playerList == null) {
                return null;
            }
            for (int i = 0, len = playerList.Count; i < len; i++) {
                if (User.Local.id.Equals(User.Local.LocalUserSHRoom.playerList[i].userId)) {
                    return User.Local.LocalUserSHRoom.playerList[i];
                }
            }
            return null;
        }
        /// <summary>
        /// 获取对方玩家对象
        /// </summary>
        /// <returns>The self.</returns>
        public Player GetOterPlayer(string id)
        {
            // Same lookup as GetSelfPlayer but for a given id; there is no null check on id, so a
            // null id throws, while GetPlayerFromID returns null for it.
            if (this.playerList == null) {
                return null;
            }
            for (int i = 0, len = playerList.Count; i < len; i++) {
                if (id.Equals(User.Local.LocalUserSHRoom.playerList[i].userId)) {
                    return User.Local.LocalUserSHRoom.playerList[i];
                }
            }
            return null;
        }


        /// <summary>
        /// 获取自身的身份
        /// </summary>
        /// <returns>The self player role.</returns>
        public int GetSelfPlayerRole()
        {
            // Checks run in order and later ones overwrite earlier ones: seated gives 2, owner
            // gives 0, a heZhuangId match gives 1, and anyone neither seated nor owner becomes 3.
            string zhuangId = User.Local.LocalUserSHRoom.heZhuangId;
            int role = -1;
            System.String id = User.Local.id;
            // Worked examples: a seated player who is also owner ends at 0; an owner whose id
            // equals heZhuangId ends at 1; a non-seated non-owner ends at 3. A null playerList or
            // a null User.Local.id throws here.
            for (int i = 0, len = playerList.Count; i < len; i++) {
                if (id.Equals (User.Local.LocalUserSHRoom.playerList[i].userId)) {
                    role = 2;
                    break;
                }
            }
            if (id.Equals (User.Local.LocalUserSHRoom.ownerId)) {
                role = 0;
            }
            if (zhuangId != null && id.Equals (zhuangId)) {
                role = 1;
            } else if (role == -1) {
                role = 3;
            }
            return role;
        }
        /// <summary>
        /// 根据玩家ID获得玩家
        /// </summary>
        /// <returns>The player from I.</returns>
        /// <param name="ID">I.</param>
        public Player GetPlayerFromID(string ID)
        {
            // Returns null for a null ID, a null playerList, or an ID not seated, so callers such
            // as LoadddzInfoList check the result, while LoadDdzResult, LoaduserNuInfoList and
            // LoaduserZjhInfoList call into it directly.
            if (ID == null) {
                return null;
            }
            if (this.playerList != null) {
                for (int i = 0, len = playerList.Count; i < len; i++) {
                    if (ID.Equals(User.Local.LocalUserSHRoom.playerList[i].userId)) {
                        return User.Local.LocalUserSHRoom.playerList[i];
                    }
                }
            }
            return null;
        }
        // 获取南方玩家
        public Player GetPlayerNan()
        {
            // Seat index 0; these four helpers only fix the index passed to
            // GetPlayerFromTableIndex and return null for an empty seat.
            return GetPlayerFromTableIndex(0);
        }
        // 获取东方玩家
        public Player GetPlayerDong()
        {
            return GetPlayerFromTableIndex(1);
        }
        // 获取北方玩家
        public Player GetPlayerBei()
        {
            return GetPlayerFromTableIndex(2);
        }
        // 获取西方玩家
        public Player GetPlayerXi()
        {
            return GetPlayerFromTableIndex(3);
        }

        // 根据玩家方向获取玩家
        public Player GetPlayerFromTableIndex(int tableIndex)
        {
            // Returns the first player whose tableIndex matches, or null when no one sits there.
            // There is no null check on playerList, so calling this before LoadRoom has set
            // playerList throws.
            for (int i = 0, len = playerList.Count; i < len; i++) {
                if (tableIndex == User.Local.LocalUserSHRoom.playerList[i].tableIndex) {
                    return User.Local.LocalUserSHRoom.playerList[i];
                }
            }
            return null;
        }

    }
}
