// Stands in for Aspose.Words.DocumentBuilder: adds pages and images to a new Document.
namespace Aspose.Words
{
    using System;
    using System.Drawing;
    using Aspose.Words.Drawing;

    /// <summary>
    /// Builds a new document section by section.
    /// </summary>
    public class DocumentBuilder
    {
        private readonly Document document;

        public DocumentBuilder(Document doc)
        {
            if (doc.Sections == null)
            {
                throw new ArgumentException("DocumentBuilder works on a new Document.", "doc");
            }

            this.document = doc;
        }

        /// <summary>
        /// The page setup of the section being built.
        /// </summary>
        public PageSetup PageSetup
        {
            get { return this.Current.PageSetup; }
        }

        /// <summary>
        /// Starts a new section on a new page, with the page size of the current one.
        /// </summary>
        public void InsertBreak(BreakType breakType)
        {
            this.document.Sections.Add(new Document.BuiltSection(this.PageSetup.PageWidth, this.PageSetup.PageHeight));
        }

        /// <summary>
        /// Places an image on the current page; left, top, width and height are in points.
        /// </summary>
        public void InsertImage(Image image, RelativeHorizontalPosition horzPos, double left, RelativeVerticalPosition vertPos, double top, double width, double height, WrapType wrapType)
        {
            this.Current.Images.Add(new Document.PlacedImage(image, left, top, width, height));
        }

        private Document.BuiltSection Current
        {
            get { return this.document.Sections[this.document.Sections.Count - 1]; }
        }
    }
}
