/*
 * Adds a title label to UIMessageBoxLabel, found by the child name Title_Label on first access to
 * TitleLabel and cached afterwards.
 */
using TinyFrameWork;
using UnityEngine;

/// <summary>
/// 带有UILabel类型 ContextLabel、TitleLabel 画面
/// </summary>
public class UIMessageBoxLabelTitle : UIMessageBoxLabel
{
    private const string TITLE_LABEL = "Title_Label";

    private UILabel titleLabel;
    

    public UILabel TitleLabel
    {
        get
        {
            if(null == titleLabel)
            {
                titleLabel = GameUtility.FindDeepChild<UILabel>(this.gameObject, TITLE_LABEL);
            }

            return titleLabel;
        }
    }
}
