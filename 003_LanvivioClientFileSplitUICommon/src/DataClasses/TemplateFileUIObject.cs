using System;

using Lanvivio.Client.BaseUI;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.FileSplit.UI.Common.DataClasses
{
    /// <summary>
    /// Bound to the template file step: the file (or folder) path, the page split and the PDF
    /// delimiter. Changes are raised by property name for the wizard to turn into actions.
    /// </summary>
    [Serializable]
    public class TemplateFileUIObject : NotifyPropertyChangedBase, IUIObject
    {
        #region PrivateMemebers

        private string filePath;
        private int firstPage;
        private int pagesInEachDocument;
        private int totalPages;
        private string errorMessage;
        private int maxPagesAllowedInEachDocument;
        private string delimiterString;
        private string delimiterError;
        private SplittingOptions splitType;
        private string editingDelimiterString;

        #endregion PrivateMemebers

        /// <summary>
        /// The constructor sets the fields directly, so it raises no change notices.
        /// </summary>
        public TemplateFileUIObject(string filePath, int firstPage, int pagesInEachDocument, int totalPages, string errorMessage,
            int maxPagesAllowedInEachDocument, string delimiterString, string delimiterError, SplittingOptions splitType)
        {
            this.filePath = filePath;
            this.firstPage = firstPage;
            this.pagesInEachDocument = pagesInEachDocument;
            this.totalPages = totalPages;
            this.errorMessage = errorMessage;
            this.maxPagesAllowedInEachDocument = maxPagesAllowedInEachDocument;
            this.delimiterString = delimiterString;
            this.delimiterError = delimiterError;
            this.splitType = splitType;
            this.editingDelimiterString = delimiterString;
        }

        #region Properties

        public string FilePath
        {
            get { return filePath; }
            set
            {
                if (filePath == value)
                {
                    return;
                }
                filePath = value;
                FirePropertyChanged("FilePath");
            }
        }

        public int FirstPage
        {
            get { return firstPage; }
            set
            {
                if (firstPage == value)
                {
                    return;
                }
                firstPage = value;
                FirePropertyChanged("FirstPage");
            }
        }

        public int PagesInEachDocument
        {
            get { return pagesInEachDocument; }
            set
            {
                if (pagesInEachDocument == value)
                {
                    return;
                }
                pagesInEachDocument = value;
                FirePropertyChanged("PagesInEachDocument");
            }
        }

        public int TotalPages
        {
            get { return totalPages; }
        }

        public string ErrorMessage
        {
            get { return errorMessage; }
        }

        public int MaxPagesAllowedInEachDocument
        {
            get { return maxPagesAllowedInEachDocument; }
            set { maxPagesAllowedInEachDocument = value; }
        }

        public string DelimiterError
        {
            get { return delimiterError; }
        }

        /// <summary>
        /// The delimiter the user settled on; setting it also makes it the text to store.
        /// </summary>
        public string DelimiterString
        {
            get { return delimiterString; }
            set
            {
                if (delimiterString == value)
                {
                    return;
                }
                delimiterString = value;
                editingDelimiterString = value;
                FirePropertyChanged("DelimiterString");
            }
        }

        /// <summary>
        /// The delimiter text last typed, to be validated or stored.
        /// </summary>
        public string EditingDelimiterString
        {
            get { return editingDelimiterString; }
        }

        public SplittingOptions SplitType
        {
            get { return splitType; }
            set
            {
                if (splitType == value)
                {
                    return;
                }
                splitType = value;
                FirePropertyChanged("SplitType");
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Asks for the typed delimiter to be checked; the wizard reacts to the raised name.
        /// </summary>
        public void ValidateDelimiterString(string delimiter)
        {
            editingDelimiterString = delimiter;
            FirePropertyChanged("ValidateDelimiterString");
        }

        /// <summary>
        /// Asks for the file names of the split documents to be exported to Excel.
        /// </summary>
        public void DownloadFileNamesToExcel()
        {
            FirePropertyChanged("DownloadFileNamesToExcel");
        }

        #endregion Methods
    }
}
