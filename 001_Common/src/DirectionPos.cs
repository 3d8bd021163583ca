/// <summary>
/// Screen side of a tile, the same numbers as CardItem.InitItem's Direction argument.
/// </summary>
public enum DirectionPos
{
    Buttom = 1,
    Right = 2,
    Top = 3,
    Left = 4,
}
