/*
 * Holds the download progress that DownLoadManager fills and hands to its progress callback.
 */
namespace com.lib.manager
{
    public class DownLoadData
    {
        public int currentLength { get; set; }

        public int speed { get; set; }

        public bool finish { get; set; }

        public int fileLength { get; set; }
    }
}
