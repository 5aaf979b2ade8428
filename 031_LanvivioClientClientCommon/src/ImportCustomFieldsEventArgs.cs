using System;
using Lanvivio.Common;

namespace Lanvivio.Client.ClientCommon
{
    /// <summary>
    /// Custom event arguments used for ImportWindow and ExportWindow events to allow cancel event
    /// </summary>
    public class ImportCustomFieldsEventArgs : EventArgs
    {
        //private data members
        private CustomFieldType customFieldType;
        private bool importErrors;
        /// <summary>
        /// Only meaningful when ImportErrors is true; otherwise it may stay null.
        /// </summary>
        private string importErrorFilePath;
        private bool isCancelled;

        /// <summary>
        /// Indicates that errors occurred during the import
        /// </summary>
        public bool ImportErrors
        {
            get { return importErrors; }
            set { importErrors = value; }
        }

        /// <summary>
        /// Indicates that the user wants to cancel the event
        /// </summary>
        public bool IsCancelled
        {
            // Set by handlers; the raiser reads it after the event returns.
            get { return isCancelled; }
            set { isCancelled = value; }
        }

        public string ImportErrorFilePath
        {
            get { return importErrorFilePath; }
            set { importErrorFilePath = value; }
        }

        /// <summary>
        /// Determines the tab/type of CustomField where this operation was taking place
        /// </summary>
        public CustomFieldType CustomFieldType
        {
            get { return customFieldType; }
            set { customFieldType = value; }
        }

        /// <summary>
        /// Public used constructur
        /// </summary>
        /// <param name="customFieldType">Determines the tab/type of CustomField 
        /// where this operation was taking place</param>
        public ImportCustomFieldsEventArgs(CustomFieldType customFieldType)
        {
            this.customFieldType = customFieldType;
        }
    }
}
