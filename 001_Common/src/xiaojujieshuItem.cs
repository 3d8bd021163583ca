/*
 * Fills one player's row of a result panel with the avatar, name, ID, score, three cards and the
 * background, owner and banker sprites. A null player blanks the avatar and name, hides the three
 * sprites and stops there. For a real player the score comes from MessageManager.Instance: the
 * winner gets totolint minus their own stake and everyone else gets the negative of their stake.
 * Clicking the avatar plays a sound and asks MessageManager for that user's friend info.
 */
using System.Collections.Generic;
using Common;
using UnityEngine;

public class xiaojujieshuItem : MonoBehaviour
{
    public LoadWebImage SpriteIcon;
    public UILabel LabelName;
    public UILabel LabelID;
    public UILabel LabelSorce;
    public UISprite Spritebg;
    public UISprite Spritefangzhu;
    public UISprite Spritezhuang;
    public PuckCardItem PackCard0;
    public PuckCardItem PackCard1;
    public PuckCardItem PackCard2;
    Player m_player;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// When player is non-null, puckcardsList must hold at least three cards, and WinUserID is
    /// matched against player.userId to pick the winner formula.
    /// </summary>
    public void InitPuckCardPK(Player  player,List<PuckCard> puckcardsList,string WinUserID)
    {

        m_player = player;
        // Only the avatar, name and three sprites are reset here; LabelID, LabelSorce and the card
        // items keep whatever an earlier call left in them.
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
            // Assigning onClick replaces the earlier handler, so repeated calls do not stack
            // clicks, and the lambda sends the userId of the player from this call.
            UIEventListener.Get(SpriteIcon.gameObject).onClick = (GameObject a) =>
            {
                AudioClip clip = BundleManager.LoadAudioClip("anniu", ".ogg", "sounds");

                MusicManager.Instance.PlayAudioSource(clip);
                Debuger.Log("点击了玩家头像");
                MessageManager.Instance.MSG_C2S_FreindInfo(player.userId);
            };

            LabelName.text = player.nickName;
            LabelID.text = "ID:" + player.userId;
            // Winner example: totolint 300 and a stake of 50 shows "250"; for a non-winner the
            // same stake of 50 shows "-50".
            if (player.userId.Equals(WinUserID))
            {
                bool tempIsDuizhuang = false;
                // A betNumberDic entry whose Key equals the userId supplies the stake;
                // zjhInfo.betNum is used only when no entry matches.
                foreach (var item in MessageManager.Instance.betNumberDic)
                {
                    if (player.userId == item.Key)
                    {
                        LabelSorce.text = (MessageManager.Instance.totolint - item.Value) + "";
                        tempIsDuizhuang = true;
                    }
                }
                if (!tempIsDuizhuang)
                {
                    LabelSorce.text = (MessageManager.Instance.totolint - player.zjhInfo.betNum) + "";
                }
            }
            else
            {
                bool tempIsDuizhuang = false;
                foreach (var item in MessageManager.Instance.betNumberDic)
                {
                    if (player.userId == item.Key)
                    {
                        LabelSorce.text = (0 - item.Value) + "";
                        tempIsDuizhuang = true;
                    }
                }
                if (!tempIsDuizhuang)
                {
                    LabelSorce.text = (0 - player.zjhInfo.betNum) + "";
                }
            }
            // Indexes 0 to 2 are read directly, so a list shorter than three throws here.
            PackCard0.InitCard(puckcardsList[0], 5);
            PackCard1.InitCard(puckcardsList[1], 5);
            PackCard2.InitCard(puckcardsList[2], 5);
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
}
