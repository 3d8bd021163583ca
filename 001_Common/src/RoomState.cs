/// <summary>
/// Room states; SHRoom.state holds the name as text.
/// </summary>
public enum RoomState
{
    Wait = 0,
    Running = 1,
    QiangDizhu = 2,
    WaitBet = 3,
    OpenPai = 4,
}
