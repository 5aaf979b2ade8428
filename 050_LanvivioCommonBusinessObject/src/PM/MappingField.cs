/*
 * Holds one field mapping between an ILField name and an ImportField name, with an IsRequired flag
 * and an ErrorCode, for serialization. Each property reads and writes only its own backing field
 * and does no checks, so null and empty strings are stored as given.
 */
using System;

namespace Lanvivio.Common.BusinessObject.PM
{
    [Serializable]
    public class MappingField
    {
        private string ilField;
        private bool isRequired;
        private string importField;
        private string errorCode;

        public string ILField
        {
            get { return ilField; }
            set { ilField = value; }

        }

        public bool IsRequired
        {
            get { return isRequired; }
            set { isRequired = value; }
        }

        public string ImportField
        {
            get { return importField; }
            set { importField = value; }

        }

        public string ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }
    }

   
}
