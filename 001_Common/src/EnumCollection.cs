/// <summary>
/// Normal is 0, so an unset UIWindowType is Normal. In the enums below, DoNothing and None are
/// likewise the defaults.
/// </summary>
public enum UIWindowType
{
    /// <summary>
    /// 普通的Size,会被TopAPI影响
    /// </summary>
    Normal,
    /// <summary>
    /// 固定的大小
    /// </summary>
    Fixed,
    /// <summary>
    /// 弹出窗口
    /// </summary>
    PopUp
}

public enum UIWindowShowMode
{
    /// <summary>
    /// 什么都不做
    /// </summary>
    DoNothing,
    /// <summary>
    /// 只显示当前页面
    /// </summary>
    HideOther,
    /// <summary>
    /// 需要返回操作
    /// </summary>
    NeedBack,
    /// <summary>
    /// 不需要返回操作
    /// </summary>
    NoNeedBack
}

public enum UIWindowColliderMode
{
    /// <summary>
    /// 不创建碰撞体
    /// </summary>
    None,
    /// <summary>
    /// 创建普通碰撞体
    /// </summary>
    Normal,
    /// <summary>
    /// 创建可以防止点透的碰撞体
    /// </summary>
    WithBg
}
