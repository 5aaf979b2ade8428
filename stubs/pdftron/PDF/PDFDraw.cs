// Stands in for PDFTron's pdftron.PDF.PDFDraw: draws a page onto a Graphics (used for printing).
namespace pdftron.PDF
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    /// <summary>
    /// Draws pages at a chosen resolution.
    /// </summary>
    public class PDFDraw : IDisposable
    {
        private double dpi = 92;
        private PDFRasterizer.Type rasterizer = PDFRasterizer.Type.e_BuiltIn;

        public void SetDPI(double dpi)
        {
            this.dpi = dpi;
        }

        public void SetRasterizerType(PDFRasterizer.Type type)
        {
            this.rasterizer = type;
        }

        /// <summary>
        /// Draws the page into rect (in points, 72 to the inch, corners in any order), keeping its
        /// proportions and centring it.
        /// </summary>
        public void DrawInRect(Page page, Graphics gr, Rect rect)
        {
            using (Bitmap bitmap = PageRenderer.Render(page, this.dpi / 72.0))
            {
                GraphicsState state = gr.Save();
                try
                {
                    gr.PageUnit = GraphicsUnit.Pixel;
                    gr.PageScale = 1f;
                    double left = Math.Min(rect.x1, rect.x2) * gr.DpiX / 72.0;
                    double top = Math.Min(rect.y1, rect.y2) * gr.DpiY / 72.0;
                    double width = Math.Abs(rect.x2 - rect.x1) * gr.DpiX / 72.0;
                    double height = Math.Abs(rect.y2 - rect.y1) * gr.DpiY / 72.0;
                    double scale = Math.Min(width / bitmap.Width, height / bitmap.Height);
                    float drawWidth = (float)(bitmap.Width * scale);
                    float drawHeight = (float)(bitmap.Height * scale);
                    gr.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    gr.DrawImage(bitmap, (float)(left + ((width - drawWidth) / 2)), (float)(top + ((height - drawHeight) / 2)), drawWidth, drawHeight);
                }
                finally
                {
                    gr.Restore(state);
                }
            }
        }

        public void Dispose()
        {
            PageRenderer.Release();
        }
    }
}
