/// <summary>
/// Lists card-combination kinds, with None as zero and the rest in declared order.
/// </summary>
public enum CardsType
{
    None = 0,
    JokerBoom,
    Boom,
    OnlyThree,
    ThreeAndOne,
    DoubleThreeAndOne,
    ThreeAndTwo,
    MoreThreeAndTwo,
    Straight,
    DoubleStraight,
    TripleStraight,
    Double,
    Single,
}
