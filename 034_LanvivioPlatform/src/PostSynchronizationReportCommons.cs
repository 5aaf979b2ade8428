/*
 * Each read of UpdateIdCounter bumps one shared static count and returns it, so reads give 1, then
 * 2, and so on.
 */
namespace Lanvivio.Platform
{
    public static class PostSynchronizationReportCommons
    {
        private static int updateIdCounter = 0;
        public static int UpdateIdCounter
        {
            get{ return ++updateIdCounter; }
        }
    }
}
