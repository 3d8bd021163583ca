// 把lua 的 绑定 set 到这里
public class ResigterUtil
{
    /// <summary>
    /// Each method forwards the callback to EventUtil.RegisterEvent under one fixed RegisterType,
    /// so callers only pick which event to listen for.
    /// </summary>
    public static void ResigterSDKCallBack(com.lib.even.EventPool.EventCall callback)
    {
        com.lib.even.EventUtil.RegisterEvent(RegisterType.SDKCallBack, callback);
    }
    /// <summary>
    /// Registers the callback for ErrorCallBack events.
    /// </summary>
    public static void ResigterErrorCallBack(com.lib.even.EventPool.EventCall callback)
    {
        com.lib.even.EventUtil.RegisterEvent(RegisterType.ErrorCallBack, callback);
    }
    // 系统 消息
    public static void ResigterSystemCallBack(com.lib.even.EventPool.EventCall callback)
    {
        com.lib.even.EventUtil.RegisterEvent(RegisterType.SystemEvent, callback);
    }
    // 脚本加载完 之后 执行的 系统消息回调
    public static void ResigterLuaFinishCallBack(com.lib.even.EventPool.EventCall callback) {
        // Same pattern, keyed to LuaDoSuccess.
        com.lib.even.EventUtil.RegisterEvent(RegisterType.LuaDoSuccess, callback);
    }
    // 动效播放完
    public static void ResigterEffectPlayCallBack(com.lib.even.EventPool.EventCall callback) {
        // Same pattern, keyed to EffectPlay.
        com.lib.even.EventUtil.RegisterEvent(RegisterType.EffectPlay, callback);
    }
}
