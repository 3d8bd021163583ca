/// <summary>
/// Friends is 0, the default RankType value.
/// </summary>
public enum RankType
{
    /// <summary>
    /// 好友
    /// </summary>
    Friends,
    /// <summary>
    /// 全国小王
    /// </summary>
    AllR
}
