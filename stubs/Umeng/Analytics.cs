// Stands in for the Umeng analytics SDK (Umeng.Analytics): nothing is reported, every call does nothing.
namespace Umeng
{
    public static class Analytics
    {
        public static void onPause()
        {
        }

        public static void onResume()
        {
        }

        public static void onKillProcess()
        {
        }
    }
}
