/*
 * Holds one seated player's state for several card games and fills it from server JSON objects.
 * The state includes Card lists for hand, discards and melds, PuckCard lists for poker-style
 * hands, and per-game info objects. Load is the entry point for a full player record: it reads
 * identity, score and location keys, then calls LoadTableCards. LoadTableCards in turn calls
 * LoadPlayerhuaPaiList1 and LoadPlayerYiJingchiList. The other loaders handle partial updates, and
 * most of them leave a field unchanged when its key is absent. LoadjinPai also writes the loaded
 * card into the local user's room, so that card is shared between player and room.
 */
using System;
using System.Collections.Generic;
using LitJson;
using System.Linq;
using UnityEngine;

namespace Common
{
    /// <summary>
    /// Per-player state for the game served by Player.zjhInfo. Load sets only the fields whose keys
    /// appear, so a partial update keeps the other values from earlier loads.
    /// </summary>
    public class ZjhInfo
    {
        public String userId { get; set; }
        public bool isKanPai { get; set; }           //是否看牌
        public int betNum { get; set; }           //下注总额
        public bool isLost { get; set; }             //是否输，弃牌或输牌了
        public bool isQiPai { get; set; }             //是否弃牌
        public void Load(JsonData jsonData)
        {
            Debuger.Log("LoaduserZjhInfoList-----jsonData===" + jsonData);

            if (jsonData.HasValue("userId"))
            {
                userId = (string)jsonData["userId"];
            }
            if (jsonData.HasValue("isKanPai"))
            {
                isKanPai = jsonData.TryGet<bool>("isKanPai", false);
            }
            if (jsonData.HasValue("betNum"))
            {
                betNum = jsonData.TryGet<int>("betNum", 0);
            }
            if (jsonData.HasValue("isLost"))
            {
                isLost = jsonData.TryGet<bool>("isLost", false);
            }
            if (jsonData.HasValue("isQiPai"))
            {
                isQiPai = jsonData.TryGet<bool>("isQiPai", false);
            }

        }
        public ZjhInfo()
        {

        }
    }

    /// <summary>
    /// List fields start null and stay null until a loader finds their key. huaPaiList is the
    /// exception: once LoadTableCards or either huaPai loader runs, it is always replaced with a
    /// new list, empty when its key is missing.
    /// </summary>
    public class Player
    {
        public enum UserState
        {
            None, Ready, Runnig, End
        }
        public string userId { get; set; }         //用户的userId
        public string ip { get; set; }              //ip地址
        public string nickName { get; set; }        //用户的昵称
        public string img { get; set; }             //用户的头像

        public int tableIndex { get; set; }          //坐下的位置
        public int betscore { get; set; }           //开局的分数
        public int sex { get; set; }                //性别
        public int handSize { get; set; }           //手牌的数量
        public CardWall cardWall { get; set; }
        public List<Card> cards { get; set; }           //手牌的数组
        public List<PuckCard> NNcards { get; set; }         //手牌的数组
        public List<PuckCard> Puckcards { get; set; }         //手牌的数组
        /// <summary>
        /// Removes the cards of the last played hand from Puckcards. It reads outHand as filled by
        /// LoadhandSizeAndHand and Puckcards as filled by LoadhandPuckCard. It returns with no
        /// change when outHand or its card list is null; DdzHand.Load leaves the list null when the
        /// cards key is missing.
        /// </summary>
        public void SetPuckcardsDeleteOutHand()
        {
            if (outHand == null)
            {
                return;
            }
            if (outHand.cards == null)
            {
                return;
            }

            // Except compares cards with PuckCardListEquality and yields distinct elements in
            // order of first appearance. Besides dropping every card matching one in
            // outHand.cards, it also collapses equal cards left in the hand to one. For example,
            // hand [A,B,B,C] minus [C] gives [A,B].
            Puckcards = Puckcards.Except(outHand.cards, new PuckCardListEquality()).ToList();

        }
        public List<Card> outCards { get; set; }        //出的牌的数组
        public List<Card> gangList { get; set; }        //明杠列表（16张玩法用）
        public List<Card> teshugangList { get; set; }        //特殊杠列表（16张玩法用）
        public List<Card> anGangList { get; set; }        //暗杠列表（16张玩法用）
        public List<Card> duiList { get; set; }        //对列表（16张玩法用）
        public List<Card> gang9List { get; set; }        //9的列表（16张玩法用）
        public List<Card> gangFengList { get; set; }        //风列表（16张玩法用）
        public List<Card> gang1List { get; set; }        //1列表（16张玩法用）
        public List<Card> gangJianList { get; set; }        //箭列表（16张玩法用）
        public List<Card> tingCards { get; set; }   //能胡的牌

