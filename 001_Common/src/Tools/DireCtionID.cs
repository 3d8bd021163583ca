namespace Tools
{
    /// <summary>
    /// Mahjong seat winds; the value is the seat's tableIndex (SHRoom.GetPlayerNan..GetPlayerXi).
    /// </summary>
    public enum DireCtionID
    {
        Nan = 0,
        Dong = 1,
        Bei = 2,
        Xi = 3,
    }
}
