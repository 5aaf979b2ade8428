// Stands in for Aspose.Words.Document: a Word document read from a file, or built page by page.
namespace Aspose.Words
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using Aspose.Words.MailMerging;
    using PdfSharp.Drawing;
    using PdfSharp.Pdf;

    /// <summary>
    /// A document. A Word file is kept as WordprocessingML (other Word formats are converted when
    /// a merge needs it); LibreOffice lays it out for PDF and the page count. A new document is a
    /// list of pages with images, made by DocumentBuilder and written with PDFsharp.
    /// </summary>
    public class Document
    {
        private static readonly string[] WordprocessingExtensions = { ".docx", ".docm", ".dotx", ".dotm" };

        private byte[] fileBytes;
        private string fileExtension;
        private byte[] package;
        private int pageCount = -1;

        /// <summary>
        /// Creates a new document with one empty Letter-size page.
        /// </summary>
        public Document()
        {
            this.Sections = new List<BuiltSection>();
            this.Sections.Add(new BuiltSection(612, 792));
        }

        /// <summary>
        /// Opens a Word document (.docx, .doc, .rtf, ... as LibreOffice reads them).
        /// </summary>
        public Document(string fileName)
        {
            this.fileBytes = File.ReadAllBytes(fileName);
            this.fileExtension = Path.GetExtension(fileName).ToLowerInvariant();
            if (this.fileBytes.Length > 1 && this.fileBytes[0] == 'P' && this.fileBytes[1] == 'K')
            {
                this.package = this.fileBytes;
            }
        }

        /// <summary>
        /// The document's mail merge.
        /// </summary>
        public MailMerge MailMerge
        {
            get { return new MailMerge(this); }
        }

        /// <summary>
        /// The number of pages as laid out for printing.
        /// </summary>
        public int PageCount
        {
            get
            {
                if (this.Sections != null)
                {
                    return this.Sections.Count;
                }

                if (this.pageCount < 0)
                {
                    string pdf = Path.GetTempFileName();
                    try
                    {
                        this.SavePdf(pdf);
                        using (UglyToad.PdfPig.PdfDocument laidOut = UglyToad.PdfPig.PdfDocument.Open(pdf))
                        {
                            this.pageCount = laidOut.NumberOfPages;
                        }
                    }
                    finally
                    {
                        File.Delete(pdf);
                    }
                }

                return this.pageCount;
            }
        }

        internal List<BuiltSection> Sections { get; private set; }

        internal MailMergeCleanupOptions CleanupOptions { get; set; }

        /// <summary>
        /// Saves in the format given by the file extension.
        /// </summary>
        public void Save(string fileName)
        {
            string extension = Path.GetExtension(fileName).ToLowerInvariant();
            if (extension == ".pdf")
            {
                this.SavePdf(fileName);
            }
            else if (Array.IndexOf(WordprocessingExtensions, extension) >= 0)
            {
                File.WriteAllBytes(fileName, this.Package);
            }
            else if (this.package == null && extension == this.fileExtension)
            {
                File.WriteAllBytes(fileName, this.fileBytes);
            }
            else
            {
                this.Convert(extension.TrimStart('.'), fileName);
            }
        }

        public void Save(string fileName, SaveFormat saveFormat)
        {
            this.SavePdf(fileName);
        }

        /// <summary>
        /// The document as WordprocessingML.
        /// </summary>
        internal byte[] Package
        {
            get
            {
                if (this.Sections != null)
                {
                    throw new InvalidOperationException("A document made with DocumentBuilder can only be saved as PDF.");
                }

                if (this.package == null)
                {
                    string docx = Path.GetTempFileName();
                    try
                    {
                        this.Convert("docx", docx);
                        this.package = File.ReadAllBytes(docx);
                    }
                    finally
                    {
                        File.Delete(docx);
                    }
                }

                return this.package;
            }

            set
            {
                this.package = value;
                this.fileBytes = null;
                this.pageCount = -1;
            }
        }

        private void SavePdf(string fileName)
        {
            if (this.Sections == null)
            {
                this.Convert("pdf", fileName);
                return;
            }

            using (PdfDocument pdf = new PdfDocument())
            {
                foreach (BuiltSection section in this.Sections)
                {
                    PdfPage page = pdf.AddPage();
                    page.Width = XUnit.FromPoint(section.PageSetup.PageWidth);
                    page.Height = XUnit.FromPoint(section.PageSetup.PageHeight);
                    using (XGraphics graphics = XGraphics.FromPdfPage(page))
                    {
                        foreach (PlacedImage placed in section.Images)
                        {
                            using (XImage image = XImage.FromStream(new MemoryStream(placed.Png)))
                            {
                                graphics.DrawImage(image, placed.Left, placed.Top, placed.Width, placed.Height);
                            }
                        }
                    }
                }

                pdf.Save(fileName);
            }
        }

        /// <summary>
        /// Writes the document through LibreOffice in the format named by an extension.
        /// </summary>
        private void Convert(string format, string fileName)
        {
            string source = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + (this.package != null ? ".docx" : this.fileExtension));
            try
            {
                File.WriteAllBytes(source, this.package ?? this.fileBytes);
                OfficeConverter.Convert(source, format, fileName);
            }
            finally
            {
                File.Delete(source);
            }
        }

        /// <summary>
        /// A page of a new document.
        /// </summary>
        internal class BuiltSection
        {
            internal BuiltSection(double width, double height)
            {
                this.PageSetup = new PageSetup { PageWidth = width, PageHeight = height };
                this.Images = new List<PlacedImage>();
            }

            internal PageSetup PageSetup { get; private set; }

            internal List<PlacedImage> Images { get; private set; }
        }

        /// <summary>
        /// An image placed on a page, kept as PNG; positions are in points from the page's corner.
        /// </summary>
        internal class PlacedImage
        {
            internal PlacedImage(Image image, double left, double top, double width, double height)
            {
                using (MemoryStream png = new MemoryStream())
                {
                    using (Bitmap frame = new Bitmap(image))
                    {
                        frame.Save(png, ImageFormat.Png);
                    }

                    this.Png = png.ToArray();
                }

                this.Left = left;
                this.Top = top;
                this.Width = width;
                this.Height = height;
            }

            internal byte[] Png { get; private set; }

            internal double Left { get; private set; }

            internal double Top { get; private set; }

            internal double Width { get; private set; }

            internal double Height { get; private set; }
        }
    }
}
