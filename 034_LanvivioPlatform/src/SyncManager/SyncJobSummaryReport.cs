/*
 * Declares an empty report type whose only member is a parameterless constructor that does
 * nothing.
 */
namespace Lanvivio.Platform.SyncManager
{
    public class SyncJobSummaryReport
    {
        public SyncJobSummaryReport()
        {
        }
    }
}
