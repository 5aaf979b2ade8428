/*
 * Naming choices for invalid output files; NotSet is -1, so the two real choices are 0 and 1.
 */
namespace GARRORIX.AdminSettings.Platform.Interfaces
{
    public enum InvalidOutputFileNameOptions
    {
        NotSet = -1,
        FileNameWithTimeStamp,
        CustomWithTimeStamp
    }
}
