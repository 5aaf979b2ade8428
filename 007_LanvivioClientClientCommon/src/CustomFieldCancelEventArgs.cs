using System;
using System.ComponentModel;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.ClientCommon
{
    /// <summary>
    /// Cancel event args for applying custom fields. Setting Cancel, inherited from
    /// CancelEventArgs, lets a handler stop the apply.
    /// </summary>
    public class CustomFieldCancelEventArgs : CancelEventArgs
    {
        ApplyCustomFieldsMode applyMode;
        /// <summary>
        /// Null unless the three-argument constructor is used or the property is set.
        /// </summary>
        IBusinessObject[] requiredItems;
        Lanvivio.Common.CustomFieldType customFieldType;

        /// <summary>
        /// Gets or sets name of Exchange
        /// </summary>
        public string ExchangeName { get; set; }

        /// <summary>
        /// Gets or sets Path of Folder
        /// </summary>
        public string FolderPath { get; set; }

        /// <summary>
        /// Gets or sets the array of Items
        /// </summary>
        public IBusinessObject[] RequiredItems { get { return requiredItems; } set { requiredItems = value; } }

        /// <summary>
        /// Gets or sets the Mode of Custom Field Apply
        /// </summary>
        public ApplyCustomFieldsMode ApplyMode { get { return applyMode; } set { applyMode = value; } }

        /// <summary>
        /// Gets or sets Type of Custom Field
        /// </summary>
        public Lanvivio.Common.CustomFieldType CustomFieldType
        {
            get { return customFieldType; }
            set { customFieldType = value; }
        }

        /// <summary>
        /// Overloaded Constructor
        /// </summary>
        /// <param name="applyMode">Mode of Apply</param>
        /// <param name="customFieldType">Type of Custom Field</param>
        public CustomFieldCancelEventArgs(ApplyCustomFieldsMode applyMode, Lanvivio.Common.CustomFieldType customFieldType)
        {
            // The two-argument constructor leaves RequiredItems null, so handlers must check it
            // before reading it.
            this.applyMode = applyMode;
            this.customFieldType = customFieldType;
        }

        /// <summary>
        /// Overloaded constructor
        /// </summary>
        /// <param name="applyMode">Mode of Apply</param>
        /// <param name="requiredItems">Array of Items</param>
        /// <param name="customFieldType">Type of Custom Field</param>
        public CustomFieldCancelEventArgs(ApplyCustomFieldsMode applyMode, Lanvivio.Common.CustomFieldType customFieldType, IBusinessObject[] requiredItems)
        {
            // The array is stored by reference and not copied, so changes the caller makes later
            // are seen here.
            this.applyMode = applyMode;
            this.requiredItems = requiredItems;
            this.customFieldType = customFieldType;
        }

    }
}
