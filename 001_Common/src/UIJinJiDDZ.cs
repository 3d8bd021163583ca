using TinyFrameWork;

/// <summary>
/// Match progress after a round as the Zhuo Mazi table opens it.
/// </summary>
public class UIJinJiDDZ : UIJinJiMJ
{
    public override void InitWindowOnAwake()
    {
        base.InitWindowOnAwake();
        windowID = WindowID.WindowID_UIJinJiDDZ;
    }
}
