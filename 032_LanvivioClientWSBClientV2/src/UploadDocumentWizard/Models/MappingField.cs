/*
 * Holds one field mapping: the target field name in ILField, the chosen import column in
 * ImportField, whether mapping is required, and ErrorCode, which UIMappingField treats as a
 * resource key for its validation text.
 */
namespace Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Models
{
    public class MappingField
    {
        private string ilField;
        /// <summary>
        /// Defaults to false; UIMappingField shows an asterisk only when it is true.
        /// </summary>
        private bool isRequired = false;
        private string importField;
        private string errorCode;

        public string ILField
        {
            get
            {
                return ilField;
            }
            set
            {
                ilField = value;
            }
        }

        public bool IsRequired
        {
            get
            {
                return isRequired;
            }
            set
            {
                isRequired = value;
            }
        }

        public string ImportField
        {
            get
            {
                return importField;
            }
            set
            {
                importField = value;
            }
        }

        public string ErrorCode
        {
            get
            {
                return errorCode;
            }
            set
            {
                errorCode = value;
            }
        }
    }
}
