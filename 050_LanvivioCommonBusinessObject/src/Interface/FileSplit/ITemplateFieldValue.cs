using Lanvivio.Common.BusinessObject.Workspace;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.BusinessObject.Interface.FileSplit
{
    /// <summary>
    /// Value of one template field for a single item.
    /// </summary>
    public interface ITemplateFieldValue : IFileSplitBusinessObject, IBusinessObject
    {
        /// <summary>
        /// Gets the output field details
        /// </summary>
        ITemplateField FieldDetails { get; }

        /// <summary>
        /// Gets the field value
        /// </summary>
        string FieldValue { get; set; }


        /// <summary>
        /// False when ErrorCode is set.
        /// </summary>
        bool IsValid { get; }

        /// <summary>
        /// Error code from the last validation.
        /// </summary>
        string ErrorCode { get; }

        #region API
        /// <summary>
        /// Returns the field definition that this value fills.
        /// </summary>
        ITemplateField GetTemplateField();

        /// <summary>
        /// Validates the new value before it is stored.
        /// </summary>
        Response UpdateFieldValue(string newValue);
        #endregion
    }
}
