// Stands in for PDFTron's pdftron.PDF.PDFRasterizer: the choice of page rasterizer.
namespace pdftron.PDF
{
    /// <summary>
    /// Page rasterizers.
    /// </summary>
    public class PDFRasterizer
    {
        public enum Type
        {
            e_BuiltIn
        }
    }
}
