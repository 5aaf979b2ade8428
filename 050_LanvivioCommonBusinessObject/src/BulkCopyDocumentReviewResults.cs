/*
 * Holds a batch of copy review results together with a list of custom-field column names, and
 * saves and restores both through its own ISerializable code. GetObjectData writes the two lists
 * under the keys customFieldColumns and copyDocumentReviewResults. The serialization constructor
 * reads them back by those same keys through PersistenceUtility, so the key strings in the two
 * methods must match. In either direction a failure goes to ILCException.HandleException and is
 * then rethrown as SaveRetrievePersistedDataException, with the original exception as its inner
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Common.BusinessObject
{
    [Serializable()]
    public class BulkCopyDocumentReviewResults : ISerializable
    {
        #region Private members
        /// <summary>
        /// Neither list is initialized, so after the parameterless constructor both are null until
        /// a caller assigns one; adding items before that fails.
        /// </summary>
        private List<CopyDocumentReviewResult> copyDocumentReviewResults;
        private List<string> customFieldColumns;
        #endregion

        #region Properties
        public List<CopyDocumentReviewResult> CopyDocumentReviewResults
        {
            get { return copyDocumentReviewResults; }
            set { copyDocumentReviewResults = value; }
        }

        public List<string> CustomFieldColumns
        {
            get { return customFieldColumns; }
            set { customFieldColumns = value; }
        }
        #endregion

        #region Constructors
        public BulkCopyDocumentReviewResults()
        {
            // left intentionally blank 
        }

        /// <summary>
        ///  constructor for retrieval from serialized object
        /// </summary>
        /// <param name="info">object to use to retrieve saved serialized object</param>
        /// <param name="context"> context for deserializetion</param>
        public BulkCopyDocumentReviewResults(SerializationInfo info, StreamingContext context)
        {
            try
            {
                // These key strings must stay identical to the ones written in GetObjectData, or
                // the stored lists will not be matched on reading.
                this.CustomFieldColumns = (List<string>)PersistenceUtility.GetObjectPropertyValue(info, "customFieldColumns", typeof(List<string>));
                this.CopyDocumentReviewResults = (List<CopyDocumentReviewResult>)PersistenceUtility.GetObjectPropertyValue(info, "copyDocumentReviewResults", typeof(List<CopyDocumentReviewResult>));
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving BulkCopyDocumentReviewResults", ex);
            }
        }
        #endregion

        /// <summary>
        /// iterface method to serialize the CopyDocumentReviewResult
        /// </summary>
        /// <param name="info">object to use to retrieve saved serialized object</param>
        /// <param name="context"> context for deserializetion</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                info.AddValue("customFieldColumns", this.CustomFieldColumns);
                info.AddValue("copyDocumentReviewResults", this.CopyDocumentReviewResults);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error saving CopyDocumentReviewResult", ex);
            }
        }
    }
}
