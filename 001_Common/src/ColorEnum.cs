/// <summary>
/// Colour of a card's rank sprite: black (spades, clubs) or red (hearts, diamonds).
/// </summary>
public enum ColorEnum
{
    oneColor = 0,
    twoColor = 1,
}
