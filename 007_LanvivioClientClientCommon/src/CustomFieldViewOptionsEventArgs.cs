using System;

namespace Lanvivio.Client.ClientCommon
{
    /// <summary>
    /// Event Args for view options
    /// </summary>
    public class CustomFieldViewOptionsEventArgs : EventArgs
    {

        /// <summary>
        /// Field
        /// </summary>
        private Lanvivio.Common.CustomFieldType customFieldType;

        /// <summary>
        /// Gets the Custom Field Type of the view option
        /// </summary>
        public Lanvivio.Common.CustomFieldType OptionCustomFieldType
        {
            get { return customFieldType; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="customFieldType">Option for View Option</param>
        public CustomFieldViewOptionsEventArgs(Lanvivio.Common.CustomFieldType customFieldType)
        {
            // Only the field type is carried. Handlers must work out everything else from it.
            this.customFieldType = customFieldType;
        }
    }
}
