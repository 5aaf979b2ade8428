/*
 * Config option for downloads: a target path with its error code, a FileErrOptions choice for
 * handling file errors, and a flag for byte-range download support.
 */
namespace GARRORIX.AdminSettings.Platform.Interfaces
{
    using Lanvivio.Common;

    public interface IFileDownloadOptions : IConfigOption
    {
        string FileDownloadPath { get; set; }

        string FileDownloadErrorCd { get; set; }

        FileErrOptions FileErrorOption { get; set; }

        bool ByteRangeDownloadSupport { get; set; }
    }
}
