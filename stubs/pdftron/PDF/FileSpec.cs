// Stands in for PDFTron's pdftron.PDF.FileSpec: a file specification (a path or URL an action points to).
namespace pdftron.PDF
{
    using pdftron.SDF;
    using PdfSharp.Pdf;

    /// <summary>
    /// A file specification: a string, or a dictionary holding the path.
    /// </summary>
    public class FileSpec
    {
        private readonly Obj obj;

        public FileSpec(Obj f)
        {
            this.obj = f;
        }

        internal PDFDoc Doc
        {
            get { return this.obj.Doc; }
        }

        /// <summary>
        /// Creates a URL file specification in the document.
        /// </summary>
        public static FileSpec CreateURL(SDFDoc doc, string url)
        {
            PdfDictionary spec = new PdfDictionary(doc.Doc.Document);
            spec.Elements["/FS"] = new PdfName("/URL");
            spec.Elements["/F"] = new PdfString(url);
            return new FileSpec(new Obj(spec, doc.Doc));
        }

        /// <summary>
        /// Returns the path, or an empty string when the specification holds none.
        /// </summary>
        public string GetFilePath()
        {
            if (this.obj.IsString())
            {
                return this.obj.GetAsPDFText();
            }

            foreach (string key in new[] { "UF", "F", "Unix", "DOS", "Mac" })
            {
                Obj path = this.obj.FindObj(key);
                if (path != null && path.IsString())
                {
                    return path.GetAsPDFText();
                }
            }

            return string.Empty;
        }

        public Obj GetSDFObj()
        {
            return this.obj;
        }
    }
}
