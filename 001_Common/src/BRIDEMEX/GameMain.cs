/*
 * Runs the in-game mahjong table window. InitWindowOnAwake subscribes handlers to MessageManager
 * events, and each handler turns the shared room state in User.Local.LocalUserSHRoom (cached as
 * Room) into changes to avatars, offer buttons, sounds and animations; click handlers send the
 * player's choices back through MessageManager. The window switches between a ready layout
 * (ReadyPageTran with the IconSprite avatars) and a game layout (NormalGameTran with the
 * user*Sprite avatars), and it places seats relative to the local player as bottom, right (+1),
 * top (+2) and left (+3), modulo 4. The IsStartUPdate flag holds back hand, pool and wall redraws
 * from a dice roll until ShuaiziAniStop ends the deal animation and redraws everything. The
 * UpdateCard component draws the cards, and voice chat records, uploads, downloads and plays
 * through YunVaImSDK. DestroyWindow removes the handlers that InitWindowOnAwake and ShowWindow
 * add.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using UnityEngine;
using TinyFrameWork;
using Tools;
using Common;
using YunvaIM;

namespace BRIDEMEX
{
	/// <summary>
	/// GameMain.instance holds the live window once it wakes, and several coroutines and helpers
	/// reach the window through that static instead of this.
	/// </summary>
	public class GameMain : UIBaseWindow
	{
		/// <summary>
		/// Container of the Hu effect; ShowHuTexiao shows it for about 1.5 s while it steps
		/// ShanDianSprite through its frames.
		/// </summary>
		public Transform GameObejctTe;

		public UISprite ShanDianSprite;

		public Transform RoomInfoBg;

		/// <summary>
		/// Panel of the Pao0 to Pao3 choice buttons. The ShowJiaBei event shows it; a choice press
		/// or the start of the dice roll hides it again.
		/// </summary>
		public GameObject JiaPao;

		public Transform Pao1;

		public Transform Pao2;

		public Transform Pao3;

		public Transform Pao0;

		/// <summary>
		/// Copy of Room.jinPai taken by Action_MSG_S2C_KaiJin; FanHunAni draws it into JinPai at
		/// the end of its sequence, and nothing is drawn while it is null.
		/// </summary>
		public Card JinPaicard = null;

		/// <summary>
		/// Read with IsClickTing by the Guo handler: a pressed Ting that is not yet IsRealyTing is
		/// undone on the client instead of sending GuoK. ClearAgain resets it.
		/// </summary>
		public bool IsRealyTing = false;

		/// <summary>
		/// InitData sets it to 3 when the room setting sfd is on and to 4 when it is off.
		/// </summary>
		public int FengDanNum = 3;

		public UILabel CardNum;

		public UILabel JuNum;

		/// <summary>
		/// Set when the local Ting button is pressed, and on reconnect from the player's ting flag;
		/// ClearAgain clears it, and so does a Guo press that undoes the Ting.
		/// </summary>
		public bool IsClickTing = false;

		public UILabel timeLabel;

		public UILabel MingciLabel;

		public UILabel LunciLabel;

		/// <summary>
		/// Gate for hand, pool and wall redraws. InitData and a dice roll that arrives on the ready
		/// page set it false; ShuaiziAniStop and Connection_Again set it true. Server updates that
		/// land during the dice and deal animation are not drawn, and the final refresh in
		/// ShuaiziAniStop draws the current state instead.
		/// </summary>
		private bool IsStartUPdate = true;

		public UIPanel BgPanel;

		/// <summary>
		/// Stored from the dice message in Action_RandomSieve, or from Room.faPaiIndex through
		/// InitSaiziData on reconnect.
		/// </summary>
		public int FirstGetCardIndex = 0;

		public int SeedNum = 0;

		/// <summary>
		/// Dice faces from Action_RandomSieve; when the roll frames end, ShuaiziAni shows them as
		/// the sprites "shaizi" plus the value.
		/// </summary>
		public int SeedNum1 = 0;

		public int SeedNum2 = 0;

		/// <summary>
		/// True from the dice message until ShuaiziAni finishes its roll frames; it turns false
		/// before the deal tweens start.
		/// </summary>
		public bool IsStartAniShuai = false;

		/// <summary>
		/// Seconds left on the turn countdown. ShowWhosTurn sets it to 18 in a match room and to 10
		/// otherwise, and TimeCountDown lowers it by one each second.
		/// </summary>
		private int Times = 10;

		/// <summary>
		/// Visibility that the blink loop in DirectionShanshuo applies next; it flips every half
		/// second.
		/// </summary>
		private bool IsShow = true;

		/// <summary>
		/// Set in InitWindowOnAwake before any handler can run; InitData and the match result
		/// coroutine read room data through it.
		/// </summary>
		public static GameMain instance;

		public int RoomZhuangID = 0;

		/// <summary>
		/// ReadyPage component found under the ReadyPage child in InitWindowOnAwake; GoReadyPage
		/// activates it.
		/// </summary>
		private ReadyPage readyPage;

		public GameObject JinPai;

		public UIButton RolesSprite;

		public UIButton shezhiSprite;

		public UIButton guizeSprite;

		public UIButton DelSprite;

		public UIButton ButtonJieSanFangJian;

		public UIButton ShareSprite;

		public UILabel TimeLabel;

		public UILabel RoomNumLabel;

		public UILabel RoomInfoLabel;

		public UISprite Wifi;

		public UISprite Bat;

		/// <summary>
		/// UpdateCard component on NormalGame/UserCardPanel. It owns the drawn hands, pools, deal
		/// prefabs and choice areas, and the hand and pool redraws in this class go through it.
		/// </summary>
		private UpdateCard updateCard = null;

		public Transform LiuJu;

		/// <summary>
		/// Local seat buttons. HuSprite, GuoSprite, PengSprite, GangSprite, TingSprite and
		/// ChiSprite are the clickable offers that ShowThingsByNum places, and ShowDoThings also
		/// uses them as effect targets. For that reason CloseDoSkill puts their button art back
		/// when the local seat's effect ends.
		/// </summary>
		public Transform HuSprite;

		public Transform GuoSprite;

		public Transform PengSprite;

		public Transform GangSprite;

		public Transform TingSprite;

		public Transform ZimoSprite;

		public Transform ChiSprite;

		/// <summary>
		/// Left seat effect sprites under NormalGame/UserCardPanel/Left/UIPannelHu. ShowDoThings
		/// shows one when the player at DIR_LTBR.Left1 acts, and CloseDoSkill hides it again.
		/// </summary>
		public Transform LeftMoBaoSprite;

		public Transform LeftDuiBaoSprite;

		public Transform LeftHuSprite;

		public Transform LeftGangSprite;

		public Transform LeftPengSprite;

		public Transform LeftTingSprite;

		public Transform LeftZimoSprite;

		public Transform LeftChiSprite;

		public Transform LeftYoujinzhongsprite;

		public Transform LeftbuhuaSprite;

		/// <summary>
		/// Right seat effect sprites, used the same way for the player at DIR_LTBR.Right1.
		/// </summary>
		public Transform RightMoBaoSprite;

		public Transform RightDuiBaoSprite;

		public Transform RightHuSprite;

		public Transform RightGangSprite;

		public Transform RightPengSprite;

		public Transform RightTingSprite;

		public Transform RightZimoSprite;

		public Transform RightChiSprite;

		public Transform RightYoujinzhongsprite;

		public Transform RightbuhuaSprite;

		/// <summary>
		/// Top seat effect sprites, used the same way for the player at DIR_LTBR.Top1.
		/// </summary>
		public Transform TopMoBaoSprite;

		public Transform TopDuiBaoSprite;

		public Transform TopHuSprite;

		public Transform TopGangSprite;

		public Transform TopPengSprite;

		public Transform TopTingSprite;

		public Transform TopZimoSprite;

		public Transform TopChiSprite;

		public Transform TopYoujinzhongsprite;

		public Transform TopbuhuaSprite;

		/// <summary>
		/// Local player's tableIndex, recorded by FirstHandInfo only when the gate lets it draw the
		/// hand.
		/// </summary>
		public int MyDir = 0;

		public Transform ReadyPageTran;

		public Transform NormalGameTran;

		/// <summary>
		/// Child Shuaizi/Spritebg; SetDirection turns it by a quarter turn per step away from Nan.
		/// </summary>
		public Transform MyDirectionTran;

		/// <summary>
		/// One marker per seat index. ShowWhosTurn maps curwhosTurn 0 to TurnNanSprite, 1 to
		/// TurnXiSprite, 2 to TurnBeiSprite and 3 to TurnDongSprite.
		/// </summary>
		public Transform TurnXiSprite;

		public Transform TurnDongSprite;

		public Transform TurnBeiSprite;

		public Transform TurnNanSprite;

		/// <summary>
		/// Dice roll frames; OneSprite and TowSprite then show the two final faces.
		/// </summary>
		public UISprite AniSprite;

		public UISprite OneSprite;

		public UISprite TowSprite;

		public Transform BuHuaAniTransform;

		/// <summary>
		/// Cached User.Local.LocalUserSHRoom, refreshed by InitData. Many methods mix this field
		/// with direct reads of User.Local.LocalUserSHRoom, so both must refer to the same room.
		/// </summary>
		public SHRoom Room = null;

		/// <summary>
		/// Local seat as a DireCtionID, cast from tableIndex in InitDirection;
		/// UpdateCard.SetCardPool receives it as the viewer's seat.
		/// </summary>
		public DireCtionID directionMyID;

		/// <summary>
		/// In-game avatars indexed by offset from the local seat: user0 is self, user1 right (+1),
		/// user2 top (+2), user3 left (+3).
		/// </summary>
		public LoadPlayer user0Sprite;

		public LoadPlayer user1Sprite;

		public LoadPlayer user2Sprite;

		public LoadPlayer user3Sprite;

		/// <summary>
		/// Ready page avatars, in the same seat order as user0Sprite to user3Sprite.
		/// </summary>
		public LoadPlayer IconSprite;

		public LoadPlayer IconSprite1;

		public LoadPlayer IconSprite2;

		public LoadPlayer IconSprite3;

		public UIButton yuyinButton;

		public UIButton wenziButton;

		public UIButton UILuYinBoFangBut;

		/// <summary>
		/// User ids of the in-game seats, filled by LoadPlayerData; an empty seat keeps whatever id
		/// an earlier call stored.
		/// </summary>
		public string RightPlayerId;

		public string TopPlayerId;

		public string LeftPlayerId;

		public string BottomPlayerId;

		public UITexture bgSprite;

		public UITexture bgSpritebisaichang;

		public GameObject GPsButon;

		public GameObject GpsObj;

		public XianShiTingPai xianshushow;

		public GameObject fanhunPrefab;

		private GameObject fanhun;

		/// <summary>
		/// Flip target of FanHunAni, which steps its sprite through the names "1" to "4".
		/// </summary>
		public Transform fanCardSprite;

		private int FrameIndex = 0;

		/// <summary>
		/// Hides the inherited Component.transform. Inside this class, this.transform is the effect
		/// sprite that ShowDoThings picks, not the window's own transform; reads of other objects'
		/// .transform are unaffected.
		/// </summary>
		private Transform transform;

		private UIAtlas ccFrames;

		private bool IsBreak;

		/// <summary>
		/// Turn marker that DirectionShanshuo blinks; ShowWhosTurn swaps it at every turn change.
		/// </summary>
		private GameObject GameObj;

		/// <summary>
		/// The first DirectionShanshuo call sets it true and this class never clears it, so only
		/// that first call runs a blink loop. Later calls only wait and rely on GameObj being
		/// swapped.
		/// </summary>
		private bool IsStop = false;

		/// <summary>
		/// Target path of the current press-to-talk recording; recordPath then holds the path
		/// returned when recording stops, and recordUrlPath holds the uploaded file URL sent to the
		/// server.
		/// </summary>
		private string filePath = string.Empty;

		private string recordPath = string.Empty;

		private string recordUrlPath = string.Empty;

		/// <summary>
		/// Window shown by ShowWindowUIJinJi; Update_MSG_S2C_Match_EnterRoom checks whether it is
		/// visible.
		/// </summary>
		private UIJinJiMJ UIJinJi;

		private float bofangcliplength = 0f; //播放语音长度

		/// <summary>
		/// Binds the GPS button so that each click shows GpsObj and runs Init on its GPSxianshi.
		/// </summary>
		private void Start()
		{
			UIEventListener.Get(this.GPsButon).onClick = delegate(GameObject o)
			{
				this.GpsObj.SetActive(true);
				this.GpsObj.GetComponent<GPSxianshi>().Init();
			};
		}

		public override void ShowWindow()
		{
			base.ShowWindow();
			if (User.Local.LocalUserSHRoom.isMatchRoom)
			{
				this.bgSpritebisaichang.gameObject.SetActive(true);
				this.bgSprite.gameObject.SetActive(false);
			}
			else
			{
				this.bgSprite.gameObject.SetActive(true);
				this.bgSpritebisaichang.gameObject.SetActive(false);
			}
			// Removing the handler before adding it keeps exactly one subscription however often
			// the window is shown; DestroyWindow removes it at the end.
			MessageManager.Instance.Action_S2C_RoomInfo -= this.Action_S2C_RoomInfo_My;
			MessageManager.Instance.Action_S2C_RoomInfo += this.Action_S2C_RoomInfo_My;
			MusicManager.Instance.AS.clip = MusicManager.Instance.gamebg;
			// PlayerPrefs.GetInt returns 0 for a missing key, so an unset or out-of-range choice
			// falls back to track 1; stored values 1 to 3 are used as they are.
			if (PlayerPrefs.GetInt("bgyingyue") == 1 || PlayerPrefs.GetInt("bgyingyue") == 2 || PlayerPrefs.GetInt("bgyingyue") == 3)
			{
				MusicManager.Instance.AgainYinYue(PlayerPrefs.GetInt("bgyingyue"));
			}
			else
			{
				MusicManager.Instance.AgainYinYue(1);
			}
			// InitData puts the window back into the ready layout and starts the clock and battery
			// loops.
			this.InitData();
			// Hides the voice, text and emote bubbles on both avatar sets so none stays from
			// before.
			this.IconSprite.ChatSprite.gameObject.SetActive(false);
			this.IconSprite1.ChatSprite.gameObject.SetActive(false);
			this.IconSprite2.ChatSprite.gameObject.SetActive(false);
			this.IconSprite3.ChatSprite.gameObject.SetActive(false);
			this.IconSprite1.ChatSpriteString.gameObject.SetActive(false);
			this.IconSprite2.ChatSpriteString.gameObject.SetActive(false);
			this.IconSprite3.ChatSpriteString.gameObject.SetActive(false);
			this.IconSprite.ChatSpriteString.gameObject.SetActive(false);
			this.IconSprite1.ChatSpriteBiaoqing.gameObject.SetActive(false);
			this.IconSprite2.ChatSpriteBiaoqing.gameObject.SetActive(false);
			this.IconSprite3.ChatSpriteBiaoqing.gameObject.SetActive(false);
			this.IconSprite.ChatSpriteBiaoqing.gameObject.SetActive(false);
			this.user0Sprite.ChatSprite.gameObject.SetActive(false);
			this.user1Sprite.ChatSprite.gameObject.SetActive(false);
			this.user2Sprite.ChatSprite.gameObject.SetActive(false);
			this.user3Sprite.ChatSprite.gameObject.SetActive(false);
			this.user0Sprite.ChatSpriteString.gameObject.SetActive(false);
			this.user1Sprite.ChatSpriteString.gameObject.SetActive(false);
			this.user2Sprite.ChatSpriteString.gameObject.SetActive(false);
			this.user3Sprite.ChatSpriteString.gameObject.SetActive(false);
			this.user0Sprite.ChatSpriteBiaoqing.gameObject.SetActive(false);
			this.user1Sprite.ChatSpriteBiaoqing.gameObject.SetActive(false);
			this.user2Sprite.ChatSpriteBiaoqing.gameObject.SetActive(false);
			this.user3Sprite.ChatSpriteBiaoqing.gameObject.SetActive(false);
			// Before the game starts the leave button shows, and the share button too outside
			// match rooms; once the game has started both are hidden.
			if (!User.Local.LocalUserSHRoom.isStartGame)
			{
				this.DelSprite.gameObject.SetActive(true);
				if (!this.Room.isMatchRoom)
				{
					this.ShareSprite.gameObject.SetActive(true);
				}
				else
				{
					this.ShareSprite.gameObject.SetActive(false);
				}
			}
			else
			{
				this.DelSprite.gameObject.SetActive(false);
				this.ShareSprite.gameObject.SetActive(false);
			}
			this.GpsObj.SetActive(false);
			// MessageManager holds this reference while the window is shown; HideWindow clears it.
			MessageManager.Instance.xianshiGameObject = this.xianshushow;
		}

		/// <summary>
		/// An online-status change refreshes both the ready page avatars and the in-game avatars.
		/// </summary>
		public void MSG_S2C_Player_Online_Change()
		{
			this.LoadReadyPlayerData();
			this.LoadPlayerData();
		}

		/// <summary>
		/// The window shows alone, hiding the others, as a normal window with normal collider
		/// handling.
		/// </summary>
		public override void InitWindowData()
		{
			base.InitWindowData();
			this.windowData.showMode = UIWindowShowMode.HideOther;
			this.windowData.windowType = UIWindowType.Normal;
			this.windowData.colliderMode = UIWindowColliderMode.Normal;
		}

		/// <summary>
		/// End of one hand: the jin tile is hidden, then match rooms run the timed result sequence
		/// and other rooms show the result window at once.
		/// </summary>
		public void MSG_S2C_SH_GAME_END()
		{
			if (this.JinPai != null)
			{
				this.JinPai.gameObject.SetActive(false);
			}
			if (this.Room.isMatchRoom)
			{
				base.StartCoroutine(this.ShowWindowID_UIjieguojiesuan_match());
			}
			else
			{
				UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIjieguojiesuan, null);
			}
		}

		/// <summary>
		/// Match sequence: a 0.5 s pause, a 2 s luck-card window when Room.luckCards is set, 0.2 s,
		/// then the match result for 2 s. That makes about 4.7 s in all with luck cards and 2.7 s
		/// without.
		/// </summary>
		private IEnumerator ShowWindowID_UIjieguojiesuan_match()
		{
			yield return new WaitForSeconds(0.5f);

			if (GameMain.instance.Room.luckCards != null)
			{
				JieguojiesuanItem_luck jieguojiesuanItem_luck = UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIjieguojiesuan_luck, null) as JieguojiesuanItem_luck;
				if (!jieguojiesuanItem_luck.gameObject.activeSelf)
				{
					jieguojiesuanItem_luck.gameObject.SetActive(true);
				}
				jieguojiesuanItem_luck.SetData(instance.Room.luckCards);
				yield return new WaitForSeconds(2f);
				UIManager.GetInstance().HideWindow(WindowID.WindowID_UIjieguojiesuan_luck, null);
			}

			yield return new WaitForSeconds(0.2f);
			UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIjieguojiesuan_match, null);
			yield return new WaitForSeconds(2f);
			UIManager.GetInstance().HideWindow(WindowID.WindowID_UIjieguojiesuan_match, null);

			// After the result the table is cleared and Ready is sent without any player input, so
			// the next match hand starts on its own.
			GameMain.instance.ClearAgain();
			MessageManager.Instance.MSG_C2S_Ready();
		}

		public void MSG_S2C_SH_ALL_GAME_OVER()
		{
			UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIPaijujieshu, null);
		}

		/// <summary>
		/// Start-of-game handler: it writes the hand counter, starts the jin tile reveal, then
		/// draws the local hand unless the dice and deal animation still holds the gate shut.
		/// </summary>
		public void FirstHandInfo()
		{
			if (this.Room.isMatchRoom)
			{
				// Match rooms always show a total of 2 hands.
				this.JuNum.text = "第" + User.Local.LocalUserSHRoom.playNum + "/2局";
			}
			else
			{
				// playNum 0 is shown as hand 1. For example, playNum 3 with LoadJuNum() returning
				// 8 reads 第3/8局.
				if (User.Local.LocalUserSHRoom.playNum == 0)
				{
					this.JuNum.text = "第1/" + User.Local.LocalUserSHRoom.hsRoomSetting.LoadJuNum() + "局";
				}
				else
				{
					this.JuNum.text = string.Concat(new object[]
					{
						"第",
						User.Local.LocalUserSHRoom.playNum,
						"/",
						User.Local.LocalUserSHRoom.hsRoomSetting.LoadJuNum(),
						"局"
					});
					Debug.Log("!!!!!!!!!!!!局数：" + User.Local.LocalUserSHRoom.hsRoomSetting.LoadJuNum());
				}
			}
			// Runs before the gate check, so the jin reveal plays even while hand drawing is held
			// back.
			this.Action_MSG_S2C_KaiJin();
			if (!this.IsStartUPdate)
			{
				return;
			}
			base.StartCoroutine(this.updateCard.SetMyHandCard(User.Local.LocalUserSHRoom.GetSelfPlayer().cards, User.Local.LocalUserSHRoom.GetSelfPlayer().lastInCard, false));
			// MyDir is set only when the hand is drawn here.
			this.MyDir = User.Local.LocalUserSHRoom.GetSelfPlayer().tableIndex;
		}

		/// <summary>
		/// Redraws the local hand from the room's self player. The third argument is false here;
		/// the Ting press and Action_MSG_TingPaiXianShi pass true.
		/// </summary>
		public void UpdateHandInfo()
		{
			if (!this.IsStartUPdate)
			{
				return;
			}
			base.StartCoroutine(this.updateCard.SetMyHandCard(User.Local.LocalUserSHRoom.GetSelfPlayer().cards, User.Local.LocalUserSHRoom.GetSelfPlayer().lastInCard, false));
		}

		public void UpdateDabao()
		{
			// The bao tile is drawn on the table's tile holder as FanHunAni draws the jin tile.
			this.JinPai.SetActive(this.Room.baoCard != null);
			if (this.Room.baoCard != null)
			{
				CardItem jinPaiItem = this.JinPai.GetComponent<CardItem>();
				// Same InitShouPai and InitItem pair that Action_MSG_FanHun and FanHunAni use for
				// their tiles.
				jinPaiItem.InitShouPai(1, false, 0, null);
				jinPaiItem.InitItem(this.Room.baoCard, 150, -1, "NoBack");
			}
		}

		public void UpdateShowQiangMingGangMy()
		{
			// The Hu button, counted in the running slot number as the other offers are.
			this.UpdateShowHuMy(MessageManager.Instance.DoSkillThingsNum);
		}

		/// <summary>
		/// Ting offer, also used for the CanAnYou event. It shows Guo and Ting, then calls CloseAll
		/// on every hand card; openAll in the Guo handler reverses this.
		/// </summary>
		public void UpdateShowTingMy(int DoSkillThingsNum)
		{
			Debug.Log("User.Local.LocalUserSHRoom.GetSelfPlayer().outTingCards=121645==============");
			this.GuoSprite.gameObject.SetActive(true);
			this.ShowThingsByNum(this.TingSprite, DoSkillThingsNum);
			for (int i = 0; i < UpdateCard.instance.MyInCar_Prefab.Count; i++)
			{
				GameObject cardObj = UpdateCard.instance.MyInCar_Prefab[i];
				CardItem cardItem = cardObj.GetComponent<CardItem>();
				cardItem.CloseAll();
			}
		}

		/// <summary>
		/// Dan offer: only the Guo button is shown here, and no Dan button is placed.
		/// </summary>
		public void UpdateShowDanMy(int DoSkillThingsNum)
		{
			Debuger.Log("有蛋杠过来了");
			this.GuoSprite.gameObject.SetActive(true);
		}

		/// <summary>
		/// Peng offer: shows Guo and places Peng at the given slot.
		/// </summary>
		public void UpdateShowPengMy(int DoSkillThingsNum)
		{
			Debuger.Log("有碰过来了");
			this.GuoSprite.gameObject.SetActive(true);
			this.ShowThingsByNum(this.PengSprite, DoSkillThingsNum);
		}

		/// <summary>
		/// Gang offer. GangSprite may still be up, for instance while it plays as the local seat's
		/// effect; in that case ShowLatergang waits until it is hidden before placing the new
		/// offer, so the visible sprite is not moved.
		/// </summary>
		public void UpdateShowGangMy(int DoSkillThingsNum)
		{
			Debuger.Log("有杠过来了");
			this.GuoSprite.gameObject.SetActive(true);
			if (this.GangSprite.gameObject.activeSelf)
			{
				Debuger.Log("杠正在显示中");
				base.StartCoroutine(this.ShowLatergang(DoSkillThingsNum));
			}
			else
			{
				this.ShowThingsByNum(this.GangSprite, DoSkillThingsNum);
			}
		}

		/// <summary>
		/// Lays offers out to the left of Guo at 180 units per slot: slot 0 sits on Guo's position,
		/// and slot 2 sits 360 units to its left. Two offers given the same slot overlap.
		/// </summary>
		public void ShowThingsByNum(Transform transform, int DoSkillThingsNum)
		{
			transform.localPosition = this.GuoSprite.localPosition - new Vector3(180f * (float)DoSkillThingsNum, 0f, 0f);
			transform.gameObject.SetActive(true);
		}

		/// <summary>
		/// Polls every 0.4 s and ends only when something hides GangSprite, such as SendStateToSer,
		/// ClearDothings, ClearPengGang or CloseDoSkill.
		/// </summary>
		public IEnumerator ShowLatergang(int DoSkillThingsNum)
		{
			while (this.GangSprite.gameObject.activeSelf)
			{
				yield return new WaitForSeconds(0.4f);
			}
			this.ShowThingsByNum(this.GangSprite, DoSkillThingsNum);
			yield break;
		}

		/// <summary>
		/// Hu offer: shows Guo and places Hu at the given slot, as the other offers are placed.
		/// </summary>
		public void UpdateShowHuMy(int DoSkillThingsNum)
		{
			Debuger.Log("有胡过来了");
			this.GuoSprite.gameObject.SetActive(true);
			this.ShowThingsByNum(this.HuSprite, DoSkillThingsNum);
		}

		/// <summary>
		/// Chi offer: shows Guo and places Chi at the given slot.
		/// </summary>
		public void UpdateShowChiMy(int DoSkillThingsNum)
		{
			Debuger.Log("有吃过来了");
			this.GuoSprite.gameObject.SetActive(true);
			this.ShowThingsByNum(this.ChiSprite, DoSkillThingsNum);
		}

		/// <summary>
		/// Resets per-hand state, for roomType 0 only: both Ting flags, the drawn cards through
		/// UpdateCard.ClaearAll, and the action and effect sprites. InitData, the match result
		/// sequence and the disband handler call it.
		/// </summary>
		public void ClearAgain()
		{
			if (User.Local.LocalUserSHRoom.roomType != 0)
			{
				return;
			}
			this.IsClickTing = false;
			this.IsRealyTing = false;
			this.updateCard.ClaearAll();
			this.ClearPengGang();
		}

		public void GoReadyPage()
		{
			this.CardNum.text = string.Empty;
			this.RoomNumLabel.text = User.Local.LocalUserSHRoom.id.ToString();
			this.readyPage.gameObject.SetActive(true);
			this.LoadReadyPlayerData();
			// The ready layout puts the room info at scale 1.5 and (-696, -138); the game layout
			// set by Action_RandomSieve and InitSaiziData uses scale 1 at (-799, -87).
			this.RoomInfoBg.localScale = Vector3.one * 1.5f;
			this.RoomInfoBg.localPosition = new Vector3(-696f, -138f, 0f);
			this.NormalGameTran.gameObject.SetActive(false);
			// Unlike ShowWindow, this does not hide the share button in match rooms.
			if (!User.Local.LocalUserSHRoom.isStartGame)
			{
				this.DelSprite.gameObject.SetActive(true);
				this.ShareSprite.gameObject.SetActive(true);
			}
			else
			{
				this.DelSprite.gameObject.SetActive(false);
				this.ShareSprite.gameObject.SetActive(false);
			}
		}

		/// <summary>
		/// Hides the six local buttons and the Hu, Gang, Peng and MoBao effects of the other seats,
		/// plus DuiBao for left and right. The other seats' Ting and Chi sprites are left as they
		/// are.
		/// </summary>
		public void ClearPengGang()
		{
			this.GuoSprite.gameObject.SetActive(false);
			this.PengSprite.gameObject.SetActive(false);
			this.GangSprite.gameObject.SetActive(false);
			this.HuSprite.gameObject.SetActive(false);
			this.TingSprite.gameObject.SetActive(false);
			this.ChiSprite.gameObject.SetActive(false);
			this.LeftHuSprite.gameObject.SetActive(false);
			this.LeftGangSprite.gameObject.SetActive(false);
			this.LeftPengSprite.gameObject.SetActive(false);
			this.LeftMoBaoSprite.gameObject.SetActive(false);
			this.LeftDuiBaoSprite.gameObject.SetActive(false);
			this.RightHuSprite.gameObject.SetActive(false);
			this.RightGangSprite.gameObject.SetActive(false);
			this.RightPengSprite.gameObject.SetActive(false);
			this.RightMoBaoSprite.gameObject.SetActive(false);
			this.RightDuiBaoSprite.gameObject.SetActive(false);
			this.TopHuSprite.gameObject.SetActive(false);
			this.TopGangSprite.gameObject.SetActive(false);
			this.TopPengSprite.gameObject.SetActive(false);
			this.TopMoBaoSprite.gameObject.SetActive(false);
			this.TopMoBaoSprite.gameObject.SetActive(false);
		}

		/// <summary>
		/// The avatars refresh even while the gate is shut; the pools do not.
		/// </summary>
		public void UpdateCardpool()
		{
			this.LoadPlayerData();
			if (!this.IsStartUPdate)
			{
				return;
			}
			int tableIndex = this.Room.GetSelfPlayer().tableIndex;
			// Each seat that has a player gets its pool drawn under its own direction, and
			// directionMyID tells UpdateCard where the viewer sits.
			if (User.Local.LocalUserSHRoom.GetPlayerNan() != null)
			{
				this.updateCard.SetCardPool(User.Local.LocalUserSHRoom.GetPlayerNan(), DireCtionID.Nan, this.directionMyID);
			}
			if (User.Local.LocalUserSHRoom.GetPlayerBei() != null)
			{
				this.updateCard.SetCardPool(User.Local.LocalUserSHRoom.GetPlayerBei(), DireCtionID.Bei, this.directionMyID);
			}
			if (User.Local.LocalUserSHRoom.GetPlayerXi() != null)
			{
				this.updateCard.SetCardPool(User.Local.LocalUserSHRoom.GetPlayerXi(), DireCtionID.Xi, this.directionMyID);
			}
			if (User.Local.LocalUserSHRoom.GetPlayerDong() != null)
			{
				this.updateCard.SetCardPool(User.Local.LocalUserSHRoom.GetPlayerDong(), DireCtionID.Dong, this.directionMyID);
			}
			// Every pool refresh that passes the gate ends with a full garbage collection and an
			// unload of unused assets.
			GC.Collect();
			Resources.UnloadUnusedAssets();
		}

		/// <summary>
		/// The Num argument is not read; the sound and animation depend only on whether the
		/// animation is already running.
		/// </summary>
		public void ShowBuHua(string Num)
		{
			// While the previous animation is still visible, a new event is ignored, so events
			// that overlap play once.
			if (!this.BuHuaAniTransform.gameObject.activeSelf)
			{
				AudioClip clip = BundleManager.LoadAudioClip("补花（女）", ".ogg", "sounds");
				MusicManager.Instance.PlayAudioSource(clip);
				base.StartCoroutine(this.BuHuaAni());
			}
		}

		/// <summary>
		/// Shows the sound and effect for one action. Num is the acting user's id. For the effect
		/// it picks a sprite by the seat's position relative to the local player and by the action
		/// type, stores it in the transform field, and hands it to CloseDoSkill.
		/// </summary>
		public void ShowDoThings(string Num, DoSkillType doSkllType, DoSkillType doSkllType1)
		{
			Player player = User.Local.LocalUserSHRoom.GetPlayerFromID(Num);
			int effectTableIndex = -1;
			// With no matching player the event counts for the whole table, and only PreLiuJu and
			// LiuJu are handled.
			if (player == null)
			{
				Debug.Log("####" + doSkllType + "####");
				if (doSkllType != DoSkillType.PreLiuJu && doSkllType != DoSkillType.LiuJu)
				{
					return;
				}
				this.transform = null;
				Debug.Log("****" + doSkllType + "****");
				switch (doSkllType)
				{
				// PreLiuJu only shows a toast; transform stays null, so no effect runs.
				case DoSkillType.PreLiuJu:
					UIToast.Instance.SetText("最后四张牌!", 3);
					break;
				case DoSkillType.LiuJu:
					// With no acting player, the clip follows the local player's sex value.
					if (this.Room.GetSelfPlayer().sex == 2)
					{
						AudioClip clip = BundleManager.LoadAudioClip("g_huangzhuang", ".ogg", "sounds");
						MusicManager.Instance.PlayAudioSource(clip);
					}
					else
					{
						AudioClip clip = BundleManager.LoadAudioClip("huangzhuang1", ".ogg", "sounds");
						MusicManager.Instance.PlayAudioSource(clip);
					}
					// CloseDoSkill has no frame set for LiuJu, so its sprite stays up for the same
					// 0.62 s and is then hidden.
					this.transform = this.LiuJu;
					break;
				}
			}
			else
			{
				this.transform = null;
				Debuger.Log("收到碰杠胡消息的人是： " + player.tableIndex);
				Debuger.Log("收到碰杠胡消息的事件是： " + doSkllType);
				Debuger.Log("收到碰杠胡消息的事件是： " + doSkllType1);
				// sex 2 picks the g_-prefixed and 女- clips, and any other value picks the
				// unprefixed and 男- clips. Within each set, IsFangyan picks the clip whose name
				// ends in 1.
				if (player.sex == 2)
				{
					switch (doSkllType)
					{
					case DoSkillType.GangK:
						if (UIBaseWindow.IsFangyan)
						{
							AudioClip clip = BundleManager.LoadAudioClip("g_gang1", ".ogg", "sounds");
							MusicManager.Instance.PlayAudioSource(clip);
						}
						else
						{
							AudioClip clip = BundleManager.LoadAudioClip("g_minggang", ".ogg", "sounds");
							MusicManager.Instance.PlayAudioSource(clip);
						}
						break;
					case DoSkillType.AnGangK:
						if (UIBaseWindow.IsFangyan)
						{
							AudioClip clip = BundleManager.LoadAudioClip("g_gang1", ".ogg", "sounds");
							MusicManager.Instance.PlayAudioSource(clip);
						}
						else
						{
							AudioClip clip = BundleManager.LoadAudioClip("g_angang", ".ogg", "sounds");
							MusicManager.Instance.PlayAudioSource(clip);
						}
						break;
					case DoSkillType.HuK:
						// A Hu from any seat starts the Hu effect. A ZiMo second type also queues
						// the tile announcement, 2.03 s later on this clip set and 0.93 s later on
						// the other.
						base.StartCoroutine(this.ShowHuTexiao(0));
						if (doSkllType1 == DoSkillType.ZiMo)
						{
							if (UIBaseWindow.IsFangyan)
							{
								AudioClip clip = BundleManager.LoadAudioClip("g_hu_zimo1", ".ogg", "sounds");
								MusicManager.Instance.PlayAudioSource(clip);
							}
							else
							{
								AudioClip clip = BundleManager.LoadAudioClip("g_hu_zimo", ".ogg", "sounds");
								MusicManager.Instance.PlayAudioSource(clip);
							}
							base.StartCoroutine(this.PlayZimoCard(player.sex, 2.03f));
						}
						else
						{
							AudioClip clip = BundleManager.LoadAudioClip("g_dianpao", ".ogg", "sounds");
							MusicManager.Instance.PlayAudioSource(clip);
						}
						break;
					case DoSkillType.PengK:
						if (UIBaseWindow.IsFangyan)
						{
							AudioClip clip = BundleManager.LoadAudioClip("g_peng1", ".ogg", "sounds");
							MusicManager.Instance.PlayAudioSource(clip);
						}
						else
						{
							AudioClip clip = BundleManager.LoadAudioClip("g_peng", ".ogg", "sounds");
							MusicManager.Instance.PlayAudioSource(clip);
						}
						break;
					case DoSkillType.Chi:
						if (UIBaseWindow.IsFangyan)
						{
							AudioClip clip = BundleManager.LoadAudioClip("g_chi1", ".ogg", "sounds");
							MusicManager.Instance.PlayAudioSource(clip);
						}
						else
						{
							AudioClip clip = BundleManager.LoadAudioClip("g_chi", ".ogg", "sounds");
							MusicManager.Instance.PlayAudioSource(clip);
						}
						break;
					case DoSkillType.Dan:
						if (UIBaseWindow.IsFangyan)
						{
							AudioClip clip = BundleManager.LoadAudioClip("g_gang1", ".ogg", "sounds");
							MusicManager.Instance.PlayAudioSource(clip);
						}
						else
						{
							AudioClip clip = BundleManager.LoadAudioClip("g_gang", ".ogg", "sounds");
							MusicManager.Instance.PlayAudioSource(clip);
						}
						break;
					case DoSkillType.Ting:
						if (UIBaseWindow.IsFangyan)
						{
							AudioClip clip = BundleManager.LoadAudioClip("g_ting1", ".ogg", "sounds");
							MusicManager.Instance.PlayAudioSource(clip);
						}
						else
						{
							AudioClip clip = BundleManager.LoadAudioClip("g_ting", ".ogg", "sounds");
							MusicManager.Instance.PlayAudioSource(clip);
						}
						break;
					case DoSkillType.MoBao:
					{
						AudioClip clip = BundleManager.LoadAudioClip("女-摸宝", ".ogg", "sounds");
						MusicManager.Instance.PlayAudioSource(clip);
						break;
					}
					case DoSkillType.DuiBao:
					{
						AudioClip clip = BundleManager.LoadAudioClip("女-对宝", ".ogg", "sounds");
						MusicManager.Instance.PlayAudioSource(clip);
						break;
					}
					}
				}
				else
				{
					switch (doSkllType)
					{
					case DoSkillType.GangK:
						if (UIBaseWindow.IsFangyan)
						{
							AudioClip clip = BundleManager.LoadAudioClip("gang1", ".ogg", "sounds");
							MusicManager.Instance.PlayAudioSource(clip);
						}
						else
						{
							AudioClip clip = BundleManager.LoadAudioClip("minggang", ".ogg", "sounds");
							MusicManager.Instance.PlayAudioSource(clip);
						}
						break;
					case DoSkillType.AnGangK:
						if (UIBaseWindow.IsFangyan)
						{
							AudioClip clip = BundleManager.LoadAudioClip("gang1", ".ogg", "sounds");
							MusicManager.Instance.PlayAudioSource(clip);
						}
						else
						{
							AudioClip clip = BundleManager.LoadAudioClip("angang", ".ogg", "sounds");
							MusicManager.Instance.PlayAudioSource(clip);
						}
						break;
					case DoSkillType.HuK:
						base.StartCoroutine(this.ShowHuTexiao(0));
						if (doSkllType1 == DoSkillType.ZiMo)
						{
							if (UIBaseWindow.IsFangyan)
							{
								AudioClip clip = BundleManager.LoadAudioClip("hu_zimo1", ".ogg", "sounds");
								MusicManager.Instance.PlayAudioSource(clip);
							}
							else
							{
								AudioClip clip = BundleManager.LoadAudioClip("hu_zimo", ".ogg", "sounds");
								MusicManager.Instance.PlayAudioSource(clip);
							}
							base.StartCoroutine(this.PlayZimoCard(player.sex, 0.93f));
						}
						else
						{
							AudioClip clip = BundleManager.LoadAudioClip("dianpao", ".ogg", "sounds");
							MusicManager.Instance.PlayAudioSource(clip);
						}
						break;
					case DoSkillType.PengK:
						if (UIBaseWindow.IsFangyan)
						{
							AudioClip clip = BundleManager.LoadAudioClip("peng1", ".ogg", "sounds");
							MusicManager.Instance.PlayAudioSource(clip);
						}
						else
						{
							AudioClip clip = BundleManager.LoadAudioClip("peng", ".ogg", "sounds");
							MusicManager.Instance.PlayAudioSource(clip);
						}
						break;
					// In this clip set Chi and Dan ignore IsFangyan.
					case DoSkillType.Chi:
					{
						AudioClip clip = BundleManager.LoadAudioClip("chi", ".ogg", "sounds");
						MusicManager.Instance.PlayAudioSource(clip);
						break;
					}
					case DoSkillType.Dan:
					{
						AudioClip clip = BundleManager.LoadAudioClip("gang", ".ogg", "sounds");
						MusicManager.Instance.PlayAudioSource(clip);
						break;
					}
					case DoSkillType.Ting:
						if (UIBaseWindow.IsFangyan)
						{
							AudioClip clip = BundleManager.LoadAudioClip("ting1", ".ogg", "sounds");
							MusicManager.Instance.PlayAudioSource(clip);
						}
						else
						{
							AudioClip clip = BundleManager.LoadAudioClip("ting", ".ogg", "sounds");
							MusicManager.Instance.PlayAudioSource(clip);
						}
						break;
					case DoSkillType.MoBao:
					{
						AudioClip clip = BundleManager.LoadAudioClip("男-摸宝", ".ogg", "sounds");
						MusicManager.Instance.PlayAudioSource(clip);
						break;
					}
					case DoSkillType.DuiBao:
					{
						AudioClip clip = BundleManager.LoadAudioClip("男-对宝", ".ogg", "sounds");
						MusicManager.Instance.PlayAudioSource(clip);
						break;
					}
					}
				}
				// effectTableIndex stays -1 except for the local seat. Only then does CloseDoSkill restore the
				// button art. The local effect is always placed at (0, -190).
				if (player.tableIndex == DIR_LTBR.Bottom1)
				{
					effectTableIndex = 0;
					// For the local seat, MoBao, DuiBao and Dan map to no sprite, so only their
					// sound plays.
					switch (doSkllType)
					{
					case DoSkillType.GangK:
						this.transform = this.GangSprite;
						break;
					case DoSkillType.AnGangK:
						this.transform = this.GangSprite;
						break;
					case DoSkillType.HuK:
						this.transform = this.HuSprite;
						break;
					case DoSkillType.PengK:
						this.transform = this.PengSprite;
						break;
					case DoSkillType.Chi:
						this.transform = this.ChiSprite;
						break;
					case DoSkillType.Ting:
						this.transform = this.TingSprite;
						// Ting also marks the acting avatar, and the avatar follows the seat:
						// user0 bottom, user1 right, user2 top, user3 left.
						this.user0Sprite.UpdateUserTing(player);
						break;
					}
					if (this.transform != null)
					{
						this.transform.localPosition = new Vector3(0f, -190f, 0f);
					}
				}
				else if (player.tableIndex == DIR_LTBR.Right1)
				{
					// Right, left and top seats also cover MoBao, DuiBao and Dan, and Dan reuses
					// the seat's Gang sprite.
					switch (doSkllType)
					{
					case DoSkillType.GangK:
						this.transform = this.RightGangSprite;
						break;
					case DoSkillType.AnGangK:
						this.transform = this.RightGangSprite;
						break;
					case DoSkillType.HuK:
						this.transform = this.RightHuSprite;
						break;
					case DoSkillType.PengK:
						this.transform = this.RightPengSprite;
						break;
					case DoSkillType.Chi:
						this.transform = this.RightChiSprite;
						break;
					case DoSkillType.Ting:
						this.transform = this.RightTingSprite;
						this.user1Sprite.UpdateUserTing(player);
						break;
					case DoSkillType.MoBao:
						this.transform = this.RightMoBaoSprite;
						break;
					case DoSkillType.DuiBao:
						this.transform = this.RightDuiBaoSprite;
						break;
					case DoSkillType.Dan:
						this.transform = this.RightGangSprite;
						break;
					}
				}
				else if (player.tableIndex == DIR_LTBR.Left1)
				{
					switch (doSkllType)
					{
					case DoSkillType.GangK:
						this.transform = this.LeftGangSprite;
						break;
					case DoSkillType.AnGangK:
						this.transform = this.LeftGangSprite;
						break;
					case DoSkillType.HuK:
						this.transform = this.LeftHuSprite;
						break;
					case DoSkillType.PengK:
						this.transform = this.LeftPengSprite;
						break;
					case DoSkillType.Chi:
						this.transform = this.LeftChiSprite;
						break;
					case DoSkillType.Ting:
						this.transform = this.LeftTingSprite;
						this.user3Sprite.UpdateUserTing(player);
						break;
					case DoSkillType.MoBao:
						this.transform = this.LeftMoBaoSprite;
						break;
					case DoSkillType.DuiBao:
						this.transform = this.LeftDuiBaoSprite;
						break;
					case DoSkillType.Dan:
						this.transform = this.LeftGangSprite;
						break;
					}
				}
				else if (player.tableIndex == DIR_LTBR.Top1)
				{
					switch (doSkllType)
					{
					case DoSkillType.GangK:
						this.transform = this.TopGangSprite;
						break;
					case DoSkillType.AnGangK:
						this.transform = this.TopGangSprite;
						break;
					case DoSkillType.HuK:
						this.transform = this.TopHuSprite;
						break;
					case DoSkillType.PengK:
						this.transform = this.TopPengSprite;
						break;
					case DoSkillType.Ting:
						this.transform = this.TopTingSprite;
						this.user2Sprite.UpdateUserTing(player);
						break;
					case DoSkillType.Chi:
						this.transform = this.TopChiSprite;
						break;
					case DoSkillType.MoBao:
						this.transform = this.TopMoBaoSprite;
						break;
					case DoSkillType.DuiBao:
						this.transform = this.TopDuiBaoSprite;
						break;
					case DoSkillType.Dan:
						this.transform = this.TopGangSprite;
						break;
					}
				}
			}
			// Depth 500 draws the effect above the table; nothing in this class restores the old
			// depth.
			if (this.transform != null)
			{
				UISprite effectSprite = this.transform.GetComponent<UISprite>();
				if (effectSprite != null)
				{
					effectSprite.depth = 500;
				}
				this.transform.gameObject.SetActive(true);
				// Flams true selects the framed animation, and an effectTableIndex of 0 asks
				// CloseDoSkill to put the button art back.
				base.StartCoroutine(this.CloseDoSkill(this.transform, doSkllType, true, effectTableIndex));
			}
		}

		/// <summary>
		/// Plays an action effect, then hides it and returns its scale to 1. Only the local seat's
		/// sprites, marked by TableIndex 0, get their button art back.
		/// </summary>
		private IEnumerator CloseDoSkill(Transform transform, DoSkillType doSkillType, bool Flams = false, int TableIndex = -1)
		{
			int FrameIndex = 0;
			int FrameType = 30;
			float FrameTimes = 0.02f;
			UISprite skillSprite = transform.GetComponent<UISprite>();
			// Hu effects play at 1.5 scale.
			if (doSkillType == DoSkillType.HuK)
			{
				transform.localScale = Vector3.one * 1.5f;
			}
			// "NONE" stays for types that have no frames, such as MoBao, DuiBao and LiuJu. The
			// loop then leaves the sprite as it is but keeps the same timing.
			string Frames = "NONE";
			if (Flams)
			{
				switch (doSkillType)
				{
				case DoSkillType.GangK:
					Frames = "gang00";
					break;
				case DoSkillType.AnGangK:
					Frames = "gang00";
					break;
				case DoSkillType.PengK:
					Frames = "peng00";
					break;
				case DoSkillType.Chi:
					Frames = "chi00";
					break;
				case DoSkillType.Ting:
					Frames = "ting00";
					break;
				case DoSkillType.HuK:
					Frames = "hu00";
					break;
				case DoSkillType.Dan:
					Frames = "gang00";
					break;
				}
				// FrameIndex runs from 0 to 31, and the name uses FrameIndex % 30 + 1. Frames 01
				// to 30 play, then 01 and 02 again, and the 31 waits of 0.02 s give about 0.62 s.
				for (;;)
				{
					if (!Frames.Equals("NONE"))
					{
						// Pads the number to two digits: "gang00" with 5 becomes "gang0005", and
						// with 12 becomes "gang0012".
						if (FrameIndex % FrameType + 1 < 10)
						{
							skillSprite.spriteName = Frames + "0" + (FrameIndex % FrameType + 1);
						}
						else
						{
							skillSprite.spriteName = Frames + (FrameIndex % FrameType + 1);
						}
					}
					if (FrameIndex > 30)
					{
						break;
					}
					FrameIndex++;
					yield return new WaitForSeconds(FrameTimes);
				}
				// Only the local seat's sprites double as offer buttons, so only they get their
				// idle art back.
				if (TableIndex == 0)
				{
					switch (doSkillType)
					{
					case DoSkillType.GangK:
						skillSprite.spriteName = "game_op_gang1";
						break;
					case DoSkillType.AnGangK:
						skillSprite.spriteName = "game_op_gang1";
						break;
					case DoSkillType.PengK:
						skillSprite.spriteName = "game_op_peng1";
						break;
					case DoSkillType.Chi:
						skillSprite.spriteName = "game_op_chi1";
						break;
					case DoSkillType.Ting:
						skillSprite.spriteName = "game_op_ting2";
						break;
					case DoSkillType.HuK:
						skillSprite.spriteName = "game_op_hu1";
						break;
					case DoSkillType.Dan:
						skillSprite.spriteName = "game_op_gang1";
						break;
					}
				}
				transform.localScale = Vector3.one;
				transform.gameObject.SetActive(false);
			}
			else
			{
				// Without Flams the effect simply stays for 1 s.
				yield return new WaitForSeconds(1f);
				if (TableIndex == 0)
				{
					switch (doSkillType)
					{
					case DoSkillType.GangK:
						skillSprite.spriteName = "game_op_gang1";
						break;
					case DoSkillType.AnGangK:
						skillSprite.spriteName = "game_op_gang1";
						break;
					case DoSkillType.PengK:
						skillSprite.spriteName = "game_op_peng1";
						break;
					case DoSkillType.Chi:
						skillSprite.spriteName = "game_op_chi1";
						break;
					case DoSkillType.Ting:
						skillSprite.spriteName = "game_op_ting2";
						break;
					case DoSkillType.Hu:
						skillSprite.spriteName = "game_op_hu1";
						break;
					case DoSkillType.Dan:
						skillSprite.spriteName = "game_op_gang1";
						break;
					}
				}
				transform.localScale = Vector3.one;
				transform.gameObject.SetActive(false);
			}
			yield break;
		}

		/// <summary>
		/// Steps through 19 frames, numbered 00 to 18 after the name prefix, with 18 waits of 0.015
		/// s (about 0.27 s). It then hides the sprite, which ShowBuHua treats as the end of the
		/// busy state.
		/// </summary>
		private IEnumerator BuHuaAni()
		{
			int FrameIndex = 0;
			int FrameType = 18;
			float FrameTimes = 0.015f;
			this.BuHuaAniTransform.gameObject.SetActive(true);
			UISprite buHuaSprite = this.BuHuaAniTransform.GetComponent<UISprite>();
			for (;;)
			{
				if (FrameIndex < 10)
				{
					buHuaSprite.spriteName = "补花动画0" + FrameIndex;
				}
				else
				{
					buHuaSprite.spriteName = "补花动画" + FrameIndex;
				}
				if (FrameIndex >= FrameType)
				{
					break;
				}
				FrameIndex++;
				yield return new WaitForSeconds(FrameTimes);
			}
			this.BuHuaAniTransform.gameObject.SetActive(false);
			yield break;
		}

		/// <summary>
		/// Invoked each second by ShowWhosTurn. With Times 10 the label reads 10 after 1 s, the
		/// alarm plays when it reads 3, and at 0 the timeout clip plays and the label shows 0.
		/// </summary>
		public void TimeCountDown()
		{
			if (this.timeLabel != null)
			{
				// CancelInvoke stops every Invoke on this component, not only this countdown;
				// values below 0 show 0 without the clip.
				if (this.Times <= 0)
				{
					if (this.Times == 0)
					{
						AudioClip clip = BundleManager.LoadAudioClip("time_run", ".ogg", "sounds");
						MusicManager.Instance.PlayAudioSource(clip);
					}
					this.timeLabel.text = string.Empty + 0;
					base.CancelInvoke();
				}
				else
				{
					this.timeLabel.text = string.Empty + this.Times;
					if (this.Times == 3)
					{
						AudioClip clip = BundleManager.LoadAudioClip("警报2", ".ogg", "sounds");
						MusicManager.Instance.PlayAudioSource(clip);
					}
				}
			}
			// The decrement runs even without a label; in that case the repeat is not cancelled
			// here.
			this.Times--;
		}

		public void ShowWhosTurn()
		{
			if (User.Local.LocalUserSHRoom.roomType != 0)
			{
				return;
			}
			// Cancelling first makes a new turn replace the running countdown instead of adding a
			// second one.
			base.CancelInvoke();
			if (this.Room.isMatchRoom)
			{
				this.Times = 18;
			}
			else
			{
				this.Times = 10;
			}
			base.InvokeRepeating("TimeCountDown", 1f, 1f);
			int curwhosTurn = this.Room.curwhosTurn;
			Debuger.Log("更新该谁出牌：" + curwhosTurn);
			this.TurnXiSprite.gameObject.SetActive(false);
			this.TurnDongSprite.gameObject.SetActive(false);
			this.TurnBeiSprite.gameObject.SetActive(false);
			this.TurnNanSprite.gameObject.SetActive(false);
			// Seat indices map to markers as 0 Nan, 1 Xi, 2 Bei and 3 Dong; any other value shows
			// no marker and leaves GameObj unchanged.
			if (curwhosTurn == 0)
			{
				this.TurnNanSprite.gameObject.SetActive(true);
				this.GameObj = this.TurnNanSprite.gameObject;
			}
			else if (curwhosTurn == 1)
			{
				this.TurnXiSprite.gameObject.SetActive(true);
				this.GameObj = this.TurnXiSprite.gameObject;
			}
			else if (curwhosTurn == 2)
			{
				this.TurnBeiSprite.gameObject.SetActive(true);
				this.GameObj = this.TurnBeiSprite.gameObject;
			}
			else if (curwhosTurn == 3)
			{
				this.TurnDongSprite.gameObject.SetActive(true);
				this.GameObj = this.TurnDongSprite.gameObject;
			}
			// On the local turn, cards whose Bgting mark is visible stay locked and the others
			// become draggable; on other turns every hand card is locked.
			if (curwhosTurn == this.Room.GetSelfPlayer().tableIndex)
			{
				AudioClip clip = BundleManager.LoadAudioClip("naozhong", ".ogg", "sounds");
				MusicManager.Instance.PlayAudioSource(clip);
				if (UpdateCard.instance.MyInCar_Prefab != null)
				{
					for (int i = 0; i < UpdateCard.instance.MyInCar_Prefab.Count; i++)
					{
						GameObject cardObj = UpdateCard.instance.MyInCar_Prefab[i];
						CardItem cardItem = cardObj.GetComponent<CardItem>();
						if (cardItem != null && cardItem.Bgting != null)
						{
							if (cardItem.Bgting.gameObject.activeSelf)
							{
								cardItem.SetDrog(false);
							}
							else
							{
								cardItem.SetDrog(true);
							}
						}
					}
				}
			}
			else if (UpdateCard.instance.MyInCar_Prefab != null)
			{
				for (int j = 0; j < UpdateCard.instance.MyInCar_Prefab.Count; j++)
				{
					GameObject cardObj = UpdateCard.instance.MyInCar_Prefab[j];
					CardItem cardItem = cardObj.GetComponent<CardItem>();
					cardItem.SetDrog(false);
				}
			}
			// Match rooms close any open offer buttons at each turn change.
			if (this.Room.isMatchRoom)
			{
				this.ClearDothings();
			}
			// See IsStop: only the first call starts the blink loop.
			base.StartCoroutine(this.DirectionShanshuo());
		}

		/// <summary>
		/// Endless blink every 0.5 s: each tick sets GameObj to IsShow and flips IsShow. The loop
		/// reads GameObj on every tick, so the marker that ShowWhosTurn picks next blinks without a
		/// new loop. The previous marker keeps its last state until ShowWhosTurn hides all four.
		/// </summary>
		public IEnumerator DirectionShanshuo()
		{
			if (this.IsStop)
			{
				yield return new WaitForSeconds(0.5f);
			}
			else
			{
				this.IsStop = true;
				for (;;)
				{
					this.GameObj.SetActive(this.IsShow);
					this.IsShow = !this.IsShow;
					yield return new WaitForSeconds(0.5f);
				}
			}
			yield break;
		}

		/// <summary>
		/// Deal and draw refresh: pools, the count of tiles left (Room.tableSize followed by 张),
		/// and the turn marker with its countdown. All of it is skipped while the gate is shut.
		/// </summary>
		public void UpdateALlWall()
		{
			if (!this.IsStartUPdate)
			{
				return;
			}
			this.UpdateCardpool();
			this.CardNum.text = string.Empty + this.Room.tableSize + "张";
			this.ShowWhosTurn();
		}

		public void Action_S2C_RoomInfo_My()
		{
			Debuger.LogError("麻将游戏 刷新用户 Action_S2C_RoomInfo+房间有人来了");
			// In match rooms, a room id that differs from the shown label triggers a full InitData
			// before the ready avatars refresh.
			if (this.Room.isMatchRoom && !this.RoomNumLabel.text.Equals(this.Room.id.ToString()))
			{
				this.InitData();
			}
			this.LoadReadyPlayerData();
		}

		/// <summary>
		/// Switches to the game layout and shows the JiaPao choice panel.
		/// </summary>
		public void Action_MyMSG_S2C_ShowJiaBei()
		{
			this.ReadyPageTran.gameObject.SetActive(false);
			this.NormalGameTran.gameObject.SetActive(true);
			this.LoadPlayerData();
			if (this.JiaPao != null)
			{
				this.JiaPao.SetActive(true);
			}
		}

		/// <summary>
		/// For each seat, scans PlayerBeiList for the seat's userId and shows its jiaBei on the
		/// in-game avatar. If a uid appears twice, the last entry wins. Empty opponent seats are
		/// skipped.
		/// </summary>
		private void Action_MSG_S2C_JiaBei()
		{
			if (this.Room.PlayerBeiList == null)
			{
				return;
			}
			Debuger.Log("Action_MSG_S2C_JiaBei---+对每个人头上加倍倍数进行显示");
			int tableIndex = this.Room.GetSelfPlayer().tableIndex;
			Player player = this.Room.GetSelfPlayer();
			for (int i = 0; i < this.Room.PlayerBeiList.Count; i++)
			{
				if (player.userId.Equals(this.Room.PlayerBeiList[i].uid))
				{
					this.user0Sprite.SetPlayerJiaPaoNum(this.Room.PlayerBeiList[i].jiaBei);
				}
			}
			// Seat offsets +1, +2 and +3 modulo 4 give the right, top and left players, as in
			// LoadPlayerData.
			player = this.Room.GetPlayerFromTableIndex((tableIndex + 1) % 4);
			if (player != null)
			{
				for (int j = 0; j < this.Room.PlayerBeiList.Count; j++)
				{
					if (player.userId.Equals(this.Room.PlayerBeiList[j].uid))
					{
						this.user1Sprite.SetPlayerJiaPaoNum(this.Room.PlayerBeiList[j].jiaBei);
					}
				}
			}
			player = this.Room.GetPlayerFromTableIndex((tableIndex + 2) % 4);
			if (player != null)
			{
				for (int k = 0; k < this.Room.PlayerBeiList.Count; k++)
				{
					if (player.userId.Equals(this.Room.PlayerBeiList[k].uid))
					{
						this.user2Sprite.SetPlayerJiaPaoNum(this.Room.PlayerBeiList[k].jiaBei);
					}
				}
			}
			player = this.Room.GetPlayerFromTableIndex((tableIndex + 3) % 4);
			if (player != null)
			{
				for (int l = 0; l < this.Room.PlayerBeiList.Count; l++)
				{
					if (player.userId.Equals(this.Room.PlayerBeiList[l].uid))
					{
						this.user3Sprite.SetPlayerJiaPaoNum(this.Room.PlayerBeiList[l].jiaBei);
					}
				}
			}
		}

		public void Action_RandomSieve(int Seed1, int Seed2, int FirstGetCardIndex)
		{
			// The gate closes only for a roll that arrives while the ready page is up; a roll on
			// the game layout leaves IsStartUPdate as it is.
			if (this.ReadyPageTran.gameObject.activeSelf)
			{
				this.IsStartUPdate = false;
				this.ReadyPageTran.gameObject.SetActive(false);
				this.NormalGameTran.gameObject.SetActive(true);
				this.RoomInfoBg.localScale = Vector3.one;
				this.RoomInfoBg.localPosition = new Vector3(-799f, -87f, 0f);
				this.LoadPlayerData();
			}
			Debuger.Log("Action_RandomSieve+有甩子消息了");
			this.AniSprite.gameObject.SetActive(true);
			this.IsStartAniShuai = true;
			if (this.JiaPao != null)
			{
				this.JiaPao.SetActive(false);
			}
			this.SeedNum1 = Seed1;
			this.SeedNum2 = Seed2;
			this.FirstGetCardIndex = FirstGetCardIndex;
			// This hand label shows playNum without a total and replaces the form that
			// FirstHandInfo writes.
			this.JuNum.text = "第" + User.Local.LocalUserSHRoom.playNum + "局";
			// ShuaiziAni ends in ShuaiziAniStop, which opens the gate and draws the pools, wall
			// and hand.
			base.StartCoroutine(this.ShuaiziAni());
		}

		/// <summary>
		/// Restores the game layout without animation, as on reconnect. Seed1 and Seed2 are not
		/// stored here.
		/// </summary>
		public void InitSaiziData(int Seed1, int Seed2, int FirstGetCardIndex)
		{
			this.ReadyPageTran.gameObject.SetActive(false);
			this.NormalGameTran.gameObject.SetActive(true);
			this.RoomInfoBg.localScale = Vector3.one;
			this.RoomInfoBg.localPosition = new Vector3(-799f, -87f, 0f);
			this.LoadPlayerData();
			this.LoadReadyPlayerData();
			this.FirstGetCardIndex = FirstGetCardIndex;
		}

		/// <summary>
		/// Fills the in-game avatars by seat offset. With a local tableIndex of 3, right is (3+1)%4
		/// = 0, top is 1 and left is 2. An empty seat passes null to setPlayerData.
		/// </summary>
		public void LoadPlayerData()
		{
			Player selfPlayer = User.Local.LocalUserSHRoom.GetSelfPlayer();
			this.user0Sprite.setPlayerData(selfPlayer, false);
			Player rightPlayer = User.Local.LocalUserSHRoom.GetPlayerFromTableIndex((User.Local.LocalUserSHRoom.GetSelfPlayer().tableIndex + 1) % 4);
			this.user1Sprite.setPlayerData(rightPlayer, false);
			Player topPlayer = User.Local.LocalUserSHRoom.GetPlayerFromTableIndex((User.Local.LocalUserSHRoom.GetSelfPlayer().tableIndex + 2) % 4);
			this.user2Sprite.setPlayerData(topPlayer, false);
			Player leftPlayer = User.Local.LocalUserSHRoom.GetPlayerFromTableIndex((User.Local.LocalUserSHRoom.GetSelfPlayer().tableIndex + 3) % 4);
			this.user3Sprite.setPlayerData(leftPlayer, false);
			// The id fields of empty seats are not cleared, so they keep earlier values.
			this.BottomPlayerId = selfPlayer.userId;
			if (rightPlayer != null)
			{
				this.RightPlayerId = rightPlayer.userId;
			}
			if (topPlayer != null)
			{
				this.TopPlayerId = topPlayer.userId;
			}
			if (leftPlayer != null)
			{
				this.LeftPlayerId = leftPlayer.userId;
			}
		}

		/// <summary>
		/// Same seat mapping as LoadPlayerData, applied to the ready page avatars.
		/// </summary>
		public void LoadReadyPlayerData()
		{
			Player selfPlayer = User.Local.LocalUserSHRoom.GetSelfPlayer();
			this.IconSprite.setPlayerData(selfPlayer, false);
			Player rightPlayer = User.Local.LocalUserSHRoom.GetPlayerFromTableIndex((User.Local.LocalUserSHRoom.GetSelfPlayer().tableIndex + 1) % 4);
			this.IconSprite1.setPlayerData(rightPlayer, false);
			Player topPlayer = User.Local.LocalUserSHRoom.GetPlayerFromTableIndex((User.Local.LocalUserSHRoom.GetSelfPlayer().tableIndex + 2) % 4);
			this.IconSprite2.setPlayerData(topPlayer, false);
			Player leftPlayer = User.Local.LocalUserSHRoom.GetPlayerFromTableIndex((User.Local.LocalUserSHRoom.GetSelfPlayer().tableIndex + 3) % 4);
			this.IconSprite3.setPlayerData(leftPlayer, false);
		}

		/// <summary>
		/// Roll, then deal. The two faces show for 0.1 s between the roll frames and the deal
		/// tweens, and the sequence ends in ShuaiziAniStop.
		/// </summary>
		public IEnumerator ShuaiziAni()
		{
			AudioClip diceSound = BundleManager.LoadAudioClip("dice", ".ogg", "sounds");
			MusicManager.Instance.PlayAudioSource(diceSound);
			int FrameIndex = 0;
			for (;;)
			{
				FrameIndex++;
				// Frames 1 to 26, 0.05 s apart (about 1.3 s). FrameIndex / 5 % 10 picks
				// shaizi_anmi0 for frames 1 to 4, 1 for frames 5 to 9, and so on up to 5 for
				// frames 25 and 26.
				this.AniSprite.spriteName = "shaizi_anmi" + FrameIndex / 5 % 10;
				yield return new WaitForSeconds(0.05f);
				if ((float)FrameIndex > 25f)
				{
					break;
				}
			}
			this.IsStartAniShuai = false;
			this.AniSprite.gameObject.SetActive(false);
			this.OneSprite.gameObject.SetActive(true);
			this.TowSprite.gameObject.SetActive(true);
			this.OneSprite.spriteName = "shaizi" + this.SeedNum1;
			this.TowSprite.spriteName = "shaizi" + this.SeedNum2;
			yield return new WaitForSeconds(0.1f);
			FaPaiAni faPaiAni = null;
			int i;
			// Deals in seat order bottom, right, top, left for each index, 0.2 s per tween, so
			// four entries give 16 tweens over 3.2 s. The right, top and left lists need at least
			// as many entries as BottomaniPrefab.
			for (i = 0; i < this.updateCard.BottomaniPrefab.Count; i++)
			{
				faPaiAni = this.updateCard.BottomaniPrefab[i].GetComponent<FaPaiAni>();
				faPaiAni.gameObject.SetActive(true);
				base.StartCoroutine(faPaiAni.StartTweenPositionAni(0, i));
				yield return new WaitForSeconds(0.2f);
				faPaiAni = this.updateCard.RightaniPrefab[i].GetComponent<FaPaiAni>();
				faPaiAni.gameObject.SetActive(true);
				base.StartCoroutine(faPaiAni.StartTweenPositionAni(1, i));
				yield return new WaitForSeconds(0.2f);
				faPaiAni = this.updateCard.TopaniPrefab[i].GetComponent<FaPaiAni>();
				faPaiAni.gameObject.SetActive(true);
				base.StartCoroutine(faPaiAni.StartTweenPositionAni(2, i));
				yield return new WaitForSeconds(0.2f);
				faPaiAni = this.updateCard.LeftaniPrefab[i].GetComponent<FaPaiAni>();
				faPaiAni.gameObject.SetActive(true);
				base.StartCoroutine(faPaiAni.StartTweenPositionAni(3, i));
				yield return new WaitForSeconds(0.2f);
			}
			this.ShuaiziAniStop();
			yield break;
		}

		/// <summary>
		/// Waits Time seconds, then announces MessageManager.Instance.ZiMomCard as it is when the
		/// wait ends.
		/// </summary>
		public IEnumerator PlayZimoCard(int Sex, float Time)
		{
			Debug.Log(1111111);
			yield return new WaitForSeconds(Time);
			MessageManager.Instance.PlayAudioCard(Sex, MessageManager.Instance.ZiMomCard, UIBaseWindow.IsFangyan);
			yield break;
		}

		/// <summary>
		/// Type 0 picks the 闪电 frames and any other type the 黄色闪电 frames.
		/// </summary>
		public IEnumerator ShowHuTexiao(int TexiaoType)
		{
			string ShandianYan = null;
			if (TexiaoType == 0)
			{
				ShandianYan = "闪电";
			}
			else
			{
				ShandianYan = "黄色闪电";
			}
			int FramesId = 0;
			if (this.GameObejctTe != null)
			{
				this.GameObejctTe.gameObject.SetActive(true);
			}
			for (;;)
			{
				// Frames 0 to 9 cycle the suffixes 0 to 4 twice, then the last sprite holds for
				// five more ticks: 15 ticks of 0.1 s, or 1.5 s in all.
				if (FramesId < 10)
				{
					this.ShanDianSprite.spriteName = ShandianYan + FramesId % 5;
				}
				yield return new WaitForSeconds(0.1f);
				FramesId++;
				if (FramesId >= 15)
				{
					break;
				}
			}
			this.GameObejctTe.gameObject.SetActive(false);
			yield break;
		}

		/// <summary>
		/// Hides the dice and deal prefabs, opens the gate, then redraws the pools, wall, turn
		/// timer and hand.
		/// </summary>
		public void ShuaiziAniStop()
		{
			this.OneSprite.gameObject.SetActive(false);
			this.TowSprite.gameObject.SetActive(false);
			// The gate must open before the calls below, because each of them returns early while
			// it is false.
			this.IsStartUPdate = true;
			for (int i = 0; i < this.updateCard.BottomaniPrefab.Count; i++)
			{
				this.updateCard.BottomaniPrefab[i].SetActive(false);
				this.updateCard.RightaniPrefab[i].SetActive(false);
				this.updateCard.TopaniPrefab[i].SetActive(false);
				this.updateCard.LeftaniPrefab[i].SetActive(false);
			}
			this.UpdateCardpool();
			this.UpdateALlWall();
			this.UpdateHandInfo();
		}

		/// <summary>
		/// Hiding and then showing reopens the prompt with the new ids. roomType 0 uses
		/// UIJiesantishi, and other room types use the zjh window; lastsend is not read.
		/// </summary>
		public void MSG_S2C_RoomDisbandRequest(string firstid, string leaveid, int lastsend = 600)
		{
			Debuger.Log("收到有玩家解散房间 firstid==== " + firstid + "    leaveid===== " + leaveid);
			if (User.Local.LocalUserSHRoom.roomType == 0)
			{
				UIManager.GetInstance().HideWindow(WindowID.WindowID_UIJiesantishi, null);
				UIJiesantishi uijiesantishi = UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIJiesantishi, null) as UIJiesantishi;
				if (uijiesantishi != null)
				{
					uijiesantishi.SetUILabel(firstid, leaveid);
				}
			}
			else
			{
				UIManager.GetInstance().HideWindow(WindowID.WindowID_UIJiesantishizjh, null);
				UIJiesantishizjh uijiesantishizjh = UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIJiesantishizjh, null) as UIJiesantishizjh;
				if (uijiesantishizjh != null)
				{
					uijiesantishizjh.SetUILabel(firstid, leaveid);
				}
			}
		}

		public void InitData()
		{
			// Found by path on first use when the field is not wired.
			if (this.timeLabel == null)
			{
				this.timeLabel = GameUtility.FindDeepChild<UILabel>(base.gameObject, "NormalGame/Shuaizi/timeLabel");
			}
			this.Times = 10;
			this.timeLabel.text = string.Empty;
			this.FrameIndex = 0;
			this.Room = User.Local.LocalUserSHRoom;
			// Match rooms start at 13 here; ShowWhosTurn sets 18 at the first turn.
			if (this.Room.isMatchRoom)
			{
				this.Times = 13;
			}
			// Reads through GameMain.instance, which is this window, so it sees the Room just
			// assigned.
			if (GameMain.instance.Room.hsRoomSetting.sfd)
			{
				this.FengDanNum = 3;
			}
			else
			{
				this.FengDanNum = 4;
			}
			this.RoomNumLabel.text = User.Local.LocalUserSHRoom.id.ToString();
			if (!this.Room.isMatchRoom)
			{
				this.RoomInfoLabel.text = User.Local.LocalUserSHRoom.hsRoomSetting.LoadString();
				this.MingciLabel.gameObject.SetActive(false);
				this.LunciLabel.gameObject.SetActive(false);
			}
			else
			{
				this.RoomInfoLabel.text = "红中比赛场";
				this.DelSprite.gameObject.SetActive(false);
				this.MingciLabel.gameObject.SetActive(true);
				this.LunciLabel.gameObject.SetActive(true);
			}
			this.BgPanel.depth = -10;
			// Nan is only a default; InitDirection replaces it from the local tableIndex below.
			this.directionMyID = DireCtionID.Nan;
			this.IsStartUPdate = false;
			this.ReadyPageTran.gameObject.SetActive(true);
			this.LoadReadyPlayerData();
			this.NormalGameTran.gameObject.SetActive(false);
			this.AniSprite.gameObject.SetActive(false);
			this.OneSprite.gameObject.SetActive(false);
			this.TowSprite.gameObject.SetActive(false);
			// InitDirection must run before SetDirection, which rotates by directionMyID.
			this.InitDirection(this.Room);
			this.SetDirection(this.Room);
			if (this.JinPai != null)
			{
				this.JinPai.gameObject.SetActive(false);
			}
			this.TurnXiSprite.gameObject.SetActive(false);
			this.TurnDongSprite.gameObject.SetActive(false);
			this.TurnBeiSprite.gameObject.SetActive(false);
			this.TurnNanSprite.gameObject.SetActive(false);
			// Started by name. Each InitData call adds another running instance of both loops, and
			// both ShowWindow and a match-room change in Action_S2C_RoomInfo_My call InitData.
			base.StartCoroutine("UpdataTime");
			base.StartCoroutine("UpdataBattery");
			this.CardNum.text = string.Empty;
			this.JuNum.text = string.Empty;
			this.ClearAgain();
		}

		public void S2C_GiftGive(string userID, int giftid, string sendID)
		{
			if (User.Local.LocalUserSHRoom.roomType != 0)
			{
				return;
			}
			// Chooses the avatar set of the visible layout: ready page icons or in-game avatars.
			if (this.ReadyPageTran.gameObject.active)
			{
				Vector3[] iconPositions = new Vector3[]
				{
					this.IconSprite.transform.localPosition,
					this.IconSprite1.transform.localPosition,
					this.IconSprite2.transform.localPosition,
					this.IconSprite3.transform.localPosition
				};
				// When the sender is not found, the start position stays at the zero vector.
				Vector3 vPos = default(Vector3);
				if (this.Room.GetPlayerFromID(sendID) != null && this.Room.GetPlayerFromID(sendID).tableIndex < iconPositions.Length)
				{
					// The sender's slot is (4 - (self - sender)) % 4, which is sender minus self
					// modulo 4. Self 1 and sender 3 give 6 % 4 = 2, the top avatar. self - sender
					// lies in -3..3, so the value before the modulo stays in 1..7 and never goes
					// negative.
					vPos = iconPositions[(4 - (this.Room.GetSelfPlayer().tableIndex - this.Room.GetPlayerFromID(sendID).tableIndex)) % 4];
				}
				// Every avatar receives the same start position and receiver id.
				this.IconSprite.setDonghuaUISprite(vPos, userID, giftid);
				this.IconSprite1.setDonghuaUISprite(vPos, userID, giftid);
				this.IconSprite2.setDonghuaUISprite(vPos, userID, giftid);
				this.IconSprite3.setDonghuaUISprite(vPos, userID, giftid);
			}
			else
			{
				Vector3[] avatarPositions = new Vector3[]
				{
					this.user0Sprite.transform.localPosition,
					this.user1Sprite.transform.localPosition,
					this.user2Sprite.transform.localPosition,
					this.user3Sprite.transform.localPosition
				};
				Vector3 vPos = default(Vector3);
				if (this.Room.GetPlayerFromID(sendID) != null && this.Room.GetPlayerFromID(sendID).tableIndex < avatarPositions.Length)
				{
					vPos = avatarPositions[(4 - (this.Room.GetSelfPlayer().tableIndex - this.Room.GetPlayerFromID(sendID).tableIndex)) % 4];
				}
				this.user0Sprite.setDonghuaUISprite(vPos, userID, giftid);
				this.user1Sprite.setDonghuaUISprite(vPos, userID, giftid);
				this.user2Sprite.setDonghuaUISprite(vPos, userID, giftid);
				this.user3Sprite.setDonghuaUISprite(vPos, userID, giftid);
			}
		}

		public override void InitWindowOnAwake()
		{
			this.windowID = WindowID.WindowID_UIGameMain;
			base.InitWindowOnAwake();
			this.InitWindowData();
			// Published before the subscriptions and lookups, since InitData and other code reach
			// the window through GameMain.instance.
			GameMain.instance = this;
			// DestroyWindow removes each subscription made here.
			MessageManager.Instance.Action_S2C_GiftGive += this.S2C_GiftGive;
			MessageManager.Instance.Action_MSG_S2C_TanPai += this.Action_MSG_S2C_TanPai;
			MessageManager.Instance.Action_MSG_S2C_RoomDisbandRequest += this.MSG_S2C_RoomDisbandRequest;
			MessageManager.Instance.Action_MSG_S2C_Player_Online_Change += this.MSG_S2C_Player_Online_Change;
			MessageManager.Instance.Action_MSG_S2C_SH_ALL_GAME_OVER += this.MSG_S2C_SH_ALL_GAME_OVER;
			MessageManager.Instance.Action_MSG_S2C_SH_GAME_END += this.MSG_S2C_SH_GAME_END;
			MessageManager.Instance.Action_MSG_S2C_StartGame += this.FirstHandInfo;
			MessageManager.Instance.Action_MSG_S2C_HandUpdates += this.UpdateHandInfo;
			MessageManager.Instance.Action_MSG_S2C_DaBao += this.UpdateDabao;
			MessageManager.Instance.Action_Show_DuiAndGuo += this.UpdateShowPengMy;
			MessageManager.Instance.Action_Show_DanAndGuo += this.UpdateShowDanMy;
			MessageManager.Instance.Action_Show_TingAndGuo += this.UpdateShowTingMy;
			MessageManager.Instance.Action_Show_ChiAndGuo += this.UpdateShowChiMy;
			MessageManager.Instance.Action_Show_GangAndGuo += this.UpdateShowGangMy;
			MessageManager.Instance.Action_Show_HuAndGuo += this.UpdateShowHuMy;
			MessageManager.Instance.Action_Show_CanAnYouAndGuo += this.UpdateShowTingMy;
			MessageManager.Instance.Action_Show_QiangMingGangAndGuo += this.UpdateShowQiangMingGangMy;
			MessageManager.Instance.Action_MSG_TingPaiXianShi += this.Action_MSG_TingPaiXianShi;
			MessageManager.Instance.Action_MSG_TiRen += this.Action_MSG_TiRen;
			MessageManager.Instance.Action_MSG_FanHun += this.Action_MSG_FanHun;
			if (this.JinPai != null)
			{
				this.JinPai.gameObject.SetActive(false);
			}
			if (this.fanhunPrefab != null)
			{
				this.fanhunPrefab.SetActive(false);
			}
			MessageManager.Instance.Action_MSG_S2C_TableHands += this.UpdateCardpool;
			MessageManager.Instance.Action_MSG_S2C_DoSkill += this.ShowDoThings;
			MessageManager.Instance.Action_MSG_S2C_FindHuaPai += this.ShowBuHua;
			MessageManager.Instance.Action_MSG_S2C_FaPai += this.UpdateALlWall;
			MessageManager.Instance.Action_MSG_S2C_ChuPai += this.ShowWhosTurn;
			MessageManager.Instance.Action_MSG_S2C_RoomDisband += this.MSG_S2C_RoomDisband;
			MessageManager.Instance.Action_MSG_S2C_RandomSieve += this.Action_RandomSieve;
			MessageManager.Instance.Action_MSG_S2C_ShowJiaBei += this.Action_MyMSG_S2C_ShowJiaBei;
			MessageManager.Instance.Action_MSG_S2C_JiaBei += this.Action_MSG_S2C_JiaBei;
			MessageManager.Instance.Action_MSG_S2C_JinPai += this.Action_MSG_S2C_KaiJin;
			MessageManager.Instance.Action_MSG_S2C_TggGameOver += this.Action_MSG_S2C_TggGameOver;
			// Ping updates come from the socket, not from MessageManager.
			MMOGameSocket.Instance.OnConnectUpdatePing += this.updatePing;
			MessageManager.Instance.Action_MSG_S2C_Match_RoundEnd += this.UpdateAction_MSG_S2C_Match_RoundEnd;
			MessageManager.Instance.Action_MSG_S2C_Match_Result += this.UpdateAction_MSG_S2C_Match_Result;
			MessageManager.Instance.Action_MSG_S2C_Match_EnterRoom += this.Update_MSG_S2C_Match_EnterRoom;
			MessageManager.Instance.Action_MSG_S2C_Match_Info += this.Update_Action_MSG_S2C_Match_Info;
			// Path lookups below replace any inspector wiring of these fields.
			this.ReadyPageTran = GameUtility.FindDeepChild(base.gameObject, "ReadyPage");
			this.readyPage = this.ReadyPageTran.gameObject.GetComponent<ReadyPage>();
			this.NormalGameTran = GameUtility.FindDeepChild(base.gameObject, "NormalGame");
			this.JinPai = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/JinPai").gameObject;
			this.MyDirectionTran = GameUtility.FindDeepChild(base.gameObject, "NormalGame/Shuaizi/Spritebg");
			this.AniSprite = GameUtility.FindDeepChild<UISprite>(base.gameObject, "NormalGame/Shuaizi/AniSprite");
			this.OneSprite = GameUtility.FindDeepChild<UISprite>(base.gameObject, "NormalGame/Shuaizi/1Sprite");
			this.TowSprite = GameUtility.FindDeepChild<UISprite>(base.gameObject, "NormalGame/Shuaizi/2Sprite");
			this.CardNum = GameUtility.FindDeepChild<UILabel>(base.gameObject, "TopSprite/Sprite/CardNum");
			this.JuNum = GameUtility.FindDeepChild<UILabel>(base.gameObject, "TopSprite/Sprite/JuNum");
			Transform userCardPanel = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel");
			this.updateCard = userCardPanel.GetComponent<UpdateCard>();
			this.TurnXiSprite = GameUtility.FindDeepChild(base.gameObject, "Shuaizi/Spritebg/xiSprite");
			this.TurnDongSprite = GameUtility.FindDeepChild(base.gameObject, "Shuaizi/Spritebg/dongSprite");
			this.TurnBeiSprite = GameUtility.FindDeepChild(base.gameObject, "Shuaizi/Spritebg/beiSprite");
			this.TurnNanSprite = GameUtility.FindDeepChild(base.gameObject, "Shuaizi/Spritebg/manSprite");
			this.fanCardSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/FanCardBgSprite");
			// Handler names do not match their buttons: RolesSprite opens chat, DelSprite runs the
			// leave logic in RolesSpriteClick, and ButtonJieSanFangJian opens the disband dialog
			// through DelSpriteClick.
			UIEventListener.Get(this.RolesSprite.gameObject).onClick = new UIEventListener.VoidDelegate(this.wenziButtonClick);
			UIEventListener.Get(this.shezhiSprite.gameObject).onClick = new UIEventListener.VoidDelegate(this.ShezhiButtonClick);
			UIEventListener.Get(this.guizeSprite.gameObject).onClick = new UIEventListener.VoidDelegate(this.GuizeButtonClick);
			UIEventListener.Get(this.DelSprite.gameObject).onClick = new UIEventListener.VoidDelegate(this.RolesSpriteClick);
			UIEventListener.Get(this.ButtonJieSanFangJian.gameObject).onClick = new UIEventListener.VoidDelegate(this.DelSpriteClick);
			UIEventListener.Get(this.ShareSprite.gameObject).onClick = new UIEventListener.VoidDelegate(this.ShareSpriteClick);
			this.GameObejctTe = GameUtility.FindDeepChild(base.gameObject, "NormalGame/GameObjectTe");
			this.ShanDianSprite = GameUtility.FindDeepChild<UISprite>(base.gameObject, "NormalGame/GameObjectTe/ShanDianSprite");
			this.GameObejctTe.gameObject.SetActive(false);
			this.HuSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Bottom/UIPannelHu/HuSprite");
			this.LiuJu = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/LiujuSprite");
			// Sends HuK; SendStateToSer then hides all six offer buttons.
			UIEventListener.Get(this.HuSprite.gameObject).onClick = delegate(GameObject a)
			{
				this.SendStateToSer(DoSkillType.HuK, 0);
			};
			this.GuoSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Bottom/UIPannelHu/GuoSprite");
			// Three cases. If Ting is on offer, Guo reopens all hand cards and hides the offers on
			// the client. After a pressed but not yet real Ting it also clears IsClickTing. In
			// every other case GuoK goes to the server.
			UIEventListener.Get(this.GuoSprite.gameObject).onClick = delegate(GameObject a)
			{
				if (this.TingSprite.gameObject.activeSelf)
				{
					for (int i = 0; i < UpdateCard.instance.MyInCar_Prefab.Count; i++)
					{
						GameObject cardObj = UpdateCard.instance.MyInCar_Prefab[i];
						CardItem cardItem = cardObj.GetComponent<CardItem>();
						cardItem.openAll();
					}
					this.GuoSprite.gameObject.SetActive(false);
					this.PengSprite.gameObject.SetActive(false);
					this.GangSprite.gameObject.SetActive(false);
					this.HuSprite.gameObject.SetActive(false);
					this.TingSprite.gameObject.SetActive(false);
				}
				else if (this.IsClickTing && !this.IsRealyTing)
				{
					for (int j = 0; j < UpdateCard.instance.MyInCar_Prefab.Count; j++)
					{
						GameObject cardObj = UpdateCard.instance.MyInCar_Prefab[j];
						CardItem cardItem = cardObj.GetComponent<CardItem>();
						cardItem.openAll();
					}
					this.IsClickTing = false;
					this.GuoSprite.gameObject.SetActive(false);
					this.PengSprite.gameObject.SetActive(false);
					this.GangSprite.gameObject.SetActive(false);
					this.HuSprite.gameObject.SetActive(false);
					this.TingSprite.gameObject.SetActive(false);
				}
				else
				{
					this.SendStateToSer(DoSkillType.GuoK, 0);
				}
			};
			this.PengSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Bottom/UIPannelHu/PengSprite");
			UIEventListener.Get(this.PengSprite.gameObject).onClick = delegate(GameObject a)
			{
				Debuger.Log("PengSprite");
				this.SendStateToSer(DoSkillType.PengK, 0);
			};
			this.GangSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Bottom/UIPannelHu/GangSprite");
			UIEventListener.Get(this.GangSprite.gameObject).onClick = delegate(GameObject a)
			{
				Debuger.Log("GangSprite");
				this.DoThingsGang_Dan();
			};
			this.TingSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Bottom/UIPannelHu/tingSprite");
			// Sends Ting and redraws the hand with the flag true; IsClickTing lets a later Guo
			// undo it on the client.
			UIEventListener.Get(this.TingSprite.gameObject).onClick = delegate(GameObject a)
			{
				Debuger.Log("TingSprite");
				this.IsClickTing = true;
				this.ClearDothings();
				this.SendStateToSer(DoSkillType.Ting, 0);
				base.StartCoroutine(this.updateCard.SetMyHandCard(User.Local.LocalUserSHRoom.GetSelfPlayer().cards, User.Local.LocalUserSHRoom.GetSelfPlayer().lastInCard, true));
			};
			this.ChiSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Bottom/UIPannelHu/chisprite");
			UIEventListener.Get(this.ChiSprite.gameObject).onClick = delegate(GameObject a)
			{
				Debuger.Log("chiSprite");
				this.DoThingschi();
			};
			// The Pao buttons send the values 1, 2, 3 and 0 through JiaPaoPress.
			UIEventListener.Get(this.Pao1.gameObject).onClick = delegate(GameObject a)
			{
				this.JiaPaoPress(1);
			};
			UIEventListener.Get(this.Pao2.gameObject).onClick = delegate(GameObject a)
			{
				this.JiaPaoPress(2);
			};
			UIEventListener.Get(this.Pao3.gameObject).onClick = delegate(GameObject a)
			{
				this.JiaPaoPress(3);
			};
			UIEventListener.Get(this.Pao0.gameObject).onClick = delegate(GameObject a)
			{
				this.JiaPaoPress(0);
			};
			this.ZimoSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Bottom/UIPannelHu/zimoSprite");
			this.LeftHuSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Left/UIPannelHu/HuSprite");
			this.LeftPengSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Left/UIPannelHu/PengSprite");
			this.LeftGangSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Left/UIPannelHu/GangSprite");
			this.LeftTingSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Left/UIPannelHu/tingSprite");
			this.LeftYoujinzhongsprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Left/UIPannelHu/Youjinzhongsprite");
			this.LeftChiSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Left/UIPannelHu/Leftchisprite");
			this.LeftbuhuaSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Left/UIPannelHu/buhuasprite");
			this.LeftZimoSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Left/UIPannelHu/zimoSprite");
			this.LeftMoBaoSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Left/UIPannelHu/MobaoSprite");
			this.LeftDuiBaoSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Left/UIPannelHu/DuibaoSprite");
			this.TopHuSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Top/UIPannelHu/HuSprite");
			this.TopPengSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Top/UIPannelHu/PengSprite");
			this.TopGangSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Top/UIPannelHu/GangSprite");
			this.TopTingSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Top/UIPannelHu/tingSprite");
			this.TopZimoSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Top/UIPannelHu/zimoSprite");
			this.TopYoujinzhongsprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Top/UIPannelHu/Youjinzhongsprite");
			this.TopChiSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Top/UIPannelHu/Topchisprite");
			this.TopbuhuaSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Top/UIPannelHu/buhuasprite");
			this.TopMoBaoSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Top/UIPannelHu/MobaoSprite");
			this.TopDuiBaoSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Top/UIPannelHu/DuibaoSprite");
			this.RightHuSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Right/UIPannelHu/HuSprite");
			this.RightGangSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Right/UIPannelHu/GangSprite");
			this.RightPengSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Right/UIPannelHu/PengSprite");
			this.RightTingSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Right/UIPannelHu/tingSprite");
			this.RightZimoSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Right/UIPannelHu/zimoSprite");
			this.RightYoujinzhongsprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Right/UIPannelHu/Youjinzhongsprite");
			this.RightChiSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Right/UIPannelHu/Rightchisprite");
			this.RightbuhuaSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Right/UIPannelHu/buhuasprite");
			this.RightMoBaoSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Right/UIPannelHu/MobaoSprite");
			this.RightDuiBaoSprite = GameUtility.FindDeepChild(base.gameObject, "NormalGame/UserCardPanel/Right/UIPannelHu/DuibaoSprite");
			this.TimeLabel = GameUtility.FindDeepChild<UILabel>(base.gameObject, "TopSprite/Sprite/TimeLabel");
			this.RoomNumLabel = GameUtility.FindDeepChild<UILabel>(base.gameObject, "TopSprite/Sprite/RoomIDLabel");
			this.RoomInfoLabel = GameUtility.FindDeepChild<UILabel>(base.gameObject, "TopSprite/Sprite/RoomInfoLabel");
			this.Wifi = GameUtility.FindDeepChild<UISprite>(base.gameObject, "TopSprite/Sprite/WifiSprite");
			this.Bat = GameUtility.FindDeepChild<UISprite>(base.gameObject, "TopSprite/Sprite/batSprite");
			// Press and release of the voice button drive recording in ButtononPress; its click
			// only logs.
			if (this.yuyinButton != null)
			{
				UIEventListener.Get(this.yuyinButton.gameObject).onPress = new UIEventListener.BoolDelegate(this.ButtononPress);
			}
			if (this.UILuYinBoFangBut != null)
			{
				this.UILuYinBoFangBut.gameObject.SetActive(false);
			}
			// Chat handlers are added here as well, and DestroyWindow removes them.
			MessageManager.Instance.Action_MSG_S2C_ChatVoice += this.UpdateMSG_S2C_ChatVoice;
			MessageManager.Instance.Action_MSG_S2C_ChatString += this.UpdateMSG_S2C_ChatString;
			UIEventListener.Get(this.yuyinButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.yuyinButtonClick);
			UIEventListener.Get(this.wenziButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.wenziButtonClick);
		}

		/// <summary>
		/// Loads the tile into fanhunPrefab, which FanHunAni shows briefly; a null card leaves it
		/// unchanged.
		/// </summary>
		private void Action_MSG_FanHun(Card card)
		{
			if (card != null)
			{
				CardItem fanhunItem = this.fanhunPrefab.GetComponent<CardItem>();
				if (fanhunItem != null && card != null)
				{
					fanhunItem.InitShouPai(1, false, 0, null);
					fanhunItem.InitItem(card, 150, -1, "NoBack");
				}
			}
		}

		/// <summary>
		/// Sequence: flip frames "1" to "4" at 0.05 s each, the fanhun tile for 0.4 s, a 0.3 s gap,
		/// then JinPai shown with JinPaicard, about 0.9 s in all.
		/// </summary>
		private IEnumerator FanHunAni()
		{
			int frameIndex = 0;
			if (!this.fanCardSprite.gameObject.activeSelf)
			{
				this.fanCardSprite.gameObject.SetActive(true);
			}
			for (int i = 1; i < 5; i++)
			{
				this.fanCardSprite.GetComponent<UISprite>().spriteName = i.ToString();
				yield return new WaitForSeconds(0.05f);
				frameIndex++;
			}
			this.fanCardSprite.gameObject.SetActive(false);
			this.fanhunPrefab.SetActive(true);
			yield return new WaitForSeconds(0.4f);
			this.fanhunPrefab.SetActive(false);
			yield return new WaitForSeconds(0.3f);
			this.JinPai.gameObject.SetActive(true);
			if (this.JinPai == null || this.JinPaicard == null)
			{
				this.JinPai.SetActive(true);
			}
			if (this.JinPai != null && this.JinPaicard != null)
			{
				Debuger.Log("JinPaicard" + this.JinPaicard.index + " Type " + this.JinPaicard.type);
				this.JinPai.gameObject.SetActive(true);
				CardItem jinPaiItem = this.JinPai.GetComponent<CardItem>();
				if (jinPaiItem != null && this.JinPaicard != null)
				{
					jinPaiItem.InitShouPai(1, false, 0, null);
					jinPaiItem.InitItem(this.JinPaicard, 150, -1, "NoBack");
				}
			}
			yield break;
		}

		/// <summary>
		/// Shows the rank as rank/allUserNum and the round text from Room.match_RoundEnd.
		/// </summary>
		private void Update_Action_MSG_S2C_Match_Info()
		{
			this.MingciLabel.text = "名次：" + this.Room.match_RoundEnd.rank + "/" + this.Room.match_RoundEnd.allUserNum;
			this.LunciLabel.text = string.Concat(new object[]
			{
				this.Room.match_RoundEnd.matchName,
				"第",
				this.Room.match_RoundEnd.curLun,
				"轮"
			});
		}

		/// <summary>
		/// Hides the UIJinJiMJ window at once if it is up, or else 7 s later. RoundEnd shows that
		/// window 5 s after its own event, so with RoundEnd at 0 s and EnterRoom at 2 s the window
		/// appears at 5 s and hides at 9 s.
		/// </summary>
		public void Update_MSG_S2C_Match_EnterRoom(int roomId)
		{
			if (User.Local.LocalUserSHRoom.roomType != 0)
			{
				return;
			}
			Debuger.LogError("Update_MSG_S2C_Match_EnterRoom------------");
			if (this.UIJinJi != null && this.UIJinJi.gameObject.activeSelf)
			{
				UIManager.GetInstance().HideWindow(WindowID.WindowID_UIJinJiMJ, null);
			}
			else
			{
				base.StartCoroutine(this.CloseWindowUIJinJi());
			}
		}

		private IEnumerator CloseWindowUIJinJi()
		{
			yield return new WaitForSeconds(7f);
			UIManager.GetInstance().HideWindow(WindowID.WindowID_UIJinJiMJ, null);
			yield break;
		}

		/// <summary>
		/// Shows the final match window 6 s after the event, for roomType 0 only; the log line runs
		/// before the check.
		/// </summary>
		public void UpdateAction_MSG_S2C_Match_Result()
		{
			Debuger.LogError("UpdateAction_MSG_S2C_Match_Result------------ShowWindowUIJiangZhuang");
			if (User.Local.LocalUserSHRoom.roomType != 0)
			{
				return;
			}
			base.StartCoroutine(this.ShowWindowUIJiangZhuang());
		}

		public void UpdateAction_MSG_S2C_Match_RoundEnd()
		{
			Debuger.LogError("UpdateAction_MSG_S2C_Match_RoundEnd------------ShowWindowUIJinJi");
			if (User.Local.LocalUserSHRoom.roomType != 0)
			{
				return;
			}
			base.StartCoroutine(this.ShowWindowUIJinJi());
		}

		/// <summary>
		/// The 5 s delay runs before the window is stored in UIJinJi, so until then the EnterRoom
		/// handler sees it as not shown.
		/// </summary>
		private IEnumerator ShowWindowUIJinJi()
		{
			yield return new WaitForSeconds(5f);
			this.UIJinJi = (UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIJinJiMJ, null) as UIJinJiMJ);
			this.UIJinJi.InitData(User.Local.LocalUserSHRoom.match_RoundEnd);
			yield break;
		}

		private IEnumerator ShowWindowUIJiangZhuang()
		{
			yield return new WaitForSeconds(6f);
			UIJiangZhuangMJ uijiangZhuang = UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIJiangZhuangMJ, null) as UIJiangZhuangMJ;
			uijiangZhuang.InitData(User.Local.LocalUserSHRoom.match_Result);
			yield break;
		}

		/// <summary>
		/// Rewrites the hand label as playNum without a total.
		/// </summary>
		private void Action_MSG_S2C_TggGameOver()
		{
			this.JuNum.text = "第" + User.Local.LocalUserSHRoom.playNum + "局";
		}

		/// <summary>
		/// Starts the reveal whenever Room.jinPai is set. FirstHandInfo, Connection_Again and the
		/// JinPai event all call it, and each call starts its own FanHunAni.
		/// </summary>
		private void Action_MSG_S2C_KaiJin()
		{
			if (User.Local.LocalUserSHRoom.roomType != 0)
			{
				return;
			}
			this.JinPaicard = this.Room.jinPai;
			if (this.JinPaicard != null)
			{
				base.StartCoroutine(this.FanHunAni());
			}
		}

		/// <summary>
		/// The panel is hidden before the value is sent through MSG_C2S_JiaBei.
		/// </summary>
		private void JiaPaoPress(int p)
		{
			if (this.JiaPao != null)
			{
				this.JiaPao.gameObject.SetActive(false);
			}
			MessageManager.Instance.MSG_C2S_JiaBei(p);
		}

		/// <summary>
		/// Reveals the hands of the three other seats from Room.playerHands, matched by userId;
		/// seats with no player or no hand entry are skipped.
		/// </summary>
		private void Action_MSG_S2C_TanPai()
		{
			Player player = null;
			Debuger.Log("Action_MSG_S2C_TanPai---");
			int tableIndex = this.Room.GetSelfPlayer().tableIndex;
			List<Card> revealedHand = null;
			player = this.Room.GetPlayerFromTableIndex((tableIndex + 1) % 4);
			if (player != null)
			{
				string userId = player.userId;
				revealedHand = this.GetTanpaiHands_ByUserID(userId);
				if (revealedHand != null)
				{
					this.updateCard.ShowRightOverHandCard(revealedHand);
				}
			}
			player = this.Room.GetPlayerFromTableIndex((tableIndex + 2) % 4);
			if (player != null)
			{
				string userId = player.userId;
				revealedHand = this.GetTanpaiHands_ByUserID(userId);
				if (revealedHand != null)
				{
					this.updateCard.ShowTopOverHandCard(revealedHand);
				}
			}
			player = this.Room.GetPlayerFromTableIndex((tableIndex + 3) % 4);
			if (player != null)
			{
				string userId = player.userId;
				revealedHand = this.GetTanpaiHands_ByUserID(userId);
				if (revealedHand != null)
				{
					this.updateCard.ShowLeftOverHandCard(revealedHand);
				}
			}
		}

		/// <summary>
		/// Linear scan that returns the first entry with the id; returns null when the list is
		/// missing or nothing matches.
		/// </summary>
		private List<Card> GetTanpaiHands_ByUserID(string UserID)
		{
			PlayerHand playerHand = null;
			if (this.Room.playerHands == null)
			{
				return null;
			}
			int count = this.Room.playerHands.Count;
			int i = 0;
			while (i < count)
			{
				playerHand = this.Room.playerHands[i];
				if (playerHand.userId.Equals(UserID))
				{
					return playerHand.cards;
				}
				i++;
			}
			return null;
		}

		/// <summary>
		/// A single chi option is sent at once with ID 0; otherwise UpdateCard.DoThingsChi shows
		/// the options. The offer buttons close in both cases.
		/// </summary>
		private void DoThingschi()
		{
			if (this.Room.GetSelfPlayer().chiList.Count == 1)
			{
				GameMain.instance.SendStateToSer(DoSkillType.Chi, 0);
			}
			else
			{
				this.updateCard.DoThingsChi(this.Room.GetSelfPlayer().chiList);
			}
			this.ClearDothings();
		}

		/// <summary>
		/// With no list or at most one entry, GangK is sent directly with ID 0; several entries
		/// open a choice through DoThingsManyGang.
		/// </summary>
		private void DoThingsGang_Dan()
		{
			if (this.Room.GetSelfPlayer().teshugangList == null || this.Room.GetSelfPlayer().teshugangList.Count <= 1)
			{
				GameMain.instance.SendStateToSer(DoSkillType.GangK, 0);
			}
			else
			{
				this.updateCard.DoThingsManyGang(this.Room.GetSelfPlayer().teshugangList);
			}
			this.ClearDothings();
		}

		/// <summary>
		/// Bound to DelSprite. Before the game starts, the owner is taken to the main menu without
		/// a leave message, and other players send MSG_C2S_LeaveRoom. After the start only a toast
		/// is shown.
		/// </summary>
		private void RolesSpriteClick(GameObject button)
		{
			if (!User.Local.LocalUserSHRoom.isStartGame)
			{
				Debuger.Log("退出··············");
				if (User.Local.id.Equals(User.Local.LocalUserSHRoom.ownerId))
				{
					AudioClip clip = BundleManager.LoadAudioClip("ui_click", ".ogg", "sounds");
					MusicManager.Instance.PlayAudioSource(clip);
					UIManager.GetInstance().ShowWindow(WindowID.WindowID_MainMenu, null);
				}
				else
				{
					AudioClip clip = BundleManager.LoadAudioClip("ui_click", ".ogg", "sounds");
					MusicManager.Instance.PlayAudioSource(clip);
					MessageManager.Instance.MSG_C2S_LeaveRoom();
				}
			}
			else
			{
				AudioClip clip = BundleManager.LoadAudioClip("ui_click", ".ogg", "sounds");
				MusicManager.Instance.PlayAudioSource(clip);
				UIToast.Instance.SetText("无法直接退出游戏！", 3);
			}
		}

		/// <summary>
		/// Shares the room id and the setting text from LoadString.
		/// </summary>
		private void ShareSpriteClick(GameObject button)
		{
			Debuger.Log("分享微信，邀请好友");
			ShareManager.Instance.ShareGameMainWeChat(User.Local.LocalUserSHRoom.id.ToString(), User.Local.LocalUserSHRoom.hsRoomSetting.LoadString());
		}

		/// <summary>
		/// Bound to ButtonJieSanFangJian; hiding and then showing reopens the disband dialog.
		/// </summary>
		private void DelSpriteClick(GameObject button)
		{
			Debuger.Log("GameObject " + button.name);
			Debuger.Log("解散 ");
			UIManager.GetInstance().HideWindow(WindowID.WindowID_UIJiesanfangjian, null);
			UIJiesanfangjian uijiesanfangjian = UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIJiesanfangjian, null) as UIJiesanfangjian;
			// SetUILabel(true) when no results exist yet and the ready page is up, false
			// otherwise.
			if (User.Local.LocalUserSHRoom.playerResult == null && this.ReadyPageTran.gameObject.active)
			{
				uijiesanfangjian.SetUILabel(true);
			}
			else
			{
				uijiesanfangjian.SetUILabel(false);
			}
		}

		private void DelSpriteClick0(GameObject button)
		{
			UIManager.GetInstance().ShowWindow(WindowID.WindowID_Roles, null);
		}

		private void yuyinButtonClick(GameObject button)
		{
			Debuger.Log("GameObject " + button.name);
		}

		/// <summary>
		/// Reopens the settings window and calls setShezhi(false) on it.
		/// </summary>
		private void ShezhiButtonClick(GameObject button)
		{
			Debuger.Log("GameObject " + button.name);
			UIManager.GetInstance().HideWindow(WindowID.WindowID_Shezhi, null);
			UIShezhi uishezhi = UIManager.GetInstance().ShowWindow(WindowID.WindowID_Shezhi, null) as UIShezhi;
			uishezhi.setShezhi(false);
		}

		/// <summary>
		/// Closes settings before opening the rules window.
		/// </summary>
		private void GuizeButtonClick(GameObject button)
		{
			Debuger.Log("GameObject " + button.name);
			UIManager.GetInstance().HideWindow(WindowID.WindowID_Shezhi, null);
			UIManager.GetInstance().ShowWindow(WindowID.WindowID_RolesMajiang, null);
		}

		/// <summary>
		/// Bound to RolesSprite and to wenziButton; both open the chat window.
		/// </summary>
		private void wenziButtonClick(GameObject button)
		{
			Debuger.Log("GameObject " + button.name);
			UIManager.GetInstance().ShowWindow(WindowID.WindowID_UILiaotian, null);
		}

		/// <summary>
		/// Reconnect. Ready is sent first in either case. A started game gets the game layout,
		/// pools, Ting state, hand label, avatars and jin reveal back without the dice animation;
		/// otherwise only the ready avatars refresh.
		/// </summary>
		public void Connection_Again()
		{
			MessageManager.Instance.MSG_C2S_Ready();
			if (this.Room.isStartGame)
			{
				this.IsStartUPdate = true;
				this.ReadyPageTran.gameObject.SetActive(false);
				this.NormalGameTran.gameObject.SetActive(true);
				this.InitSaiziData(this.Room.sieve, 0, this.Room.faPaiIndex);
				this.UpdateCardpool();
				// Takes the Ting flag from the server's player state, so the Guo handler sees it.
				this.IsClickTing = User.Local.LocalUserSHRoom.GetSelfPlayer().ting;
				this.JuNum.text = "第" + User.Local.LocalUserSHRoom.playNum + "局";
				this.LoadPlayerData();
				this.Action_MSG_S2C_KaiJin();
			}
			else
			{
				this.LoadReadyPlayerData();
			}
		}

		/// <summary>
		/// Maps seat offsets to absolute indices in the static DIR_LTBR fields that ShowDoThings
		/// compares against. With tableIndex 2: Bottom1 2, Right1 3, Top1 0, Left1 1.
		/// </summary>
		private void InitDirection(SHRoom Room)
		{
			int tableIndex = Room.GetSelfPlayer().tableIndex;
			this.directionMyID = (DireCtionID)tableIndex;
			DIR_LTBR.Bottom1 = tableIndex;
			DIR_LTBR.Right1 = (tableIndex + 1) % 4;
			DIR_LTBR.Top1 = (tableIndex + 2) % 4;
			DIR_LTBR.Left1 = (tableIndex + 3) % 4;
		}

		/// <summary>
		/// Resets the rotation, then turns 90° for Xi, 180° for Bei and -90° for Dong; Nan keeps
		/// the identity rotation.
		/// </summary>
		private void SetDirection(SHRoom Room)
		{
			this.MyDirectionTran.rotation = Quaternion.identity;
			switch (this.directionMyID)
			{
			case DireCtionID.Xi:
				this.MyDirectionTran.Rotate(new Vector3(0f, 0f, 1f), 90f);
				break;
			case DireCtionID.Bei:
				this.MyDirectionTran.Rotate(new Vector3(0f, 0f, 1f), 180f);
				break;
			case DireCtionID.Dong:
				this.MyDirectionTran.Rotate(new Vector3(0f, 0f, 1f), -90f);
				break;
			}
		}

		public void UpdateMSG_S2C_ChatVoice(string userID, string VoiceDaTa)
		{
			if (User.Local.LocalUserSHRoom.roomType != 0)
			{
				return;
			}
			// Clears all voice marks first, then marks the speaker on the avatar set of the
			// visible layout.
			this.LuYinBoFangBut();
			if (this.ReadyPageTran.gameObject.active)
			{
				this.IconSprite.setPlayerChatSprite(userID);
				this.IconSprite1.setPlayerChatSprite(userID);
				this.IconSprite2.setPlayerChatSprite(userID);
				this.IconSprite3.setPlayerChatSprite(userID);
			}
			else
			{
				this.user0Sprite.setPlayerChatSprite(userID);
				this.user1Sprite.setPlayerChatSprite(userID);
				this.user2Sprite.setPlayerChatSprite(userID);
				this.user3Sprite.setPlayerChatSprite(userID);
			}
			// The .amr file under persistentDataPath and the request ids take their names from
			// DateTime.Now.ToFileTime().
			string downloadPath = string.Format("{0}/{1}.amr", Application.persistentDataPath, DateTime.Now.ToFileTime());
			Debuger.Log("下载语音:" + downloadPath);
			string requestId = DateTime.Now.ToFileTime().ToString();
			// Every outcome (download failure, play success or play failure) ends in
			// IEnumeratorUILuYinBoFangBut, which clears the marks and turns background music back
			// on.
			YunVaImSDK.instance.DownLoadFileRequest(VoiceDaTa, downloadPath, requestId, delegate(ImDownLoadFileResp data4)
			{
				if (data4.result == 0)
				{
					Debuger.Log("下载成功:" + data4.filename);
					string playRequestId = DateTime.Now.ToFileTime().ToString();
					YunVaImSDK.instance.RecordStartPlayRequest(data4.filename, string.Empty, playRequestId, delegate(ImRecordFinishPlayResp data2)
					{
						if (data2.result == 0u)
						{
							Debuger.Log("播放成功");
							base.StartCoroutine("IEnumeratorUILuYinBoFangBut");
						}
						else
						{
							Debuger.Log("播放失败");
							base.StartCoroutine("IEnumeratorUILuYinBoFangBut");
						}
					});
				}
				else
				{
					Debuger.Log("下载失败:" + data4.msg);
					base.StartCoroutine("IEnumeratorUILuYinBoFangBut");
				}
			});
		}

		/// <summary>
		/// Text chat reaches all four avatars of the visible layout, and each one receives the
		/// sender id; other room types ignore it.
		/// </summary>
		public void UpdateMSG_S2C_ChatString(string userID, string chatstring)
		{
			if (User.Local.LocalUserSHRoom.roomType != 0)
			{
				return;
			}
			if (this.ReadyPageTran.gameObject.active)
			{
				this.IconSprite.setPlayerChatString(userID, chatstring);
				this.IconSprite1.setPlayerChatString(userID, chatstring);
				this.IconSprite2.setPlayerChatString(userID, chatstring);
				this.IconSprite3.setPlayerChatString(userID, chatstring);
			}
			else
			{
				this.user0Sprite.setPlayerChatString(userID, chatstring);
				this.user1Sprite.setPlayerChatString(userID, chatstring);
				this.user2Sprite.setPlayerChatString(userID, chatstring);
				this.user3Sprite.setPlayerChatString(userID, chatstring);
			}
		}

		/// <summary>
		/// Waits bofangcliplength seconds, then turns background music back on and clears the voice
		/// marks.
		/// </summary>
		private IEnumerator IEnumeratorUILuYinBoFangBut()
		{
			yield return new WaitForSeconds(this.bofangcliplength);
			MusicManager.Instance.setYinYueBG(true);
			this.LuYinBoFangBut();
			yield break;
		}

		/// <summary>
		/// Calls setPlayerChatSprite with string.Empty on the four avatars of the visible layout;
		/// used before a new voice message and after its playback.
		/// </summary>
		private void LuYinBoFangBut()
		{
			if (this.ReadyPageTran.gameObject.active)
			{
				this.IconSprite.setPlayerChatSprite(string.Empty);
				this.IconSprite1.setPlayerChatSprite(string.Empty);
				this.IconSprite2.setPlayerChatSprite(string.Empty);
				this.IconSprite3.setPlayerChatSprite(string.Empty);
			}
			else
			{
				this.user0Sprite.setPlayerChatSprite(string.Empty);
				this.user1Sprite.setPlayerChatSprite(string.Empty);
				this.user2Sprite.setPlayerChatSprite(string.Empty);
				this.user3Sprite.setPlayerChatSprite(string.Empty);
			}
		}

		private bool CanLuyin()
		{
			return true;
		}

		private void ButtonClick0(GameObject button)
		{
			Debuger.Log("播放录音································");
		}

		/// <summary>
		/// A press mutes background music, shows the recording prompt and starts recording to a new
		/// .amr file under persistentDataPath. A release turns the music back on, hides the prompt
		/// and stops recording, and the result goes to StopRecordResponse.
		/// </summary>
		private void ButtononPress(GameObject button, bool flag)
		{
			Debuger.Log("录音按下========" + flag);
			if (flag)
			{
				MusicManager.Instance.setYinYueBG(false);
				UIManager.GetInstance().HideWindow(WindowID.WindowID_UITishikuang, null);
				Tishikuang tishikuang = UIManager.GetInstance().ShowWindow(WindowID.WindowID_UITishikuang, null) as Tishikuang;
				tishikuang.SetText("正在录入语音，请说话");
			}
			else
			{
				MusicManager.Instance.setYinYueBG(true);
				UIManager.GetInstance().HideWindow(WindowID.WindowID_UITishikuang, null);
			}
			if (!this.CanLuyin())
			{
				UIToast.Instance.SetText("别人在说话，暂时不能发送语音！", 3);
				return;
			}
			// filePath is fixed at press time and recordPath is taken from the stop response.
			if (flag)
			{
				this.filePath = string.Format("{0}/{1}.amr", Application.persistentDataPath, DateTime.Now.ToFileTime());
				Debuger.Log("FilePath:" + this.filePath);
				YunVaImSDK.instance.RecordStartRequest(this.filePath, 0, string.Empty);
			}
			else
			{
				Debuger.Log("停止录音.........");
				YunVaImSDK.instance.RecordStopRequest(new Action<ImRecordStopResp>(this.StopRecordResponse), null, null);
			}
		}

		/// <summary>
		/// An empty returned path uploads nothing. Recordings whose time is under 500 only show a
		/// toast; longer ones are uploaded, and on result 0 their URL goes to the room through
		/// MSG_C2S_ChatVoice.
		/// </summary>
		private void StopRecordResponse(ImRecordStopResp data)
		{
			if (!string.IsNullOrEmpty(data.strfilepath))
			{
				this.recordPath = data.strfilepath;
				Debuger.Log("停止录音返回:" + this.recordPath);
				if (data.time < 500u)
				{
					UIToast.Instance.SetText("语音太短！", 3);
					return;
				}
				string requestId = DateTime.Now.ToFileTime().ToString();
				YunVaImSDK.instance.UploadFileRequest(this.recordPath, requestId, delegate(ImUploadFileResp data1)
				{
					if (data1.result == 0)
					{
						this.recordUrlPath = data1.fileurl;
						Debuger.Log("上传成功:" + this.recordUrlPath);
						MessageManager.Instance.MSG_C2S_ChatVoice(this.recordUrlPath);
					}
					else
					{
						Debuger.Log("上传失败:" + data1.msg);
					}
				});
			}
		}

		/// <summary>
		/// Every 300 s, maps the level to one of five sprites: above 80 the first, above 60 the
		/// second, above 40 the third, above 20 the fourth, otherwise the fifth. A level of 75
		/// picks the second.
		/// </summary>
		private IEnumerator UpdataBattery()
		{
			for (;;)
			{
				int m_battery = this.GetBatteryLevel();
				if (m_battery > 80)
				{
					this.Bat.spriteName = "电池1";
				}
				else if (m_battery > 60)
				{
					this.Bat.spriteName = "电池2";
				}
				else if (m_battery > 40)
				{
					this.Bat.spriteName = "电池3";
				}
				else if (m_battery > 20)
				{
					this.Bat.spriteName = "电池4";
				}
				else
				{
					this.Bat.spriteName = "电池5";
				}
				yield return new WaitForSeconds(300f);
			}
		}

		/// <summary>
		/// No network shows xinhao1. Otherwise a ping below 50 shows xinhao1, below 100 xinhao2,
		/// below 200 xinhao3, and 200 or more leaves the sprite as it was.
		/// </summary>
		public void updatePing(int b)
		{
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				this.Wifi.spriteName = "xinhao1";
			}
			else
			{
				int ping = b;
				if (ping < 50)
				{
					this.Wifi.spriteName = "xinhao1";
				}
				else if (ping < 100)
				{
					this.Wifi.spriteName = "xinhao2";
				}
				else if (ping < 200)
				{
					this.Wifi.spriteName = "xinhao3";
				}
			}
		}

		/// <summary>
		/// Refreshes the clock label every 20 s; minutes under 10 get a leading zero, so minute 9
		/// shows as 09.
		/// </summary>
		private IEnumerator UpdataTime()
		{
			DateTime now = DateTime.Now;
			for (;;)
			{
				now = DateTime.Now;
				if (now.Minute < 10)
				{
					this.TimeLabel.text = string.Format("{0}-{1}:{2}:0{3}", new object[]
					{
						now.Month,
						now.Day,
						now.Hour,
						now.Minute
					});
				}
				else
				{
					this.TimeLabel.text = string.Format("{0}-{1}-{2}:{3}", new object[]
					{
						now.Month,
						now.Day,
						now.Hour,
						now.Minute
					});
				}
				yield return new WaitForSeconds(20f);
			}
		}

		private int GetBatteryLevel()
		{
			int result;
			try
			{
				// Reads the Linux power-supply capacity file. int.Parse's default number style
				// allows surrounding white space, so a trailing newline still parses.
				string capacityText = File.ReadAllText("/sys/class/power_supply/battery/capacity");
				Debuger.Log("CapacityString======================" + capacityText);
				result = int.Parse(capacityText);
			}
			catch (Exception ex)
			{
				// Any failure, such as a missing file or text that is not a number, returns 70,
				// which UpdataBattery shows as the second sprite.
				Debuger.Log("Failed to read battery power; " + ex.Message);
				result = 70;
			}
			return result;
		}

		/// <summary>
		/// Chi, Dan and GangK forward ID and clear their choice area in UpdateCard; every other
		/// type is sent with ID 0 whatever was passed. The six offer buttons are hidden afterwards,
		/// Guo included.
		/// </summary>
		public void SendStateToSer(DoSkillType doSkillType, int ID = 0)
		{
			Debuger.Log("GamemainSendStateToSer" + doSkillType);
			if (doSkillType == DoSkillType.Chi)
			{
				MessageManager.Instance.MSG_C2S_DoSkill(doSkillType, ID);
				this.updateCard.ClearChiAreo();
			}
			else if (doSkillType == DoSkillType.Dan)
			{
				MessageManager.Instance.MSG_C2S_DoSkill(doSkillType, ID);
				this.updateCard.ClearDanAreo();
			}
			else if (doSkillType == DoSkillType.GangK)
			{
				MessageManager.Instance.MSG_C2S_DoSkill(doSkillType, ID);
				this.updateCard.ClearManyGangAreo();
			}
			else
			{
				MessageManager.Instance.MSG_C2S_DoSkill(doSkillType, 0);
			}
			this.GuoSprite.gameObject.SetActive(false);
			this.PengSprite.gameObject.SetActive(false);
			this.GangSprite.gameObject.SetActive(false);
			this.HuSprite.gameObject.SetActive(false);
			this.TingSprite.gameObject.SetActive(false);
			this.ChiSprite.gameObject.SetActive(false);
		}

		/// <summary>
		/// Hides the six offer buttons without telling the server.
		/// </summary>
		public void ClearDothings()
		{
			this.GuoSprite.gameObject.SetActive(false);
			this.PengSprite.gameObject.SetActive(false);
			this.GangSprite.gameObject.SetActive(false);
			this.HuSprite.gameObject.SetActive(false);
			this.TingSprite.gameObject.SetActive(false);
			this.ChiSprite.gameObject.SetActive(false);
		}

		/// <summary>
		/// Leaves Guo and Chi visible and hides the other four.
		/// </summary>
		public void ClearDothings_HasGuo()
		{
			this.PengSprite.gameObject.SetActive(false);
			this.GangSprite.gameObject.SetActive(false);
			this.HuSprite.gameObject.SetActive(false);
			this.TingSprite.gameObject.SetActive(false);
		}

		/// <summary>
		/// Removes each handler that InitWindowOnAwake and ShowWindow add. Any new subscription
		/// needs its removal here, or MessageManager.Instance and MMOGameSocket.Instance keep
		/// delegates that point at the destroyed window.
		/// </summary>
		public override void DestroyWindow()
		{
			MessageManager.Instance.Action_S2C_GiftGive -= this.S2C_GiftGive;
			MessageManager.Instance.Action_MSG_S2C_RoomDisbandRequest -= this.MSG_S2C_RoomDisbandRequest;
			MessageManager.Instance.Action_MSG_S2C_Player_Online_Change -= this.MSG_S2C_Player_Online_Change;
			MessageManager.Instance.Action_MSG_S2C_SH_ALL_GAME_OVER -= this.MSG_S2C_SH_ALL_GAME_OVER;
			MessageManager.Instance.Action_MSG_S2C_SH_GAME_END -= this.MSG_S2C_SH_GAME_END;
			MessageManager.Instance.Action_MSG_S2C_StartGame -= this.FirstHandInfo;
			MessageManager.Instance.Action_MSG_S2C_DaBao -= this.UpdateDabao;
			MessageManager.Instance.Action_MSG_S2C_HandUpdates -= this.UpdateHandInfo;
			MessageManager.Instance.Action_Show_DuiAndGuo -= this.UpdateShowPengMy;
			MessageManager.Instance.Action_Show_TingAndGuo -= this.UpdateShowTingMy;
			MessageManager.Instance.Action_Show_DanAndGuo -= this.UpdateShowDanMy;
			MessageManager.Instance.Action_Show_GangAndGuo -= this.UpdateShowGangMy;
			MessageManager.Instance.Action_MSG_S2C_TanPai -= this.Action_MSG_S2C_TanPai;
			MessageManager.Instance.Action_Show_HuAndGuo -= this.UpdateShowHuMy;
			MessageManager.Instance.Action_Show_CanAnYouAndGuo -= this.UpdateShowTingMy;
			MessageManager.Instance.Action_Show_QiangMingGangAndGuo -= this.UpdateShowQiangMingGangMy;
			MessageManager.Instance.Action_MSG_S2C_TableHands -= this.UpdateCardpool;
			MessageManager.Instance.Action_MSG_S2C_ChatVoice -= this.UpdateMSG_S2C_ChatVoice;
			MessageManager.Instance.Action_MSG_S2C_ChatString -= this.UpdateMSG_S2C_ChatString;
			MessageManager.Instance.Action_MSG_S2C_FaPai -= this.UpdateALlWall;
			MessageManager.Instance.Action_MSG_S2C_ChuPai -= this.ShowWhosTurn;
			MessageManager.Instance.Action_MSG_TingPaiXianShi -= this.Action_MSG_TingPaiXianShi;
			MessageManager.Instance.Action_MSG_TiRen -= this.Action_MSG_TiRen;
			MessageManager.Instance.Action_MSG_FanHun -= this.Action_MSG_FanHun;
			MessageManager.Instance.Action_MSG_S2C_DoSkill -= this.ShowDoThings;
			MessageManager.Instance.Action_MSG_S2C_RoomDisband -= this.MSG_S2C_RoomDisband;
			MessageManager.Instance.Action_Show_ChiAndGuo -= this.UpdateShowChiMy;
			MessageManager.Instance.Action_MSG_S2C_FindHuaPai -= this.ShowBuHua;
			MessageManager.Instance.Action_MSG_S2C_RandomSieve -= this.Action_RandomSieve;
			MessageManager.Instance.Action_MSG_S2C_ShowJiaBei -= this.Action_MyMSG_S2C_ShowJiaBei;
			MessageManager.Instance.Action_MSG_S2C_JiaBei -= this.Action_MSG_S2C_JiaBei;
			MessageManager.Instance.Action_MSG_S2C_JinPai -= this.Action_MSG_S2C_KaiJin;
			MessageManager.Instance.Action_MSG_S2C_TggGameOver -= this.Action_MSG_S2C_TggGameOver;
			MMOGameSocket.Instance.OnConnectUpdatePing -= this.updatePing;
			MessageManager.Instance.Action_MSG_S2C_Match_RoundEnd -= this.UpdateAction_MSG_S2C_Match_RoundEnd;
			MessageManager.Instance.Action_MSG_S2C_Match_Result -= this.UpdateAction_MSG_S2C_Match_Result;
			MessageManager.Instance.Action_MSG_S2C_Match_EnterRoom -= this.Update_MSG_S2C_Match_EnterRoom;
			MessageManager.Instance.Action_MSG_S2C_Match_Info -= this.Update_Action_MSG_S2C_Match_Info;
			MessageManager.Instance.Action_S2C_RoomInfo -= this.Action_S2C_RoomInfo_My;
			base.DestroyWindow();
		}

		/// <summary>
		/// Redraws the hand with the flag true only when MessageManager holds a non-empty
		/// XianShiTingPasiList.
		/// </summary>
		private void Action_MSG_TingPaiXianShi()
		{
			if (MessageManager.Instance.XianShiTingPasiList != null && MessageManager.Instance.XianShiTingPasiList.Count != 0)
			{
				base.StartCoroutine(this.updateCard.SetMyHandCard(User.Local.LocalUserSHRoom.GetSelfPlayer().cards, User.Local.LocalUserSHRoom.GetSelfPlayer().lastInCard, true));
			}
		}

		private void Action_MSG_TiRen(string ID)
		{
			Debug.Log("!!!!!!!!!!ID:" + ID);
			Debug.Log("##########Room.GetSelfPlayer().userId:" + this.Room.GetSelfPlayer().userId);
			// Only the kicked player (ID) leaves to the main menu.
			if (this.Room.GetSelfPlayer().userId.ToString() == ID)
			{
				UIToast.Instance.SetText("您被房主踢出房间", 3);
				// windowID is this window's own id, set in InitWindowOnAwake.
				UIManager.GetInstance().HideWindow(windowID, null);
				UIManager.GetInstance().ShowWindow(WindowID.WindowID_MainMenu, null);
			}
		}

		public void MSG_S2C_RoomDisband(string userid)
		{
			Debuger.Log("解散房间回到桌面");
			// Both ClearAgain and the nickname lookup read LocalUserSHRoom, so they run before
			// User.Local.Clean.
			GameMain.instance.ClearAgain();
			if (User.Local.LocalUserSHRoom.GetPlayerFromID(userid) != null)
			{
				UIToast.Instance.SetText(User.Local.LocalUserSHRoom.GetPlayerFromID(userid).nickName + "解散了房间。", 3);
			}
			// After cleaning, the table window closes and the main menu opens for every player who
			// receives the disband.
			User.Local.Clean();
			UIManager.GetInstance().HideWindow(windowID, null);
			UIManager.GetInstance().ShowWindow(WindowID.WindowID_MainMenu, null);
		}

		/// <summary>
		/// Clears the xianshiGameObject reference that ShowWindow set.
		/// </summary>
		public override void HideWindow(Action action = null)
		{
			base.HideWindow(action);
			MessageManager.Instance.xianshiGameObject = null;
		}
	}
}
