// Stands in for PDFTron's pdftron.SDF.Obj: one object (dictionary, array, string, name, number) of a PDF.
namespace pdftron.SDF
{
    using System.Collections.Generic;
    using System.Text;
    using pdftron.Common;
    using pdftron.PDF;
    using PdfSharp.Pdf;
    using PdfSharp.Pdf.Advanced;

    /// <summary>
    /// A PDF object. Indirect references are followed, so an Obj always holds the object itself.
    /// </summary>
    public class Obj
    {
        internal Obj(PdfItem item, PDFDoc doc)
        {
            PdfReference reference = item as PdfReference;
            this.Item = reference != null ? reference.Value : item;
            this.Doc = doc;
        }

        internal PdfItem Item { get; private set; }

        internal PDFDoc Doc { get; private set; }

        internal PdfDictionary Dictionary
        {
            get { return this.Item as PdfDictionary; }
        }

        /// <summary>
        /// Returns the value of a dictionary entry, or null when the entry is missing.
        /// </summary>
        public Obj FindObj(string key)
        {
            PdfItem value = Lookup(this.Dictionary, key);
            return value == null ? null : new Obj(value, this.Doc);
        }

        /// <summary>
        /// Returns an iterator on a dictionary entry; it is at the end when the entry is missing.
        /// </summary>
        public DictIterator Get(string key)
        {
            List<KeyValuePair<string, PdfItem>> entries = new List<KeyValuePair<string, PdfItem>>();
            PdfItem value = Lookup(this.Dictionary, key);
            if (value != null)
            {
                entries.Add(new KeyValuePair<string, PdfItem>(key, value));
            }

            return new DictIterator(entries, this.Doc);
        }

        /// <summary>
        /// Returns an iterator over the entries of a dictionary, in file order.
        /// </summary>
        public DictIterator GetDictIterator()
        {
            List<KeyValuePair<string, PdfItem>> entries = new List<KeyValuePair<string, PdfItem>>();
            if (this.Dictionary != null)
            {
                foreach (KeyValuePair<string, PdfItem> entry in this.Dictionary.Elements)
                {
                    entries.Add(new KeyValuePair<string, PdfItem>(entry.Key.TrimStart('/'), entry.Value));
                }
            }

            return new DictIterator(entries, this.Doc);
        }

        public bool IsString()
        {
            return this.Item is PdfString;
        }

        public bool IsName()
        {
            return this.Item is PdfName;
        }

        /// <summary>
        /// Returns a name without its leading slash.
        /// </summary>
        public string GetName()
        {
            PdfName name = this.Item as PdfName;
            if (name == null)
            {
                throw new PDFNetException("The object is not a name.");
            }

            return name.Value.TrimStart('/');
        }

        /// <summary>
        /// Returns an element of an array.
        /// </summary>
        public Obj GetAt(int index)
        {
            PdfArray array = this.Item as PdfArray;
            if (array == null || index < 0 || index >= array.Elements.Count)
            {
                throw new PDFNetException("No array element " + index + ".");
            }

            return new Obj(array.Elements[index], this.Doc);
        }

        public double GetNumber()
        {
            if (this.Item is PdfInteger)
            {
                return ((PdfInteger)this.Item).Value;
            }

            if (this.Item is PdfReal)
            {
                return ((PdfReal)this.Item).Value;
            }

            if (this.Item is PdfLongInteger)
            {
                return ((PdfLongInteger)this.Item).Value;
            }

            throw new PDFNetException("The object is not a number.");
        }

        /// <summary>
        /// Returns the text of a string object.
        /// </summary>
        public string GetAsPDFText()
        {
            PdfString text = this.Item as PdfString;
            if (text == null)
            {
                throw new PDFNetException("The object is not a string.");
            }

            return text.Value;
        }

        /// <summary>
        /// Returns the bytes of a string object.
        /// </summary>
        public byte[] GetBuffer()
        {
            return Latin1.GetBytes(this.GetAsPDFText());
        }

        internal static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        internal static PdfItem Lookup(PdfDictionary dictionary, string key)
        {
            if (dictionary == null)
            {
                return null;
            }

            PdfItem value = dictionary.Elements["/" + key];
            PdfReference reference = value as PdfReference;
            return reference != null ? reference.Value : value;
        }
    }
}
