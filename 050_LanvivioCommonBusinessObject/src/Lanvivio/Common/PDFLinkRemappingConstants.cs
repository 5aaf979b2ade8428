namespace Lanvivio.Common
{
    /// <summary>
    /// Progress values, in percent, reported by the stages of PDF link remapping.
    /// </summary>
    public static class PDFLinkRemappingConstants
    {
        public const int PROGRESS_10_PERCENT = 10;
        public const int PROGRESS_25_PERCENT = 25;
        public const int PROGRESS_50_PERCENT = 50;
        public const int PROGRESS_75_PERCENT = 75;
        public const int PROGRESS_90_PERCENT = 90;
    }
}
