/*
 * Fills one record row from a UserBack: the index counted from 1, the date, the room id, the hand
 * number and one name-and-score line per player. The replay button plays the click sound and
 * requests the playback of userBack.id with the given game type.
 */
using System.Collections.Generic;
using Common;
using UnityEngine;

/// <summary>
/// 战绩列表的一行：序号、时间、房间号、局数、各玩家得分，点回放按钮请求这一局的回放
/// </summary>
public class ZhanjizhongItemXiaoJu : MonoBehaviour
{
    public UILabel LabelIndex;

    public UILabel LabelTime;

    public UILabel LabelRoomID;

    public UILabel LabelJuNum;

    public UILabel LabelScores;

    public UIButton ButtonHuiFang;

    public void SetScrollView(UIScrollView s)
    {
        // Lets a drag on the row scroll the list. The row's object must already carry a
        // UIDragScrollView.
        gameObject.GetComponent<UIDragScrollView>().scrollView = s;
    }

    public void InitItem(UserBack userBack, int index, int gametype)
    {
        LabelIndex.text = (index + 1).ToString();
        LabelTime.text = userBack.date;
        LabelRoomID.text = "房间号:" + userBack.roomId;
        LabelJuNum.text = "第" + userBack.juNum + "局";
        List<string> lines = new List<string>();
        for (int i = 0; userBack.names != null && i < userBack.names.Count; i++)
        {
            // A name with no matching score entry shows 0.
            int score = userBack.scores != null && i < userBack.scores.Count ? userBack.scores[i] : 0;
            lines.Add(userBack.names[i] + "  " + score);
        }
        LabelScores.text = string.Join("\n", lines);
        // Setting onClick replaces any earlier handler, so a row that is filled again sends only
        // one request per click.
        UIEventListener.Get(ButtonHuiFang.gameObject).onClick = (go) =>
        {
            AudioClip clip = BundleManager.LoadAudioClip("ui_click", ".ogg", "sounds");
            MusicManager.Instance.PlayAudioSource(clip);
            MessageManager.Instance.MSG_C2S_SHRoomPlayBack(userBack.id, gametype);
        };
    }
}
