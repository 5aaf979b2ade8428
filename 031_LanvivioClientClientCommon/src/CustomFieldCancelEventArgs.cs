using System.ComponentModel;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;

namespace Lanvivio.Client.ClientCommon
{
    /// <summary>
    /// Custom event arguments used for ImportWindow and ExportWindow events to allow cancel event
    /// </summary>
    public class CustomFieldCancelEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Path of folder selected for import or export
        /// </summary>
        public string FolderPath { get; set; }

        /// <summary>
        /// Name of exchange selected for import or export
        /// </summary>
        public string ExchangeName { get; set; }

        /// <summary>
        /// Custom fields that should be applied (assigned to workspace, folder or document/file)
        /// </summary>
        public IBusinessObject[] RequiredItems
        {
            get { return requiredItems; }
            set { requiredItems = value; }
        }

        /// <summary>
        /// It indicates the mode in which workspace, folder or document/file are about to apply
        /// </summary>
        public ApplyCustomFieldsMode ApplyMode
        {
            get { return applyMode; }
            set { applyMode = value; }
        }

        /// <summary>
        /// Determines the tab/type of CustomField this operation applies to
        /// </summary>
        public CustomFieldType CustomFieldType
        {
            get { return customFieldType; }
            set { customFieldType = value; }
        }

        /// <summary>
        /// Public used constructur
        /// </summary>
        /// <param name="applyMode"></param>
        public CustomFieldCancelEventArgs(ApplyCustomFieldsMode applyMode, CustomFieldType customFieldType)
        {
            // The first constructor leaves RequiredItems null until it is set through the
            // property.
            this.applyMode = applyMode;
            this.customFieldType = customFieldType;
        }

        /// <summary>
        /// Public used constructor
        /// </summary>
        /// <param name="applyMode"></param>
        /// <param name="requiredItems"></param>
        public CustomFieldCancelEventArgs(ApplyCustomFieldsMode applyMode, CustomFieldType customFieldType, IBusinessObject[] requiredItems)
        {
            this.applyMode = applyMode;
            // Stores the caller's array reference, so later changes to that array show through
            // RequiredItems.
            this.requiredItems = requiredItems;
            this.customFieldType = customFieldType;
        }

        //private data members
        private ApplyCustomFieldsMode applyMode;
        /// <summary>
        /// Null when the two-argument constructor was used; handlers must check before iterating.
        /// </summary>
        private IBusinessObject[] requiredItems;
        private CustomFieldType customFieldType;
    }
}
