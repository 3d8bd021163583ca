namespace com.lib.program
{
    /// <summary>
    /// The receiver RankManager.Init keeps; RankManager calls nothing on it yet.
    /// </summary>
    public interface RankInterFace
    {
    }
}
