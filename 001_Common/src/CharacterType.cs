/// <summary>
/// Five values starting with Library at zero, each one higher than the last.
/// </summary>
public enum CharacterType
{
    Library = 0,
    Player,
    ComputerOne,
    ComputerTwo,
    Desk
}
