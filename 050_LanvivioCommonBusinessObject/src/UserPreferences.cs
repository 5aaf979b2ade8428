using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Common.BusinessObject
{
    /// <summary>
    /// Stores User preferences provided by user as part visual and genral preferences of themselves.
    /// its have association of following preferences
    /// UserPreferences
    /// 1--1 GeneralPreferences
    /// 1--1 VisualPreferences
    /// </summary>
    [Serializable]
    public class UserPreferences : ISerializable
    {
        #region Private Members
        /// <summary>
        /// Specifies general preferences
        /// </summary>
        private GeneralPreferences general;
        /// <summary>
        /// Specifies look and feel preferences
        /// </summary>
        private VisualPreferences lookAndFeel;

        /// <summary>
        /// Specifies folder permission messages
        /// </summary>
        private FolderPermissionMessages folderPermissionMessages;

        /// <summary>
        /// Specifies whether the review requires change name own dialog on click of 
        /// documnet properties
        /// </summary>
        private bool isViewPreferencePromt;

        /// <summary>
        /// Specifies whether the post/publish document requires change name own dialog on click of 
        /// documnet properties
        /// </summary>
        private bool showConvertToPDFPrompt;

        /// <summary>
        /// Specifies whether to enable the custom fields transfer when posting review sandbox
        /// </summary>
        private bool dontShowCustomFieldDialogAgain;

        /// <summary>
        /// Specifies whether to show content permission warning on folder operations (copy, cut, move, paste)
        /// </summary>
        private bool showContentPermissionWarning;
        #endregion

        #region Public propeties
        /// <summary>
        /// Gets/sets general preferences
        /// </summary>
        public GeneralPreferences General
        {
            get { return this.general; }
            set { this.general = value; }
        }
        /// <summary>
        /// Gets/sets visual preferences
        /// </summary>
        public VisualPreferences LookAndFeel
        {
            get { return this.lookAndFeel; }
            set { this.lookAndFeel = value; }
        }

        /// <summary>
        /// Gets/sets Folder Permission Messages 
        /// </summary>
        public FolderPermissionMessages FolderPermissionMessages
        {
            get { return this.folderPermissionMessages; }
            set { this.folderPermissionMessages = value; }
        }

        /// <summary>
        ///Gets/sets whether to show or hide review file properties window
        /// </summary>
        public bool IsViewPreferencePromt
        {
            get { return this.isViewPreferencePromt; }
            set { this.isViewPreferencePromt = value; }
        }

        /// <summary>
        ///Gets/sets whether to show or hide post/publish file properties window
        /// </summary>
        public bool ShowConvertToPDFPrompt
        {
            get { return this.showConvertToPDFPrompt; }
            set { this.showConvertToPDFPrompt = value; }
        }

        /// <summary>
        /// Gets/sets whether to enable custom fields transfer when posting review sandbox
        /// </summary>
        public bool DontShowCustomFieldDialogAgain
        {
            get { return this.dontShowCustomFieldDialogAgain; }
            set { this.dontShowCustomFieldDialogAgain = value; }
        }

        /// <summary>
        ///Gets/sets whether to show or hide content permission warning
        /// </summary>
        public bool ShowContentPermissionWarning
        {
            get { return this.showContentPermissionWarning; }
            set { this.showContentPermissionWarning = value; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Override the get object data fetch obj from serializable stream
        /// </summary>
        /// <param name="info">It represents obj from serialization stream</param>
        /// <param name="context">It represents the source and a destination for a given serialized stream, and 
        /// provides additional caller-defined context</param>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                //Save the user properties to information store.
                info.AddValue("general", this.General, typeof(GeneralPreferences));
                // The declared types are given, so null preferences are stored as typed nulls.
                info.AddValue("lookAndFeel", this.LookAndFeel, typeof(VisualPreferences));
                info.AddValue("isViewPreferencePromt", this.IsViewPreferencePromt);
                info.AddValue("showConvertToPDFPrompt", this.ShowConvertToPDFPrompt);
                info.AddValue("dontShowCustomFieldDialogAgain", this.dontShowCustomFieldDialogAgain);
                info.AddValue("showContentPermissionWarning", this.showContentPermissionWarning);
                // The folder messages are stored without a declared type, unlike general and
                // lookAndFeel.
                info.AddValue("folderPermissionMessages", this.folderPermissionMessages);
            }
            catch (Exception exc)
            {
                ILCException.HandleException(exc);
                throw new SaveRetrievePersistedDataException("Error saving UserPreferences", exc);
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for serializer to retrieve the object.
        /// </summary>
        /// <param name="info">It represents obj from serialization stream</param>
        /// <param name="context">It represents the source and a destination for a given serialized stream, and 
        /// provides additional caller-defined context</param>
        public UserPreferences(SerializationInfo info, StreamingContext context)
        {
            try
            {
                //Retrieve the user properties from information store.
                this.General = PersistenceUtility.GetObjectPropertyValue(info, "general", typeof(GeneralPreferences)) as GeneralPreferences;
                this.LookAndFeel = PersistenceUtility.GetObjectPropertyValue(info, "lookAndFeel", typeof(VisualPreferences)) as VisualPreferences;
                this.folderPermissionMessages = PersistenceUtility.GetObjectPropertyValue(info, "folderPermissionMessages", typeof(FolderPermissionMessages)) as FolderPermissionMessages;
                // Missing prompt flags default to shown, except the custom field dialog flag,
                // which defaults to false so that the dialog still appears.
                this.IsViewPreferencePromt = PersistenceUtility.SetSerializedBoolValue(info, "isViewPreferencePromt", true);
                this.ShowConvertToPDFPrompt = PersistenceUtility.SetSerializedBoolValue(info, "showConvertToPDFPrompt", true);
                this.DontShowCustomFieldDialogAgain = PersistenceUtility.SetSerializedBoolValue(info, "dontShowCustomFieldDialogAgain", false);
                this.showContentPermissionWarning = PersistenceUtility.SetSerializedBoolValue(info, "showContentPermissionWarning", true);
            }
            catch (Exception exc)
            {
                ILCException.HandleException(exc);
                throw new SaveRetrievePersistedDataException("Error retrieving UserPreferences", exc);
            }
        }

       
        /// <summary>
        /// Constructor 
        /// </summary>
        public UserPreferences()
        {
            //nuthing to do
        }
        #endregion
    }

    /// <summary>
    /// These flags control whether each folder operation shows its content permission message, and
    /// every flag defaults to true.
    /// </summary>
    [Serializable]
    public class FolderPermissionMessages : ISerializable
    {
        /// <summary>
        /// Content permission message on add content
        /// </summary>
        private bool addContent = true;

        /// <summary>
        /// Content permission message on copy folder
        /// </summary>
        private bool copyFolder = true;

        /// <summary>
        /// Content permission message on create folder
        /// </summary>
        private bool createFolder = true;

        /// <summary>
        /// Content permission message on move folder
        /// </summary>
        private bool moveFolder = true;

        /// <summary>
        /// Content permission message on move to a particular folder from Move Documents Window
        /// </summary>
        private bool moveDocuments = true;

        /// <summary>
        /// Content permission message on move content
        /// </summary>
        private bool moveContent = true;

        /// <summary>
        /// Content permission message on paste folder
        /// </summary>
        private bool pasteFolder = true;

        /// <summary>
        /// Content permission message on Multiple folder copy/cut
        /// </summary>
        private bool permissionMultiDocs = true;

        /// <summary>
        /// Content permission message on add content
        /// </summary>
        public bool AddContent
        {
            get { return this.addContent; }
            set { this.addContent = value; }
        }

        /// <summary>
        /// Content permission message on copy folder
        /// </summary>
        public bool CopyFolder
        {
            get { return this.copyFolder; }
            set { this.copyFolder = value; }
        }

        /// <summary>
        /// Content permission message on create folder
        /// </summary>
        public bool CreateFolder
        {
            get { return this.createFolder; }
            set { this.createFolder = value; }
        }

        /// <summary>
        /// Content permission message on move folder
        /// </summary>
        public bool MoveFolder
        {
            get { return this.moveFolder; }
            set { this.moveFolder = value; }
        }

        /// <summary>
        /// Content permission message on move to a particular folder from Move Documents Window
        /// </summary>
        public bool MoveDocuments
        {
            get { return this.moveDocuments; }
            set { this.moveDocuments = value; }
        }

        /// <summary>
        /// Content permission message on move content
        /// </summary>
        public bool MoveContent
        {
            get { return this.moveContent; }
            set { this.moveContent = value; }
        }

        /// <summary>
        /// Content permission message on paste folder
        /// </summary>
        public bool PasteFolder
        {
            get { return this.pasteFolder; }
            set { this.pasteFolder = value; }
        }

        /// <summary>
        /// Content permission message on Multiple folder copy/cut
        /// </summary>
        public bool PermissionMultiDocs
        {
            get { return this.permissionMultiDocs; }
            set { this.permissionMultiDocs = value; }
        }

        #region ISerializable Members

        /// <summary>
        /// The keys written here match the keys read in the serialization constructor, which
        /// defaults each missing one to true.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                //Save the user properties to information store.
                info.AddValue("addContent", this.AddContent);
                info.AddValue("copyFolder", this.CopyFolder);
                info.AddValue("createFolder", this.CreateFolder);
                info.AddValue("moveFolder", this.MoveFolder);
                info.AddValue("moveDocuments", this.MoveDocuments);
                info.AddValue("moveContent", this.MoveContent);
                info.AddValue("pasteFolder", this.PasteFolder);
                info.AddValue("permissionMultiDocs", this.PermissionMultiDocs);
            }
            catch (Exception exc)
            {
                ILCException.HandleException(exc);
                throw new SaveRetrievePersistedDataException("Error saving FolderPermissionMessages", exc);
            }
        }

        #endregion
        #region Constructor

        /// <summary>
        /// Constructor for serializer to retrieve the object.
        /// </summary>
        /// <param name="info">It represents obj from serialization stream</param>
        /// <param name="context">It represents the source and a destination for a given serialized stream, and 
        /// provides additional caller-defined context</param>
        public FolderPermissionMessages(SerializationInfo info, StreamingContext context)
        {
            try
            {
                //Retrieve the user properties from information store. Default value for every value is true.
                this.addContent = PersistenceUtility.SetSerializedBoolValue(info, "addContent", true);
                this.copyFolder = PersistenceUtility.SetSerializedBoolValue(info, "copyFolder", true);
                this.createFolder = PersistenceUtility.SetSerializedBoolValue(info, "createFolder", true);
                this.moveFolder = PersistenceUtility.SetSerializedBoolValue(info, "moveFolder", true);
                this.moveDocuments = PersistenceUtility.SetSerializedBoolValue(info, "moveDocuments", true);
                this.moveContent = PersistenceUtility.SetSerializedBoolValue(info, "moveContent", true);
                this.pasteFolder = PersistenceUtility.SetSerializedBoolValue(info, "pasteFolder", true);
                this.permissionMultiDocs = PersistenceUtility.SetSerializedBoolValue(info, "permissionMultiDocs", true);
            }
            catch (Exception exc)
            {
                ILCException.HandleException(exc);
                throw new SaveRetrievePersistedDataException("Error retrieving FolderPermissionMessages", exc);
            }
        }
        /// <summary>
        /// Constructor 
        /// </summary>
        public FolderPermissionMessages()
        {
            //nuthing to do
        }
        #endregion
    }

}