        public int jiNum { get; set; }   //几的数量
        public int kouNum { get; set; }   //扣的数量
        public int userScores { get; set; } //当局积分
        public List<CardHeap> YiJingchiList { get; set; }     //碰的列表（16张玩法用）
        public List<Card> huaPaiList { get; set; }      //花牌列表（16张玩法用）
        public List<CardHeap> chiList { get; set; }     //吃的牌组
        public List<CardHeap> danList { get; set; }      //出的单牌
        public String state { get; set; }        //状态
        public int index { get; set; }           //牛牛中用，位置
        public int betindex { get; set; }           //牛牛中用，抢庄编号
        public int bet { get; set; }           //牛牛中用，下注倍数
        public int lastscore { get; set; }           //牛牛中用，解散时的分数
        public int niuNum { get; set; }           //牛牛中用，牛几
        public int changescore { get; set; }           //牛牛中用，比牌赢分情况
        public int tong { get; set; }           //斗地主中用，是否同意解散
        public int qiang { get; set; }           //斗地主中用,是否叫地主
        public bool ting { get; set; }           //是否听牌了
        /// <summary>
        /// The per-game info objects and outHand start as empty instances rather than null, so
        /// their loaders and readers can run before any set method is called.
        /// </summary>
        public ZjhInfo zjhInfo = new ZjhInfo();           //拼三张的独有内容
        public NnInfo nnInfo = new NnInfo();           //牛牛的独有内容
        public DdzInfo ddzInfo = new DdzInfo();           //斗地主的独有内容
        public DdzHand outHand = new DdzHand();            //斗地主打出的牌
        public DdzResult ddzResult = new DdzResult();            //斗地主结算界面  

        public Card lastInCard;
        public Card jinPai;
        public Card lastOutCard;

        public double jingdu { get; set; }  // 经度
        public double weidu { get; set; }   // 纬度

        public List<Card> outTingCards { get; set; }   //听的牌

        public bool isJingBao { get; set; }      //是否警报
        public bool isOnline { get; set; }      //是否在线  friend中用到
        public int disbandReply { get; set; }          //是否解散：0没动作，1解散，2不解散

        public BetRegion playerBet = new BetRegion();

