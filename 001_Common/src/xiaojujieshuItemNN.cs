/*
 * Fills one player's row of a result panel with the avatar, name, ID, score, five cards, a
 * hand-rank sprite and the background, owner and banker sprites. Unlike the three-card row, the
 * score, cards and rank are not passed in. They come from the entry in
 * User.Local.LocalUserSHRoom.userNnJuEndList whose userId matches the player, held in nnJuEnd.
 * SetNiuNiuNum reads that field, so it relies on InitPuckCardPK having found a match first.
 */
using Common;
using UnityEngine;

public class xiaojujieshuItemNN : MonoBehaviour
{
    public LoadWebImage SpriteIcon;
    public UILabel LabelName;
    public UILabel LabelID;
    public UILabel LabelSorce;
    public UISprite Spritebg;
    public UISprite Spritefangzhu;
    public UISprite Spritezhuang;
    public UISprite NiuNiuNum;
    public PuckCardItem PackCard0;
    public PuckCardItem PackCard1;
    public PuckCardItem PackCard2;
    public PuckCardItem PackCard3;
    public PuckCardItem PackCard4;

    Player m_player;
    /// <summary>
    /// Holds the matched result entry from the last InitPuckCardPK call, or null when no entry
    /// matched; SetNiuNiuNum reads it.
    /// </summary>
    NnJuEnd nnJuEnd;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void InitPuckCardPK(Player player)
    {

        m_player = player;
        // The null branch leaves the score label, rank sprite and card items as an earlier call
        // set them.
        if (player == null)
        {
            SpriteIcon.settextureNull();
            LabelName.text = string.Empty;
            Spritebg.gameObject.SetActive(false);
            Spritefangzhu.gameObject.SetActive(false);
            Spritezhuang.gameObject.SetActive(false);
            return;
        }
        else
        {
            SpriteIcon.seturl(player.img);
            // Assigning onClick replaces the earlier handler, so each call leaves exactly the
            // click for this player.
            UIEventListener.Get(SpriteIcon.gameObject).onClick = (GameObject a) =>
            {
                AudioClip clip = BundleManager.LoadAudioClip("anniu", ".ogg", "sounds");

                MusicManager.Instance.PlayAudioSource(clip);
                Debuger.Log("点击了玩家头像");
                MessageManager.Instance.MSG_C2S_FreindInfo(player.userId);
            };

            LabelName.text = player.nickName;
            LabelID.text = "ID:" + player.userId;

            // Each miss clears nnJuEnd before the next step, so the search leaves either the
            // match or null.
            nnJuEnd = null;
            for (int i = 0; i < User.Local.LocalUserSHRoom.userNnJuEndList.Count; i++)
            {
                nnJuEnd = User.Local.LocalUserSHRoom.userNnJuEndList[i];
                if (nnJuEnd.userId.Equals(player.userId))
                {
                    break;
                }
                nnJuEnd = null;
            }
            // With no matching entry, both the score label and the rank sprite name end up empty.
            LabelSorce.text = nnJuEnd != null ? nnJuEnd.winScore.ToString() : string.Empty;
            if (nnJuEnd != null)
            {
                SetNiuNiuNum();
            }
            else
            {
                NiuNiuNum.spriteName = string.Empty;
            }

            // A non-null cards collection must hold at least five entries; with no match or null
            // cards, every slot is given a null card.
            if (nnJuEnd != null && nnJuEnd.cards != null)
	        {		 
                PackCard0.InitCard(nnJuEnd.cards[0], 5);
                PackCard1.InitCard(nnJuEnd.cards[1], 5);
                PackCard2.InitCard(nnJuEnd.cards[2], 5);
                PackCard3.InitCard(nnJuEnd.cards[3], 5);
                PackCard4.InitCard(nnJuEnd.cards[4], 5);
	        }
            else
            {
                PackCard0.InitCard(null, 5);
                PackCard1.InitCard(null, 5);
                PackCard2.InitCard(null, 5);
                PackCard3.InitCard(null, 5);
                PackCard4.InitCard(null, 5);
            }
            Spritebg.gameObject.SetActive(true);

            // The background sprite name is chosen by whether this row is the local user.
            if (player.userId.Equals(User.Local.id))
            {
                Spritebg.spriteName = "拼三张_玩家_条1";
            }
            else
            {
                Spritebg.spriteName = "拼三张_玩家_条2";
            }

            // The owner and banker markers are shown only when the userId equals the room's
            // ownerId or zhuangId.
            if (player.userId.Equals(User.Local.LocalUserSHRoom.ownerId))
            {
                Spritefangzhu.gameObject.SetActive(true);
            }
            else
            {
                Spritefangzhu.gameObject.SetActive(false);
            }
            if (player.userId.Equals(User.Local.LocalUserSHRoom.zhuangId))
            {
                Spritezhuang.gameObject.SetActive(true);
            }
            else
            {
                Spritezhuang.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Builds the rank sprite name by appending a suffix for nnJuEnd.niuNum to a fixed prefix, and
    /// throws if nnJuEnd is null.
    /// </summary>
    public void SetNiuNiuNum()
    {
        string temp = "牛牛_图标_";
        int niuNum = nnJuEnd.niuNum;
        // Values 1 to 9 append a character plus the digit; for example niuNum 7 gives the prefix
        // followed by "牛7". Values 0 and 10 take their own suffixes, and the rest are tested
        // against NiuNiuTpye constants in order.
        if (niuNum > 0 && niuNum < 10)
        {
            temp = temp + "牛" + niuNum;
        }
        else if (niuNum == 0)
        {
            temp = temp + "没牛";
        }
        else if (niuNum == 10)
        {
            temp = temp + "牛牛";
        }
        else if (niuNum == NiuNiuTpye.TongHuaShun)
        {
            temp = temp + "同花顺";
        }
        else if (niuNum == NiuNiuTpye.ZhanDan)
        {
            temp = temp + "炸弹";
        }
        else if (niuNum == NiuNiuTpye.WuHuaNiu)
        {
            temp = temp + "五花牛";
        }
        else if (niuNum == NiuNiuTpye.WuXiaoNiu)
        {
            temp = temp + "五小牛";
        }
        else if (niuNum == NiuNiuTpye.HuLu)
        {
            temp = temp + "葫芦";
        }
        else if (niuNum == NiuNiuTpye.TongHua)
        {
            temp = temp + "同花";
        }
        else if (niuNum == NiuNiuTpye.LianZi)
        {
            temp = temp + "顺子";
        }
        // A niuNum that matches none of the branches leaves only the bare prefix as the sprite
        // name.
        NiuNiuNum.spriteName = temp;
    }
}
