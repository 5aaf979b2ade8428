/*
 * Naming basis for valid output files, user id (0) or file name (1), with -1 for not set.
 */
namespace GARRORIX.AdminSettings.Platform.Interfaces
{
    public enum OutputOptions
    {
        NotSet = -1,
        UserId,
        FileName
    }
}
