/*
 * Forwards the ITemplateFile members of a wrapped core: file path, template fields, page layout
 * numbers, delimiter and splitting settings. Several values come in two forms: a plain setter that
 * writes straight to the core, and an Update or Validate method that returns the core's
 * WSBResponse. The surrogate adds no checks to either form.
 */
using System;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Client.Surrogate.FileSplit
{
    [Serializable]
    public class TemplateFileSurrogate : AbstractSurrogate, ITemplateFile
    {
        #region Constructors
        public TemplateFileSurrogate()
        {
        }

        /// <summary>
        /// Hands the core to the base constructor. It must be an ITemplateFile, or every member
        /// here throws on the null from the Core cast.
        /// </summary>
        public TemplateFileSurrogate(IBusinessObject core) : base(core)
        { }
        #endregion

        #region Private Methods
        ITemplateFile Core { get { return core as ITemplateFile; } }
        #endregion

        #region ITemplateFile Members
        public string FilePath
        {
            get { return Core.FilePath; }
            set { Core.FilePath = value; }
        }

        public WSBResponse UpdateTemplateFilePath(string templateFile, DistributionType distributionType)
        {
            return Core.UpdateTemplateFilePath(templateFile, distributionType);
        }

        public ITemplateField[] TemplateFields
        {
            get { return Core.TemplateFields; }
        }

        /// <summary>
        /// FirstPage, PagesInEachDocument and TotalPages are plain ints passed both ways without
        /// range checks, so a zero or negative value reaches the core unchanged.
        /// </summary>
        public int FirstPage
        {
            get { return Core.FirstPage; }
            set { Core.FirstPage = value; }
        }

        public int PagesInEachDocument
        {
            get { return Core.PagesInEachDocument; }
            set { Core.PagesInEachDocument = value; }
        }

        public int TotalPages 
        {
            get { return Core.TotalPages; }
            set { Core.TotalPages = value; }
        }

        /// <summary>
        /// Goes through the core's update method instead of the FirstPage setter and returns its
        /// WSBResponse as is.
        /// </summary>
        public  WSBResponse UpdateFirstPage(int firstPage)
        {
            return Core.UpdateFirstPage(firstPage);
        }

        public WSBResponse UpdatePagesInEachDocument(int pagesInEachDocument)
        {
            return Core.UpdatePagesInEachDocument(pagesInEachDocument);
        }

        /// <summary>
        /// Declared with new, so it hides any inherited IsValid. A call made through an
        /// AbstractSurrogate reference does not reach this property; only references typed as this
        /// class or as ITemplateFile do.
        /// </summary>
        public new bool IsValid
        {
            get { return Core.IsValid; }
            set { Core.IsValid = value; }
        }

        public ITemplateField[] GetTemplateFields()
        {
            return Core.GetTemplateFields();
        }

        public string ErrorCode 
        { 
            get { return Core.ErrorCode; } 
        }

        public int MaxPagesAllowedInEachDocument 
        { 
            get { return Core.MaxPagesAllowedInEachDocument; } 
        }

        public int TotalFiles 
        { 
            get { return Core.TotalFiles; } 
        }

        public string FolderPath 
        { 
            get { return Core.FolderPath; } 
        }

        public string Delimiter 
        { 
            get { return Core.Delimiter; } 
        }

        public string DelimiterErrorCode 
        { 
            get { return Core.DelimiterErrorCode; } 
        }



        public SplittingOptions SplittingType 
        { 
            get { return Core.SplittingType; } 
        }

        public  WSBResponse UpdateDelimiter(string delimiterStr)
        {
            return Core.UpdateDelimiter(delimiterStr);
        }

        public  WSBResponse UpdateSplittingType(SplittingOptions splittingType)
        {
            return Core.UpdateSplittingType(splittingType);
        }

        /// <summary>
        /// Passes the candidate delimiter to the core without storing it here; the result is the
        /// core's WSBResponse.
        /// </summary>
        public WSBResponse ValidateDelimiter(string newDelimiter)
        {
            return Core.ValidateDelimiter(newDelimiter);
        }

        
        #endregion
    }
}
