/*
 * Drives one seat's widgets at a card table: avatar, name, score, dealer and owner markers, ready
 * state, fold/look/lost-compare flags, bet total, a turn countdown, chat bubbles and gift
 * animations. setPlayerData binds a Common.Player to the seat, first hiding or clearing every
 * indicator and then re-showing the ones that player's state calls for. The other public methods
 * are event hooks that each check the bound m_player before touching the UI. Timed effects run as
 * coroutines, most started by name so a repeat event can stop the previous run first.
 */
using UnityEngine;
using System.Collections;

public class LoadPlayer_zjh : MonoBehaviour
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

    public UISprite ZhunBeiSprite;

    public UISprite FangzhuSprite;

    public UISprite TingStateSprite;

    public UILabel JiaPaoNum;

    public UISprite SpriteQiPai;

    public UISprite SpriteKanPai;

    public UISprite SpriteBiPaiShu;

    public UISprite SpriteZhunBei;

    public UISprite Spritedaojishi;

    public UILabel Labelchouma;

    public UISprite DonghuaUISprite;

    private Common.Player m_player = null;

    /// <summary>
    /// Gift id from the latest setDonghuaUISprite call aimed at this seat; ShowDonghuaUISprite
    /// reads it once the fly-in tween ends.
    /// </summary>
    private int mgiftid = 0;


    /// <summary>
    /// counts, times and names are parallel tables indexed by gift id 1 to 5; slot 0 is a filler so
    /// ids index them directly. counts is the frame total, times the whole animation length in
    /// seconds, names the sprite-name prefix.
    /// </summary>
    private int[] counts = new int[] { 0, 24, 11, 12, 16, 18 };

    private float[] times = new float[] { 0, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f };

    private string[] names = new string[] { string.Empty, "mghbq", "fanqie", "baoza", "pengbei", "zanmei" };

	private TweenPosition LiWuDongHuaTweenPosition;
	void Start ()
	{
    }

    public void Awake()
    {
        // The handler reads m_player when clicked, not when registered, so it follows whatever
        // player setPlayerData binds later. It sends the ready message only if the seat holds the
        // local user and that user's state is not already "Ready".
        if (ZhunBeiSprite != null)
        {
            UIEventListener.Get(ZhunBeiSprite.gameObject).onClick = delegate
            {
                if (m_player.userId == User.Local.LocalUserSHRoom.GetSelfPlayer().userId && !m_player.state.Equals("Ready"))
                {
                    MessageManager.Instance.MSG_C2S_Ready();
                }
            };
        }
    }

    public void InitZJHHua(Common.Player player)
    {

    }

    public void SetPlayerDateZJH(Common.Player player)
    {

    }
    /// <summary>
    /// Every indicator is first hidden or cleared, so nothing from the seat's previous occupant
    /// survives a rebind. After that, only what this player's data calls for is switched back on.
    /// </summary>
    public void setPlayerData(Common.Player player, bool isStart = false)
    {
        m_player = player;

        if (SpriteQiPai != null)
        {
            SpriteQiPai.gameObject.SetActive(false);
        }

        if (SpriteZhunBei != null)
        {
            SpriteZhunBei.gameObject.SetActive(false);
        }

        if (SpriteKanPai != null)
        {
            SpriteKanPai.gameObject.SetActive(false);
        }

        if (SpriteBiPaiShu!= null)
        {
            SpriteBiPaiShu.gameObject.SetActive(false);
        }

        if (ZhuangLabel != null)
            ZhuangLabel.gameObject.SetActive(false);

        if (FangzhuSprite != null)
            FangzhuSprite.gameObject.SetActive(false);

        if (TingStateSprite != null)
            TingStateSprite.gameObject.SetActive(false);

        if (JiaPaoNum != null)
        {
            JiaPaoNum.text = string.Empty;
        }
        if (ScoreLabel != null)
            ScoreLabel.text = string.Empty;

        if (ChangeLabel != null)
            ChangeLabel.text = string.Empty;

        if (Labelchouma != null)
            Labelchouma.text = string.Empty;

        // During a game the countdown is left as it is, because UpdateDaojishiState owns it then.
        // Outside a game it is always hidden.
        if (BRIDEMEX.FennoDorMain.instance.Room.IsGameIng)
        {
        }
        else
        {
            if (Spritedaojishi != null)
                Spritedaojishi.gameObject.SetActive(false);
        }


        // A null player is an empty seat: the avatar texture is cleared, the SpriteIcon1
        // placeholder is shown, and the name shows the waiting text. Clicking the avatar only
        // plays the button sound.
        if (player == null)
        {
            if (Spritedaojishi != null)
                Spritedaojishi.gameObject.SetActive(false);

            SpriteIcon.settextureNull();

            if (SpriteIcon1 != null)
                SpriteIcon1.gameObject.SetActive(true);

            if (userScoresLabel != null)
                userScoresLabel.text = string.Empty;

            NameLabel.text = "等待其他玩家";

            UIEventListener.Get(SpriteIcon.gameObject).onClick = delegate
            {
                AudioClip audioClip = BundleManager.LoadAudioClip("anniu", ".ogg", "sounds");
                MusicManager.Instance.PlayAudioSource(audioClip);

                Debuger.Log("点击了玩家头像");
            };
            BuZaiXian.gameObject.SetActive(false);
            if (ZhunBeiSprite != null)
                ZhunBeiSprite.gameObject.SetActive(false);

        }
        else
        {
            Debuger.LogError("player.tableIndex====" + player.tableIndex);
            Debuger.LogError("User.Local.LocalUserSHRoom.curwhosTurn====" + User.Local.LocalUserSHRoom.curwhosTurn);
            Debuger.LogError("player.state.====" + player.state);
            // The offline marker is set from isOnline here and again further down. Both writes use
            // the same value.
            BuZaiXian.gameObject.SetActive(!player.isOnline);
            if (SpriteQiPai != null)
            {
                SpriteQiPai.gameObject.SetActive(player.zjhInfo.isQiPai);
            }
            if (SpriteBiPaiShu != null)
            {
                SpriteBiPaiShu.gameObject.SetActive(player.zjhInfo.isLost);
            }
            if (Labelchouma != null)
            {
                Labelchouma.text = "已下:" + player.zjhInfo.betNum.ToString();
            }
            if (SpriteKanPai != null)
            {
                SpriteKanPai.gameObject.SetActive(false);
            }

            BuZaiXian.gameObject.SetActive(!player.isOnline);
            if (SpriteZhunBei != null)
            {
                SpriteZhunBei.gameObject.SetActive(false);
            }

            // In a game, only the has-looked flag is shown. Between games the ready widgets show
            // instead.
            if (BRIDEMEX.FennoDorMain.instance.Room.IsGameIng)
            {
                if (SpriteKanPai != null)
                {
                    SpriteKanPai.gameObject.SetActive(player.zjhInfo.isKanPai);
                }
            }
            else
            {
                // A ready player gets "已准备" on ZhunBeiSprite. If that player is the local user,
                // the room's DelSprite is also hidden.
                if (player.state.Equals("Ready"))
                {
                    if (SpriteZhunBei != null)
                    {
                        SpriteZhunBei.gameObject.SetActive(true);
                    }
                    if (ZhunBeiSprite != null)
                    {
                        ZhunBeiSprite.gameObject.SetActive(true);
                        ZhunBeiSprite.spriteName = "已准备";
                    }
                    if (player.userId == BRIDEMEX.FennoDorMain.instance.PlayerSelf.userId)
                    {
                        BRIDEMEX.FennoDorMain.instance.DelSprite.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (ZhunBeiSprite != null)
                    {
                        ZhunBeiSprite.gameObject.SetActive(true);
                        // A player who is not ready shows "准备" only in the local user's own seat,
                        // where the Awake click handler can send the ready message. Every other
                        // seat shows "准备中".
                        if (player.userId == User.Local.LocalUserSHRoom.GetSelfPlayer().userId)
                        {
                            ZhunBeiSprite.spriteName = "准备";
                        }
                        else
                        {
                            ZhunBeiSprite.spriteName = "准备中";
                        }

                    }
                }
            }

            if (SpriteIcon1 != null)
                SpriteIcon1.gameObject.SetActive(false);

            SpriteIcon.seturl(player.img);

            // The inner if has no else, so a non-owner's marker stays hidden from the reset above.
            if (FangzhuSprite != null)
                if (player.userId == User.Local.LocalUserSHRoom.ownerId)
            {
                FangzhuSprite.gameObject.SetActive(true);
            }
            // Assigning onClick replaces the handler from any earlier bind. The closure captures
            // this call's player argument, so clicking requests that player's info even if
            // m_player changes later.
            UIEventListener.Get(SpriteIcon.gameObject).onClick = delegate
            {

                if (player != null)
                {
                    AudioClip audioClip = BundleManager.LoadAudioClip("anniu", ".ogg", "sounds");
                    MusicManager.Instance.PlayAudioSource(audioClip);

                    Debuger.Log("点击了玩家头像");
                    Debuger.Log("player.userId=====" + player.userId);
                    MessageManager.Instance.MSG_C2S_FreindInfo(player.userId);
                }
            };


            // The avatar is greyed while the player is offline.
            SpriteIcon.setgrey(!player.isOnline);

            NameLabel.text = player.nickName;

            if (userScoresLabel != null)
            {
                userScoresLabel.text = player.userScores.ToString();
                Debuger.Log("player.userScores.ToString()====="+ player.userScores.ToString());
            }
                

            if (ZhuangLabel != null)
            {
                if (player.userId == User.Local.LocalUserSHRoom.zhuangId)
                {
                    ZhuangLabel.gameObject.SetActive(true);
                }
                else
                {
                    ZhuangLabel.gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Values 0 to 3 map to fixed labels. Any other value leaves the text unchanged, which after
    /// setPlayerData is empty.
    /// </summary>
    internal void SetPlayerJiaPaoNum(int JiaBei)
    {
        if (JiaPaoNum != null)
        {
            switch (JiaBei)
            {
                case 0:
                    JiaPaoNum.text = "不跑";
                    break;
                case 1:
                    JiaPaoNum.text = "跑一";
                    break;
                case 2:
                    JiaPaoNum.text = "跑二";
                    break;
                case 3:
                    JiaPaoNum.text = "跑三";
                    break;
            }
        }
    }

	/// <summary>
	/// Shows the player's lastscore, then hands off to UpdateChangeScore to flash changescore for
	/// two seconds.
	/// </summary>
	public void UpdateScore(Common.Player player)
	{
		if (player != null&&ScoreLabel!=null) {
            ScoreLabel.text=player.lastscore+string.Empty;
            UpdateChangeScore(player);
        }
	}

	/// <summary>
	/// Only ever shows the marker; hiding it again happens only in setPlayerData's reset.
	/// </summary>
	public void UpdateUserTing(Common.Player player)
	{

		if (TingStateSprite != null)
		{
			TingStateSprite.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// The else belongs to the inner if, so with no bound player nothing changes. When the seat's
	/// tableIndex matches WhosTurns, any running countdown is stopped and restarted full; otherwise
	/// the countdown is hidden. The string overloads are needed because Unity's StopCoroutine by
	/// name only stops coroutines started by name.
	/// </summary>
	public void UpdateDaojishiState(int WhosTurns)
	{
        if (m_player!=null)
        if (m_player.tableIndex==WhosTurns)
        {
                base.StopCoroutine("UpdataDaojishi");
                base.StartCoroutine("UpdataDaojishi", true);
        }
        else
        {
            Spritedaojishi.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The chat icon is shown only when playerid equals the bound player's userId. The default
    /// empty playerid therefore hides it, and so does having no bound player.
    /// </summary>
    public void setPlayerChatSprite(string playerid = "")
    {
        if (ChatSprite != null)
        {
            if (m_player != null)
            {
                Debuger.Log("playerid==========================" + playerid);
                Debuger.Log("m_player=========================" + m_player);
                if (playerid.Equals(m_player.userId))
                {
                    ChatSprite.gameObject.SetActive(true);
                }
                else
                {
                    ChatSprite.gameObject.SetActive(false);
                }
            }
            else
            {
                ChatSprite.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Runs until stopped. Every 0.1 s the fill drops by 0.01, so one sweep from full to empty
    /// takes about 100 steps, roughly 10 s. It then refills and repeats. isStart is not read.
    /// </summary>
    private IEnumerator UpdataDaojishi(bool isStart)
    {
        Spritedaojishi.gameObject.SetActive(true);
        Spritedaojishi.fillAmount = 1;
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            if (Spritedaojishi.fillAmount <= 0)
            {
                Spritedaojishi.fillAmount = 1;
            }
            Spritedaojishi.fillAmount -= 0.01f;
        }

    }

    /// <summary>
    /// The number's tens digit selects the animation, and frames are named tens*10 + 1 to tens*10 +
    /// 10. For "23", namenum is 2 and sprites "21" to "30" play, 0.3 s each, for about 3 s before
    /// the sprite hides. A string that is not an integer makes int.Parse throw.
    /// </summary>
    private IEnumerator UpdataBiaoqing(string str)
    {
        int namenum = int.Parse(str)/10;
        int frame = 1;

        Debuger.Log("namenum.ToString()+ num.ToString()====="+(namenum*10+frame).ToString());
        while (frame<11)
        {
            Debuger.Log("namenum.ToString()+ num.ToString()=====" + (namenum * 10 + frame).ToString());
            ChatSpriteBiaoqing.spriteName = (namenum*10+frame).ToString(); ;
            frame++;
            yield return new WaitForSeconds(0.3f);

        }
        ChatSpriteBiaoqing.gameObject.SetActive(false);
       

    }
    /// <summary>
    /// chartdata comes in three shapes: "biaoqing&lt;n&gt;end" plays an emoticon,
    /// "yunyin&lt;id&gt;end" plays a stock voice phrase, and anything else is shown as plain text.
    /// Only the seat whose bound player matches playerid reacts. Any other seat with a bound player
    /// leaves its bubble as it is, and a seat with no bound player hides its bubble.
    /// </summary>
    public void setPlayerChatString(string playerid = "", string chartdata = "")
    {

        Debuger.Log("setPlayerChatString-----playerid===" + playerid + "   chartdata===" + chartdata);
        
        if (ChatSpriteString == null)
        {
            return;
        }

        if (ChatSpriteBiaoqing == null)
        {
            return;
        }

        if (ChatSpritetext == null)
        {
            return;
        }
        // Depth 100 makes the bubble's panel draw above lower-depth panels, if the bubble carries
        // its own UIPanel.
        UIPanel temp = ChatSpriteString.GetComponent<UIPanel>();
        if (temp != null)
        {
            temp.depth = 100;
        }
        if (m_player != null)
        {

            Debuger.Log("playerid.Equals==" + playerid + "   m_player.userId===" + m_player.userId);
            if (playerid.Equals(m_player.userId))
            {
                Debuger.Log("playerid.Equals==" + playerid + "   m_player.userId===" + m_player.userId);
                // Unity cannot start a coroutine on an inactive GameObject, and each branch below
                // starts one, so an inactive seat returns here.
                if (!this.gameObject.activeSelf)
                {
                    return;
                }
                string str = chartdata;
                int start = -1;
                int end = -1;
                string mstr = null;
                if (str.IndexOf("biaoqing") > -1 && str.IndexOf("end") > -1)
                {
                    // 8 is the length of "biaoqing", so start lands just after the tag. For
                    // "biaoqing23end", start is 8, end is 10 and mstr is "23". The length check
                    // over 11 requires at least one character between the tag and "end".
                    start = str.IndexOf("biaoqing") + 8;
                    end = str.IndexOf("end");
                    if (chartdata.Length > 11)
                    {
                        mstr = str.Substring(start, end - start);
                        if (mstr != null)
                        {
                            ChatSpritetext.gameObject.SetActive(false);
                            ChatSpriteBiaoqing.gameObject.SetActive(true);
                            ChatSpriteString.gameObject.SetActive(false);
                            Debuger.Log("str======================="+mstr);
                            // This stops an earlier emoticon still playing on this component.
                            base.StopCoroutine("UpdataBiaoqing");
                            base.StartCoroutine("UpdataBiaoqing", mstr);
                            ChatSpriteString.width = 0;
                        }
                        else
                        {
                            ChatSpriteBiaoqing.gameObject.SetActive(false);
                            mstr = null;
                        }
                    }
                }
                else if (str.IndexOf("yunyin") > -1 && str.IndexOf("end") > -1)
                {
                    // A voice phrase cancels a running emoticon and restarts the 5-second bubble
                    // timer, so the bubble gets its full display time again.
                    base.StopCoroutine("UpdataBiaoqing");
                    base.StopCoroutine("IEnumeratorChatSpriteString");

                    base.StartCoroutine("IEnumeratorChatSpriteString");
                    if (chartdata.Length > 9)
                    {
                        // 6 is the length of "yunyin". For "yunyin5end", start is 6, end is 7 and
                        // mstr is "5". The id picks both the phrase text from MusicManager and the
                        // .ogg clip of the same name.
                        start = str.IndexOf("yunyin") + 6;
                        end = str.IndexOf("end");
                        mstr = str.Substring(start, end - start);
                        if (mstr != null)
                        {

                            ChatSpritetext.gameObject.SetActive(true);
                            ChatSpriteString.gameObject.SetActive(true);
                            ChatSpriteBiaoqing.spriteName = mstr;
                            ChatSpritetext.text = MusicManager.Instance.GetStringChatesFromID(mstr);
                            // The bubble is sized at 32 units per character of the phrase.
                            ChatSpriteString.width = MusicManager.Instance.GetStringChatesFromID(mstr).Length * 32;

                            Debuger.Log("str========" + mstr);
                            AudioClip audioClip = BundleManager.LoadAudioClip(mstr, ".ogg", "sounds");
                            if (audioClip == null)
                                Debuger.Log("`````````````````````````````");

                            MusicManager.Instance.PlayAudioSource(audioClip);
                        }
                    }
                }
                else
                {
                    base.StartCoroutine("IEnumeratorChatSpriteString");
                    ChatSpriteBiaoqing.gameObject.SetActive(false);
                    ChatSpriteString.gameObject.SetActive(true);
                    ChatSpritetext.gameObject.SetActive(true);
                    ChatSpritetext.text = chartdata;
                    // Text shorter than 3 characters gets a minimum width of 96, which is 3 × 32.
                    // Longer text gets 32 per character, so 5 characters give 160.
                    if (chartdata.Length < 3)
                    {
                        ChatSpriteString.width = 96;
                    }
                    else
                    {
                        ChatSpriteString.width = chartdata.Length * 32;
                    }


                }


            }

        }
        else
        {
            ChatSpriteString.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Each call starts its own 2-second timer with the IEnumerator overload, so it cannot be
    /// stopped by name. A timer from an earlier call that is still running clears the label when it
    /// expires.
    /// </summary>
    public void UpdateChangeScore(Common.Player player)
    {
        if (player != null && ChangeLabel != null)
        {
            ChangeLabel.gameObject.SetActive(true);
            Debuger.Log(player.changescore + " player.changescore");
            ChangeLabel.text =player.changescore+string.Empty;
            base.StartCoroutine(IEnumeratorChangeScoreAni());
        }
    }

    private IEnumerator IEnumeratorChangeScoreAni()
    {
        yield return new WaitForSeconds(2f);
        ChangeLabel.gameObject.SetActive(false);
        ChangeLabel.text = string.Empty;
    }

    private IEnumerator IEnumeratorChatSpriteString()
    {
        // Five one-second waits add up to 5 seconds before the bubble hides.
        yield return new WaitForSeconds(1f);
        yield return new WaitForSeconds(1f);
        yield return new WaitForSeconds(1f);
        yield return new WaitForSeconds(1f);
        yield return new WaitForSeconds(1f);
        ChatSpriteString.gameObject.SetActive(false);
    }

    /// <summary>
    /// The animation is hidden for a null or empty playerid, for gift id 0, or when the gift
    /// targets another seat. Vector3sendID is the sender's position, in the same space as this
    /// seat's local position, and the gift flies from there.
    /// </summary>
    public void setDonghuaUISprite(Vector3 Vector3sendID, string playerid = "", int giftid = 0)
    {
        if (DonghuaUISprite != null)
        {
            if (playerid == null)
            {
                DonghuaUISprite.gameObject.SetActive(false);
                return;
            }

            if (playerid.Equals(string.Empty))
            {
                DonghuaUISprite.gameObject.SetActive(false);
                return;
            }

            if (giftid == 0)
            {
                DonghuaUISprite.gameObject.SetActive(false);
                return;
            }

            if (m_player != null)
            {
                if (playerid.Equals(m_player.userId))
                {
                    // mgiftid is written after the tween is set up. It is read only in
                    // ShowDonghuaUISprite, which starts when the tween finishes, so it sees this
                    // call's value.
                    LiWuDongHua(Vector3sendID, giftid);
                    mgiftid = giftid;

                }
                else
                {
                    DonghuaUISprite.gameObject.SetActive(false);
                }

            }
            else
            {
                DonghuaUISprite.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Stopping ShowDonghuaUISprite first cuts off a frame animation still running from an earlier
    /// gift. giftid indexes names directly, so it must be 1 to 5 here.
    /// </summary>
    public void LiWuDongHua(Vector3 Vector3sendID, int giftid = 0)
    {
        base.StopCoroutine("ShowDonghuaUISprite");
        LiWuDongHuaTweenPosition = DonghuaUISprite.gameObject.transform.GetComponent<TweenPosition>();
        if (LiWuDongHuaTweenPosition != null)
        {
            DonghuaUISprite.gameObject.SetActive(true);
            DonghuaUISprite.spriteName = names[giftid]+"00";

            LiWuDongHuaTweenPosition.to = new Vector3(0, 0, 0);
             // Subtracting the parent's local position expresses the sender's position relative to
             // this seat. The 0.5 s tween then moves the sprite from there to the seat's local
             // origin.
             LiWuDongHuaTweenPosition.from = Vector3sendID - DonghuaUISprite.transform.parent.localPosition + LiWuDongHuaTweenPosition.to;

            LiWuDongHuaTweenPosition.duration = 0.5f;
            LiWuDongHuaTweenPosition.enabled = true;
            // ResetToBeginning rewinds a tween that has already played, so each gift starts from
            // its own from-position.
            LiWuDongHuaTweenPosition.ResetToBeginning();
            EventDelegate.Add(LiWuDongHuaTweenPosition.onFinished, this.LiWuDongHuaTweenPositionOnFinished);
        }


    }

    private void LiWuDongHuaTweenPositionOnFinished()
    {
        base.StartCoroutine("ShowDonghuaUISprite");
    }

    /// <summary>
    /// After the fly-in, the gift's frames play in order: names[id] + 1 up to names[id] +
    /// counts[id], spread evenly over times[id] seconds. For gift 1, 24 frames run about 0.042 s
    /// each, for 1 s in total, and then the sprite hides. Id 0 and any id outside 1 to 5 just hide
    /// the sprite.
    /// </summary>
    public IEnumerator ShowDonghuaUISprite()
    {
        switch (mgiftid)
        {
            case 0:
                DonghuaUISprite.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.0f);
                break;
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
                DonghuaUISprite.gameObject.SetActive(true);
                for (int i = 0; i < counts[mgiftid]; i++)
                {
                    DonghuaUISprite.spriteName = names[mgiftid] + (i + 1);
                    yield return new WaitForSeconds(times[mgiftid] / (counts[mgiftid]));
                }
                DonghuaUISprite.gameObject.SetActive(false);
                break;
        default:
                DonghuaUISprite.gameObject.SetActive(false);
                yield return new WaitForSeconds(0.0f);
                break;
        }
        

    }

}
