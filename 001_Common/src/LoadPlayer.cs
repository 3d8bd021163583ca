/*
 * Drives one seat of a card-table UI by binding a Common.Player to NGUI widgets and updating them
 * as game events arrive. setPlayerData is the entry point. It stores m_player, hides or clears
 * every optional marker, then shows either an empty-seat state or the player's state. Later calls
 * such as SetLabelShouPaiShuLiang, SetSpriteDaoJiShi and setPlayerChatString read m_player
 * together with the shared User.Local.LocalUserSHRoom. Timed effects (countdowns, chat bubbles,
 * emotes, gift flights, alarm blinking) run as coroutines on this component, and several are
 * stopped and started by name so that a repeat call restarts them.
 */
using UnityEngine;
using System.Collections;
using System;

public class LoadPlayer : MonoBehaviour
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

	public UILabel ScoreLabel;

	public UILabel ChangeLabel;

	public UISprite DDZZhunBeiSprite;

	public UISprite ZhunBeiSprite;

	public UISprite FangzhuSprite;

	public UISprite TingStateSprite;

	public UILabel JiaPaoNum;

	public UISprite SpriteQiPai;

	public UISprite SpriteKanPai;

	public UISprite SpriteBiPaiShu;

    public UISprite Spritedaojishi;

    public UILabel Labelchouma;

    public UISprite DonghuaUISprite;

	public UISprite SpriteKou;

    public UISprite SpriteDiZhu;

    public UILabel SpriteDaoJiShi;

    public UILabel LabelShouPaiShuLiang;

    public UILabel LabelZaDanShuLiang;

    public UISprite SpriteBuYao;

    public UISprite SpriteJingBao;

	/// <summary>
	/// The player shown on this seat; null means an empty seat. Most methods here read it, so
	/// setPlayerData must run before them.
	/// </summary>
	public Common.Player m_player;

	/// <summary>
	/// Gift id saved by setDonghuaUISprite and read by ShowDonghuaUISprite once the fly-in tween
	/// has finished.
	/// </summary>
	private int mgiftid;

	/// <summary>
	/// Seconds still shown by TimeCountDown; reset to 20 each time that coroutine starts.
	/// </summary>
	private int TimeLast = 20;

	public GameObject zuoBi;

	public UISprite TingSprite;

	private TweenPosition LiWuDongHuaTweenPosition;

	/// <summary>
	/// Parallel to times and names and indexed by gift id 1 to 5, this holds the frame count of
	/// each gift animation; index 0 stands for no gift.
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
	/// Total playback seconds per gift, spread evenly over its frames; e.g. id 3 plays 12 frames of
	/// about 0.083 s each.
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
	/// Sprite name prefix per gift: frames are the prefix plus 1 up to the count, and the frame
	/// shown during the flight is the prefix plus "00".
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

	private void Start()
	{
		// Kept hidden until ZuoBiWay shows it.
		if (this.zuoBi != null)
		{
			this.zuoBi.SetActive(false);
		}
	}

	/// <summary>
	/// Shows zuoBi and hands the card list to its PaiDeKuaiZuoBi component, so zuoBi must be
	/// assigned and carry that component; guanZuoBi hides it again.
	/// </summary>
	public void ZuoBiWay(System.Collections.Generic.List<Common.PuckCard> ZuiBiDic)
	{
		UnityEngine.Debug.Log("=================================aaa");

		zuoBi.SetActive(true);

		zuoBi.GetComponent<PaiDeKuaiZuoBi>().Init(ZuiBiDic);
	}

	public void guanZuoBi()
	{
		zuoBi.SetActive(false);
	}

	public void Awake()
	{
		if (this.ZhunBeiSprite != null)
		{
			UIEventListener listener = UIEventListener.Get(this.ZhunBeiSprite.gameObject);

			listener.onClick = new UIEventListener.VoidDelegate(delegate (GameObject a)
			{
				// A ready tap only sends MSG_C2S_Ready when this seat holds the local player and
				// that player is not already "Ready", so repeated taps send nothing more.
				if (this.m_player.userId == User.Local.LocalUserSHRoom.GetSelfPlayer().userId)
				{
					if (!this.m_player.state.Equals("Ready"))
					{
						MessageManager.Instance.MSG_C2S_Ready();
					}
				}
			});
		}
		// The room owner's click on another player's seat before the game starts kicks that player.
		UIEventListener.Get(this.gameObject).onClick = delegate (GameObject a)
		{
			if (this.m_player != null && this.m_player.userId != User.Local.id && User.Local.id.Equals(User.Local.LocalUserSHRoom.ownerId) && !User.Local.LocalUserSHRoom.isStartGame)
			{
				MessageManager.Instance.TiRenWay(this.m_player.userId);
			}
		};
	}

	public void InitZJHHua(Common.Player player)
	{
	}

	public void SetPlayerDateZJH(Common.Player player)
	{
	}

	/// <summary>
	/// Each call starts with the reset block below, so no marker from a previous occupant or round
	/// survives; the null and non-null branches then set what is visible.
	/// </summary>
	public void setPlayerData(Common.Player player, bool isStart = false)
	{
		this.m_player = player;

		if (this.TingSprite != null)
		{
			this.TingSprite.gameObject.SetActive(false);
		}

		// TingSprite was just hidden, so it ends up visible only when player.ting is true.
		if (this.TingSprite != null && player != null)
		{
			UnityEngine.Debug.Log("111111111111111111111111" + player.ting);
			this.TingSprite.gameObject.SetActive(player.ting);
		}
		//--------------------------斗地主---------------------------------
		if (SpriteDiZhu != null)
		{ 
			SpriteDiZhu.gameObject.SetActive(false);
		}
		if (LabelShouPaiShuLiang != null)
		{
            // Opening defaults; for a real player SetLabelShouPaiShuLiang later replaces them with
            // server values.
            LabelShouPaiShuLiang.text = "16";
		}
		if (LabelZaDanShuLiang != null)
        {
            LabelZaDanShuLiang.text = "x 0";
		}
		if (SpriteDaoJiShi != null)
		{
			SpriteDaoJiShi.gameObject.SetActive(false);
		}
		if (SpriteKou != null)
		{
			SpriteKou.gameObject.SetActive(false);
		}
		if (SpriteQiPai != null)
		{
			SpriteQiPai.gameObject.SetActive(false);
		}
		if (SpriteBuYao != null)
		{
			SpriteBuYao.gameObject.SetActive(false);
		}
		if (SpriteJingBao != null)
		{
			SpriteJingBao.gameObject.SetActive(false);
		}
		if (SpriteKanPai != null)
		{
			SpriteKanPai.gameObject.SetActive(false);
		}
		if (SpriteBiPaiShu != null)
		{
			SpriteBiPaiShu.gameObject.SetActive(false);
		}
		if (ZhuangLabel != null)
		{
			ZhuangLabel.gameObject.SetActive(false);
		}
		if (FangzhuSprite != null)
		{
			FangzhuSprite.gameObject.SetActive(false);
		}
		if (TingStateSprite != null)
		{
			TingStateSprite.gameObject.SetActive(false);
		}
		if (JiaPaoNum != null)
		{
            JiaPaoNum.text = string.Empty;
		}
		if (ScoreLabel != null)
		{
            ScoreLabel.text = string.Empty;
		}
		if (ChangeLabel != null)
		{
            ChangeLabel.text = string.Empty;
		}
		if (Labelchouma != null)
		{
            Labelchouma.text = string.Empty;
		}
        //--------------------------------------------------------------

		if (player == null)
		{
            //--------------------------斗地主---------------------------------
            if (this.SpriteBuYao != null)
			{
				this.SpriteBuYao.gameObject.SetActive(false);
			}
            if (this.SpriteJingBao != null)
            {
                this.SpriteJingBao.gameObject.SetActive(false);
            }
            if (this.Spritedaojishi != null)
			{
				this.Spritedaojishi.gameObject.SetActive(false);
			}
			if (this.LabelShouPaiShuLiang != null)
			{
                this.LabelShouPaiShuLiang.gameObject.SetActive(false);
			}
			if (this.LabelZaDanShuLiang != null)
			{
                this.LabelZaDanShuLiang.gameObject.SetActive(false);
			}
            //------------------------------------------------------------------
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

            UIEventListener emptyIconListener = UIEventListener.Get(this.SpriteIcon.gameObject);
            // On an empty seat a tap only plays the button sound. Assigning onClick rather than
            // adding to it replaces any handler bound for an earlier occupant.
            emptyIconListener.onClick = new UIEventListener.VoidDelegate(delegate (GameObject a)
            {
                AudioClip clip = BundleManager.LoadAudioClip("anniu", ".ogg", "sounds");
                MusicManager.Instance.PlayAudioSource(clip);
                Debuger.Log("点击了玩家头像");
            });

            this.BuZaiXian.gameObject.SetActive(false);
            if (this.ZhunBeiSprite != null)
			{
                this.ZhunBeiSprite.gameObject.SetActive(false);
			}
            if (this.DDZZhunBeiSprite != null)
			{
                this.DDZZhunBeiSprite.gameObject.SetActive(false);
			}
		}
		else
		{
			// An offline player gets the BuZaiXian marker here and a greyed avatar through setgrey
			// below.
			this.BuZaiXian.gameObject.SetActive(!player.isOnline);
			// SetDDZZhunBeiSprite reads m_player, which is why m_player is assigned at the very
			// top.
			this.SetDDZZhunBeiSprite();
			if (this.SpriteIcon1 != null)
			{
				this.SpriteIcon1.gameObject.SetActive(false);
			}
			this.SpriteIcon.seturl(player.img);
			if (this.FangzhuSprite != null && player.userId == User.Local.LocalUserSHRoom.ownerId)
			{
				this.FangzhuSprite.gameObject.SetActive(true);
			}

            UIEventListener iconListener = UIEventListener.Get(this.SpriteIcon.gameObject);

            // The handler captures this call's player, so a tap requests that player's info from
            // the server until the next setPlayerData replaces it.
            iconListener.onClick = new UIEventListener.VoidDelegate(delegate (GameObject a)
            {
                if (player != null)
                {
                    AudioClip clip = BundleManager.LoadAudioClip("anniu", ".ogg", "sounds");
                    MusicManager.Instance.PlayAudioSource(clip);
                    Debuger.Log("点击了玩家头像");
                    Debuger.Log("player.userId=====" + player.userId);
                    //给服务器发消息请求查看好友信息
                    MessageManager.Instance.MSG_C2S_FreindInfo(player.userId);
                }
            });
			this.SpriteIcon.setgrey(!player.isOnline);
			this.NameLabel.text = player.nickName;
			if (this.userScoresLabel != null)
			{
				this.userScoresLabel.text = player.userScores.ToString();
			}
			if (this.ZhuangLabel != null)
			{
				if (player.userId == User.Local.LocalUserSHRoom.zhuangId)
				{
					this.ZhuangLabel.gameObject.SetActive(true);
				}
				else
				{
					this.ZhuangLabel.gameObject.SetActive(false);
				}
			}
            // player.state must be non-null, since Equals is called on it.
            if (player.state.Equals("Ready"))
			{
				if (this.ZhunBeiSprite != null)
				{
                    this.ZhunBeiSprite.gameObject.SetActive(true);
				}
            }
			else
			{   
				if (this.ZhunBeiSprite != null)
				{
                    this.ZhunBeiSprite.gameObject.SetActive(false);
				}
			}

            // -1 makes the hand and bomb labels read ddzInfo rather than the opening defaults. The
            // role marker shows only once the game has started and isQiang is false.
            SetPlayerKouNum(player.kouNum);
            SetLabelShouPaiShuLiang(-1);
            SetSpriteDiZhu(User.Local.LocalUserSHRoom.isStartGame && !User.Local.LocalUserSHRoom.isQiang);
            SetSpriteDaoJiShi();
            if (this.SpriteJingBao != null)
            {
                this.SpriteJingBao.gameObject.SetActive(false);
            }
        }
	}

    /// <summary>
    /// Only the seat whose player id matches starts the alarm; every other seat calls the bool
    /// overload with false, which does nothing.
    /// </summary>
    public void SetDDZSpriteJingBao(string userid)
    {
        this.SetDDZSpriteJingBao(this.m_player.userId.Equals(userid));
    }

	/// <summary>
	/// Both labels show only while the game has started and every player is ready, and are hidden
	/// otherwise. init 0 gives opening values: 16 cards, or 20 when m_player.qiang is non-zero, and
	/// "x 0" bombs. Any other value reads m_player.ddzInfo.handSize and bombNum.
	/// </summary>
	public void SetLabelShouPaiShuLiang(int init = -1)
	{
        if (this.LabelShouPaiShuLiang != null)
		{
            if (User.Local.LocalUserSHRoom.isStartGame && User.Local.LocalUserSHRoom.GetALLPlayersIsReady())
			{
                this.LabelShouPaiShuLiang.gameObject.SetActive(true);
                if (init == 0)
				{
                    if (m_player.qiang == 0)
					{
						this.LabelShouPaiShuLiang.text = 16 + string.Empty;
					}
					else
					{
						this.LabelShouPaiShuLiang.text = 20 + string.Empty;
                    }
				}
				else
				{
                    this.LabelShouPaiShuLiang.text = m_player.ddzInfo.handSize.ToString();
                }
			}
			else
			{
                this.LabelShouPaiShuLiang.gameObject.SetActive(false);
			}
		}

		if (this.LabelZaDanShuLiang != null)
		{
            if (User.Local.LocalUserSHRoom.isStartGame && User.Local.LocalUserSHRoom.GetALLPlayersIsReady())
			{
				if (init == 0)
				{ 
                    this.LabelZaDanShuLiang.text = "x " + 0;					
				}
				else
				{
                    this.LabelZaDanShuLiang.text = "x " +  m_player.ddzInfo.bombNum;                   
                }
                this.LabelZaDanShuLiang.gameObject.SetActive(true);
			}
			else
			{
                this.LabelZaDanShuLiang.gameObject.SetActive(false);
			}
		}
	}

    public void SetDDZSpriteBuYao(bool isShow)
    {
        if (this.SpriteBuYao != null)
        {
            this.SpriteBuYao.gameObject.SetActive(isShow);
        }
    }

    /// <summary>
    /// Only true acts: it starts the blinking and plays the alarm clip. false leaves the sprite as
    /// it is, so hiding relies on setPlayerData.
    /// </summary>
    public void SetDDZSpriteJingBao(bool isShow)
    {
        if (this.SpriteJingBao != null)
        {
            if (isShow)
            {
                StartCoroutine(DDZSpriteJingBao());
                //调用警报音效
                AudioClip clip = BundleManager.LoadAudioClip("警报1", ".ogg", "sounds");
                MusicManager.Instance.PlayAudioSource(clip);
            }
        }
    }

    /// <summary>
    /// Never ends on its own. Every 0.2 s it alternates between the "报警器" prefix plus 0 and plus 1,
    /// until Unity stops it when the GameObject is deactivated.
    /// </summary>
    IEnumerator DDZSpriteJingBao()
    {
        this.SpriteJingBao.gameObject.SetActive(true);
        int jingBaotime = 0;
        while (true)
        {
            yield return new WaitForSeconds(0.2f);
            SpriteJingBao.spriteName = "报警器" + jingBaotime % 2;
            jingBaotime += 1;
        }
    }

    /// <summary>
    /// The ready marker shows only between a player readying and the game running with everyone
    /// ready; once play starts it hides even though state stays "Ready".
    /// </summary>
    public void SetDDZZhunBeiSprite()
	{
        if (this.DDZZhunBeiSprite != null)
		{
			if (this.m_player.state == "Ready")
			{
                if (User.Local.LocalUserSHRoom.isStartGame && User.Local.LocalUserSHRoom.GetALLPlayersIsReady())
				{
                    this.DDZZhunBeiSprite.gameObject.SetActive(false);
				}
				else
				{
                    this.DDZZhunBeiSprite.gameObject.SetActive(true);
				}
			}
			else
			{
                this.DDZZhunBeiSprite.gameObject.SetActive(false);
			}
		}
	}

	public void SetSpriteDaoJiShi()
	{
        // The countdown shows on this seat only when the room's curwhosTurn equals this player's
        // tableIndex.
        this.SetSpriteDaoJiShi(User.Local.LocalUserSHRoom.curwhosTurn == this.m_player.tableIndex);
	}

	/// <summary>
	/// The role is chosen by comparing userId with the room's diZhuId. When m_player.sex is 2, the
	/// sprite names ending in "女" are used.
	/// </summary>
	public void SetSpriteDiZhu(bool isshow)
	{
		if (this.SpriteDiZhu != null)
		{
			this.SpriteDiZhu.gameObject.SetActive(isshow);
			if (isshow)
			{
				if (m_player.sex == 2)
				{
                    if (!m_player.userId.Equals(User.Local.LocalUserSHRoom.diZhuId))
                    {
                        SpriteDiZhu.spriteName = "农民女";
                    }
                    else
                    {
                        SpriteDiZhu.spriteName = "地主女";
                    }
                }
                else
                {
                    if (!m_player.userId.Equals(User.Local.LocalUserSHRoom.diZhuId))
                    {
                        SpriteDiZhu.spriteName = "农民";
                    }
                    else
                    {
                        SpriteDiZhu.spriteName = "地主";
                    }
                }
			}
		}
	}

    public void SetSpriteBuYao(string userid)
    {
        if (this.SpriteBuYao != null)
        {
            this.SetDDZSpriteBuYao(userid.Equals(this.m_player.userId));
        }
    }

    /// <summary>
    /// Showing the countdown also hides SpriteBuYao and restarts TimeCountDown by name, so each new
    /// turn counts down again from 20.
    /// </summary>
    public void SetSpriteDaoJiShi(bool isshow)
	{
		if (this.SpriteDaoJiShi != null)
		{
            this.SpriteDaoJiShi.gameObject.SetActive(isshow);
            if (isshow)
			{
				SetDDZSpriteBuYao(false);
			}
			if (isshow)
			{
				base.StopCoroutine("TimeCountDown");
				base.StartCoroutine("TimeCountDown");
			}
		}
	}

	/// <summary>
	/// The post-decrement shows the value before subtracting: 20, 19, down to 0, one second apart,
	/// about 21 s in all, leaving TimeLast at -1.
	/// </summary>
	private IEnumerator TimeCountDown()
	{
		this.TimeLast = 20;
		this.SpriteDaoJiShi.text = this.TimeLast.ToString();
		while (this.TimeLast >= 0)
		{
			this.SpriteDaoJiShi.text = (this.TimeLast--).ToString();
			yield return new WaitForSeconds(1f);
		}
	}

	/// <summary>
	/// Only 3 to 6 select a sprite, and 7 or more hide it. Below 3 nothing changes, so the sprite
	/// keeps the hidden state setPlayerData gave it.
	/// </summary>
	public void SetPlayerKouNum(int kouNum)
	{
		if (this.SpriteKou != null && kouNum >= 3)
		{
			this.SpriteKou.gameObject.SetActive(true);
			if (kouNum == 6)
			{
				this.SpriteKou.spriteName = "河流_麻将_形成6";
			}
			else if (kouNum == 5)
			{
				this.SpriteKou.spriteName = "河流_麻将_形成5";
			}
			else if (kouNum == 4)
			{
				this.SpriteKou.spriteName = "河流_麻将_形成4";
			}
			else if (kouNum == 3)
			{
				this.SpriteKou.spriteName = "河流_麻将_形成3";
			}
			else
			{
				this.SpriteKou.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// 0 to 3 map to fixed texts; any other value leaves the label unchanged.
	/// </summary>
	internal void SetPlayerJiaPaoNum(int JiaBei)
	{
		if (this.JiaPaoNum != null)
		{
			if (JiaBei == 0)
			{
                this.JiaPaoNum.text = "不跑";
            }
			else if (JiaBei == 1)
			{
                this.JiaPaoNum.text = "跑一";
            }
			else if (JiaBei == 2)
			{
                this.JiaPaoNum.text = "跑二";
            }
			else if (JiaBei == 3)
			{
                this.JiaPaoNum.text = "跑三";
            }
		}
	}

	/// <summary>
	/// lastscore stays on ScoreLabel, while changescore is shown only briefly by UpdateChangeScore.
	/// </summary>
	public void UpdateScore(Common.Player player)
	{
		if (player != null && this.ScoreLabel != null)
		{
            this.ScoreLabel.text = (player.lastscore + string.Empty);
            this.UpdateChangeScore(player);
		}
	}

	/// <summary>
	/// TingStateSprite stays visible until the next setPlayerData hides it.
	/// </summary>
	public void UpdateUserTing(Common.Player player)
	{
		if (this.TingStateSprite != null)
		{
			this.TingStateSprite.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// On this player's turn the fill animation is restarted by name, so it refills to full; other
	/// seats hide their own sprite. Nothing happens while the seat is empty.
	/// </summary>
	public void UpdateDaojishiState(int WhosTurns)
	{
		if (this.m_player != null)
		{
			if (this.m_player.tableIndex == WhosTurns)
			{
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
	/// The chat marker shows only on the seat whose player id matches; every other seat and every
	/// empty seat hides it.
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
	/// The fill drops 0.01 every 0.1 s, so a full sweep takes about 10 s, then refills and loops
	/// forever. It is started by name, so UpdateDaojishiState stops it by name before starting it
	/// again.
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
	/// The emote id is rounded down to its tens, and frames tens+1 to tens+10 are shown 0.3 s
	/// apart. For example, "23" gives namenum 2 and sprites "21" to "30", about 3 s in all, then
	/// the emote hides.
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
	}

	/// <summary>
	/// Messages are told apart by markers. Text between "biaoqing" and "end" is an emote id, text
	/// between "yunyin" and "end" is a voice-line id, and anything else is plain chat text.
	/// </summary>
	public void setPlayerChatString(string playerid = "", string chartdata = "")
	{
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
		UIPanel chatPanel = this.ChatSpriteString.GetComponent<UIPanel>();

		if (chatPanel != null)
		{
			// Depth 100 draws the bubble panel above any panel with a lower depth.
			chatPanel.depth = 100;
		}
		if (this.m_player != null)
		{
			if (playerid.Equals(this.m_player.userId))
			{
				// This is checked before any coroutine starts, because Unity will not start
				// coroutines on an inactive GameObject.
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
					// "biaoqing" is 8 characters long, so start is the first character after it.
					// For example, "biaoqing23end" has length 13, start 8 and end 10, giving
					// chatId "23". A message of 11 characters or fewer, such as "biaoqingend",
					// shows nothing.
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
							// Only the previous emote animation is stopped, so the other
							// coroutines on this component keep running.
							base.StopCoroutine("UpdataBiaoqing");
							base.StartCoroutine("UpdataBiaoqing", chatId);
							this.ChatSpriteString.width = 0;
							return;
						}
						else
						{
							this.ChatSpriteBiaoqing.gameObject.SetActive(false);
							chatId = null;
						}
					}
				}
				else if (message.IndexOf("yunyin") > -1 && message.IndexOf("end") > -1)
				{
					// A voice line cancels any running emote and restarts the 3 s bubble timer,
					// which later turns the background music back on.
					base.StopCoroutine("UpdataBiaoqing");
					base.StopCoroutine("IEnumeratorChatSpriteString");
					base.StartCoroutine("IEnumeratorChatSpriteString");
					if (chartdata.Length > 9)
					{
						// "yunyin" is 6 characters long, so "yunyin5end" (length 10) gives chatId
						// "5". The id selects both the caption text from MusicManager and the clip
						// of the same name in the "sounds" bundle. Background music is muted while
						// it plays.
						start = message.IndexOf("yunyin") + 6;
						end = message.IndexOf("end");
						chatId = message.Substring(start, end - start);
						if (chatId != null)
						{
							this.ChatSpritetext.gameObject.SetActive(true);
							this.ChatSpriteString.gameObject.SetActive(true);
							this.ChatSpriteBiaoqing.spriteName = chatId;
							this.ChatSpritetext.text = MusicManager.Instance.GetStringChatesFromID(chatId);
							// The bubble is 32 units wide per caption character.
							this.ChatSpriteString.width = MusicManager.Instance.GetStringChatesFromID(chatId).Length * 32;
							Debuger.Log("str========" + chatId);
							MusicManager.Instance.setYinYueBG(false);
							AudioClip clip = BundleManager.LoadAudioClip(chatId, ".ogg", "sounds");
							if (clip == null)
							{
								Debuger.Log("`````````````````````````````");
							}
							MusicManager.Instance.PlayAudioSource(clip);
                        }
					}
				}
				else
				{
					base.StartCoroutine("IEnumeratorChatSpriteString");
					this.ChatSpriteBiaoqing.gameObject.SetActive(false);
					this.ChatSpriteString.gameObject.SetActive(true);
					this.ChatSpritetext.gameObject.SetActive(true);
					this.ChatSpritetext.text = chartdata;
					// The width is 32 per character with a floor of 96, so a 2-character message
					// gets 96, the same as a 3-character one.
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
		else
		{
			// An empty seat never shows a bubble.
			this.ChatSpriteString.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// The change shows at once and IEnumeratorChangeScoreAni hides and clears it 2 s later.
	/// </summary>
	public void UpdateChangeScore(Common.Player player)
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
	}

	/// <summary>
	/// After 3 s the bubble hides and background music is switched back on, undoing the mute from
	/// the voice-line branch.
	/// </summary>
	private IEnumerator IEnumeratorChatSpriteString()
	{
		yield return new WaitForSeconds(1f);
		yield return new WaitForSeconds(1f);
		yield return new WaitForSeconds(1f);
		this.ChatSpriteString.gameObject.SetActive(false);
		MusicManager.Instance.setYinYueBG(true);
	}

	/// <summary>
	/// The gift plays only on the receiving seat. A null or empty playerid, giftid 0, an empty seat
	/// or a different player all hide the sprite instead.
	/// </summary>
	public void setDonghuaUISprite(Vector3 Vector3sendID, string playerid = "", int giftid = 0)
	{
		if (this.DonghuaUISprite != null)
		{
			if (playerid == null)
			{
				this.DonghuaUISprite.gameObject.SetActive(false);
			}
			else if (playerid.Equals(string.Empty))
			{
				this.DonghuaUISprite.gameObject.SetActive(false);
			}
			else if (giftid == 0)
			{
				this.DonghuaUISprite.gameObject.SetActive(false);
			}
			else if (this.m_player != null)
			{
				if (playerid.Equals(this.m_player.userId))
				{
					this.LiWuDongHua(Vector3sendID, giftid);
					// mgiftid is set after the tween starts, but it is read only when the 0.5 s
					// tween finishes, so ShowDonghuaUISprite sees the new value.
					this.mgiftid = giftid;
				}
				else
				{
					this.DonghuaUISprite.gameObject.SetActive(false);
				}
			}
			else
			{
				this.DonghuaUISprite.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Any frame animation still running is stopped first. Nothing plays unless DonghuaUISprite
	/// carries a TweenPosition, and giftid must be 0 to 5 to index names.
	/// </summary>
	public void LiWuDongHua(Vector3 Vector3sendID, int giftid = 0)
	{
		base.StopCoroutine("ShowDonghuaUISprite");
		this.LiWuDongHuaTweenPosition = this.DonghuaUISprite.gameObject.transform.GetComponent<TweenPosition>();
		if (this.LiWuDongHuaTweenPosition != null)
		{
			this.DonghuaUISprite.gameObject.SetActive(true);
			this.DonghuaUISprite.spriteName = this.names[giftid] + "00";
			this.LiWuDongHuaTweenPosition.to = new Vector3(0f, 0f, 0f);
			// With to at zero, from is the sender position minus the parent's localPosition, so
			// the sprite starts at that offset and flies to its parent's origin in 0.5 s.
			this.LiWuDongHuaTweenPosition.from = Vector3sendID - this.DonghuaUISprite.transform.parent.localPosition + this.LiWuDongHuaTweenPosition.to;
			this.LiWuDongHuaTweenPosition.duration = 0.5f;
			this.LiWuDongHuaTweenPosition.enabled = true;
			// ResetToBeginning snaps the sprite to from, so each gift starts at the sender even if
			// an earlier tween was mid-flight.
			this.LiWuDongHuaTweenPosition.ResetToBeginning();
			// When the flight ends, the callback starts the frame animation.
			EventDelegate.Add(this.LiWuDongHuaTweenPosition.onFinished, new EventDelegate.Callback(this.LiWuDongHuaTweenPositionOnFinished));
		}
	}

	private void LiWuDongHuaTweenPositionOnFinished()
	{
		base.StartCoroutine("ShowDonghuaUISprite");
	}

	/// <summary>
	/// Ids 1 to 5 play counts frames over times seconds and then hide. For example, id 1 shows
	/// "mghbq1" to "mghbq24", each for 1/24 s. Id 0 and any other id hide the sprite at once.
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
				this.DonghuaUISprite.spriteName = this.names[this.mgiftid] + (i + 1).ToString();
				yield return new WaitForSeconds(this.times[this.mgiftid] / (float)this.counts[this.mgiftid]);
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