        public Player()
        {

        }
        /// <summary>
        /// Stores the caller's reference rather than copying its fields, so this Player and the
        /// caller share one ZjhInfo, and later changes through either are seen by both.
        /// </summary>
        public void setZjhInfo(ZjhInfo roomzjgInfo)
        {
            zjhInfo = roomzjgInfo;
        }
        public void setNnInfo(NnInfo mNnInfo)
        {
            nnInfo = mNnInfo;
        }
        public void setDdzInfo(DdzInfo mNnInfo)
        {
            ddzInfo = mNnInfo;
        }
        public void LoaduserScores(int userscores)
        {
            Debuger.Log("userscores-----===========================-" + userscores);
            userScores = userscores;
        }
        /// <summary>
        /// Updates only lastscore, changescore and tong, each only when its key is present; every
        /// other field keeps its value.
        /// </summary>
        public void Loadchangescoreandlastscore(JsonData jsonData)
        {
            if (jsonData.HasValue("lastscore"))
            {
                lastscore = jsonData.TryGet<int>("lastscore", 0);
                Debuger.Log("====lastscore==" + lastscore);
            }
            if (jsonData.HasValue("changescore"))
            {
                changescore = jsonData.TryGet<int>("changescore", 0);
                Debuger.Log("====changescore==" + changescore);
            }
            if (jsonData.HasValue("tong"))
            {
                tong = jsonData.TryGet<int>("tong", 0);
                Debuger.Log("====tong==" + tong);
            }
        }
        /// <summary>
        /// Reads seat index, bid number, bet multiplier and lastscore from the same object.
        /// LoadplayerBet reads these four keys too, after first handing the whole object to
        /// playerBet.
        /// </summary>
        public void Loadplayerbetindex(JsonData jsonData)
        {
            Debuger.Log("jsonData=======1111111111====" + jsonData);
            if (jsonData.HasValue("index"))
            {
                index = jsonData.TryGet<int>("index", 0);
                Debuger.Log("====index==" + index);
            }
            if (jsonData.HasValue("betindex"))
            {
                betindex = jsonData.TryGet<int>("betindex", 0);
                Debuger.Log("====betindex==" + betindex);
            }
            if (jsonData.HasValue("bet"))
            {
                bet = jsonData.TryGet<int>("bet", 0);
                Debuger.Log("====bet==" + bet);
            }
            if (jsonData.HasValue("lastscore"))
            {
                lastscore = jsonData.TryGet<int>("lastscore", 0);
                Debuger.Log("====lastscore==" + lastscore);
            }
        }
        public void LoadPlayerhuaPaiSize(JsonData jsonData)
        {
            if (jsonData.HasValue("huaPaiSize"))
            {
                Debuger.Log("huaPaiSize===============================" + index);
            }
        }
        /// <summary>
        /// Starts from a new empty list, so an object without huaPaiList clears the previous list
        /// instead of keeping it. The array is then reparsed into a fresh tree before each entry
        /// becomes a Card.
        /// </summary>
        public void LoadPlayerhuaPaiList(JsonData jsonData)
        {
            huaPaiList = new List<Common.Card>();

            if (jsonData.HasValue("huaPaiList"))
            {
                JsonData array = jsonData["huaPaiList"];
                array = JsonMapper.ToObject(array.ToJson());
                List<Common.Card> cs = new List<Card>(array.Count);

                for (int i = 0; i < array.Count; i++)
                {
                    var item = array[i];
                    Card c = new Card(item);
                    cs.Add(c);
                }
                this.huaPaiList = cs;
                Debuger.Log("花牌张数：============" + huaPaiList.Count);

            }
        }
        /// <summary>
        /// Gives the same result as LoadPlayerhuaPaiList but reads the array as given, without
        /// reparsing or logging. This is the form LoadTableCards calls.
        /// </summary>
        public void LoadPlayerhuaPaiList1(JsonData jsonData)
        {
            huaPaiList = new List<Common.Card>();

            if (jsonData.HasValue("huaPaiList"))
            {
                JsonData array = jsonData["huaPaiList"];
                List<Common.Card> cs = new List<Card>(array.Count);
                for (int i = 0; i < array.Count; i++)
                {
                    var item = array[i];
                    Card c = new Card(item);
                    cs.Add(c);
                }
                this.huaPaiList = cs;

            }
        }
        /// <summary>
        /// Reads the chiList key but stores the result in YiJingchiList, leaving the chiList field
        /// untouched. With no key, YiJingchiList keeps its previous value.
        /// </summary>
        public void LoadPlayerYiJingchiList(JsonData jsonData)
        {
            if (jsonData.HasValue("chiList"))
            {
                JsonData array = jsonData["chiList"];
                List<CardHeap> cs = new List<CardHeap>(array.Count);
                for (int i = 0; i < array.Count; i++)
                {
                    var item = array[i];
                    CardHeap c = new CardHeap(item);
                    cs.Add(c);
                }
                this.YiJingchiList = cs;

            }
        }

        /// <summary>
        /// Passes the whole object to playerBet before reading the same four keys as
        /// Loadplayerbetindex, so one message can update both the bet region and the player's bet
        /// fields.
        /// </summary>
        public void LoadplayerBet(JsonData jsonData)
        {
            Debuger.Log("jsonData=======1111111111====" + jsonData);
            playerBet.load(jsonData);
            if (jsonData.HasValue("index"))
            {
                index = jsonData.TryGet<int>("index", 0);
                Debuger.Log("====index==" + index);
            }
            if (jsonData.HasValue("betindex"))
            {
                betindex = jsonData.TryGet<int>("betindex", 0);
                Debuger.Log("====betindex==" + betindex);
            }
            if (jsonData.HasValue("bet"))
            {
                bet = jsonData.TryGet<int>("bet", 0);
                Debuger.Log("====bet==" + bet);
            }
            if (jsonData.HasValue("lastscore"))
            {
                lastscore = jsonData.TryGet<int>("lastscore", 0);
                Debuger.Log("====lastscore==" + lastscore);
            }
        }

