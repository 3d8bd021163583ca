/*
 * Fills one seat of a Dou Dizhu replay view: setPlayerData stores the Role and resets the seat,
 * and the other methods read m_role to show its score, the pass mark and the landlord or farmer
 * sprite.
 */
using UnityEngine;
using Common;

/// <summary>
/// 斗地主回放的座位：头像、名字、分数、地主和不要标记
/// </summary>
public class BackLoadPlayer : MonoBehaviour
{
    public LoadWebImage SpriteIcon;

    public UILabel NameLabel;

    public UILabel userScoresLabel;

    public UISprite SpriteDiZhu;

    public UISprite SpriteBuYao;

    public Role m_role;

    public void setPlayerData(Role role, bool isStart = false)
    {
        m_role = role;
        // Every call first hides both marks and clears the score, so a reused seat shows nothing
        // from its previous role.
        if (SpriteDiZhu != null)
        {
            SpriteDiZhu.gameObject.SetActive(false);
        }
        if (SpriteBuYao != null)
        {
            SpriteBuYao.gameObject.SetActive(false);
        }
        if (userScoresLabel != null)
        {
            userScoresLabel.text = string.Empty;
        }
        // A null role clears the icon and shows the waiting text.
        if (role == null)
        {
            SpriteIcon.settextureNull();
            NameLabel.text = "等待其他玩家";
        }
        else
        {
            SpriteIcon.seturl(role.img);
            NameLabel.text = role.nickName;
        }
    }

    /// <summary>
    /// 回放结束时显示分数
    /// </summary>
    public void SetuserScoresLabel()
    {
        if (userScoresLabel != null && m_role != null)
        {
            userScoresLabel.text = m_role.score.ToString();
        }
    }

    /// <summary>
    /// 座位号为 tableIndex 的玩家显示“不要”
    /// </summary>
    public void SetSpriteBuYao(int tableIndex)
    {
        if (SpriteBuYao != null)
        {
            // Shows the mark only on the seat whose role has this tableIndex, so calling it on
            // every seat leaves at most one mark.
            SpriteBuYao.gameObject.SetActive(m_role != null && m_role.tableIndex == tableIndex);
        }
    }

    public void SetSpriteDiZhu(bool isshow)
    {
        if (SpriteDiZhu == null)
        {
            return;
        }
        SpriteDiZhu.gameObject.SetActive(isshow && m_role != null);
        if (isshow && m_role != null)
        {
            bool isDiZhu = m_role.userId.Equals(User.Local.ddzPlayBack.diZhuId);
            // sex 2 selects the sprite names ending in 女; every other value selects the plain
            // ones.
            if (m_role.sex == 2)
            {
                SpriteDiZhu.spriteName = isDiZhu ? "地主女" : "农民女";
            }
            else
            {
                SpriteDiZhu.spriteName = isDiZhu ? "地主" : "农民";
            }
        }
    }
}
