/// <summary>
/// Two player roles, Farmer stored as 0 and Landlord as 1.
/// </summary>
public enum Identity
{
    Farmer=0,
    Landlord=1
}
