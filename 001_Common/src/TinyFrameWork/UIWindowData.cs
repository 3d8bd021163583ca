namespace TinyFrameWork
{
    /// <summary>
    /// How a window is shown. A window that sets nothing is a pop-up over the others.
    /// </summary>
    public class UIWindowData
    {
        public UIWindowType windowType = UIWindowType.PopUp;
        public UIWindowShowMode showMode = UIWindowShowMode.DoNothing;
        public UIWindowColliderMode colliderMode = UIWindowColliderMode.Normal;
    }
}
