/// <summary>
/// Values are fixed explicitly, so reordering the members keeps their numbers.
/// </summary>
public enum GameType
{
       // 麻将内容
       Majiang = 0,
       // 刮风下雨，值带给前端用于展示
       Ganggang = 1,
}
