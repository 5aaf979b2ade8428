namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Platform kind. WSB is zero, so an unset value is read as WSB.
    /// </summary>
    public enum PlatfromType
    {
        WSB = 0,

        FileSplit = 1,

        DownloadWizard = 2,

        MultiFileUpload = 3
    }
}
