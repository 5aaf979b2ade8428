// Stands in for PDFTron's pdftron.PDF.Rect: a rectangle in PDF points.
namespace pdftron.PDF
{
    /// <summary>
    /// A rectangle given by two corners.
    /// </summary>
    public class Rect
    {
        public double x1;
        public double y1;
        public double x2;
        public double y2;

        public Rect(double x1, double y1, double x2, double y2)
        {
            this.x1 = x1;
            this.y1 = y1;
            this.x2 = x2;
            this.y2 = y2;
        }
    }
}
