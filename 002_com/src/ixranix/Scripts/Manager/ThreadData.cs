using System.Threading;

namespace ixranix.Scripts.Manager
{
    /// <summary>
    /// A thread opened by ThreadPool and its id.
    /// </summary>
    public class ThreadData
    {
        public int threadId { get; set; }

        public Thread thread { get; set; }
    }
}
