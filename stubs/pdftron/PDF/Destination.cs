// Stands in for PDFTron's pdftron.PDF.Destination: a place in a document (a page and a view).
namespace pdftron.PDF
{
    using pdftron.Common;
    using pdftron.SDF;
    using PdfSharp.Pdf;
    using PdfSharp.Pdf.Advanced;

    /// <summary>
    /// An explicit destination: an array whose first element is the page, or a dictionary whose
    /// /D entry is such an array.
    /// </summary>
    public class Destination
    {
        private readonly Obj obj;

        public Destination(Obj dest)
        {
            this.obj = dest;
        }

        /// <summary>
        /// Returns the page the destination points to.
        /// </summary>
        public Page GetPage()
        {
            Obj array = this.obj.Item is PdfDictionary ? this.obj.FindObj("D") : this.obj;
            PdfArray elements = array == null ? null : array.Item as PdfArray;
            PdfReference target = elements != null && elements.Elements.Count > 0 ? elements.Elements[0] as PdfReference : null;
            if (target != null)
            {
                foreach (Page page in this.obj.Doc.Pages)
                {
                    if (page.PdfPage.Reference != null && page.PdfPage.Reference.ObjectID == target.ObjectID)
                    {
                        return page;
                    }
                }
            }

            throw new PDFNetException("The destination does not point to a page of the document.");
        }
    }
}
