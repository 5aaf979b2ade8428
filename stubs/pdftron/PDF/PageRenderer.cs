// Draws PDF pages to bitmaps for the PDFTron PDFDraw and PDFViewCtrl stand-ins (pdfium through Docnet).
namespace pdftron.PDF
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using Docnet.Core;
    using Docnet.Core.Converters;
    using Docnet.Core.Models;
    using Docnet.Core.Readers;
    using pdftron.Common;

    /// <summary>
    /// Renders pages of a document on a white background.
    /// </summary>
    internal static class PageRenderer
    {
        private static readonly object Sync = new object();
        private static bool loaded;

        /// <summary>
        /// Returns the size of a page in points.
        /// </summary>
        internal static SizeF GetPageSize(Page page)
        {
            using (Bitmap bitmap = Render(page, 1.0, false))
            {
                return new SizeF(bitmap.Width, bitmap.Height);
            }
        }

        /// <summary>
        /// Renders a page with the given number of pixels per point.
        /// </summary>
        internal static Bitmap Render(Page page, double scale)
        {
            return Render(page, scale, true);
        }

        internal static void Release()
        {
            lock (Sync)
            {
                if (loaded)
                {
                    DocLib.Instance.Dispose();
                    loaded = false;
                }
            }
        }

        private static Bitmap Render(Page page, double scale, bool withImage)
        {
            byte[] pdf = page.Doc.GetBytes();
            int index = page.GetIndex() - 1;
            try
            {
                lock (Sync)
                {
                    loaded = true;
                    using (IDocReader reader = DocLib.Instance.GetDocReader(pdf, new PageDimensions(scale)))
                    using (IPageReader pageReader = reader.GetPageReader(index))
                    {
                        int width = Math.Max(pageReader.GetPageWidth(), 1);
                        int height = Math.Max(pageReader.GetPageHeight(), 1);
                        Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
                        if (withImage)
                        {
                            byte[] pixels = pageReader.GetImage(new NaiveTransparencyRemover(255, 255, 255));
                            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                            for (int y = 0; y < height; y++)
                            {
                                Marshal.Copy(pixels, y * width * 4, data.Scan0 + (y * data.Stride), width * 4);
                            }

                            bitmap.UnlockBits(data);
                        }

                        return bitmap;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new PDFNetException("Cannot draw page " + (index + 1) + ": " + ex.Message, ex);
            }
        }
    }
}
