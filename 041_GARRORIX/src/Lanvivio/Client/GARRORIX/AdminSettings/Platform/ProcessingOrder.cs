/*
 * Timestamp source for ordering: from the file name (1) or the file's own timestamp (2).
 */
namespace Lanvivio.Client.GARRORIX.AdminSettings.Platform
{
    public enum ProcessingOrder
    {
        TimestampPartOfFileName = 1,
        FileTimeStamp
    }
}