        /// <summary>
        /// niuNum and the hand are each read only when present. The hand key is shared with
        /// Loadhand and LoadhandPuckCard, which parse the same array into cards or Puckcards
        /// instead, so the caller picks the loader that matches the game.
        /// </summary>
        public void LoadNNhand(JsonData jsonData)
        {
            if (jsonData.HasValue("niuNum"))
            {
                niuNum = jsonData.TryGet<int>("niuNum", 0);
                Debuger.Log("====niuNum==" + niuNum);
            }
            Debuger.Log("jsonData=======Loadhand====" + jsonData);
            if (jsonData.HasValue("hand"))
            {
                JsonData array = jsonData["hand"];
                array = JsonMapper.ToObject(array.ToJson());
                List<PuckCard> cs = new List<PuckCard>(array.Count);

                for (int i = 0; i < array.Count; i++)
                {
                    var item = array[i];
                    PuckCard c = new PuckCard(item);
                    cs.Add(c);
                }
                this.NNcards = cs;
                Debuger.Log("NN手牌张数：============" + NNcards.Count);

            }
        }

        /// <summary>
        /// Loads hand into cards, tingCards and lastInCard, then calls LoadjinPai. cards and
        /// tingCards keep their old lists when their keys are absent.
        /// </summary>
        public void Loadhand(JsonData jsonData)
        {
            Debuger.Log("jsonData=======Loadhand====" + jsonData);
            if (jsonData.HasValue("hand"))
            {
                JsonData array = jsonData["hand"];
                array = JsonMapper.ToObject(array.ToJson());
                List<Card> cs = new List<Card>(array.Count);

                for (int i = 0; i < array.Count; i++)
                {
                    var item = array[i];
                    Card c = new Card(item);
                    cs.Add(c);
                }
                this.cards = cs;
                Debuger.Log("手牌张数：============" + cards.Count);

            }
            if (jsonData.HasValue("tingCards"))//胡了
            {
                JsonData array = jsonData["tingCards"];
                array = JsonMapper.ToObject(array.ToJson());
                List<Card> cs = new List<Card>(array.Count);

                for (int i = 0; i < array.Count; i++)
                {
                    var item = array[i];
                    Card c = new Card(item);
                    cs.Add(c);
                }
                this.tingCards = cs;
            }
            // Cleared before the check, so an object without lastInCard leaves it null rather than
            // holding the previous one.
            lastInCard = null;
            if (jsonData.HasValue("lastInCard"))
            {
                JsonData item = jsonData["lastInCard"];
                lastInCard = new Card(JsonMapper.ToObject(item.ToJson()));
            }
            LoadjinPai(jsonData);
        }

        /// <summary>
        /// Fills Puckcards from the hand key, with each entry reparsed. SetPuckcardsDeleteOutHand
        /// later filters this list against outHand.
        /// </summary>
        public void LoadhandPuckCard(JsonData jsonData)//玩法拼三张
        {
            Debuger.Log("jsonData=======Loadhand====" + jsonData);
            if (jsonData.HasValue("hand"))
            {
                JsonData array = jsonData["hand"];
                array = JsonMapper.ToObject(array.ToJson());
                List<PuckCard> cs = new List<PuckCard>(array.Count);

                for (int i = 0; i < array.Count; i++)
                {
                    var item = array[i];
                    PuckCard c = new PuckCard(item);
                    cs.Add(c);
                }
                this.Puckcards = cs;
                Debuger.Log("拼三张手牌张数：============" + Puckcards.Count);

            }
        }

        /// <summary>
        /// Resets jinPai to null first, so it always reflects the latest object: the card when
        /// jinCard is present, null otherwise.
        /// </summary>
        public void LoadjinPai(JsonData jsonData)
        {

            jinPai = null;
            if (jsonData.HasValue("jinCard"))
            {
                JsonData item = jsonData["jinCard"];
                jinPai = new Card(JsonMapper.ToObject(item.ToJson()));
                // Also stored on the local user's room so room-level code sees the same card. When
                // the key is absent, only the player's jinPai is cleared and the room keeps its
                // earlier card.
                User.Local.LocalUserSHRoom.jinPai = jinPai;
                Debuger.Log("起到的金牌=type=====" + jinPai.type + "        index=====" + jinPai.index);
            }
        }
        public void LoadisOnline(JsonData jsonData)
        {
            if (jsonData.HasValue("isOnline"))
            {
                isOnline = jsonData.TryGet<bool>("isOnline", false);
            }
        }
        public void LoaddisbandReply(JsonData jsonData)
        {
            if (jsonData.HasValue("disbandReply"))
            {
                disbandReply = jsonData.TryGet<int>("disbandReply", 0);
            }
        }

