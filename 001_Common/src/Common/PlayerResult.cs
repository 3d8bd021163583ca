namespace Common
{
    /// <summary>
    /// One player's mahjong hand result (round end and playback). It is read as ShResult is.
    /// </summary>
    public class PlayerResult : ShResult
    {
    }
}
