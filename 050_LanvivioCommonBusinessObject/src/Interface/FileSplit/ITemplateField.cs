namespace Lanvivio.Common.BusinessObject.Interface.FileSplit
{
    /// <summary>
    /// Placeholder field in the template that is filled from a source column.
    /// </summary>
    public interface ITemplateField : IFileSplitBusinessObject, IBusinessObject
    {
        #region PROPERTIES

        /// <summary>
        /// Gets the name of the template field
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets or sets the mapped excel field name corresponding to this field
        /// </summary>
        string MappedExcelField { get; set; }

        /// <summary>
        /// False when the mapping is invalid.
        /// </summary>
        bool IsValid { get; }

        #endregion

        #region API

        /// <summary>
        /// Validates the column before it is stored.
        /// </summary>
        Response UpdateMappedExcelField(string mappedExcelField);

        #endregion
    }
}
