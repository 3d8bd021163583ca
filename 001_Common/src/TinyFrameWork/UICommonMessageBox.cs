/*
 * Concrete message box that sets its own window id after the base setup and makes the close button
 * dismiss it through UIManager.CloseMessageBox. Every other override only calls the UIMessageBox
 * base, so button, show and hide behavior comes from there.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

namespace TinyFrameWork
{
public class UICommonMessageBox :UIMessageBox
{
	public override void InitWindowOnAwake ()
	{
		base.InitWindowOnAwake ();
		// Set after the base call, so this id holds even if the base setup assigns another.
		windowID = WindowID.WindowID_UICommonMessageBox;

        // Relies on btnClose having been found by the base call just above; moving this before it
        // would leave the button unbound.
        UIEventListener.Get ( btnClose ).onClick = ( GameObject SPManager ) =>
        {
            UIManager.GetInstance().CloseMessageBox(WindowID.WindowID_UICommonMessageBox);
        };

    }

	public override void InitWindowData ()
	{
		base.InitWindowData ();
	}

	public override void ResetWindow ()
	{
		base.ResetWindow ();
	}

	public override void SetCenterBtnCallBack (UIEventListener.VoidDelegate callBack)
	{
		base.SetCenterBtnCallBack (callBack);
	}

	public override void SetLeftBtnCallBack (UIEventListener.VoidDelegate callBack)
	{
		base.SetLeftBtnCallBack (callBack);
	}

	public override void SetRightBtnCallBack (UIEventListener.VoidDelegate callBack)
	{
		base.SetRightBtnCallBack (callBack);
	}

	public override void ShowWindow ()
	{
		base.ShowWindow ();
	}

	public override void HideWindow (Action onComplete)
	{
		base.HideWindow (onComplete);
	}
	
}
}
