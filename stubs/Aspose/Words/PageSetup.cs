// Stands in for Aspose.Words.PageSetup.
namespace Aspose.Words
{
    /// <summary>
    /// The page size of a section, in points.
    /// </summary>
    public class PageSetup
    {
        public double PageWidth { get; set; }

        public double PageHeight { get; set; }
    }
}
