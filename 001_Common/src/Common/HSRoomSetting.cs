/*
 * Holds the settings of a game room, filled from a JSON object and turned into short display
 * strings. Load copies each key it finds into a property with a private setter, so Load is the
 * only way these values change. A missing key leaves the property as it was: 0, false or null on a
 * new object. The string and count methods read roomMode, roomType and the rule codes, so Load
 * must run first. roomMode is used through Equals, which throws while it is still null.
 */
using UnityEngine;
using LitJson;
namespace Common
{
	public class HSRoomSetting  {
        /// <summary>
        /// All properties start at their type defaults (0, false, null) until Load runs.
        /// </summary>
        public HSRoomSetting()
        {
            
        }
        /// <summary>
        /// LoadString reads nnType only in its roomType 3 branch.
        /// </summary>
        public int nnType { get;private set; }       //牛牛模式 0无牛下庄  1轮流坐庄 2看牌抢庄
        public int beiTop { get; private set; }//倍封顶  
        public int maxLunNum { get; private set; }   //总局数
        /// <summary>
        /// Only the roomType 3 branch of LoadString prints userNum.
        /// </summary>
        public int userNum { get; private set; } //玩家数
        public int menNum { get; private set; }      //闷数量
        public int roomType { get; private set; } //玩法种类 0延庆麻将  1赢三张 2捉麻子 3牛牛
        public string guizeMode { get; private set; } //规则
        public string roomMode { get; private set; } // 模式
        public string playMode { get; private set; } // 玩法
        public int wanfa { get; private set; } //玩法
        public int baoziScore { get; private set; } //豹子送分
        public int biFanBei { get; private set; } //比牌翻倍
        public int bukejian { get; private set; } //未比牌不可见
        public int gouShou { get; private set; } //防勾手
        public int bipaiLun { get; private set; } //比牌轮数
        public int mazi { get; private set; } // 麻子类型
        /// <summary>
        /// LoadAllString reads this flag.
        /// </summary>
        public bool isHaveFeng { get; private set; }// 是否有风
        public bool isZimoFanFan { get; private set; } // 是否自摸翻番

        public bool isCanChi { get; private set; } // 是否可吃
        public bool isCanQiangAnGang { get; private set; } // 是否抢暗杠
        public bool dongLing { get; private set; } // 是否冻令
        public bool isOnlyZiMo { get; private set; }
        public bool isGangTing { get; private set; }  // 是否杠听
        public bool isQys { get; private set; }

        public int betLimit { get; private set; } // 封顶 
        public int difen { get; private set; } // 底分 
        public int hua { get; private set; } // 花

        public int isGen { get; private set; } // 梗牌
        public int isHZ { get; private set; } //红中赖子
        public int isGSG { get; private set; } //杠随杠
        /// <summary>
        /// Filled from the MI_ZM key; the JSON key isZimo fills the integer zimo instead.
        /// </summary>
        public int isZimo { get; private set; } //自摸加底
        public int yu { get; private set; } // 鱼


        public int di { get; private set; }// 牌局
        public bool piaoHu { get; private set; }// 是否飘胡
        public bool xjfd { get; private set; }// 是否下家付
        public bool sfd { get; private set; }// 是否醒付胡放炮者

        public bool xdszl { get; private set; } // 是否3点水定赖子
        public bool ls3s { get; private set; } // 是否有6个赖子
        public bool haveZhuang { get; private set; } // 是否有庄家
        /// <summary>
        /// Filled from the haveFeng key and separate from isHaveFeng, which is the flag
        /// LoadAllString reads.
        /// </summary>
        public bool havefeng { get; private set; } //带1风

