namespace Common
{
    /// <summary>
    /// One player's Tui Gang Gang score row, used both for the room ranking and the final results. It is read as ShResult is.
    /// </summary>
    public class TggResult : ShResult
    {
    }
}
