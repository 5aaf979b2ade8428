// Stands in for PDFTron's pdftron.PDF.TextExtractor: reads the text of a page.
namespace pdftron.PDF
{
    using System.Text.RegularExpressions;
    using pdftron.Common;
    using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

    /// <summary>
    /// Gives the text of a page in reading order, one line of the page per line of text.
    /// </summary>
    public class TextExtractor
    {
        private string text = string.Empty;

        /// <summary>
        /// Reads the page.
        /// </summary>
        public void Begin(Page page)
        {
            if (page == null)
            {
                throw new PDFNetException("No page to read.");
            }

            try
            {
                UglyToad.PdfPig.Content.Page textPage = page.TextDoc.TextDocument.GetPage(page.TextPageNumber);
                this.text = ContentOrderTextExtractor.GetText(textPage, false).Replace("\r\n", "\n").Replace('\r', '\n');
            }
            catch (System.Exception ex)
            {
                throw new PDFNetException("Cannot read the text of the page: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the text with words that were hyphenated at a line end joined again.
        /// </summary>
        public string GetAsText()
        {
            return this.GetAsText(true);
        }

        public string GetAsText(bool dehyphen)
        {
            return dehyphen ? Regex.Replace(this.text, @"(\p{L})-\n(\p{L})", "$1$2") : this.text;
        }
    }
}
