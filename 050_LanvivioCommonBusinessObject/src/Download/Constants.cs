namespace Lanvivio.Common.BusinessObject.Download
{
    /// <summary>
    /// Names of the download paths a bulk download can take.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Files are downloaded as they are, with no conversion.
        /// </summary>
        public const string NORMAL_FILE_DOWNLOADER = "NORMAL_FILE_DOWNLOADER";
    }
}
