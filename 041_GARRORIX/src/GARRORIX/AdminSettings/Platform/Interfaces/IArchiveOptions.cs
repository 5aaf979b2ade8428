/*
 * Config option for archiving: a target directory, a flag and day count for removing old archives,
 * and an error-code string for the directory and for the day count.
 */
namespace GARRORIX.AdminSettings.Platform.Interfaces
{
    public interface IArchiveOptions : IConfigOption
    {
        string ArchiveDirectory { get; set; }

        string ArchiveDirectoryErrorCd { get; set; }

        bool ArchiveRemoveOld { get; set; }

        int ArchiveRemoveOldDays { get; set; }

        string ArchiveRemoveOldDaysErrorCd { get; set; }
    }
}
