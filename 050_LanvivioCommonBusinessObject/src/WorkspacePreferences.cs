/*
 * Stores per-workspace settings for creating publications from files and folders, limits on
 * unresolved items and custom field display, and saves them through custom ISerializable code.
 * GetObjectData writes each setting under a fixed key, and the deserializing constructor reads the
 * same keys back and assigns them through the properties. For int settings, an Int32.MinValue
 * result becomes 0. Failures in either direction go to ILCException.HandleException and are
 * rethrown as SaveRetrievePersistedDataException. Two small holders follow the class: one pairs a
 * role's display text with its WorkspaceUserRoleType, and one holds subject and message text for a
 * DocumentAlertType.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject
{
    /// <summary>
    /// Because it implements ISerializable, the formatter uses only GetObjectData and the
    /// (SerializationInfo, StreamingContext) constructor instead of walking fields. A new setting
    /// must be added to both to survive a save and load.
    /// </summary>
    [Serializable]
    public class WorkspacePreferences : ISerializable
    {
        private string workspaceId;
        
        private string workspaceType;

        private bool indexunindex;
        private bool isViewPreferencePromt;
        private bool useFileFolderCreateOptionsEverywhere;
        private bool createPublicationForEachFile;
        private bool createPublicationForEachFolderFile;
        private bool createPublicationForEachFolderFilesFolders;
         
        private int selectedCustomFieldColumnWidth;
        /// <summary>
        /// An array of interface references. The concrete type of every element must itself be
        /// serializable for the formatter to write the array.
        /// </summary>
        private ICustomField[] customFieldDefinitions;

        
        private bool replacementOption;
        private bool useLocalFolderName;
        private bool oneFolderOnePublication;
        /// <summary>
        /// The three limits start at 0. The deserializing constructor also sets them to 0 when the
        /// stored value reads back as Int32.MinValue.
        /// </summary>
        private int maxNumberOfUnresolvedFolders = 0;
        private int maxNumberOfUnresolvedDocuments = 0;
        private int maxNumberOfFillerPlaceHolders = 0;
        private IGroupPermission[] defaultGroupPermissions;

        #region Public methods

        #region properties

        
        public ICustomField[] CustomFieldDefinitions
        {
            get { return customFieldDefinitions; }
            set { customFieldDefinitions = value; }
        }
        

        public bool ReplacementOption
        {
            get { return replacementOption; }
            set { replacementOption = value; }
        }

        public bool UseLocalFolderName
        {
            get { return useLocalFolderName; }
            set { useLocalFolderName = value; }
        }

        public bool OneFolderOnePublication
        {
            get { return oneFolderOnePublication; }
            set { oneFolderOnePublication = value; }
        }

        /// <summary>
        /// Stored as given; negative values are not rejected here.
        /// </summary>
        public int MaxNumberOfUnresolvedFolders
        { get { return maxNumberOfUnresolvedFolders; } set { maxNumberOfUnresolvedFolders = value; } }

        public int MaxNumberOfUnresolvedDocuments
        { get { return maxNumberOfUnresolvedDocuments; } set { maxNumberOfUnresolvedDocuments = value; } }

        public int MaxNumberOfFillerPlaceHolders
        { get { return maxNumberOfFillerPlaceHolders; } set { maxNumberOfFillerPlaceHolders = value; } }

        public bool CreatePublicationForEachFile 
        {
            get { return createPublicationForEachFile; }
            set { createPublicationForEachFile = value; }
        }

        public int SelectedCustomFieldColumnWidth
        {
            get { return selectedCustomFieldColumnWidth; }
            set { selectedCustomFieldColumnWidth = value; }
        }

        public bool CreatePublicationForEachFolderFile
        {

            get { return createPublicationForEachFolderFile; }
            set { createPublicationForEachFolderFile = value; }
        }

        public bool CreatePublicationForEachFolderFilesFolders
        {

            get { return createPublicationForEachFolderFilesFolders; }
            set { createPublicationForEachFolderFilesFolders = value; }
        }

        public bool UseFileFolderCreateOptionsEverywhere
        {
            get { return useFileFolderCreateOptionsEverywhere; }
            set { useFileFolderCreateOptionsEverywhere = value; }
        }
        
        public bool IsViewPreferencePromt
        {
            get { return isViewPreferencePromt; }
            set { isViewPreferencePromt = value; }
        }

        
        public bool Indexunindex
        {
            get
            {
                return indexunindex;
            }
            set
            {
                indexunindex = value;
            }
        }

        public string WorkspaceType
        {
            get { return workspaceType; }
            set { workspaceType = value; }
        }

        
        public string WorkspaceId
        {
            get { return workspaceId; }
            set { workspaceId = value; }
        }
        #endregion

        #region ISerializable Members

        
        /// <summary>
        /// Writes sixteen settings, each under the lower-camel-case name of its backing field.
        /// Values are read through the public properties, so logic added to a getter would change
        /// what is stored. The attribute demands the serialization formatter permission from
        /// callers.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                //create entry for each field to be serialized
                info.AddValue("createPublicationForEachFile", CreatePublicationForEachFile);
                info.AddValue("createPublicationForEachFolderFile", CreatePublicationForEachFolderFile);
                info.AddValue("createPublicationForEachFolderFilesFolders", CreatePublicationForEachFolderFilesFolders);
                // Stored as one object. Its elements go through the formatter's own serialization,
                // not through code here.
                info.AddValue("customFieldDefinitions", CustomFieldDefinitions);
                info.AddValue("indexunindex", Indexunindex);
                info.AddValue("isViewPreferencePromt", IsViewPreferencePromt);
                info.AddValue("maxNumberOfFillerPlaceHolders", MaxNumberOfFillerPlaceHolders);
                info.AddValue("maxNumberOfUnresolvedDocuments", MaxNumberOfUnresolvedDocuments);
                info.AddValue("maxNumberOfUnresolvedFolders", MaxNumberOfUnresolvedFolders);
                info.AddValue("oneFolderOnePublication", OneFolderOnePublication);
                info.AddValue("replacementOption", ReplacementOption);
                info.AddValue("selectedCustomFieldColumnWidth", SelectedCustomFieldColumnWidth);
                info.AddValue("useFileFolderCreateOptionsEverywhere", UseFileFolderCreateOptionsEverywhere);
                info.AddValue("useLocalFolderName", UseLocalFolderName);
                // These two strings are written last, but order does not matter, because
                // SerializationInfo looks values up by key name.
                info.AddValue("workspaceId", WorkspaceId);
                info.AddValue("workspaceType", WorkspaceType);
                
            }
            catch (Exception ex)
            {
                // Any exception from AddValue, including one for a duplicate key, goes first to
                // HandleException and is then rethrown wrapped, with the original as the inner
                // exception. Callers therefore catch a single exception type for save failures.
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error saving WorkspacePreferences", ex);
            }
        }    

        /// <summary>
        /// Used for new preferences: all flags start false, the limits and width start at 0, and
        /// the strings and array start null.
        /// </summary>
        public WorkspacePreferences() { }

        /// <summary>
        /// Called by the formatter on load. It reads each key written by GetObjectData and assigns
        /// it through the property setters, so the key strings here must match those exactly. A key
        /// renamed on one side only no longer matches what was saved.
        /// </summary>
        public WorkspacePreferences(SerializationInfo info, StreamingContext context)
        {

            try
            {

                // Every boolean read here passes false as the third argument of
                // SetSerializedBoolValue, which is the same value a new instance starts with.
                CreatePublicationForEachFile = PersistenceUtility.SetSerializedBoolValue(info, "createPublicationForEachFile", false);
                CreatePublicationForEachFolderFile = PersistenceUtility.SetSerializedBoolValue(info, "createPublicationForEachFolderFile", false);
                CreatePublicationForEachFolderFilesFolders = PersistenceUtility.SetSerializedBoolValue(info, "createPublicationForEachFolderFilesFolders", false);
                // A null result casts to null. A stored object that is not an ICustomField[]
                // throws InvalidCastException, which is caught below like any other failure here.
                CustomFieldDefinitions = (ICustomField[])PersistenceUtility.GetObjectPropertyValue(info, "customFieldDefinitions", typeof(ICustomField[]));
                Indexunindex = PersistenceUtility.SetSerializedBoolValue(info, "indexunindex", false);
                IsViewPreferencePromt = PersistenceUtility.SetSerializedBoolValue(info, "isViewPreferencePromt", false);
                MaxNumberOfFillerPlaceHolders = PersistenceUtility.GetIntPropertyValue(info, "maxNumberOfFillerPlaceHolders");
                // Int32.MinValue from GetIntPropertyValue is treated as no usable value and
                // replaced by 0, matching a new instance. The same check follows each int read
                // below.
                if(MaxNumberOfFillerPlaceHolders==Int32.MinValue)
                {
                    MaxNumberOfFillerPlaceHolders = 0;
                }
                MaxNumberOfUnresolvedDocuments = PersistenceUtility.GetIntPropertyValue(info, "maxNumberOfUnresolvedDocuments");
                if (MaxNumberOfUnresolvedDocuments == Int32.MinValue)
                {
                    MaxNumberOfUnresolvedDocuments = 0;
                }

                MaxNumberOfUnresolvedFolders = PersistenceUtility.GetIntPropertyValue(info, "maxNumberOfUnresolvedFolders");
                if (MaxNumberOfUnresolvedFolders == Int32.MinValue)
                {
                    MaxNumberOfUnresolvedFolders = 0;
                }
                IsViewPreferencePromt = PersistenceUtility.SetSerializedBoolValue(info, "isViewPreferencePromt", false);
                OneFolderOnePublication = PersistenceUtility.SetSerializedBoolValue(info, "oneFolderOnePublication", false);
                ReplacementOption = PersistenceUtility.SetSerializedBoolValue(info, "replacementOption", false);
                SelectedCustomFieldColumnWidth = PersistenceUtility.GetIntPropertyValue(info, "selectedCustomFieldColumnWidth");
                if(SelectedCustomFieldColumnWidth==Int32.MinValue)
                {
                    SelectedCustomFieldColumnWidth = 0;
                }
                
                UseFileFolderCreateOptionsEverywhere = PersistenceUtility.SetSerializedBoolValue(info, "useFileFolderCreateOptionsEverywhere", false);
                UseLocalFolderName = PersistenceUtility.SetSerializedBoolValue(info, "useLocalFolderName", false);
                // The two strings get no replacement step, so they keep whatever
                // GetStringPropertyValue returns.
                WorkspaceId = PersistenceUtility.GetStringPropertyValue(info, "workspaceId");
                WorkspaceType = PersistenceUtility.GetStringPropertyValue(info, "workspaceType");
            }
            catch (Exception ex)
            {
                // Load failures are handled like save failures, so any failed read surfaces as
                // SaveRetrievePersistedDataException with the cause as the inner exception.
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving WorkspacePreferences", ex);
            }
        }
        #endregion

        #endregion

    }
    /// <summary>
    /// Pairs the text shown for a role with the WorkspaceUserRoleType value it stands for. Unlike
    /// the other types in this file, it has no [Serializable] attribute.
    /// </summary>
    public class UserRoleBinding
    {        
        string displayRole;
        WorkspaceUserRoleType valueRole;

        public string DisplayRole
        {
            get { return displayRole; }
            set { displayRole = value; }
        }
        public WorkspaceUserRoleType ValueRole
        {
            get { return valueRole; }
            set { valueRole = value; }
        }
    }

    /// <summary>
    /// Holds the subject and message text for one DocumentAlertType. Both strings start null.
    /// </summary>
    [Serializable]
    public class DocumentAlertSubjectMessage
    {
        private DocumentAlertType documentAlertType;
        private string documentAlertSubjectText;
        private string documentAlertMessageText;

        public DocumentAlertType DocumentAlertType
        {
            get { return documentAlertType; }
            set { documentAlertType = value; }
        }

        public string DocumentAlertSubjectText
        {
            get { return documentAlertSubjectText; }
            set { documentAlertSubjectText = value; }
        }

        public string DocumentAlertMessageText
        {
            get { return documentAlertMessageText; }
            set { documentAlertMessageText = value; }
        }
    }
}
