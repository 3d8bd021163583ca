/*
 * Fills one player's panel in the three-card game: avatar, nickname, bet amount and three
 * PuckCardItem cards. The avatar gets a click handler that plays a button sound and requests that
 * player's info. A coroutine then plays either a short blast animation for a loss or a delayed
 * winner badge.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Common;
//每个玩家炸金花的头像上的牌
public class PuckCardPKItem : MonoBehaviour {
	public LoadWebImage SpriteIcon;			//头像
	public UILabel LabelName;				//名称
    public UISprite SpriteYing;
    public UISprite SpriteYingzhi;
    public UILabel LabelSorce;  //分数

	//三张扑克牌
	public PuckCardItem PackCard0;
	public PuckCardItem PackCard1;
	public PuckCardItem PackCard2;
	Common.Player m_player;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//显示玩家信息和牌
	public void InitPuckCardPK(Common.Player player,bool isWin)
	{
        m_player = player;
        // With no player, only the avatar and name are cleared. The score and cards keep what they
        // last showed.
        if (player == null)
        {
            this.SpriteIcon.settextureNull();
            this.LabelName.text = string.Empty;
			return;
        }
        
        this.SpriteIcon.seturl(player.img);		//加载头像
        UIEventListener.Get(SpriteIcon.gameObject).onClick = delegate (GameObject a)          //头像加入点击事件
        {
            var audioClip = BundleManager.LoadAudioClip("anniu", ".ogg", "sounds");
            MusicManager.Instance.PlayAudioSource(audioClip);

            Debuger.Log("点击了玩家头像");
            MessageManager.Instance.MSG_C2S_FreindInfo(player.userId);
        };



		this.LabelName.text = player.nickName;			//设置昵称
		StartCoroutine(UpdataWin(isWin));
        this.LabelSorce.text = player.zjhInfo.betNum.ToString();       //设置分数
        
        // Card faces are shown only when the player has looked at the cards and is the local user;
        // in every other case, all three cards are drawn as backs.
        if (player.zjhInfo.isKanPai && player.userId.Equals(User.Local.id))    //是否是看过牌的person
		{
            // Depths 1, 3 and 5 give backgrounds 3, 5, 7 and symbols 4, 6, 8, so each card
            // overlays the one before it.
            PackCard0.InitCard(player.Puckcards[0], 1);                             //初始化牌的信息
            PackCard1.InitCard(player.Puckcards[1], 3);
            PackCard2.InitCard(player.Puckcards[2], 5);
		}
		else
		{
			PackCard0.InitCard(null,1);
			PackCard1.InitCard(null,3);
			PackCard2.InitCard(null,5);
		}
	}

    //获胜图里
   private IEnumerator UpdataWin(bool isWin)
    {
        SpriteYingzhi.gameObject.SetActive(false);
        if (isWin == false)
        {
            yield return new WaitForSeconds(0.7f);

            SpriteYing.gameObject.SetActive(true);
            int i = 0;
            // i is incremented before the name is built, so the frames run from blast01 to blast07
            // at 0.03 s each, about 0.21 s in total.
            while (i < 7)
            {
                i ++;
                yield return new WaitForSeconds(0.03f);
                SpriteYing.spriteName = "blast0" + i;
            }
			SpriteYing.gameObject.SetActive(false);
		}
		else
        {
            yield return new WaitForSeconds(1.0f);
            SpriteYingzhi.gameObject.SetActive(true);
        }
    }
}
