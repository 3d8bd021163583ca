/*
 * Popup window whose text label, named Content_Label, is found on awake and again lazily through
 * ContextLabel while still null.
 */
using UnityEngine;
using TinyFrameWork;

/// <summary>
/// 带有UILabel类型ContextLabel画面
/// </summary>
public class UIMessageBoxLabel : UIBaseWindow
{
	private const string CONTENT_LABEL = "Content_Label";
	private UILabel _contextLabel;

	public UILabel ContextLabel {
		get {
			// The lazy lookup covers access before InitWindowOnAwake has run; once found, the
			// cached label is reused.
			if (null == _contextLabel) {
				_contextLabel = _contextLabel = GameUtility.FindDeepChild<UILabel> (this.gameObject, CONTENT_LABEL);
			}
			return _contextLabel;
		}
	}

	public override void InitWindowOnAwake ()
	{
		// Here the base awake runs before InitWindowData, the reverse of the order in
		// UIMessageBox.
		base.InitWindowOnAwake ();

		InitWindowData ();

		_contextLabel = _contextLabel = GameUtility.FindDeepChild<UILabel> (this.gameObject, CONTENT_LABEL);
	}

	public override void InitWindowData ()
	{
		base.InitWindowData ();

		windowData.windowType = UIWindowType.PopUp;
		windowData.showMode = (UIWindowShowMode.DoNothing);
		windowData.colliderMode = UIWindowColliderMode.Normal;
	}
}
