/*
 * Platform or client kinds numbered 0 to 17; WSB (0) is the default value.
 */
namespace Lanvivio.Common.Utilities
{
    public enum PlatfromType
    {
        WSB = 0,

        FileSplit = 1,

        DownloadWizard = 2,

        MultiFileUpload = 3,
        /// <summary>
        /// ILCLIENT, CLIENT and Platform are distinct values, so comparisons need the exact member.
        /// </summary>
        ILCLIENT = 4,
        CLIENT = 5,
        PLATFROM_WPF = 6,
        LegacyPlugins = 7,
        ClientPlugins = 8,
        WebApp = 9,
        BackendDistribution = 10,
        PlatformFramework = 11,
        Windows = 12,
        CDM = 13,
        Desktop = 14,
        ApplicationServer = 15,
        Platform = 16,
        Android = 17
    }
}
