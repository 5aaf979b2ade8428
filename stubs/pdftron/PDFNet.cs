// Stands in for PDFTron PDFNet: the library entry point.
namespace pdftron
{
    using pdftron.PDF;

    /// <summary>
    /// Library-wide settings and shutdown.
    /// </summary>
    public static class PDFNet
    {
        /// <summary>
        /// Folder the library reads its resource files from.
        /// </summary>
        internal static string ResourcesPath;

        /// <summary>
        /// Sets the folder that holds the library's resource files.
        /// </summary>
        public static void SetResourcesPath(string path)
        {
            ResourcesPath = path;
        }

        /// <summary>
        /// Frees the page renderer; it is loaded again when a page is next drawn.
        /// </summary>
        public static void Terminate()
        {
            PageRenderer.Release();
        }
    }
}
