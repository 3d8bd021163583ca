using TinyFrameWork;

/// <summary>
/// The dissolve-room vote as the poker tables (Ying San Zhang, Zhuo Mazi, Niuniu) open it.
/// </summary>
public class UIJiesantishizjh : UIJiesantishi
{
    public override void InitWindowOnAwake()
    {
        base.InitWindowOnAwake();
        windowID = WindowID.WindowID_UIJiesantishizjh;
    }
}
