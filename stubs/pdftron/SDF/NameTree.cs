// Stands in for PDFTron's pdftron.SDF.NameTree: a PDF name tree (string keys mapped to objects).
namespace pdftron.SDF
{
    using System.Collections.Generic;
    using pdftron.PDF;
    using PdfSharp.Pdf;

    /// <summary>
    /// A name tree such as /Root/Names/Dests.
    /// </summary>
    public class NameTree
    {
        private readonly Obj root;

        public NameTree(Obj root)
        {
            this.root = root;
        }

        /// <summary>
        /// Returns the tree stored under the given name in the document's /Root/Names dictionary.
        /// </summary>
        public static NameTree Find(PDFDoc doc, string name)
        {
            Obj names = doc.GetRoot().FindObj("Names");
            return new NameTree(names == null ? null : names.FindObj(name));
        }

        /// <summary>
        /// Returns an iterator on the entry with the given key; it is at the end when there is none.
        /// </summary>
        public DictIterator GetIterator(byte[] key)
        {
            List<KeyValuePair<string, PdfItem>> found = new List<KeyValuePair<string, PdfItem>>();
            if (this.root != null)
            {
                string text = Obj.Latin1.GetString(key);
                PdfItem value = Search(this.root.Dictionary, text, 0);
                if (value != null)
                {
                    found.Add(new KeyValuePair<string, PdfItem>(text, value));
                }
            }

            return new DictIterator(found, this.root == null ? null : this.root.Doc);
        }

        private static PdfItem Search(PdfDictionary node, string key, int depth)
        {
            if (node == null || depth > 64)
            {
                return null;
            }

            PdfArray names = Obj.Lookup(node, "Names") as PdfArray;
            if (names != null)
            {
                for (int i = 0; i + 1 < names.Elements.Count; i += 2)
                {
                    PdfString name = new Obj(names.Elements[i], null).Item as PdfString;
                    if (name != null && name.Value == key)
                    {
                        return names.Elements[i + 1];
                    }
                }
            }

            PdfArray kids = Obj.Lookup(node, "Kids") as PdfArray;
            if (kids != null)
            {
                foreach (PdfItem kid in kids.Elements)
                {
                    PdfItem value = Search(new Obj(kid, null).Dictionary, key, depth + 1);
                    if (value != null)
                    {
                        return value;
                    }
                }
            }

            return null;
        }
    }
}
