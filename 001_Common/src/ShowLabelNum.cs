/*
 * Holds one selected card's id and point value and shows the value on the UILabel of the same
 * object. The label is looked up on first use.
 */
using UnityEngine;

/// <summary>
/// 牛牛选牌时显示一张选中牌的点数；CardID 为 -1 表示空位
/// </summary>
public class ShowLabelNum : MonoBehaviour
{
    private UILabel NumLabel;
    public int CardID = -1;
    public int CardNum;

    public void SetNum(int cardID, int cardNum)
    {
        CardID = cardID;
        CardNum = cardNum;
        GetLabel().text = cardNum.ToString();
    }

    public void Clear()
    {
        CardID = -1;
        CardNum = 0;
        GetLabel().text = string.Empty;
    }

    private UILabel GetLabel()
    {
        if (NumLabel == null)
        {
            NumLabel = GetComponent<UILabel>();
        }
        return NumLabel;
    }
}
