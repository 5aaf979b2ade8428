// Stands in for PDFTron's pdftron.PDF.PageIterator: a position in a document's page sequence.
namespace pdftron.PDF
{
    using System.Collections.Generic;

    /// <summary>
    /// Walks the pages of a document. HasNext is true while the iterator is on a page.
    /// </summary>
    public class PageIterator
    {
        private readonly List<Page> pages;
        private int position;

        internal PageIterator(List<Page> pages)
        {
            this.pages = new List<Page>(pages);
        }

        public bool HasNext()
        {
            return this.position < this.pages.Count;
        }

        public void Next()
        {
            this.position++;
        }

        public Page Current()
        {
            return this.HasNext() ? this.pages[this.position] : null;
        }

        /// <summary>
        /// Returns the number of the current page (the first page is 1).
        /// </summary>
        public int GetPageNumber()
        {
            return this.position + 1;
        }
    }
}