        /// <summary>
        /// Read from the JSON key isZimo. LoadString treats 1 as 自摸 and any other value, including
        /// the -1 fallback, as 点炮.
        /// </summary>
        public int zimo { get; private set; } // 0 点炮 1 自摸
        public int chi { get; private set; } // 0 不可吃 1 可吃
        /// <summary>
        /// Read from the key hun. LoadString maps 1, 2 and 3 to its three options and any other
        /// value to 不带混.
        /// </summary>
        public int hunpai { get; private set; } // 0 不带 1 下翻 2 本混 3 上翻
        public int zhifu { get; private set; } // 0 房主 1 AA 2 大赢家
        /// <summary>
        /// Read from the key tongIp; LoadString adds text for it only when it is 1.
        /// </summary>
        public int tongip { get; private set; } // 开启防作弊 1开启
        /// <summary>
        /// Read from the key bao3Jia; LoadString adds text for it only when it is 1.
        /// </summary>
        public int bao3jia { get; private set; } //包三家

        /// <summary>
        /// Each key is checked with HasValue before it is read, so absent keys leave the current
        /// value untouched and a second call overwrites only the keys it carries. Integer keys pass
        /// -1 as the TryGet fallback and boolean keys pass false. Because Load is virtual, a
        /// subclass can override it, but it cannot assign these private setters itself and must
        /// call base.Load to fill them.
        /// </summary>
        public virtual void Load(JsonData jsonData)
        {
            if (jsonData.HasValue("nnType"))
            {
                nnType = jsonData.TryGet("nnType", -1);
            }

            if (jsonData.HasValue("beiTop"))
            {
                beiTop = jsonData.TryGet("beiTop", -1);
            }
            if (jsonData.HasValue("maxLunNum"))
            {
                maxLunNum = jsonData.TryGet("maxLunNum", -1);
            }
            if (jsonData.HasValue("userNum"))
            {
                userNum = jsonData.TryGet("userNum", -1);
            }
            if (jsonData.HasValue("menNum"))
            {
                menNum = jsonData.TryGet("menNum", -1);
            }
            if (jsonData.HasValue("roomType"))
            {
                roomType = jsonData.TryGet("roomType", -1);
               
                Debug.Log("房间信息：roomType=====" + roomType);
            }
            if (jsonData.HasValue("betLimit"))
            {
                betLimit = jsonData.TryGet("betLimit", -1);
               
            }

            if (jsonData.HasValue("difen"))
            {
                difen = jsonData.TryGet("difen",-1);
                
            }
            if (jsonData.HasValue("hua"))
            {
                hua = jsonData.TryGet("hua", -1);
                
            }
            // Keys with the MI_ prefix feed properties whose names differ from the keys, for
            // example MI_YU to yu and MI_HZ to isHZ.
            if (jsonData.HasValue("MI_YU"))
            {
                yu = jsonData.TryGet("MI_YU", -1); 
                
            }
            if (jsonData.HasValue("MI_ZM"))
            {
                isZimo = jsonData.TryGet("MI_ZM", -1);
               
            }
            if (jsonData.HasValue("MI_HZ"))
            {
                isHZ = jsonData.TryGet("MI_HZ", -1);
                
            }
            if (jsonData.HasValue("MI_GZ"))
            {
                isGen = jsonData.TryGet("MI_GZ", -1);
                
            }
            if (jsonData.HasValue("mazi"))
            {
                mazi = jsonData.TryGet("mazi", -1); 
               
            }
            if (jsonData.HasValue("MI_GZ"))
            {
                isGSG = jsonData.TryGet("MI_GZ", -1);
                
            }
            if (jsonData.HasValue("wanfa"))
            {
                wanfa = jsonData.TryGet("wanfa", -1); 
                 
            }
            if (jsonData.HasValue("baoziScore"))
            {
                baoziScore = jsonData.TryGet("baoziScore", -1); 
                 
            }
            if (jsonData.HasValue("biFanBei"))
            {
                biFanBei = jsonData.TryGet("biFanBei", -1); 
                 
            }
            if (jsonData.HasValue("bukejian"))
            {
                bukejian = jsonData.TryGet("bukejian", -1); 
               
            }
            if (jsonData.HasValue("gouShou"))
            {
                gouShou = jsonData.TryGet("gouShou", -1); 
               
            }
            if (jsonData.HasValue("bipaiLun"))
            {
                bipaiLun = jsonData.TryGet("bipaiLun", -1); 
               
            }
            if (jsonData.HasValue("di"))
            {
                di = jsonData.TryGet("di", -1);
               
            }

            // These three are strings, read with LitJson's explicit string cast rather than
            // TryGet, so no fallback value applies.
            if (jsonData.HasValue("guizeMode"))
            {
                guizeMode = (string)jsonData["guizeMode"];
               
            }
            if (jsonData.HasValue("roomMode"))
            {
                roomMode = (string)jsonData["roomMode"];
               
            }
            if (jsonData.HasValue("playMode"))
            {
                playMode = (string)jsonData["playMode"];
               
            }



			if (jsonData.HasValue ("isHaveFeng")) {
				
				isHaveFeng = jsonData.TryGet ("isHaveFeng", false);
		          
			}
			if (jsonData.HasValue ("isZimoFanFan")) {
              
                isZimoFanFan = jsonData.TryGet("isZimoFanFan", false);     
            }
            if (jsonData.HasValue("isCanChi"))
            {
              
                isCanChi = jsonData.TryGet("isCanChi", false); 
            }
            if (jsonData.HasValue("isCanQiangAnGang"))
            {
              
                isCanQiangAnGang = jsonData.TryGet("isCanQiangAnGang", false);
            }
            if (jsonData.HasValue("dongLing"))
            {
              
                dongLing = jsonData.TryGet("dongLing", false); 
            }
            if (jsonData.HasValue("isOnlyZiMo"))
            {
                
                isOnlyZiMo = jsonData.TryGet("isOnlyZiMo", false); 
            }
            if (jsonData.HasValue("isGangTing"))
            {
               
                isGangTing = jsonData.TryGet("isGangTing", false);
            }
            if (jsonData.HasValue("isQys"))
            {
                
                isQys = jsonData.TryGet("isQys", false); 
            }

            if (jsonData.HasValue("piaoHu"))
            {
               
                piaoHu = jsonData.TryGet("piaoHu", false);
            }
            if (jsonData.HasValue("xjfd"))
            {
               
                xjfd = jsonData.TryGet("xjfd", false);
            }
            if (jsonData.HasValue("sfd"))
            {
                
                sfd = jsonData.TryGet("sfd", false);
            }
            if (jsonData.HasValue("xdszl"))
            {
              
                xdszl = jsonData.TryGet("xdszl", false); 
            }
            if (jsonData.HasValue("ls3s"))
            {
               
                ls3s = jsonData.TryGet("ls3s", false); 
            }
            if (jsonData.HasValue("haveZhuang"))
            {
                
                haveZhuang = jsonData.TryGet("haveZhuang", false); 
            }
            if (jsonData.HasValue("isZimo"))
            {
                 
                zimo = jsonData.TryGet("isZimo",-1);
            }
            if (jsonData.HasValue("haveFeng"))
            {
                 
                havefeng = jsonData.TryGet("haveFeng", false);
            }
            if (jsonData.HasValue("zhifu"))
            {
                
                zhifu = jsonData.TryGet("zhifu", -1); 
            }
            if (jsonData.HasValue("chi"))
            {
                 
                chi = jsonData.TryGet("chi", -1);
            }
            if (jsonData.HasValue("hun"))
            {
                
                hunpai = jsonData.TryGet("hun", -1);
            }
            if (jsonData.HasValue("tongIp"))
            {
               
                tongip = jsonData.TryGet("tongIp", -1); 
            }
            if (jsonData.HasValue("bao3Jia"))
            {
               
                bao3jia = jsonData.TryGet("bao3Jia", -1); 
            }
        }

