using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.BusinessObject.Interface.FileSplit
{
    /// <summary>
    /// Interface to be implemented by the BO of the Output File
    /// </summary>
    public interface ITemplateFile : IFileSplitBusinessObject, IBusinessObject
    {
        /// <summary>
        /// Gets the generated output
        /// </summary>
        string FilePath { get; set; }

        /// <summary>
        /// Gets the result folder path
        /// </summary>
        string FolderPath { get; }

        /// <summary>
        /// Gets or sets the first page to be assumed
        /// </summary>
        int FirstPage { get; set; }

        /// <summary>
        /// Gets or sets the page count for each documet
        /// </summary>
        int PagesInEachDocument { get; set; }

        /// <summary>
        /// Gets the maximum page count
        /// </summary>
        int MaxPagesAllowedInEachDocument { get; }


        /// <summary>
        /// Total pages in the template file.
        /// </summary>
        int TotalPages { get; set; }

        /// <summary>
        /// Number of files produced by the split.
        /// </summary>
        int TotalFiles { get; }

        /// <summary>
        /// Overall validity of the template.
        /// </summary>
        bool IsValid { get; set; }

        /// <summary>
        /// Error code of the last failed update.
        /// </summary>
        string ErrorCode { get; }

        /// <summary>
        /// Text that marks where the file is split.
        /// </summary>
        string Delimiter { get; }

        /// <summary>
        /// Error code for the delimiter.
        /// </summary>
        string DelimiterErrorCode { get; }


        /// <summary>
        /// Determines whether the delimiter or the page counts drive the split.
        /// </summary>
        SplittingOptions SplittingType { get; }

        #region PROPERTIES
        /// <summary>
        /// Gets the template fields
        /// </summary>
        ITemplateField[] TemplateFields { get; }
        #endregion

        #region API methods
        /// <summary>
        /// Updates the delimiter used to split the file
        /// </summary>
        /// <param name="delimiterStr">the new delimiter</param>
        /// <returns>success or failure with error list</returns>
        WSBResponse UpdateDelimiter(string delimiterStr);

        /// <summary>
        /// Changes how the file is split.
        /// </summary>
        WSBResponse UpdateSplittingType(SplittingOptions splittingType);

        /// <summary>
        /// Validation depends on the distribution type.
        /// </summary>
        WSBResponse UpdateTemplateFilePath(string templateFile, DistributionType distributionType);

        /// <summary>
        /// Sets the first page.
        /// </summary>
        WSBResponse UpdateFirstPage(int firstPage);

        /// <summary>
        /// Expected to stay within MaxPagesAllowedInEachDocument.
        /// </summary>
        WSBResponse UpdatePagesInEachDocument(int pagesInEachDocument);

        /// <summary>
        /// Returns the template fields.
        /// </summary>
        ITemplateField[] GetTemplateFields();

        /// <summary>
        /// Checks a delimiter without applying it.
        /// </summary>
        WSBResponse ValidateDelimiter(string newDelimiter);
        #endregion
    }
}
