namespace Lanvivio.Common.BusinessObject.Interface.DataSource
{
    /// <summary>
    /// Defines the type of CSV
    /// </summary>
    public enum CSVType
    {
        /// <summary>
        /// Comma separated values.
        /// </summary>
        CSV,
        /// <summary>
        /// Tab delimited text.
        /// </summary>
        Text
    }

    /// <summary>
    /// Import source read from a CSV or tab delimited text file; the delimiter comes from
    /// TypeOfCSV.
    /// </summary>
    public interface ICSVFileSource : IImportTask, Lanvivio.Common.BusinessObject.Interface.IBusinessObject
    {
        #region PROPERTIES

        /// <summary>
        /// Gets or sets the type of CSV can be CSV or TAB Delimited
        /// </summary>
        CSVType TypeOfCSV
        {
            // Set only: consumers choose the delimiter but cannot read it back through this
            // interface.
            set;
        }

        #endregion
    }
}
