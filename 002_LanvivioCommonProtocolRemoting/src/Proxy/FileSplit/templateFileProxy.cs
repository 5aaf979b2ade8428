using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action.FileSplit;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.Protocol.Remoting.Proxy.FileSplit
{
    [Serializable]
    public class TemplateFileProxy : FileSplitProxy, ITemplateFile
    {
        private String filePath;
        private Boolean isValid;
        private String errorCode;
        /// <summary>
        /// Cached limit on pages per document; nothing in this class compares PagesInEachDocument
        /// against it.
        /// </summary>
        private Int32 maxPagesAllowedInEachDocument;
        private ITemplateField[] templateFields;
        private Int32 firstPage;
        private Int32 pagesInEachDocument;
        private Int32 totalPages;
        private Int32 totalFiles;        
        private String folderPath;
        private String delimiter;
        private String delimiterErrorCode;
        private SplittingOptions splittingType;

        public TemplateFileProxy(ObjectId id) : base(id)
        {
        }

        public String FilePath
        {
            get
            {
                return filePath;
            }            
            set
            {
                filePath = value;
            }
        }

        /// <summary>
        /// Path and distribution type travel together in one action, so the remote side receives
        /// both in a single request. Virtual, so a subclass may override it.
        /// </summary>
        public virtual WSBResponse UpdateTemplateFilePath(String templateFilePath, DistributionType distributionType)
        {
            var action = new UpdateTemplateFilePathAction(Id);
            action.TemplateFilePath = templateFilePath;
            action.TypeOfDistribution = distributionType;
            
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// Holds whatever array was assigned, possibly null; GetTemplateFields asks the remote side
        /// instead.
        /// </summary>
        public ITemplateField[] TemplateFields
        {
            get
            {
                return templateFields;
            }
            set
            {
                templateFields = value;
            }
        }

        /// <summary>
        /// Converts with 'as', so a reply of any other type becomes null rather than throwing;
        /// check for null before iterating.
        /// </summary>
        public ITemplateField[] GetTemplateFields()
        {
            GetTemplateFieldsAction action = new GetTemplateFieldsAction(Id);

            return send(action) as ITemplateField[];
        }

        public Int32 FirstPage
        {
            get
            {
                return firstPage;
            }
            set
            {
                firstPage = value;
            }
        }

        public Int32 PagesInEachDocument
        {
            get
            {
                return pagesInEachDocument;
            }
            set
            {
                pagesInEachDocument = value;
            }
        }

        public Int32 TotalPages
        {
            get
            {
                return totalPages;
            }
            set
            {
                totalPages = value;
            }
        }

        /// <summary>
        /// firstPage is forwarded without a range check here, and the local firstPage field is not
        /// changed.
        /// </summary>
        public WSBResponse UpdateFirstPage(Int32 firstPage)
        {
            var action = new UpdateFirstPageAction(Id);
            action.FirstPage = firstPage;

            return (WSBResponse)send(action);
        }

        /// <summary>
        /// Also forwarded as is: a zero or negative count is not rejected in this method, and
        /// pagesInEachDocument is left alone.
        /// </summary>
        public WSBResponse UpdatePagesInEachDocument(Int32 pagesInEachDocument)
        {
            var action = new UpdatePagesInEachDocumentAction(Id);
            action.PagesInEachDocument = pagesInEachDocument;

            return (WSBResponse)send(action);
        }

        public Boolean IsValid
        {
            get
            {
                return isValid;
            }
            set
            {
                isValid = value;
            }
        }

        public String ErrorCode
        {
            get
            {
                return errorCode;
            }
            set
            {
                errorCode = value;
            }
        }

        public Int32 MaxPagesAllowedInEachDocument
        {
            get
            {
                return maxPagesAllowedInEachDocument;
            }
            set
            {
                maxPagesAllowedInEachDocument = value;
            }
        }

        public Int32 TotalFiles
        {
            get
            {
                return totalFiles;
            }
            set
            {
                totalFiles = value;
            }
        }
        public String FolderPath
        {
            get
            {
                return folderPath;
            }
            set
            {
                folderPath = value;
            }
        }

        public String Delimiter
        {
            get
            {
                return delimiter;
            }
            set
            {
                delimiter = value;
            }
        }

        public String DelimiterErrorCode
        {
            get
            {
                return delimiterErrorCode;
            }
            set
            {
                delimiterErrorCode = value;
            }
        }

        public SplittingOptions SplittingType
        {
            get 
            { 
                return splittingType;
            }
            set
            {
                splittingType = value;
            }
        }

        /// <summary>
        /// Sends the string through UpdateDelisolneLioction as DelimiterString. Neither delimiter
        /// nor delimiterErrorCode is updated by this call.
        /// </summary>
        public WSBResponse UpdateDelimiter(string delimiterStr)
        {
            UpdateDelisolneLioction action = new UpdateDelisolneLioction(Id);
            action.DelimiterString = delimiterStr;

            return (WSBResponse)send(action);
        }

        /// <summary>
        /// The new option is sent remotely only; splittingType keeps its old value until
        /// SplittingType is assigned.
        /// </summary>
        public WSBResponse UpdateSplittingType(SplittingOptions splittingType)
        {
            var action = new UpdateSplittingTypeAction(Id);
            action.SplittingType = splittingType;

            return (WSBResponse)send(action);
        }

        /// <summary>
        /// Uses ValidateDelisolneLioction, a different action type from UpdateDelimiter, and sets
        /// NewDelimiter rather than DelimiterString. Nothing local changes, so the returned
        /// WSBResponse is the caller's only result.
        /// </summary>
        public WSBResponse ValidateDelimiter(String newDelimiter)
        {
            ValidateDelisolneLioction action = new ValidateDelisolneLioction(Id);
            action.NewDelimiter = newDelimiter;

            return (WSBResponse)send(action);
        }
    }
}
