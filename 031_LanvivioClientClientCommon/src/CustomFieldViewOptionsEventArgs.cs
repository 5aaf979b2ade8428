using System;
using Lanvivio.Common;

namespace Lanvivio.Client.ClientCommon
{
    /// <summary>
    /// Used for CustomFieldViewOptions event used to pass which type/tab 
    /// the user is in when calling the event
    /// </summary>
    public class CustomFieldViewOptionsEventArgs : EventArgs
    {
        //private data memberns
        private CustomFieldType customFieldType;

        /// <summary>
        /// Is the tab/type CustomFieldfor which the use clicked 
        /// to add/replace or remove CustomField
        /// </summary>
        public CustomFieldType OptionCustomFieldType 
        { 
            get { return customFieldType; } 
        }


        /// <summary>
        /// Construtor to pass the required field/tab
        /// </summary>
        public CustomFieldViewOptionsEventArgs(CustomFieldType customFieldType)
        {
            // The tab type is fixed at construction; there is no setter.
            this.customFieldType = customFieldType;
        }
    }
}
