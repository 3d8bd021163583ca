/// <summary>
/// Four card suits numbered 0 to 3, with None as 4 for no suit.
/// </summary>
public enum Suits
{
    Club=0,
    Diamond=1,
    Heart=2,
    Spade=3,
    None=4
}
