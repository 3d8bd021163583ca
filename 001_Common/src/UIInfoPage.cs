using System;
using UnityEngine;
using TinyFrameWork;

/// <summary>
/// A page of text with a close button: the rules, activities and contact pages. The window's id is
/// the one it was opened under, which UIManager gives its object as its name.
/// </summary>
public class UIInfoPage : UIBaseWindow
{
    public GameObject closeButton;

    public override void InitWindowOnAwake()
    {
        windowID = (WindowID)Enum.Parse(typeof(WindowID), "WindowID_" + gameObject.name);
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(closeButton).onClick = CloseClick;
    }

    void CloseClick(GameObject button)
    {
        UIManager.GetInstance().HideWindow(windowID);
    }
}
