/*
 * Adds an icon sprite and an info label to the title-and-content message box; each is found by
 * child name on first property access and cached.
 */
using MyHashTable = System.Collections.Generic.Dictionary<string, System.Object>;
using UnityEngine;
using System;
using TinyFrameWork;

/// <summary>
/// 带有UILabel类型 ContextLabel、TitleLabel，UISprite类型 IconSprite 画面
/// </summary>
public class UIMessageBoxLabelIcon:UIMessageBoxLabelTitle
{
    private const string ICON_SPRITE = "Icon_Sprite";
    private const string INFO_LABEL = "Info_Label";

    private UISprite iconSprite;
    private UILabel infoLabel;

    public UISprite IconSprite
    {
        get
        {
            // A field that is still null triggers a new search on the next access, so a missing
            // child is looked up again each time.
            if(null == iconSprite)
            {
                iconSprite = GameUtility.FindDeepChild<UISprite>(this.gameObject, ICON_SPRITE);
            }
            return iconSprite;
        }
    }

    public UILabel InfoLabel
    {
        get
        {
            if(null == infoLabel)
            {
                infoLabel = GameUtility.FindDeepChild<UILabel>(this.gameObject, INFO_LABEL);
            }
            return infoLabel;
        }
    }
}
