/*
 * Carries the input for copying a document to a target: an exchange id, a folder path, a map of
 * custom field values and an effective date held as text. Every string field starts as an empty
 * string and the dictionary starts empty, so a new instance can be read without null checks until
 * a setter assigns null. GetObjectData writes the four values under fixed keys, and the
 * serialization constructor reads them back by the same keys through PersistenceUtility. A failure
 * in either direction goes to ILCException.HandleException and is rethrown as
 * SaveRetrievePersistedDataException, which wraps the cause.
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
    public class CopyDocumentInputData : ISerializable
    {
        #region Private members

        private string exchangeId = string.Empty;
        private string folderPath = string.Empty;
        /// <summary>
        /// The dictionary uses the default string comparer, so field names that differ only by case
        /// are kept as separate entries.
        /// </summary>
        private Dictionary<string, string> customFields = new Dictionary<string, string>();
        /// <summary>
        /// Kept as a string rather than a DateTime, so no date format is checked when the value is
        /// set or restored.
        /// </summary>
        private string effectiveDate = string.Empty;

        #endregion

        #region Properties
        public string ExchangeId
        {
            get { return exchangeId; }
            set { exchangeId = value; }
        }

        public string FolderPath
        {
            get { return folderPath; }
            set { folderPath = value; }
        }

        public Dictionary<string, string> CustomFields
        {
            get { return customFields; }
            set { customFields = value; }
        }

        public string EffectiveDate
        {
            get { return effectiveDate; }
            set { effectiveDate = value; }
        }

        #endregion

        #region Constructors

        public CopyDocumentInputData()
        {
            // left intentionally blank 
        }

        /// <summary>
        ///  constructor for retrieval from serialized object
        /// </summary>
        /// <param name="info">object to use to retrieve saved serialized object</param>
        /// <param name="context"> context for deserializetion</param>
        public CopyDocumentInputData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                this.ExchangeId = PersistenceUtility.GetStringPropertyValue(info, "exchangeId");  
                this.FolderPath = PersistenceUtility.GetStringPropertyValue(info, "folderPath");
                // The cast accepts null or a Dictionary<string, string>; any other stored type
                // raises InvalidCastException, which the catch below turns into
                // SaveRetrievePersistedDataException.
                this.CustomFields = (Dictionary<string, string>)PersistenceUtility.GetObjectPropertyValue(info, "customFields", typeof(Dictionary<string, string>));
                this.EffectiveDate = PersistenceUtility.GetStringPropertyValue(info, "effectiveDate");
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving CopyDocumentInputData", ex);
            }
        }
        #endregion

        /// <summary>
        /// iterface method to serialize the CopyDocumentInputData
        /// </summary>
        /// <param name="info">object to use to retrieve saved serialized object</param>
        /// <param name="context"> context for deserializetion</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                info.AddValue("exchangeId", this.ExchangeId);
                info.AddValue("folderPath", this.FolderPath);
                // The key strings written here must match the ones the serialization constructor
                // reads, including their casing.
                info.AddValue("customFields", this.customFields);
                info.AddValue("effectiveDate", this.effectiveDate);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error saving CopyDocumentInputData", ex);
            }
        }
    }
} 
