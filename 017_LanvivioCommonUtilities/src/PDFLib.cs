using System;
using System.Collections.Generic;
using Lanvivio.Common.Utilities.Exceptions;
using pdftron;
using pdftron.PDF;

namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Text search in PDF files for the file split: a file is read into one entry per page, holding
    /// the page text with line-end hyphenation joined (Item1) and as extracted (Item2).
    /// </summary>
    public static class PDFLib
    {
        /// <summary>
        /// Called once at application start, so the PDF library finds its resource files beside
        /// the program.
        /// </summary>
        public static void InitPDFLib()
        {
            PDFNet.SetResourcesPath(AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>
        /// The text of every page, in page order; null when the file cannot be read.
        /// </summary>
        public static List<Tuple<string, string>> GetPDFAsText(string filePath)
        {
            try
            {
                List<Tuple<string, string>> pages = new List<Tuple<string, string>>();
                using (PDFDoc doc = new PDFDoc(filePath))
                {
                    doc.InitSecurityHandler();
                    TextExtractor text = new TextExtractor();
                    for (PageIterator itr = doc.GetPageIterator(); itr.HasNext(); itr.Next())
                    {
                        text.Begin(itr.Current());
                        pages.Add(new Tuple<string, string>(text.GetAsText(), text.GetAsText(false)));
                    }
                }
                return pages;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
                return null;
            }
        }

        /// <summary>
        /// Looks for searchText, given lower case and without spaces, in each page's joined text
        /// read the same way. position is set to the 1-based number of the first page that holds it.
        /// </summary>
        public static bool FindText(string searchText, List<Tuple<string, string>> pages, ref int position)
        {
            for (int i = 0; i < pages.Count; i++)
            {
                string pageText = pages[i].Item1.ToLower().Replace(" ", string.Empty).Replace("\n", string.Empty);
                if (pageText.IndexOf(searchText, StringComparison.Ordinal) >= 0)
                {
                    position = i + 1;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Looks for searchText as given, case and spaces included, in each page's text as
        /// extracted, with its line breaks removed. position is set as in FindText.
        /// </summary>
        public static bool FindExactText(string searchText, List<Tuple<string, string>> pages, ref int position)
        {
            for (int i = 0; i < pages.Count; i++)
            {
                if (pages[i].Item2.Replace("\n", string.Empty).IndexOf(searchText, StringComparison.Ordinal) >= 0)
                {
                    position = i + 1;
                    return true;
                }
            }
            return false;
        }
    }
}
