using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Lanvivio.Common.BusinessObject
{
    /// <summary>
    /// Stores the CustomFields of copydocuments which will be saved whenever the review has been saved
    /// </summary>
    [Serializable]
    public class CopyDocumentReviewResultCF
    {
        #region Local vaiables

        private string customFieldName = null;

        private string customFieldValue = null;

        private List<CopyDocumentReviewResultCF> childCustomField = null;

        #endregion
        #region Constructor

        /// <summary>
        /// CopyDocumentReviewResultCF Constructor 
        /// </summary>
        public CopyDocumentReviewResultCF()
        {

        }
        #endregion

        #region Public properties
        /// <summary>
        /// String value of Custom Field Name
        /// </summary>
        public string CustomFieldName
        {
            get { return this.customFieldName; }
            set { this.customFieldName = value; }
        }

        /// <summary>
        /// String value of Custom Field Value
        /// </summary>
        public string CustomFieldValue
        {
            get { return this.customFieldValue; }
            set { this.customFieldValue = value; }
        }

        /// <summary>
        /// List of CopyDocumentReviewResultCF, to set the childern value
        /// </summary>
        public List<CopyDocumentReviewResultCF> ChildCustomField
        {
            get { return this.childCustomField; }
            set { this.childCustomField = value; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Constructor which will initialize the properties using the arguments which are being passed.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public CopyDocumentReviewResultCF(SerializationInfo info, StreamingContext context)
        {
            try
            {
                //Retrieve the object properties form information store.
                CustomFieldName = PersistenceUtility.GetStringPropertyValue(info, "customFieldName");
                CustomFieldValue = PersistenceUtility.GetStringPropertyValue(info, "customFieldValue");
                // The list comes back through the generic object getter and is cast, so a stored
                // value of another type fails here and is rewrapped as a persistence error below.
                ChildCustomField = (List<CopyDocumentReviewResultCF>)PersistenceUtility.GetObjectPropertyValue(info, "childCustomField", typeof(List<CopyDocumentReviewResultCF>));
            }
            catch (Exception exc)
            {
                // The error is reported first and then rethrown wrapped, so a caller sees
                // SaveRetrievePersistedDataException with the original as the inner exception.
                ILCException.HandleException(exc);
                throw new SaveRetrievePersistedDataException("Error retrieving CopyDocumentReviewResultCF", exc);
            }
        }

        /// <summary>
        /// Store the CopyDocumentReviewResultCF properties in the information store
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The key names written here must match the ones read in the serialization
            // constructor, or values saved by this method are not found on load.
            try
            {
                //Save the CopyDocumentReviewResultCF object properties to information store.
                info.AddValue("customFieldName", CustomFieldName);
                info.AddValue("customFieldValue", CustomFieldValue);                
                // The child list is stored as one value, so nested entries of the same type are
                // saved along with their parent.
                info.AddValue("childCustomField", ChildCustomField);

            }
            catch (Exception exc)
            {
                ILCException.HandleException(exc);
                throw new SaveRetrievePersistedDataException("Error saving CopyDocumentReviewResultCF", exc);
            }
        }
        #endregion
    }
}
