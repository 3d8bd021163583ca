using LitJson;
using UnityEngine;

/// <summary>
/// One match of UIBiSaiChang: its name and a button to sign up (MSG_C2S_Join_Match).
/// </summary>
public class BiSaiChangItem : MonoBehaviour
{
    public UILabel nameLabel;
    public GameObject joinButton;
    int matchId;

    public void InitItem(JsonData match)
    {
        matchId = match.TryGet<int>("matchId", 0);
        nameLabel.text = match.TryGet<string>("matchName", "");
        UIEventListener.Get(joinButton).onClick = JoinClick;
    }

    void JoinClick(GameObject button)
    {
        MessageManager.Instance.MSG_C2S_Join_Match(matchId);
    }
}
