using UnityEngine;
using TinyFrameWork;

/// <summary>
/// A player's profile: name, id, ip, address, charm, score and win rate; the gift buttons send a
/// gift to another player (1026) or, on one's own profile, buy it (1025).
/// </summary>
public class UseriInformation : UIBaseWindow
{
    public UILabel nameLabel;
    public UILabel idLabel;
    public UILabel ipLabel;
    public UILabel addressLabel;
    public UILabel charmLabel;
    public UILabel scoreLabel;
    public UILabel winLabel;
    public GameObject gift1;
    public GameObject gift2;
    public GameObject gift3;
    public GameObject gift4;
    public GameObject gift5;
    public GameObject closeButton;

    string targetId;
    bool own;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_UIUserInformation;
        base.InitWindowOnAwake();
        InitWindowData();
        GameObject[] gifts = { gift1, gift2, gift3, gift4, gift5 };
        for (int i = 0; i < gifts.Length; i++)
        {
            int giftId = i + 1;
            UIEventListener.Get(gifts[i]).onClick = go => GiftClick(giftId);
        }
        UIEventListener.Get(closeButton).onClick = go => UIManager.GetInstance().HideWindow(windowID);
    }

    /// <summary>
    /// The local player's own profile: no gifts to oneself, the gifts are bought instead.
    /// </summary>
    public void SetUser(User user)
    {
        Show(user.otherUser);
        nameLabel.text = user.nickName;
        idLabel.text = "ID:" + user.id;
        own = true;
    }

    public void SetOtherUser(OtherUser other)
    {
        Show(other);
        own = false;
    }

    void Show(OtherUser u)
    {
        targetId = u.userId;
        nameLabel.text = u.nickName;
        idLabel.text = "ID:" + u.userId;
        ipLabel.text = "IP:" + u.ip;
        addressLabel.text = u.address;
        charmLabel.text = "魅力值：" + u.charmValue;
        scoreLabel.text = "积分：" + u.score;
        winLabel.text = "胜率：" + (u.totalNum > 0 ? u.winNum * 100 / u.totalNum : 0) + "%（" + u.winNum + "/" + u.totalNum + "）";
    }

    void GiftClick(int giftId)
    {
        if (own)
        {
            MessageManager.Instance.MSG_C2S_GiftBuy((E_UserStorage)giftId);
            return;
        }
        MessageManager.Instance.MSG_C2S_GiftGive(targetId, giftId);
        UIManager.GetInstance().HideWindow(windowID);
    }
}