        /// <summary>
        /// Builds Card objects straight from the array without reparsing. An empty array gives an
        /// empty list, and a missing key leaves the previous list in place.
        /// </summary>
        public void LoadoutTingCards(JsonData jsonData)
        {
            // As LoadTableCards reads the same key.
            if (jsonData.HasValue("outTingCards"))
            {
                JsonData array = jsonData["outTingCards"];
                List<Card> cs = new List<Card>(array.Count);
                for (int i = 0; i < array.Count; i++)
                {
                    cs.Add(new Card(array[i]));
                }
                this.outTingCards = cs;
            }
        }

        /// <summary>
        /// Refills the existing outHand through DdzHand.Load, which reparses the nested object. If
        /// that object has no cards key, outHand.cards becomes null and SetPuckcardsDeleteOutHand
        /// then does nothing.
        /// </summary>
        public void LoadhandSizeAndHand(JsonData jsonData)
        {
            if (jsonData.HasValue("handSize"))
            {
                handSize = jsonData.TryGet<int>("handSize", 0);
            }

            if (jsonData.HasValue("outHand"))
            {
                outHand.Load(jsonData["outHand"]);
            }
        }

        /// <summary>
        /// 加载玩家桌面牌
        /// </summary>
        /// <param name="jsonData">Json data.</param>
        public void LoadTableCards(JsonData jsonData)
        {
            // Each list below is rebuilt only when its key exists, so a partial object keeps the
            // lists it omits.
            if (jsonData.HasValue("kouNum"))
            {
                kouNum = jsonData.TryGet<int>("kouNum", 0);

            }
            if (jsonData.HasValue("handSize"))
            {
                handSize = jsonData.TryGet<int>("handSize", 0);

            }
            if (jsonData.HasValue("outCards"))
            {
                JsonData array = jsonData["outCards"];
                List<Card> cs = new List<Card>(array.Count);
                for (int i = 0; i < array.Count; i++)
                {
                    var item = array[i];
                    Card c = new Card(item);
                    cs.Add(c);
                }
                this.outCards = cs;
            }
            // Because this helper resets huaPaiList before reading, LoadTableCards always leaves
            // huaPaiList non-null. YiJingchiList, by contrast, changes only when chiList is
            // present.
            LoadPlayerhuaPaiList1(jsonData);
            LoadPlayerYiJingchiList(jsonData);

            if (jsonData.HasValue("gangList"))
            {
                JsonData array = jsonData["gangList"];
                List<Card> cs = new List<Card>(array.Count);
                for (int i = 0; i < array.Count; i++)
                {
                    var item = array[i];
                    Card c = new Card(item);
                    cs.Add(c);
                }
                this.gangList = cs;
            }
            if (jsonData.HasValue("outTingCards"))
            {
                JsonData array = jsonData["outTingCards"];
                List<Card> cs = new List<Card>(array.Count);
                for (int i = 0; i < array.Count; i++)
                {
                    var item = array[i];
                    Card c = new Card(item);
                    cs.Add(c);
                }
                this.outTingCards = cs;
            }

            if (jsonData.HasValue("anGangList"))
            {
                JsonData array = jsonData["anGangList"];
                List<Card> cs = new List<Card>(array.Count);
                for (int i = 0; i < array.Count; i++)
                {
                    var item = array[i];
                    Card c = new Card(item);
                    cs.Add(c);
                }
                this.anGangList = cs;
            }
            if (jsonData.HasValue("duiList"))
            {
                JsonData array = jsonData["duiList"];
                List<Card> cs1 = new List<Card>(array.Count);
                Debuger.LogError("array.Count==============" + array.Count);
                for (int i = 0; i < array.Count; i++)
                {
                    var item = array[i];
                    Card c = new Card(item);
                    cs1.Add(c);
                }
                this.duiList = cs1;
            }
            if (jsonData.HasValue("gang9List"))
            {
                JsonData array = jsonData["gang9List"];
                List<Card> cs1 = new List<Card>(array.Count);
                for (int i = 0; i < array.Count; i++)
                {
                    var item = array[i];
                    Card c = new Card(item);
                    cs1.Add(c);
                }
                this.gang9List = cs1;
            }
            if (jsonData.HasValue("gangFengList"))
            {
                JsonData array = jsonData["gangFengList"];
                List<Card> cs1 = new List<Card>(array.Count);
                for (int i = 0; i < array.Count; i++)
                {
                    var item = array[i];
                    Card c = new Card(item);
                    cs1.Add(c);
                }
                this.gangFengList = cs1;
            }
            if (jsonData.HasValue("gang1List"))
            {
                JsonData array = jsonData["gang1List"];
                List<Card> cs1 = new List<Card>(array.Count);
                for (int i = 0; i < array.Count; i++)
                {
                    var item = array[i];
                    Card c = new Card(item);
                    cs1.Add(c);
                }
                this.gang1List = cs1;
            }
            if (jsonData.HasValue("gangJianList"))
            {
                JsonData array = jsonData["gangJianList"];
                List<Card> cs1 = new List<Card>(array.Count);
                for (int i = 0; i < array.Count; i++)
                {
                    var item = array[i];
                    Card c = new Card(item);
                    cs1.Add(c);
                }
                this.gangJianList = cs1;
            }
            // Load reads ting just before calling this method, so on a full load the field is
            // assigned twice from the same key with the same result.
            if (jsonData.HasValue("ting"))
            {//是否听牌了
                ting = jsonData.TryGet<bool>("ting", false);
            }
        }

