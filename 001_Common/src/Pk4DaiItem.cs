/*
 * Drives one row in a list of rooms described by DaiKaiCunCu records. Init copies the record into
 * the labels, shows or hides buttons by room state, keeps the room settings for sharing and fills
 * the avatar slots. Start binds the buttons: invite shares the room number and rule text, and the
 * share button captures a moments share. Disband and delete each send a CommandPacket over
 * MMOGameSocket, drop the room number from MessageManager.Instance.daikaiList and destroy the row.
 * Both removal paths parse the room number back from fanghao.text, so that label must keep the
 * plain number Init wrote.
 */
using Common;
using LitJson;
using System.Collections.Generic;
using UnityEngine;
public class Pk4DaiItem : MonoBehaviour
{
    public UILabel statusLabel;
    public UILabel fanghao;
    public UILabel wanfa;
    public UILabel fangjianming;
    public UILabel shijian1;
    public GameObject inviteButton;
    public GameObject jieshan;
    public GameObject shanchu;
    public GameObject fengxiang;

    public List<UITexture> playerlist;

    /// <summary>
    /// Room id from the last Init; the button handlers read fanghao.text instead.
    /// </summary>
    public int fangjianID;
    public HSRoomSetting roomSetting;
    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(inviteButton).onClick = fenxiang;
        UIEventListener.Get(jieshan).onClick = jiesan;
        UIEventListener.Get(shanchu).onClick = shanchuWay;



        UIEventListener.Get(fengxiang).onClick =
            (GameObject o) =>
            {
                ShareManager.Instance.CaptureWeChatMoments();
                AudioClip clip = BundleManager.LoadAudioClip("anniu", ".ogg", "sounds");
                MusicManager.Instance.PlayAudioSource(clip);
            };
    }


    public void Init(DaiKaiCunCu shuju)
    {
        fangjianID = shuju.fangjianId;

        fanghao.text = shuju.fangjianId + string.Empty;

        // States 0 and 1 show invite and disband and hide share and delete. State 2 hides invite
        // and disband but leaves share and delete as they were. Any other state changes neither
        // the label nor the buttons.
        if (shuju.zhuangtai == 0)
        {
            statusLabel.text = "未开始";
            fengxiang.SetActive(false);
            shanchu.SetActive(false);
            inviteButton.SetActive(true);
            jieshan.SetActive(true);
        }
        else if (shuju.zhuangtai == 1)
        {
            statusLabel.text = "游戏中";
            fengxiang.SetActive(false);
            shanchu.SetActive(false);
            inviteButton.SetActive(true);
            jieshan.SetActive(true);
        }
        else if (shuju.zhuangtai == 2)
        {
            statusLabel.text = "已结束";
            inviteButton.SetActive(false);
            jieshan.SetActive(false);
        }
        // roomType 0, 1 and 2 each pick a game name; any other value leaves fangjianming
        // unchanged.
        if (shuju.fangjianxinxi.roomType == 0)
        {
            fangjianming.text = "划水麻将";
        }
        else if (shuju.fangjianxinxi.roomType == 1)
        {
            fangjianming.text = "拼三张";
        }
        else if (shuju.fangjianxinxi.roomType == 2)
        {
            fangjianming.text = "捉麻子";
        }
        wanfa.text = "玩法：" + shuju.fangjianxinxi.LoadString();
        shijian1.text = shuju.riQitime;

        roomSetting = shuju.fangjianxinxi;
        // Hides every avatar slot, then shows one per player; playerlist needs at least
        // shuju.playerList.Count entries, otherwise indexing throws.
        for (int i = 0; i < playerlist.Count; i++)
        {
            playerlist[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < shuju.playerList.Count; i++)
        {
            playerlist[i].gameObject.SetActive(true);

            playerlist[i].gameObject.GetComponent<LoadWebImage>().seturl(shuju.playerList[i].img);
            playerlist[i].transform.GetChild(0).GetComponent<UILabel>().text = shuju.playerList[i].nickName;
        }
    }


    void shanchuWay(GameObject o)
    {
        // Delete sends command 48 with the room number text, while disband below sends 297.
        MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(BuildDisbandMessage(48, fanghao.text), false));

        AudioClip clip = BundleManager.LoadAudioClip("anniu", ".ogg", "sounds");
        MusicManager.Instance.PlayAudioSource(clip);
        MessageManager.Instance.daikaiList.Remove(int.Parse(fanghao.text));
        // Re-enables the parent UIGrid when present, so it can lay out the remaining rows again.
        if (transform.parent.GetComponent<UIGrid>() != null)
        {
            transform.parent.GetComponent<UIGrid>().enabled = true;
        }
        Destroy(gameObject);
    }

    void fenxiang(GameObject o)
    {
        ShareManager.Instance.ShareGameMainWeChat(fanghao.text, roomSetting.LoadString());


        AudioClip clip = BundleManager.LoadAudioClip("anniu", ".ogg", "sounds");
        MusicManager.Instance.PlayAudioSource(clip);
    }

    void jiesan(GameObject p)
    {
        Debug.Log("代开=========================================== 解散");
        MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(BuildDisbandMessage(297, fanghao.text), false));

        AudioClip clip = BundleManager.LoadAudioClip("anniu", ".ogg", "sounds");
        MusicManager.Instance.PlayAudioSource(clip);
        MessageManager.Instance.daikaiList.Remove(int.Parse(fanghao.text));
        if (transform.parent.GetComponent<UIGrid>() != null)
        {
            transform.parent.GetComponent<UIGrid>().enabled = true;
        }
        Destroy(gameObject);
    }

    /// <summary>
    /// Packs the command number and the room number string into a CommandPacket, which both callers
    /// serialize to JSON before sending.
    /// </summary>
    public static object BuildDisbandMessage(short commandName, string fanjan)
    {
        return new CommandPacket<short, string>(commandName, fanjan);
    }
}
