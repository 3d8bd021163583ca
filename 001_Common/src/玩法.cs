/// <summary>
/// Games by SHRoom.roomType.
/// </summary>
public enum 玩法
{
    炸金花 = 1,
    牛牛 = 3,
}
