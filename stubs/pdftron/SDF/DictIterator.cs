// Stands in for PDFTron's pdftron.SDF.DictIterator: a position among the entries of a dictionary.
namespace pdftron.SDF
{
    using System.Collections.Generic;
    using pdftron.Common;
    using pdftron.PDF;
    using PdfSharp.Pdf;

    /// <summary>
    /// Walks dictionary entries. HasNext is true while the iterator is on an entry.
    /// </summary>
    public class DictIterator
    {
        private readonly List<KeyValuePair<string, PdfItem>> entries;
        private readonly PDFDoc doc;
        private int position;

        internal DictIterator(List<KeyValuePair<string, PdfItem>> entries, PDFDoc doc)
        {
            this.entries = entries;
            this.doc = doc;
        }

        public bool HasNext()
        {
            return this.position < this.entries.Count;
        }

        public void Next()
        {
            this.position++;
        }

        /// <summary>
        /// Returns the value of the current entry.
        /// </summary>
        public Obj Value()
        {
            if (!this.HasNext())
            {
                throw new PDFNetException("The iterator is not on an entry.");
            }

            return new Obj(this.entries[this.position].Value, this.doc);
        }
    }
}
