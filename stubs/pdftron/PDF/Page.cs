// Stands in for PDFTron's pdftron.PDF.Page: one page of a PDFDoc.
namespace pdftron.PDF
{
    using pdftron.Common;
    using pdftron.SDF;
    using PdfSharp.Pdf;

    /// <summary>
    /// A page. It remembers the file it first came from, whose text layer gives its text.
    /// </summary>
    public class Page
    {
        internal Page(PDFDoc doc, PdfPage pdfPage, PDFDoc textDoc, int textPageNumber)
        {
            this.Doc = doc;
            this.PdfPage = pdfPage;
            this.TextDoc = textDoc;
            this.TextPageNumber = textPageNumber;
        }

        internal Page(PDFDoc doc, Page importedFrom)
        {
            this.Doc = doc;
            this.ImportedFrom = importedFrom.ImportedFrom ?? importedFrom;
            this.TextDoc = importedFrom.TextDoc;
            this.TextPageNumber = importedFrom.TextPageNumber;
        }

        internal PDFDoc Doc { get; private set; }

        internal PdfPage PdfPage { get; private set; }

        internal Page ImportedFrom { get; private set; }

        internal PDFDoc TextDoc { get; private set; }

        internal int TextPageNumber { get; private set; }

        /// <summary>
        /// Returns the page number (the first page is 1).
        /// </summary>
        public int GetIndex()
        {
            int index = this.Doc.Pages.IndexOf(this);
            if (index < 0)
            {
                throw new PDFNetException("The page is not part of the document's page sequence.");
            }

            return index + 1;
        }

        public int GetNumAnnots()
        {
            PdfArray annots = this.Annots;
            return annots == null ? 0 : annots.Elements.Count;
        }

        /// <summary>
        /// Returns annotation number index (the first is 0).
        /// </summary>
        public Annot GetAnnot(int index)
        {
            PdfArray annots = this.Annots;
            if (annots == null || index < 0 || index >= annots.Elements.Count)
            {
                throw new PDFNetException("The page has no annotation " + index + ".");
            }

            return new Annot(new Obj(annots.Elements[index], this.Doc));
        }

        private PdfArray Annots
        {
            get
            {
                if (this.PdfPage == null)
                {
                    throw new PDFNetException("The page has not been added to a document.");
                }

                return Obj.Lookup(this.PdfPage, "Annots") as PdfArray;
            }
        }
    }
}
