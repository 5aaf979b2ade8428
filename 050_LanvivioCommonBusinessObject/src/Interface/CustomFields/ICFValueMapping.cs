namespace Lanvivio.Common.BusinessObject.Interface.CustomFields
{
    /// <summary>
    /// One option value of a custom field, ordered among its siblings by DisplayOrder.
    /// </summary>
    public interface ICFValueMapping : IBusinessObject
    {
        /// <summary>
        /// Id of the mapped custom field
        /// </summary>
        string MappedCFId { get; }

        /// <summary>
        /// Custom field option value
        /// </summary>
        string CFValue { get; }

        /// <summary>
        /// Display order of the option value
        /// </summary>
        int DisplayOrder { get; }

        /// <summary>
        /// Update the option value
        /// </summary>
        /// <param name="optionValue"></param>
        /// <returns></returns>
        WSBResponse UpdateOptionValue(string optionValue);

        /// <summary>
        /// True when this option value is read-only.
        /// </summary>
        bool IsReadOnly { get; }

        /// <summary>
        /// True when this option value is the field's default option.
        /// </summary>
        bool IsDefault { get; }

        /// <summary>
        /// Delete the option value
        /// </summary>
        /// <returns></returns>
        WSBResponse Delete();

        /// <summary>
        /// Update the display order of the option value
        /// </summary>
        /// <param name="displayOrder"></param>
        /// <returns></returns>
        WSBResponse UpdateDisplayOrder(int displayOrder);
    }
}
