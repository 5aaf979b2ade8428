// Stands in for PDFTron's pdftron.PDF.Annot: an annotation of a page.
namespace pdftron.PDF
{
    using pdftron.SDF;
    using PdfSharp.Pdf;

    /// <summary>
    /// An annotation dictionary.
    /// </summary>
    public class Annot
    {
        private readonly Obj obj;

        public Annot(Obj d)
        {
            this.obj = d;
        }

        /// <summary>
        /// Annotation kinds told apart by this library.
        /// </summary>
        public enum Type
        {
            e_Link,
            e_Unknown
        }

        public bool IsValid()
        {
            return this.obj != null && this.obj.Dictionary != null;
        }

        public Obj GetSDFObj()
        {
            return this.obj;
        }

        /// <summary>
        /// Returns the kind of annotation, from its /Subtype.
        /// </summary>
        public new Type GetType()
        {
            PdfName subtype = this.IsValid() ? Obj.Lookup(this.obj.Dictionary, "Subtype") as PdfName : null;
            return subtype != null && subtype.Value == "/Link" ? Type.e_Link : Type.e_Unknown;
        }
    }
}
