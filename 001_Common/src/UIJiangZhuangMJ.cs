using TinyFrameWork;

/// <summary>
/// Match award as the mahjong table opens it.
/// </summary>
public class UIJiangZhuangMJ : UIJiangZhuang
{
    public override void InitWindowOnAwake()
    {
        base.InitWindowOnAwake();
        windowID = WindowID.WindowID_UIJiangZhuangMJ;
    }
}
