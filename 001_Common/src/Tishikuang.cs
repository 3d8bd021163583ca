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

    public void SetText(string text)
    {
        textLabel.text = text;
    }
}
