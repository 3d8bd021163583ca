/// <summary>
/// Special values of a card's type.
/// </summary>
public static class u8TableCardType
{
    public const int RPS_NULL = -1;
}