        /// <summary>
        /// Each identity or score field is set only when its key appears, so partial records keep
        /// the other values. Table lists are then loaded by LoadTableCards at the end.
        /// </summary>
        public void Load(JsonData jsonData)
        {
            if (jsonData.HasValue("nickName"))
            {
                nickName = (string)jsonData["nickName"];
            }
            if (jsonData.HasValue("kouNum"))
            {
                kouNum = jsonData.TryGet<int>("kouNum", 0);
                Debuger.LogError("kouNum========" + kouNum);
            }
            if (jsonData.HasValue("betscore"))
            {
                betscore = jsonData.TryGet<int>("betscore", 0);
            }
            if (jsonData.HasValue("jiNum"))
            {
                jiNum = jsonData.TryGet<int>("jiNum", 0);
            }
            // The key is score but the value goes to userScores, the same field LoaduserScores
            // sets directly.
            if (jsonData.HasValue("score"))
            {
                userScores = jsonData.TryGet<int>("score", 0);
            }
            if (jsonData.HasValue("img"))
            {
                img = (string)jsonData["img"];
            }
            if (jsonData.HasValue("qiang"))
            {
                qiang = jsonData.TryGet<int>("qiang", 0);
            }
            if (jsonData.HasValue("sex"))
            {
                // The fallback passed to TryGet here is 1, unlike the 0 used for the other integer
                // fields.
                sex = jsonData.TryGet<int>("sex", 1);

            }
            if (jsonData.HasValue("tableIndex"))
            {
                tableIndex = jsonData.TryGet<int>("tableIndex", 0);
                Debuger.Log("score========" + tableIndex);
            }
            if (jsonData.HasValue("userId"))
            {
                userId = (string)jsonData["userId"];
            }

            if (jsonData.HasValue("state"))
            {
                state = (string)jsonData["state"];
            }
            if (jsonData.HasValue("ip"))
            {
                ip = (string)jsonData["ip"];
            }
            if (jsonData.HasValue("isOnline"))//true/false
            {
                isOnline = jsonData.TryGet<bool>("isOnline", false);
            }
            if (jsonData.HasValue("ting"))
            {//是否听牌了
                ting = jsonData.TryGet<bool>("ting", false);
            }

            // Both coordinates pass -1 as their TryGet fallback rather than 0.
            if (jsonData.HasValue("weidu"))//经纬度
            {
                weidu = jsonData.TryGet<double>("weidu", -1);
                Debug.Log("weidu:" + weidu);
            }
            if (jsonData.HasValue("jingdu"))
            {
                jingdu = jsonData.TryGet<double>("jingdu", -1);
                Debug.Log("jingdu:" + jingdu);
            }
            // Called last with the same object, so kouNum and ting, already read above, are read
            // again here, and handSize, outCards and the meld lists are filled on every full load.
            LoadTableCards(jsonData);
        }

    }
}
