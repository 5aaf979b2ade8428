using System;

namespace Lanvivio.Client.ClientCommon
{
    /// <summary>
    /// Event Args for Import Custom Fields
    /// </summary>
    public class ImportCustomFieldsEventArgs : EventArgs
    {
        /// <summary>
        /// The only value set by the constructor. The other fields are filled in by handlers during
        /// import.
        /// </summary>
        Lanvivio.Common.CustomFieldType customFieldType;
        bool importErrors;
        /// <summary>
        /// Useful only when ImportErrors is true. Otherwise it stays null.
        /// </summary>
        string importErrorFilePath;
        /// <summary>
        /// Defaults to false until a handler sets it.
        /// </summary>
        bool isCancelled;


        public bool ImportErrors
        {
            get { return importErrors; }
            set { importErrors = value; }
        }

        /// <summary>
        /// Is Cancelled
        /// </summary>
        public bool IsCancelled
        {
            get { return isCancelled; }
            set { isCancelled = value; }
        }


        /// <summary>
        /// Gets or Sets path of the import error file
        /// </summary>
        public string ImportErrorFilePath
        {
            get { return importErrorFilePath; }
            set { importErrorFilePath = value; }
        }

        /// <summary>
        /// Getter Setter for Custom Field Type
        /// </summary>
        public Lanvivio.Common.CustomFieldType CustomFieldType
        {
            get { return customFieldType; }
            set { customFieldType = value; }
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="customFieldType">Custom Field Type</param>
        public ImportCustomFieldsEventArgs(Lanvivio.Common.CustomFieldType customFieldType)
        {
            this.customFieldType = customFieldType;
        }
    }
}
