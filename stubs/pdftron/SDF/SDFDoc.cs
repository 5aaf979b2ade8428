// Stands in for PDFTron's pdftron.SDF.SDFDoc: the object layer of a PDF document.
namespace pdftron.SDF
{
    using pdftron.PDF;

    /// <summary>
    /// The low-level view of a <see cref="PDFDoc"/>, used to create new objects in it.
    /// </summary>
    public class SDFDoc
    {
        internal SDFDoc(PDFDoc doc)
        {
            this.Doc = doc;
        }

        /// <summary>
        /// Options for <see cref="PDFDoc.Save"/>. The file is always written in full.
        /// </summary>
        public enum SaveOptions
        {
            e_remove_unused = 1,
            e_linearized = 16
        }

        internal PDFDoc Doc { get; private set; }
    }
}
