/// <summary>
/// 定位失败类型
/// </summary>
public enum LocationError
{
    //没有错误
    ERROR_NONE = 0,

    //定位未开启
    ERROR_NOT_ENABLED = 1,

    //定位数据超时（出现在连续定位中，如果stop之后又马上start，由于上次stop时会取消所有定位请求，就可能会收到此错误）
    ERROR_TIMEOUT = 2,

    //定位请求失败（其他定位错误）
    ERROR_FAILED = 3
}
