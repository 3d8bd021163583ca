/*
 * Fills one player row of the result popup from a DdzAllResult. It looks the player up in the
 * local room by userId for avatar, name and id, and writes the result's score figures to labels.
 * It then picks the win/loss mark from the sign of the score and a different background for the
 * local user.
 */
using Common;
using UnityEngine;


public class DDZPaijujieshuItem : MonoBehaviour
{
    //玩家头像
    public LoadWebImage SpriteIcon;
    //玩家昵称
    public UILabel Labelname;

    //玩家ID
    public UILabel Labelid;

    //单局最高分
    public UILabel LabelDanjuzuigaofen;

    //炸弹数
    public UILabel LabelidBobm;

    //胜负数 16赢20输
    public UILabel LabelidShengFuShu;

    //得分
    public UILabel LabelidScore;

    //胜负
    public UISprite SpriteShengFu;

    //底板
    public UISprite SpritePlayerBG;

    public void SetData(DdzAllResult shResult)
    {
        Player player = User.Local.LocalUserSHRoom.GetPlayerFromID(shResult.userId);
        // If the userId is not in the room, nothing is written, so the row keeps any values from
        // an earlier call.
        if (player == null)
            return;

        SpriteIcon.seturl(player.img);
        Labelname.text = player.nickName;
        Labelid.text = player.userId;
        LabelDanjuzuigaofen.text = shResult.maxScore.ToString();
        LabelidBobm.text = shResult.allBombNum.ToString();
        // For example, winNum 3 and lostNum 1 give the text "3赢1输".
        LabelidShengFuShu.text = shResult.winNum.ToString() + "赢" + shResult.lostNum.ToString() + "输";
        LabelidScore.text = shResult.score.ToString();

        // The mark is optional: a score of 5 shows "胜", -5 shows "负", and 0 hides the mark
        // entirely.
        if (SpriteShengFu != null)
        {
            if (shResult.score > 0)
            {
                SpriteShengFu.gameObject.SetActive(true);
                SpriteShengFu.spriteName = "胜";
            }
            else if (shResult.score < 0)
            {
                SpriteShengFu.gameObject.SetActive(true);
                SpriteShengFu.spriteName = "负";
            }
            else
            {
                SpriteShengFu.gameObject.SetActive(false);
            }
        }

        if (SpritePlayerBG != null)
        {
            // The local user's own row is told apart by comparing the room player's userId with
            // User.Local.id.
            if (player.userId == User.Local.id)
            {
                SpritePlayerBG.spriteName = "玩家自己底板-大";
            }
            else
            {
                SpritePlayerBG.spriteName = "玩家信息底板大";
            }
        }
    }
}