	    /// <summary>
	    /// Returns 共8局 when roomMode matches RoomMode.Round4 and 共4局 for every other mode.
	    /// </summary>
	    public string LoadRoundString()
	    {
            string str = string.Empty;
            if (roomMode.Equals(RoomMode.Round4.ToString()))
            {
                str = str + "共8局 ";
            }
            else
            {
                str = str + "共4局 ";
            }
	        return str;
	    }
        /// <summary>
        /// Maps roomMode to a game count: Ju10, Ju20, Ju30 and Ju50 give 10, 20, 30 and 50, Round4
        /// gives 8 and Round2 gives 4. Any other value falls through to 0. For example, roomMode
        /// equal to RoomMode.Round2.ToString() returns 4.
        /// </summary>
        public int LoadJuNum()
        {
            int num = 0;
            if (roomMode.Equals(RoomMode.Ju10.ToString()))
            {
                num = 10;
            }
            else if (roomMode.Equals(RoomMode.Ju20.ToString()))
            {
                num = 20;
            }
            else if (roomMode.Equals(RoomMode.Ju30.ToString()))
            {
                num = 30;
            }
            else if (roomMode.Equals(RoomMode.Ju50.ToString()))
            {
                num = 50;
            }

            else if (roomMode.Equals(RoomMode.Round4.ToString()))
            {
                num = 8;
            }
            else if (roomMode.Equals(RoomMode.Round2.ToString()))
            {
                num = 4;
            }
            return num;
     
        }
        /// <summary>
        /// Text counterpart of the Ju cases in LoadJuNum; for Round2, Round4 or any unmatched mode
        /// it returns an empty string.
        /// </summary>
        public string LoadRoundzjhString()
        {
            string str = string.Empty;
            if (roomMode.Equals(RoomMode.Ju10.ToString()))
            {
                str = str + "共10局 ";
            }
            else if (roomMode.Equals(RoomMode.Ju20.ToString()))
            {
                str = str + "共20局 ";
            }
            else if (roomMode.Equals(RoomMode.Ju30.ToString()))
            {
                str = str + "共30局 ";
            }
            else if (roomMode.Equals(RoomMode.Ju50.ToString()))
            {
                str = str + "共50局 ";
            } 
            return str;
        }
        /// <summary>
        /// Starts from 8 and replaces it for Round2 (4), Ju30 (30) and Ju50 (50). Round4 and every
        /// unmatched mode, Ju10 and Ju20 among them, return 8.
        /// </summary>
        public int GetJuShuzjh()
        {
            int juShu = 8;
            if (roomMode.Equals(RoomMode.Round2.ToString()))
            {
                juShu = 4;
            }
            else if (roomMode.Equals(RoomMode.Round4.ToString()))
            {
                juShu = 8;
            }
            else if (roomMode.Equals(RoomMode.Ju30.ToString()))
            {
                juShu = 30;
            }
            else if (roomMode.Equals(RoomMode.Ju50.ToString()))
            {
                juShu = 50;
            }
            return juShu;
        } 
        //返回规则string串
        public string LoadString()
        {
            string str = string.Empty;
            if (roomType == 0)
            {
                str += "延庆麻将 ";
                if (roomMode.Equals(RoomMode.Round4.ToString()))
                {
                    str = str + "共8局 ";
                }
                else
                {
                    str = str + "共4局 ";
                }

                // zhifu 0 and 1 have their own labels; every other value, including the -1
                // fallback, is shown as 大赢家支付.
                if (zhifu == 0)
                {
                    str += "房主付费 ";
                }
                else if(zhifu == 1)
                {
                    str += "AA支付 ";
                }
                else
                {
                    str += "大赢家支付 ";
                }

                if (zimo == 1)
                {
                    str += "自摸 ";
                }
                else
                {
                    str += "点炮 ";
                }
                
                if (chi == 1)
                {
                    str += "可吃 ";
                }
                else
                {
                    str += "不可吃 ";
                }
                
                // hunpai 1, 2 and 3 pick an option; 0, -1 and any other value fall through to 不带混.
                if (hunpai == 1)
                {
                    str += "下翻混 ";
                }
                else if (hunpai == 2)
                {
                    str += "本混 ";
                }
                else if (hunpai == 3)
                {
                    str += "上翻混 ";
                }
                else
                {
                    str += "不带混 ";
                }

                // tongip and bao3jia each add a label only when exactly 1; otherwise nothing is
                // appended for them.
                if (tongip == 1)
                {
                    str += "防作弊 ";
                }

                if (bao3jia == 1)
                {
                    str += "包三家 ";
                }
            }
            else if (roomType == 1)
            {
                str += "赢三张 ";
                // roomType 1 and 2 compare roomMode with the digit strings "0" and "1" rather than
                // RoomMode names. "0" gives 8 games, "1" gives 16, and anything else adds no
                // count.
                if (roomMode.Equals(0.ToString()))
                {
                    str = str + "共8局 ";
                }
                else if (roomMode.Equals(1.ToString()))
                {
                    str = str + "共16局 ";
                }

                if(wanfa == 0)
                {
                    str += "比大小 ";
                }
                else if (wanfa == 1)
                {
                    str += "比花色 ";
                }
                else if (wanfa == 2)
                {
                    str += "全比   ";
                }

                // Any nonzero baoziScore, -1 included, adds its label, while biFanBei, bukejian
                // and gouShou each need exactly 1.
                if(baoziScore != 0)
                {
                    str += "豹子送分 ";
                } 
                if(biFanBei == 1)
                {
                    str += "比牌翻倍 ";
                }
                if (bukejian == 1)
                {
                    str += "未比牌不可见 ";
                }

                if (gouShou == 1)
                {
                    str += "防勾手 ";
                }

                // bipaiLun is inserted as a number, so 3 gives 比牌3轮数.
                str += "比牌" + bipaiLun + "轮数 ";

                // menNum 1 is shown as 不闷; any other value is printed as a count, so 3 gives 闷3轮.
                if (menNum == 1)
                {
                    str += "不闷 ";
                }
                else
                {
                    str += "闷" + menNum + "轮 ";
                }
                // Unlike the other labels, this one ends without a trailing space; maxLunNum 20
                // gives 共20轮.
                str += "共" + maxLunNum + "轮";
                
            }
            else if (roomType == 2)
            {
                Debug.Log("==硬麻子==="+mazi);
                // Only mazi 1 gives 硬麻子; 0, -1 or any other value gives 捉麻子.
                if(mazi == 1)
                {
                    str += "硬麻子 ";
                }
                else
                {
                    str += "捉麻子 ";
                } 
                if (roomMode.Equals(0.ToString()))
                {
                    str = str + "共8局 ";
                }
                else if (roomMode.Equals(1.ToString()))
                {
                    str = str + "共16局 ";
                }
                // The player count here is always written as 3, not read from userNum.
                str = str + 3 + "人场 ";
            }
            else if(roomType == 3)
            {
                str += "牛牛 ";
                if (roomMode.Equals(RoomMode.Ju10.ToString()))
                {
                    str = str + "共10局 ";
                }
                else if (roomMode.Equals(RoomMode.Ju20.ToString()))
                {
                    str = str + "共20局 ";
                }
                else if (roomMode.Equals(RoomMode.Ju30.ToString()))
                {
                    str = str + "共30局 ";
                }
                else if (roomMode.Equals(RoomMode.Ju50.ToString()))
                {
                    str = str + "共50局 ";
                }
                // userNum is printed as loaded, so an absent key shows 0人场.
                str = str + userNum + "人场 ";

                // An nnType outside 0 to 2 appends no banker-mode label.
                if (nnType == 0)
                {
                    str += "无牛下庄 ";
                }
                else if (nnType == 1)
                {
                    str += "轮流坐庄 ";
                }
                else if (nnType == 2)
                {
                    str += "看牌抢庄 ";
                }
                str = str + beiTop + "倍封顶";
            }
             
            return  str;
        }

        /// <summary>
        /// Reads only isHaveFeng: true gives 带风, and false, also when the key was absent, gives
        /// 不带风.
        /// </summary>
        public string LoadAllString()
        {
            string str = string.Empty;
            if (isHaveFeng)
            {
                str += "带风 ";
            }
            else
            {
                str += "不带风 ";
            }
            return str;
        }
        /// <summary>
        /// Formats betLimit between 封顶 and 注, so 100 gives 封顶100注; a betLimit that was never loaded
        /// prints 0.
        /// </summary>
        public string LoadzjhAllString()
        {
            string str = string.Empty;

            str = "封顶" + betLimit + "注";

            return str;
        }
         
	}
}
