using TinyFrameWork;

/// <summary>
/// Small prompt box showing one line of text (e.g. while recording voice).
/// </summary>
public class Tishikuang : UIBaseWindow
{
    public UILabel textLabel;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_UITishikuang;
        base.InitWindowOnAwake();
        InitWindowData();
    }

    public override void InitWindowData()
    {
        base.InitWindowData();
        windowData.showMode = UIWindowShowMode.DoNothing;
        windowData.windowType = UIWindowType.PopUp;
        windowData.colliderMode = UIWindowColliderMode.Normal;
    }

    public void SetText(string text)
    {
        textLabel.text = text;
    }
}
