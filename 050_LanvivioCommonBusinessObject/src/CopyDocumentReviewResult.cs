/*
 * Records the outcome of reviewing one copy target, meaning an exchange and a folder. It holds
 * whether the check passed, comment text, which custom fields apply or were not found, and whether
 * an effective date can be applied, each with its own error message. The parameterless constructor
 * gives every new instance a fresh GUID string as its Id. State is saved and restored through
 * custom ISerializable code: GetObjectData writes every field under a named key, and the
 * serialization constructor reads each key back through PersistenceUtility. The key strings,
 * including the mixed casing of ExchangeOpened and DoNotCheckFolder, must match exactly between
 * the two methods.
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
    public class CopyDocumentReviewResult : ISerializable
    {
        #region Private members

        private string exchangeId = string.Empty;
        private string exchangeName = string.Empty;
        private string folderName = string.Empty;
        private string folderId = string.Empty;
        private bool result = false;
        private string comment = string.Empty;
        private string folderPath = string.Empty;
        private bool exchangeOpened = false;
        private bool doNotCheckFolder = false;
        /// <summary>
        /// This list and notFoundCustomFields have no initializer and stay null until assigned,
        /// unlike the string fields, which start empty.
        /// </summary>
        private List<CopyDocumentReviewResultCF> customFields;
        private bool customFieldsApplicable = false;
        private string detailedComment = string.Empty;
        private List<string> notFoundCustomFields;
        private string id = string.Empty;
        /// <summary>
        /// Nullable, so that having no date stays distinct from every real date; EffectiveDateStr
        /// turns the missing case into an empty string.
        /// </summary>
        private DateTime? effectiveDate;
        private bool canApplyEffectiveDate = false;
        private string customFieldsErrorMessage = string.Empty;
        private string effectiveDateErrorMessage = string.Empty;

        #endregion

        /// <summary>
        /// Only this constructor generates an Id. The serialization constructor restores the stored
        /// id instead, so a result keeps the same Id across a save and restore.
        /// </summary>
        public CopyDocumentReviewResult() : base()
        {
            // Guid.ToString() with no format argument gives the 36-character hyphenated form:
            // groups of 8, 4, 4, 4 and 12 hex digits.
            this.id = Guid.NewGuid().ToString();
        }

        #region Properties
        public string CustomFieldsErrorMessage
        {
            get { return customFieldsErrorMessage; }
            set { customFieldsErrorMessage = value; }
        }

        public string EffectiveDateErrorMessage
        {
            get { return effectiveDateErrorMessage; }
            set { effectiveDateErrorMessage = value; }
        }

        public bool CanApplyEffectiveDate
        {
            get { return canApplyEffectiveDate; }
            set { canApplyEffectiveDate = value; }
        }

        /// <summary>
        /// Short date version of the effective date
        /// </summary>
        public string EffectiveDateStr
        {
            // ToShortDateString follows the current thread culture, so the same date reads as
            // month/day/year under en-US and as day/month/year under en-GB.
            get
            {
                if (!this.effectiveDate.HasValue)
                {
                    // An empty string rather than null lets callers display or concatenate the
                    // value without a null check.
                    return string.Empty;
                }
                else
                {
                    return this.effectiveDate.Value.ToShortDateString();
                }
            }
        }

        public DateTime? EffectiveDate
        {
            get { return effectiveDate; }
            set { effectiveDate = value; }
        }

        public string DetailedComment
        {
            get { return detailedComment; }
            set { detailedComment = value; }
        }

        /// <summary>
        /// Lists the custom fields that do not exist in the selected exchange or folder
        /// </summary>
        public List<string> NotFoundCustomFields
        {
            get { return notFoundCustomFields; }
            set { notFoundCustomFields = value; }
        }

        /// <summary>
        /// Indicate if the custom fields will be processed for the target document
        /// </summary>
        public bool CustomFieldsApplicable
        {
            get { return customFieldsApplicable; }
            set { customFieldsApplicable = value; }
        }

        /// <summary>
        /// List of custom fields 
        /// </summary>
        public List<CopyDocumentReviewResultCF> CustomFields
        {
            get { return customFields; }
            set { customFields = value; }
        }

        public bool DoNotCheckFolder
        {
            get { return doNotCheckFolder; }
            set { doNotCheckFolder = value; }
        }

        public bool ExchangeOpened
        {
            get { return exchangeOpened; }
            set { exchangeOpened = value; }
        }
        
        public string FolderPath
        {
            get { return folderPath; }
            set { folderPath = value; }
        }

        public string ExchangeId
        {
            get { return exchangeId; }
            set { exchangeId = value; }
        }

        public string ExchangeName
        {
            get { return exchangeName; }
            set { exchangeName = value; }
        }

        public string FolderId
        {
            get { return folderId; }
            set { folderId = value; }
        }

        public string FolderName
        {
            get { return folderName; }
            set { folderName = value; }
        }

        public bool Result
        {
            get { return result; }
            set { result = value; }
        }

        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        ///  constructor for retrieval from serialized object
        ///</summary>
        /// <param name="info">object to use to retrieve saved serialized object</param>
        /// <param name="context"> context for deserializetion</param>
        public CopyDocumentReviewResult(SerializationInfo info, StreamingContext context)
        {
            try
            {
                this.ExchangeId = PersistenceUtility.GetStringPropertyValue(info, "exchangeId");
                this.ExchangeName = PersistenceUtility.GetStringPropertyValue(info, "exchangeName");
                this.FolderId = PersistenceUtility.GetStringPropertyValue(info, "folderId");
                this.FolderName = PersistenceUtility.GetStringPropertyValue(info, "folderName");
                this.FolderPath = PersistenceUtility.GetStringPropertyValue(info, "folderPath");
                // Reading stops at the first key that throws, and the constructor then rethrows.
                // The partly filled object is therefore never handed to the caller.
                this.Result = PersistenceUtility.SetSerializedBoolValue(info, "result", false);
                this.Comment = PersistenceUtility.GetStringPropertyValue(info, "comment");
                // These two keys begin with a capital letter, unlike the others; GetObjectData
                // writes them the same way, and both places must change together.
                this.ExchangeOpened = PersistenceUtility.SetSerializedBoolValue(info, "ExchangeOpened", false);
                this.DoNotCheckFolder = PersistenceUtility.SetSerializedBoolValue(info, "DoNotCheckFolder", false);
                // The list is restored as whatever object was stored, so a null list saved by
                // GetObjectData comes back as null.
                this.CustomFields = (List<CopyDocumentReviewResultCF>)PersistenceUtility.GetObjectPropertyValue(info, "customFields", typeof(List<CopyDocumentReviewResultCF>));
                this.CustomFieldsApplicable = PersistenceUtility.SetSerializedBoolValue(info, "customFieldsApplicable", false);
                this.DetailedComment = PersistenceUtility.GetStringPropertyValue(info, "detailedComment");
                this.NotFoundCustomFields = (List<string>)PersistenceUtility.GetObjectPropertyValue(info, "notFoundCustomFields", typeof(List<string>));
                this.Id = PersistenceUtility.GetStringPropertyValue(info, "id");
                // The cast to DateTime? accepts either null or a boxed DateTime, so a stored
                // missing date is restored as a date with no value.
                this.EffectiveDate = (DateTime?)PersistenceUtility.GetObjectPropertyValue(info, "effectiveDate", typeof(DateTime?));
                this.CanApplyEffectiveDate = PersistenceUtility.SetSerializedBoolValue(info, "canApplyEffectiveDate", false);
                this.EffectiveDateErrorMessage = PersistenceUtility.GetStringPropertyValue(info, "effectiveDateErrorMessage");
                this.CustomFieldsErrorMessage = PersistenceUtility.GetStringPropertyValue(info, "customFieldsErrorMessage");
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving CopyDocumentReviewResult", ex);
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
            // The keys below are the contract with the serialization constructor; adding a field
            // means adding it in both places under the same key.
            try
            {
                info.AddValue("exchangeId", this.ExchangeId);
                info.AddValue("exchangeName", this.ExchangeName);
                info.AddValue("folderId", this.FolderId);
                info.AddValue("folderName", this.FolderName);
                info.AddValue("folderPath", this.FolderPath);
                info.AddValue("result", this.Result);
                info.AddValue("comment", this.Comment);
                info.AddValue("ExchangeOpened", this.ExchangeOpened);
                info.AddValue("DoNotCheckFolder", this.DoNotCheckFolder);
                info.AddValue("customFields", this.customFields);
                info.AddValue("customFieldsApplicable", this.customFieldsApplicable);
                info.AddValue("detailedComment", this.detailedComment);
                info.AddValue("notFoundCustomFields", this.notFoundCustomFields);
                info.AddValue("id", this.id);
                // A DateTime? with no value is boxed as null, so AddValue stores null for a
                // missing effective date.
                info.AddValue("effectiveDate", this.effectiveDate);
                info.AddValue("canApplyEffectiveDate", this.canApplyEffectiveDate);
                info.AddValue("customFieldsErrorMessage", this.customFieldsErrorMessage);
                info.AddValue("effectiveDateErrorMessage", this.effectiveDateErrorMessage);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error saving CopyDocumentReviewResult", ex);
            }
        }
    }
}
