namespace TinyFrameWork
{
    public class UIWindowData
    {
        public UIWindowType windowType;
        public UIWindowShowMode showMode;
        public UIWindowColliderMode colliderMode;
    }
}
