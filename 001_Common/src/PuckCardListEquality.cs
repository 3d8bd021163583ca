using System.Collections.Generic;
using Common;

/// <summary>
/// Two playing cards are the same card when suit and rank match, so a played hand can be taken
/// out of a hand with Except.
/// </summary>
public class PuckCardListEquality : IEqualityComparer<PuckCard>
{
    public bool Equals(PuckCard x, PuckCard y)
    {
        if (x == null || y == null)
        {
            return x == y;
        }
        return x.type == y.type && x.index == y.index;
    }

    public int GetHashCode(PuckCard obj)
    {
        return obj.type * 100 + obj.index;
    }
}
