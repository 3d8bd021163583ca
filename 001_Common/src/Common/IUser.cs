namespace Common
{
    /// <summary>
    /// A player profile: the logged-in User and another player's OtherUser.
    /// </summary>
    public interface IUser
    {
    }
}
