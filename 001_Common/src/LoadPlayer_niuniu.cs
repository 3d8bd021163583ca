/*
 * Drives one seat's widgets at a niuniu table: setPlayerData resets the seat's overlays, then
 * fills it either as an empty placeholder or from the given Player, and stores that Player in
 * m_player. The later calls (bid, bet, hand result, countdown, chat, gift animation) read
 * m_player, so they expect setPlayerData to have run first; several of them return or hide their
 * widget when it is null. Chat and gift calls compare incoming user ids with m_player.userId, so
 * every seat can receive the same broadcast and only the matching seat reacts. Most timed effects
 * run as coroutines started by name, so later calls can stop them before restarting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Common;
using UnityEngine;
public class LoadPlayer_niuniu : MonoBehaviour
{
	public LoadWebImage SpriteIcon;
	public LoadWebImage SpriteIcon1;
	public UILabel NameLabel;
	public UILabel userScoresLabel;
	public UILabel BuZaiXian;
	public UISprite ZhuangLabel;
	public UISprite ChatSprite;
	public UISprite ChatSpriteString;
	public UISprite ChatSpriteBiaoqing;
	public UILabel ChatSpritetext;
	public UILabel ChangeLabel;
	public UISprite ZhunBeiSprite;
	public UISprite FangzhuSprite;
	public UISprite qiangzhuangstate;
	public UILabel QiangZhuangLabel;
	public UISprite XiazhuSprite;
	public UILabel xiazhuLabel;
	public UILabel JiaPaoNum;
	public UISprite SpriteQiPai;
	public UISprite SpriteKanPai;
	public UISprite SpriteBiPaiShu;
	public UISprite SpriteZhunBei;
	public UISprite Spritedaojishi;
	public UILabel Labelchouma;
	public UISprite DonghuaUISprite;
	public UISprite NiuNiuNum;
	public UISprite NiuNiuNumBg;
	public Player m_player;
	/// <summary>
	/// Frame counts for each gift animation, indexed by gift id. Slot 0 is unused because gift id 0
	/// means no gift. ShowDonghuaUISprite plays counts[id] frames.
	/// </summary>
	private int[] counts = new int[]
	{
		0,
		24,
		11,
		12,
		16,
		18
	};
	/// <summary>
	/// Total seconds each gift animation lasts. Each frame waits times[id] / counts[id], e.g. gift
	/// 2 shows 11 frames about 0.09 s apart.
	/// </summary>
	private float[] times = new float[]
	{
		0f,
		1f,
		1f,
		1f,
		1f,
		1f
	};
	/// <summary>
	/// Sprite-name prefixes per gift id. Animation frames are the prefix plus a 1-based number, and
	/// the frame shown during the flight is the prefix plus "00".
	/// </summary>
	private string[] names = new string[]
	{
		string.Empty,
		"mghbq",
		"fanqie",
		"baoza",
		"pengbei",
		"zanmei"
	};
	/// <summary>
	/// Gift id of the latest matching gift, read by ShowDonghuaUISprite when the flight tween
	/// finishes.
	/// </summary>
	private int mgiftid;
	private TweenPosition LiWuDongHuaTweenPosition;
	private void Start()
	{
	}
	public void Awake()
	{
		if (this.ZhunBeiSprite != null)
		{
			// The ready button sends a ready request only when this seat belongs to the local user
			// and that user is not already "Ready", so taps on other seats or repeated taps send
			// nothing.
			UIEventListener.Get(this.ZhunBeiSprite.gameObject).onClick = new UIEventListener.VoidDelegate(delegate(GameObject a)
			{
				if (this.m_player.userId == User.Local.LocalUserSHRoom.GetSelfPlayer().userId && !this.m_player.state.Equals("Ready"))
				{
					MessageManager.Instance.MSG_C2S_Ready();
				}
			});
		}
	}
	public void InitZJHHua(Player player)
	{
	}
	public void SetPlayerDateZJH(Player player)
	{
	}
	/// <summary>
	/// Resets the seat's transient overlays first, so a reused seat does not keep markers from its
	/// previous occupant. It then fills the seat either as an empty placeholder (player null) or
	/// from the player's fields. The player is stored in m_player even when null, which is how the
	/// other methods recognise an empty seat. isStart is not read.
	/// </summary>
	public void setPlayerData(Player player, bool isStart = false)
	{
		this.m_player = player;
		if (this.SpriteQiPai != null)
		{
			this.SpriteQiPai.gameObject.SetActive(false);
		}
		if (this.SpriteZhunBei != null)
		{
			this.SpriteZhunBei.gameObject.SetActive(false);
		}
		if (this.SpriteKanPai != null)
		{
			this.SpriteKanPai.gameObject.SetActive(false);
		}
		if (this.SpriteBiPaiShu != null)
		{
			this.SpriteBiPaiShu.gameObject.SetActive(false);
		}
		if (this.ZhuangLabel != null)
		{
			this.ZhuangLabel.gameObject.SetActive(false);
		}
		if (this.FangzhuSprite != null)
		{
			this.FangzhuSprite.gameObject.SetActive(false);
		}
		if (this.qiangzhuangstate != null)
		{
			this.qiangzhuangstate.gameObject.SetActive(false);
		}
		if (this.NiuNiuNumBg != null)
		{
			this.NiuNiuNumBg.gameObject.SetActive(false);
		}
		if (this.JiaPaoNum != null)
		{
			this.JiaPaoNum.text = string.Empty;
		}
		if (this.ChangeLabel != null)
		{
			this.ChangeLabel.text = string.Empty;
		}
		if (this.Labelchouma != null)
		{
			this.Labelchouma.text = string.Empty;
		}
		// Outside a running game the countdown and bet badge are hidden; during a game they are
		// left as they were, so a refresh mid-round does not clear them.
		if (!BRIDEMEX.NNGameMain.instance.Room.IsGameIng)
		{
			if (this.Spritedaojishi != null)
			{
				this.Spritedaojishi.gameObject.SetActive(false);
			}
			if (this.XiazhuSprite != null)
			{
				this.XiazhuSprite.gameObject.SetActive(false);
			}
		}
		// Empty seat: clear the avatar, show the alternate icon and put the waiting text in the
		// name label. Clicking the avatar here only plays the button sound.
		if (player == null)
		{
			if (this.Spritedaojishi != null)
			{
				this.Spritedaojishi.gameObject.SetActive(false);
			}
			this.SpriteIcon.settextureNull();
			if (this.SpriteIcon1 != null)
			{
				this.SpriteIcon1.gameObject.SetActive(true);
			}
			if (this.userScoresLabel != null)
			{
				this.userScoresLabel.text = string.Empty;
			}
			this.NameLabel.text = "等待其他玩家";
			UIEventListener.Get(this.SpriteIcon.gameObject).onClick = new UIEventListener.VoidDelegate(delegate(GameObject a)
			{
				AudioClip audioClip = BundleManager.LoadAudioClip("anniu", ".ogg", "sounds");
				MusicManager.Instance.PlayAudioSource(audioClip);
				Debuger.Log("点击了玩家头像");
			});
			this.BuZaiXian.gameObject.SetActive(false);
			if (this.ZhunBeiSprite != null)
			{
				this.ZhunBeiSprite.gameObject.SetActive(false);
			}
		}
		else
		{
			Debuger.LogError("player.tableIndex====" + player.tableIndex);
			Debuger.LogError("User.Local.LocalUserSHRoom.curwhosTurn====" + User.Local.LocalUserSHRoom.curwhosTurn);
			Debuger.LogError("player.state.====" + player.state);
			this.BuZaiXian.gameObject.SetActive(!player.isOnline);
			if (this.SpriteQiPai != null)
			{
				this.SpriteQiPai.gameObject.SetActive(player.zjhInfo.isQiPai);
			}
			if (this.SpriteBiPaiShu != null)
			{
				this.SpriteBiPaiShu.gameObject.SetActive(player.zjhInfo.isLost);
			}
			if (this.Labelchouma != null)
			{
				this.Labelchouma.text = "已下:" + player.zjhInfo.betNum.ToString();
			}
			if (this.SpriteKanPai != null)
			{
				this.SpriteKanPai.gameObject.SetActive(false);
			}
			this.BuZaiXian.gameObject.SetActive(!player.isOnline);
			if (this.SpriteZhunBei != null)
			{
				this.SpriteZhunBei.gameObject.SetActive(false);
			}
			// During a game the ready markers stay hidden and only the looked-at-cards flag is
			// shown; between games the ready widgets follow player.state.
			if (BRIDEMEX.NNGameMain.instance.Room.IsGameIng)
			{
				if (this.SpriteKanPai != null)
				{
					this.SpriteKanPai.gameObject.SetActive(player.zjhInfo.isKanPai);
				}
				if (this.SpriteZhunBei != null)
				{
					this.SpriteZhunBei.gameObject.SetActive(false);
				}
			}
			else if (player.state.Equals("Ready"))
			{
				if (this.SpriteZhunBei != null)
				{
					this.SpriteZhunBei.gameObject.SetActive(true);
				}
				if (this.ZhunBeiSprite != null)
				{
					this.ZhunBeiSprite.gameObject.SetActive(true);
					this.ZhunBeiSprite.spriteName = "已准备";
				}
				// For the local user, once ready, the DelSprite object on NNGameMain is hidden.
				if (player.userId == BRIDEMEX.NNGameMain.instance.PlayerSelf.userId)
				{
					BRIDEMEX.NNGameMain.instance.DelSprite.gameObject.SetActive(false);
				}
			}
			else if (this.ZhunBeiSprite != null)
			{
				// Not ready: the local user's seat shows the tappable ready sprite and other seats
				// show a waiting sprite, which matches the click check set up in Awake.
				this.ZhunBeiSprite.gameObject.SetActive(true);
				if (player.userId == User.Local.LocalUserSHRoom.GetSelfPlayer().userId)
				{
					this.ZhunBeiSprite.spriteName = "准备";
				}
				else
				{
					this.ZhunBeiSprite.spriteName = "准备中";
				}
			}
			if (this.SpriteIcon1 != null)
			{
				this.SpriteIcon1.gameObject.SetActive(false);
			}
			// Loads the avatar from player.img; further down it is greyed out when the player is
			// offline.
			this.SpriteIcon.seturl(player.img);
			if (this.FangzhuSprite != null && player.userId == User.Local.LocalUserSHRoom.ownerId)
			{
				Debug.LogError("player.userId===================" + player.userId);
				Debug.LogError("User.Local.LocalUserSHRoom.ownerId===================" + User.Local.LocalUserSHRoom.ownerId);
				this.FangzhuSprite.gameObject.SetActive(true);
			}
			// The handler captures this player, so clicking the avatar requests that user's friend
			// info until setPlayerData replaces the handler.
			UIEventListener.Get(this.SpriteIcon.gameObject).onClick = new UIEventListener.VoidDelegate(delegate(GameObject a)
			{
				if (player != null)
				{
					AudioClip audioClip = BundleManager.LoadAudioClip("anniu", ".ogg", "sounds");
					MusicManager.Instance.PlayAudioSource(audioClip);
					Debuger.Log("点击了玩家头像");
					Debuger.Log("player.userId=====" + player.userId);
					MessageManager.Instance.MSG_C2S_FreindInfo(player.userId);
				}
			});
			this.SpriteIcon.setgrey(!player.isOnline);
			this.NameLabel.text = player.nickName;
			if (this.userScoresLabel != null)
			{
				this.userScoresLabel.text = player.userScores.ToString();
				Debuger.Log("player.userScores.ToString()=====" + player.userScores.ToString());
			}
			if (this.ZhuangLabel != null)
			{
				// The banker marker is shown only when this seat's user id equals the room's
				// zhuangId.
				if (player.userId == User.Local.LocalUserSHRoom.zhuangId)
				{
					this.ZhuangLabel.gameObject.SetActive(true);
				}
				else
				{
					this.ZhuangLabel.gameObject.SetActive(false);
				}
			}
		}
	}
	/// <summary>
	/// Builds the hand-result sprite name from a prefix plus a suffix chosen by Num1. Values 1 to 9
	/// append a character and the digit (7 appends 牛7); 0 and 10 have their own suffixes, and 10
	/// also switches the background plate and lowers the label by 20 units. The NiuNiuTpye
	/// constants select the special-hand suffixes, and a value matching none leaves the bare
	/// prefix. The plate is shown even when the seat is empty.
	/// </summary>
	public void SetPlayerNiuNiuNum(int Num1 = 0)
	{
		string niuSpriteName = "牛牛_图标_";
		if (this.NiuNiuNumBg != null)
		{
			this.NiuNiuNumBg.spriteName = "牛牛_图标_牌子2";
			this.NiuNiuNumBg.gameObject.SetActive(true);
		}
		// Position is reset on every call so the offset applied for a value of 10 does not carry
		// over to the next hand.
		this.NiuNiuNum.transform.localPosition = Vector3.zero;
		if (this.m_player == null)
		{
			return;
		}
		int niuNum = Num1;
		if (niuNum > 0 && niuNum < 10)
		{
			niuSpriteName = niuSpriteName + "牛" + niuNum;
		}
		else
		{
			if (niuNum == 0)
			{
				niuSpriteName += "没牛";
			}
			else
			{
				if (niuNum == 10)
				{
					this.NiuNiuNumBg.spriteName = "牛牛_图标_牌子1";
					niuSpriteName += "牛牛";
					this.NiuNiuNum.transform.localPosition = Vector3.zero + new Vector3(0f, -20f, 0f);
				}
				else
				{
					if (niuNum == NiuNiuTpye.TongHuaShun)
					{
						niuSpriteName += "同花顺";
					}
					else
					{
						if (niuNum == NiuNiuTpye.ZhanDan)
						{
							niuSpriteName += "炸弹";
						}
						else
						{
							if (niuNum == NiuNiuTpye.WuHuaNiu)
							{
								niuSpriteName += "五花牛";
							}
							else
							{
								if (niuNum == NiuNiuTpye.WuXiaoNiu)
								{
									niuSpriteName += "五小牛";
								}
								else
								{
									if (niuNum == NiuNiuTpye.HuLu)
									{
										niuSpriteName += "葫芦";
									}
									else
									{
										if (niuNum == NiuNiuTpye.TongHua)
										{
											niuSpriteName += "同花";
										}
										else
										{
											if (niuNum == NiuNiuTpye.LianZi)
											{
												niuSpriteName += "顺子";
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		this.NiuNiuNum.spriteName = niuSpriteName;
	}
	/// <summary>
	/// Maps a count from 0 to 3 to its label; any other value leaves the previous text in place.
	/// </summary>
	internal void SetPlayerJiaPaoNum(int JiaBei)
	{
		if (this.JiaPaoNum != null)
		{
			if (JiaBei == 0)
			{
				this.JiaPaoNum.text = "不跑";
			}
			else
			{
				if (JiaBei == 1)
				{
					this.JiaPaoNum.text = "跑一";
				}
				else
				{
					if (JiaBei == 2)
					{
						this.JiaPaoNum.text = "跑二";
					}
					else
					{
						if (JiaBei == 3)
						{
							this.JiaPaoNum.text = "跑三";
						}
					}
				}
			}
		}
	}
	public void UpdateScore(Player player)
	{
	}
	/// <summary>
	/// Mtpye -1 clears and hides the bid badge and re-evaluates the banker marker from zhuangId.
	/// Any other value shows the badge with a label for m_player.qiang: 0 and 1 get text labels,
	/// and 2 to 4 become x2 to x4. Values above 4 keep the old label. Needs m_player to be set.
	/// </summary>
	public void UpdateqiangZhuangStates(int Mtpye = 0)
	{
		int qiang = this.m_player.qiang;
		if (this.qiangzhuangstate != null)
		{
			if (Mtpye == -1)
			{
				this.QiangZhuangLabel.text = string.Empty;
				this.qiangzhuangstate.gameObject.SetActive(false);
				if (this.ZhuangLabel != null)
				{
					if (this.m_player.userId == User.Local.LocalUserSHRoom.zhuangId)
					{
						this.ZhuangLabel.gameObject.SetActive(true);
					}
					else
					{
						this.ZhuangLabel.gameObject.SetActive(false);
					}
				}
				return;
			}
			this.qiangzhuangstate.gameObject.SetActive(true);
		}
		int qiangValue = qiang;
		if (qiangValue != 0)
		{
			if (qiangValue != 1)
			{
				if (qiangValue != 2)
				{
					if (qiangValue != 3)
					{
						if (qiangValue == 4)
						{
							this.QiangZhuangLabel.text = "x4";
						}
					}
					else
					{
						this.QiangZhuangLabel.text = "x3";
					}
				}
				else
				{
					this.QiangZhuangLabel.text = "x2";
				}
			}
			else
			{
				this.QiangZhuangLabel.text = "抢庄";
			}
		}
		else
		{
			this.QiangZhuangLabel.text = "不抢";
		}
	}
	/// <summary>
	/// Mtpye -1 hides the bet badge; otherwise the badge shows m_player.betscore with an x prefix,
	/// e.g. betscore 3 gives x3.
	/// </summary>
	public void UpdateXiazhuScore(int Mtpye = 0)
	{
		int betscore = this.m_player.betscore;
		if (this.XiazhuSprite != null)
		{
			if (Mtpye == -1)
			{
				this.xiazhuLabel.text = string.Empty;
				this.XiazhuSprite.gameObject.SetActive(false);
				return;
			}
			this.XiazhuSprite.gameObject.SetActive(true);
		}
		this.xiazhuLabel.text = "x" + betscore;
	}
	/// <summary>
	/// Runs the countdown ring only on the seat whose tableIndex equals WhosTurns and hides it on
	/// the others. Empty seats are left untouched.
	/// </summary>
	public void UpdateDaojishiState(int WhosTurns)
	{
		if (this.m_player != null)
		{
			if (this.m_player.tableIndex == WhosTurns)
			{
				// Each call stops the countdown already running before starting a new one.
				base.StopCoroutine("UpdataDaojishi");
				base.StartCoroutine("UpdataDaojishi", true);
			}
			else
			{
				this.Spritedaojishi.gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Shows the chat marker only on the seat whose user id equals playerid; an empty seat always
	/// hides it.
	/// </summary>
	public void setPlayerChatSprite(string playerid = "")
	{
		if (this.ChatSprite != null)
		{
			if (this.m_player != null)
			{
				Debuger.Log("playerid==========================" + playerid);
				Debuger.Log("m_player=========================" + this.m_player);
				if (playerid.Equals(this.m_player.userId))
				{
					this.ChatSprite.gameObject.SetActive(true);
				}
				else
				{
					this.ChatSprite.gameObject.SetActive(false);
				}
			}
			else
			{
				this.ChatSprite.gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Refills the ring, then drains it by 0.01 every 0.1 s, so a full cycle takes about 10 s. At
	/// zero it refills and repeats until stopped by name. isStart is not read.
	/// </summary>
	private IEnumerator UpdataDaojishi(bool isStart)
	{
		this.Spritedaojishi.gameObject.SetActive(true);
		this.Spritedaojishi.fillAmount = 1f;
		while (true)
		{
			yield return new WaitForSeconds(0.1f);
			if (this.Spritedaojishi.fillAmount <= 0f)
			{
				this.Spritedaojishi.fillAmount = 1f;
			}
			this.Spritedaojishi.fillAmount -= 0.01f;
		}
	}
	/// <summary>
	/// Plays a ten-frame emoji: the id's last digit is dropped and frames 1 to 10 are added, e.g.
	/// id "23" gives sprites 21 through 30 at 0.3 s each, about 3 s in all. After that the emoji is
	/// hidden.
	/// </summary>
	private IEnumerator UpdataBiaoqing(string str)
	{
		int namenum = int.Parse(str) / 10;
		int frame = 1;
		Debuger.Log("namenum.ToString()+ num.ToString()=====" + (namenum * 10 + frame).ToString());
		while (frame < 11)
		{
			Debuger.Log("namenum.ToString()+ num.ToString()=====" + (namenum * 10 + frame).ToString());
			this.ChatSpriteBiaoqing.spriteName = (namenum * 10 + frame).ToString();
			frame++;
			yield return new WaitForSeconds(0.3f);
		}
		this.ChatSpriteBiaoqing.gameObject.SetActive(false);
		yield break;
	}
	/// <summary>
	/// Handles three message forms for the seat matching playerid. Text between "biaoqing" and
	/// "end" is an emoji id; text between "yunyin" and "end" is a preset phrase id with a sound
	/// clip; anything else is shown as plain text. The method returns early when any of the three
	/// chat widgets is unassigned, and a seat with no player hides the text bubble.
	/// </summary>
	public void setPlayerChatString(string playerid = "", string chartdata = "")
	{
		Debuger.Log(string.Concat(new string[]
		{
			"setPlayerChatString-----playerid===",
			playerid,
			"   chartdata===",
			chartdata
		}));
		if (this.ChatSpriteString == null)
		{
			return;
		}
		if (this.ChatSpriteBiaoqing == null)
		{
			return;
		}
		if (this.ChatSpritetext == null)
		{
			return;
		}
		// Sets the bubble's panel depth to 100 so it sorts above panels with lower depth.
		UIPanel chatPanel = this.ChatSpriteString.GetComponent<UIPanel>();
		if (chatPanel != null)
		{
			chatPanel.depth = 100;
		}
		if (this.m_player != null)
		{
			Debuger.Log(string.Concat(new string[]
			{
				"playerid.Equals==",
				playerid,
				"   m_player.userId===",
				this.m_player.userId
			}));
			if (playerid.Equals(this.m_player.userId))
			{
				Debuger.Log(string.Concat(new string[]
				{
					"playerid.Equals==",
					playerid,
					"   m_player.userId===",
					this.m_player.userId
				}));
				// An inactive seat ignores the message, since Unity cannot start coroutines on an
				// inactive GameObject.
				if (!base.gameObject.activeSelf)
				{
					return;
				}
				string message = chartdata;
				int start = -1;
				int end = -1;
				string chatId = null;
				if (message.IndexOf("biaoqing") > -1 && message.IndexOf("end") > -1)
				{
					// The +8 skips the length of "biaoqing". For example, "biaoqing23end" gives
					// start 8, end 10 and chatId "23"; the message must be longer than 11
					// characters.
					start = message.IndexOf("biaoqing") + 8;
					end = message.IndexOf("end");
					if (chartdata.Length > 11)
					{
						chatId = message.Substring(start, end - start);
						if (chatId != null)
						{
							this.ChatSpritetext.gameObject.SetActive(false);
							this.ChatSpriteBiaoqing.gameObject.SetActive(true);
							this.ChatSpriteString.gameObject.SetActive(false);
							Debuger.Log("str=======================" + chatId);
							// Stops only earlier chat animations on this seat; the turn
							// countdown and gift frame loop keep running.
							base.StopCoroutine("UpdataBiaoqing");
							base.StopCoroutine("IEnumeratorChatSpriteString");
							base.StartCoroutine("UpdataBiaoqing", chatId);
							this.ChatSpriteString.width = 0;
							return;
						}
						this.ChatSpriteBiaoqing.gameObject.SetActive(false);
						chatId = null;
					}
				}
				else
				{
					if (message.IndexOf("yunyin") > -1 && message.IndexOf("end") > -1)
					{
						// Restarting the hide timer before filling the bubble gives a new phrase
						// the full display time.
						base.StopCoroutine("UpdataBiaoqing");
						base.StopCoroutine("IEnumeratorChatSpriteString");
						base.StartCoroutine("IEnumeratorChatSpriteString");
						if (chartdata.Length > 9)
						{
							// The +6 skips "yunyin". For example, "yunyin5end" gives chatId "5",
							// which selects the phrase text, its sound clip and the emoji sprite
							// name.
							start = message.IndexOf("yunyin") + 6;
							end = message.IndexOf("end");
							chatId = message.Substring(start, end - start);
							if (chatId != null)
							{
								this.ChatSpritetext.gameObject.SetActive(true);
								this.ChatSpriteString.gameObject.SetActive(true);
								this.ChatSpriteBiaoqing.spriteName = chatId;
								this.ChatSpritetext.text = MusicManager.Instance.GetStringChatesFromID(chatId);
								// Bubble width is 32 units per character of the phrase.
								this.ChatSpriteString.width = MusicManager.Instance.GetStringChatesFromID(chatId).Length * 32;
								Debuger.Log("str========" + chatId);
								AudioClip audioClip = BundleManager.LoadAudioClip(chatId, ".ogg", "sounds");
								if (audioClip == null)
								{
									Debuger.Log("`````````````````````````````");
								}
								MusicManager.Instance.PlayAudioSource(audioClip);
								return;
							}
							return;
						}
					}
					else
					{
						// Plain text: the bubble hides after five seconds. Width is 32 units per
						// character, with a minimum of 96 below 3 characters; e.g. 5 characters
						// give 160.
						base.StartCoroutine("IEnumeratorChatSpriteString");
						this.ChatSpriteBiaoqing.gameObject.SetActive(false);
						this.ChatSpriteString.gameObject.SetActive(true);
						this.ChatSpritetext.gameObject.SetActive(true);
						this.ChatSpritetext.text = chartdata;
						if (chartdata.Length < 3)
						{
							this.ChatSpriteString.width = 96;
						}
						else
						{
							this.ChatSpriteString.width = chartdata.Length * 32;
						}
					}
				}
			}
		}
		else
		{
			this.ChatSpriteString.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Shows the score change for two seconds, then clears it. This coroutine is started by
	/// reference, so Unity's name-based StopCoroutine calls do not affect it.
	/// </summary>
	public void UpdateChangeScore(Player player)
	{
		if (player != null && this.ChangeLabel != null)
		{
			this.ChangeLabel.gameObject.SetActive(true);
			Debuger.Log(player.changescore + " player.changescore");
			this.ChangeLabel.text = player.changescore + string.Empty;
			base.StartCoroutine(this.IEnumeratorChangeScoreAni());
		}
	}
	private IEnumerator IEnumeratorChangeScoreAni()
	{
		yield return new WaitForSeconds(2f);
		this.ChangeLabel.gameObject.SetActive(false);
		this.ChangeLabel.text = string.Empty;
		yield break;
	}
	/// <summary>
	/// Five one-second waits, so the bubble hides five seconds after this coroutine starts.
	/// </summary>
	private IEnumerator IEnumeratorChatSpriteString()
	{
		yield return new WaitForSeconds(1f);
		yield return new WaitForSeconds(1f);
		yield return new WaitForSeconds(1f);
		yield return new WaitForSeconds(1f);
		yield return new WaitForSeconds(1f);
		this.ChatSpriteString.gameObject.SetActive(false);
		yield break;
	}
	/// <summary>
	/// Null or empty ids and gift 0 hide the gift sprite. Only the seat matching playerid flies the
	/// gift in, and other seats hide theirs. Vector3sendID is the sender position the flight starts
	/// from.
	/// </summary>
	public void setDonghuaUISprite(Vector3 Vector3sendID, string playerid = "", int giftid = 0)
	{
		if (this.DonghuaUISprite != null)
		{
			if (playerid == null)
			{
				this.DonghuaUISprite.gameObject.SetActive(false);
				return;
			}
			if (playerid.Equals(string.Empty))
			{
				this.DonghuaUISprite.gameObject.SetActive(false);
				return;
			}
			if (giftid == 0)
			{
				this.DonghuaUISprite.gameObject.SetActive(false);
				return;
			}
			if (this.m_player != null)
			{
				if (playerid.Equals(this.m_player.userId))
				{
					this.LiWuDongHua(Vector3sendID, giftid);
					// Set after the tween is configured; ShowDonghuaUISprite reads it only once
					// the tween finishes.
					this.mgiftid = giftid;
					return;
				}
				this.DonghuaUISprite.gameObject.SetActive(false);
				return;
			}
			else
			{
				this.DonghuaUISprite.gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Flies the gift's "00" sprite toward this seat over 0.5 s, and the tween's finished callback
	/// starts the frame animation. giftid indexes names, so it must be 0 to 5. Nothing happens when
	/// the sprite has no TweenPosition.
	/// </summary>
	public void LiWuDongHua(Vector3 Vector3sendID, int giftid = 0)
	{
		// Stops any gift frame loop still running so a new gift does not overlap the previous one.
		base.StopCoroutine("ShowDonghuaUISprite");
		this.LiWuDongHuaTweenPosition = this.DonghuaUISprite.gameObject.transform.GetComponent<TweenPosition>();
		if (this.LiWuDongHuaTweenPosition != null)
		{
			this.DonghuaUISprite.gameObject.SetActive(true);
			this.DonghuaUISprite.spriteName = this.names[giftid] + "00";
			this.LiWuDongHuaTweenPosition.to = new Vector3(0f, 0f, 0f);
			// The start offset is Vector3sendID minus the sprite's parent local position, and the
			// end is the local origin. For example, a sender at (300,0,0) with the parent at
			// (100,0,0) starts the sprite at (200,0,0).
			this.LiWuDongHuaTweenPosition.from = Vector3sendID - this.DonghuaUISprite.transform.parent.localPosition + this.LiWuDongHuaTweenPosition.to;
			this.LiWuDongHuaTweenPosition.duration = 0.5f;
			this.LiWuDongHuaTweenPosition.enabled = true;
			this.LiWuDongHuaTweenPosition.ResetToBeginning();
			EventDelegate.Add(this.LiWuDongHuaTweenPosition.onFinished, new EventDelegate.Callback(this.LiWuDongHuaTweenPositionOnFinished));
		}
	}
	private void LiWuDongHuaTweenPositionOnFinished()
	{
		base.StartCoroutine("ShowDonghuaUISprite");
	}
	/// <summary>
	/// Ids 1 to 5 step through counts[id] numbered frames spread over times[id] seconds, then hide
	/// the sprite; e.g. gift 1 shows frames 1 to 24 about 0.042 s apart. Id 0 and unknown ids just
	/// hide the sprite.
	/// </summary>
	public IEnumerator ShowDonghuaUISprite()
	{
		switch (this.mgiftid)
		{
		case 0:
			this.DonghuaUISprite.gameObject.SetActive(false);
			yield return new WaitForSeconds(0f);
			break;
		case 1:
		case 2:
		case 3:
		case 4:
		case 5:
			this.DonghuaUISprite.gameObject.SetActive(true);
			for (int i = 0; i < this.counts[this.mgiftid]; i++)
			{
				this.DonghuaUISprite.spriteName = this.names[this.mgiftid] + (i + 1);
				yield return new WaitForSeconds(this.times[this.mgiftid] / this.counts[this.mgiftid]);
			}
			this.DonghuaUISprite.gameObject.SetActive(false);
			break;
		default:
			this.DonghuaUISprite.gameObject.SetActive(false);
			yield return new WaitForSeconds(0f);
			break;
		}
		yield break;
	}
}
