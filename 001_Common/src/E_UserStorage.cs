/// <summary>
/// Ids of the items (gifts) a player can buy, sent as giftId.
/// </summary>
public enum E_UserStorage
{
}
