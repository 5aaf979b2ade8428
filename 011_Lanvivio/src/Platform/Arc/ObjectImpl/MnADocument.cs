/*
 * Represents one document inside an Arc workspace folder tree and keeps its name, dates, note,
 * privacy flag, ownership, custom field values and group permissions. Each edit sets a
 * ChangeStatus flag and calls MarkDirty, and Compare later turns those flags into CompareResult
 * entries. Renames go through Rename, then adjustNameForMaxLimit, then adjustNameOfContent, which
 * trims the name to the configured length and resolves duplicates with the suffix helpers
 * appendSuffix and ApplySuffix. The permission methods combine the document's own entries with
 * entries merged through its parent folder, and several of them require Parent to be an MnAFolder.
 * Custom field values live in a list that is mirrored into a string dictionary keyed by field id.
 * State is carried through ISerializable, through clone for copies within the same workspace, and
 * through Copy for copies into another workspace.
 */
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.ILResources;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.ObjectImpl;
using System.Linq;

using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using CommonUtilities = Lanvivio.Common.Utilities.CommonUtilities;
using LongPath = Lanvivio.Common.Utilities.LongPaths.Path;

namespace Lanvivio.Platform.Arc.ObjectImpl
{
    /// <summary>
    /// MnA Document class
    /// </summary>
    [Serializable]
    public class MnADocument : AbstractDocument, ISerializable
    {
        /// <summary>
        /// Backing field for the Permission property.
        /// </summary>
        private Lanvivio.Platform.ObjectImpl.Permission permission;
        /// <summary>
        /// Title text. The ILtitle property setter also overwrites Name, so the title and the name
        /// change together whenever the property rather than this field is assigned.
        /// </summary>
        private string iLtitle;
        /// <summary>
        /// Last-modified date. The LastModifiedDate setter also passes the value to
        /// setLastUpdatedDate, so assigning the property moves both dates.
        /// </summary>
        private DateTime? lastModifiedDate;
        /// <summary>
        /// Containing folder, assigned by setParent, clone and SetPropertiesFromClone. It must be
        /// set before setParentStatus is called, and before setDCMSettings runs with resequencing
        /// enabled, because both dereference it directly.
        /// </summary>
        private AbstractFolder parent;
        /// <summary>
        /// Set to true by setDCMSettings and, for a copied document that has an effective date, by
        /// Copy. The value is serialized and carried into clones.
        /// </summary>
        private bool effectiveDateHasChanged;
        /// <summary>
        /// Set to true by SetNote. It is not written by GetObjectData, so a deserialized document
        /// starts with false.
        /// </summary>
        private bool noteHasChanged;
        /// <summary>
        /// Custom field values as strings keyed by CustomField.FieldId.
        /// PopulateCustomFieldDictionary rebuilds it from the customFields list, and clone shares
        /// the same instance with the copy.
        /// </summary>
        private Dictionary<string, string> customFieldsList = new Dictionary<string, string>();

        /// <summary>
        /// Cache for GetDocumentAccessReport. It stays null until the first call that has a
        /// workspace, and later calls return the same list.
        /// </summary>
        private List<DocumentAccessReportRawEntry> documentAccessReportRawDatas;
        /// <summary>
        /// Current ownership mode. SetOwnershipType changes it and clears both owner fields, so the
        /// owner is set afterwards through SetOwningGroup or SetOwningUser.
        /// </summary>
        private DocumentOwnershipType ownershipType;
        /// <summary>
        /// Owning workspace group. It is valid only while ownershipType is not None.
        /// </summary>
        private IWorkspaceUserGroup owningGroup;
        /// <summary>
        /// Owning user. It is set by SetOwningUser, or cleared when a group owner replaces it.
        /// </summary>
        private IWorkspaceUser owningUser;
        /// <summary>
        /// Effective date. Only setDCMSettings also flags the change; setEffectiveDate stores the
        /// value without a status flag.
        /// </summary>
        private DateTime? effectiveDate;

        /// <summary>
        /// Compares the whole Name, including any extension it holds, with GetMaxLimit, and only
        /// starts the trimming work when the name is longer.
        /// </summary>
        public override void adjustNameForMaxLimit()
        {
            int maxLimit = GetMaxLimit();
            if (Name.Length > maxLimit)
            {
                adjustNameOfContent();
            }
        }

        /// <summary>
        /// Shortens the name without its extension down to the limit and keeps any known suffix.
        /// When the shortened name collides with a sibling it hands off to the duplicate helpers.
        /// The extension is added back only under Renamed status, because that is the only case in
        /// which GetDocumentNameWithoutExtension removed it.
        /// </summary>
        private void adjustNameOfContent()
        {
            int maxLimit = GetMaxLimit();
            string presentName = GetDocumentNameWithoutExtension();

            // Checks again on the name without the extension. A name that was too long only
            // because of its extension passes here unchanged.
            if (presentName.Length > maxLimit)
            {
                if (!string.IsNullOrEmpty(this.suffix) && presentName.EndsWith(suffix))
                {
                    // The removal index reduces to maxLimit - suffix.Length. For example, with a
                    // limit of 10, the name "ReportName (2)" and the suffix " (2)", six characters
                    // are kept ("Report"), and adding " (2)" back gives exactly 10 characters.
                    presentName = presentName.Remove(presentName.Length - (suffix.Length + presentName.Length - maxLimit));

                    // The shortened base with its old suffix is kept only when no sibling already
                    // uses that name.
                    if (!EvaluateDuplicateNames(presentName + suffix))
                    {
                        Name = presentName + suffix;
                        if (this.hasStatus(ChangeStatus.Renamed))
                        {
                            Name += this.Extension;
                        }
                    }
                    else
                    {
                        // On a collision, drops the suffix and lets
                        // EvaluateAndAdjustDuplicateNames choose a new one. The extension is
                        // appended only when that call returns false.
                        Name = presentName;
                        if (!EvaluateAndAdjustDuplicateNames(false))
                        {
                            if (this.hasStatus(ChangeStatus.Renamed))
                            {
                                Name += this.Extension;
                            }
                        }
                    }
                }
                else
                {
                    // Without a recognised suffix, cuts straight to the limit. This is within
                    // range because this branch is reached only when the name is longer than
                    // maxLimit.
                    Name = presentName.Remove(maxLimit);

                    // When the cut name collides with a sibling, a suffix is applied and the
                    // method calls itself again, because the added suffix can push the name back
                    // over the limit.
                    if (EvaluateDuplicateNames(Name))
                    {
                        if (this.hasStatus(ChangeStatus.Renamed))
                        {
                            Name += this.Extension;
                        }

                        EvaluateAndAdjustDuplicateNames(false);

                        adjustNameOfContent();
                    }
                    else
                    {
                        // No collision, so the cut name stands and only the extension is restored
                        // under Renamed status.
                        if (this.hasStatus(ChangeStatus.Renamed))
                        {
                            Name += this.Extension;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method validates the rename of a content. It sets the status of the
        /// content based upon the response. 
        /// </summary>
        /// <param name="newName"></param> new name for content rename
        /// <returns></returns> NameValidationResponce for the content rename

        public override NameValidationResponse validateRename(string newName)
        {
            //start to solve the rename limit issue
            String filename = string.Empty;
            // Removes a trailing extension of three or four characters before validating, so only
            // the base name is checked against the length limit. For example, "memo.docx" is
            // checked as "memo", while "data.gz" keeps its two-character ending. Placeholder items
            // are never stripped.
            if (newName.LastIndexOf(".") >= 0 && this.DisplayType != "Placeholder")
            {
                filename = newName.Substring(newName.LastIndexOf(".") + 1);
                if (filename != string.Empty)
                    if (filename.Length == 3 || (filename.Length == 4))
                    {
                        if (filename != string.Empty)
                        {
                            newName = newName.Substring(0, newName.LastIndexOf("."));
                        }
                        else
                        {
                            newName = newName.Substring(0, newName.LastIndexOf(".") + 1);
                        }
                    }
            }
            //end to solve the rename limit issue
            newName = newName.TrimEnd();
            // The response starts as Success with no error code. The checks below overwrite it,
            // and the first failing check in the if/else chain wins.
            NameValidationResponse response = new NameValidationResponse();
            response.result = NameValidation.Success;
            response.ErrorCode = string.Empty;
            // FolderNameLength reports the allowed length, which is the same value MaxNameLength
            // returns.
            response.FolderNameLength = Common.ArcDocumentValidation.Length;
            // After TrimEnd, a name made only of spaces becomes empty and falls through to the
            // empty-name branch.
            if ((!string.IsNullOrEmpty(newName)) || newName.Trim().Length != 0)
            {
                // Rejects a name whose first character is in NotAllowedStartingStr. This check
                // takes precedence over the length and character checks.
                if (Common.ArcDocumentValidation.NotAllowedStartingStr.Contains(newName.Substring(0, 1)))
                {
                    response.ErrorCode = "IL_2_6_29";
                    response.result = NameValidation.InvalidCharacters;
                }
                else
                {
                    // The length is measured after the extension was stripped above, so an
                    // extension never makes a name too long here.
                    if (newName.Length > Common.ArcDocumentValidation.Length)
                    {
                        response.FolderNameLength = Common.ArcDocumentValidation.Length;
                        response.result = NameValidation.TooLong;
                        response.ErrorCode = "IL_2_6_24";
                    }
                    else if (((newName.IndexOfAny(Common.ArcDocumentValidation.NotAllowedChars) >= 0))
                                || (newName.Contains(Common.ArcDocumentValidation.NotAllowedStr1))
                                || (newName.Contains(Common.ArcDocumentValidation.NotAllowedStr2)))
                    {
                        response.result = NameValidation.InvalidCharacters;
                        response.ErrorCode = "IL_2_6_25";
                    }
                    else if (this.Parent != null)
                    {
                        if (EvaluateDuplicateNames(newName))
                        {
                            response.result = NameValidation.DuplicateName;
                            response.ErrorCode = "IL_2_6_23";
                        }
                    }
                }
            }
            else//name is empty
            {
                response.result = NameValidation.ERROR_EMPTY_RENAME;
                response.ErrorCode = "IL_2_6_19";
            }

            return response;
        }

        /// <summary>
        /// Returns a cleaned name instead of an error code. It removes forbidden characters and
        /// forbidden leading characters. The input must be non-empty, because Substring(0, 1) is
        /// read before the loop starts.
        /// </summary>
        internal string ValidateDocumentName(string documentName)
        {
            //adjusted the assignments to ordered for the positional property of array
            char[] notAllowedCharacters = new char[Common.ArcDocumentValidation.NotAllowedChars.Length +
                                                   Common.ArcDocumentValidation.NotAllowedStr2.Length];
            // Every character of NotAllowedStr2 is treated as its own separator, next to the
            // characters of NotAllowedChars.
            Common.ArcDocumentValidation.NotAllowedChars.CopyTo(notAllowedCharacters, 0);
            Common.ArcDocumentValidation.NotAllowedStr2.ToCharArray()
                .CopyTo(notAllowedCharacters, Common.ArcDocumentValidation.NotAllowedChars.Length);
            string oldDocumentName = documentName;
            string[] splits = documentName.Split(notAllowedCharacters);

            if (documentName.IndexOfAny(notAllowedCharacters) >= 0)
            {
                // Joining the split parts with an empty string deletes each forbidden character
                // and keeps the rest in order.
                documentName = string.Join("", splits);
                if (documentName.Length == 0)
                {
                    // When the name consisted only of forbidden characters, the parts are joined
                    // with "_" instead. Each separator becomes one underscore, so a two-character
                    // name of such characters becomes "__".
                    splits = oldDocumentName.Split(notAllowedCharacters);
                    documentName = string.Join("_", splits);
                }
            }
            string firstCharacter = documentName.Substring(0, 1);
            // Removes leading characters until the first character is allowed. A name emptied this
            // way becomes "_", and that character is checked again by the loop.
            while (Common.ArcDocumentValidation.NotAllowedStartingStr.Contains(firstCharacter))
            {
                documentName = documentName.Remove(0, 1);
                if (documentName.Length == 0)
                {
                    documentName = "_";
                }
                firstCharacter = documentName.Substring(0, 1);
            }
            return documentName;
        }

        #region Index

        /// <summary>
        /// Validates the new index; a document always reports that it is content.
        /// </summary>
        /// <param name="newName"></param>
        /// <returns></returns>
        public override IndexingErrorResponce validateIndexing(string newName)
        {
            // A document never accepts an index change. The response always carries
            // ERROR_IS_CONTENT, whatever name is passed.
            var response = new IndexingErrorResponce() { reasult = IndexValidation.ERROR_IS_CONTENT };
            return response;
        }

        /// <summary>
        /// Assigns Name directly, without the trimming, length adjustment and Renamed status that
        /// Rename applies.
        /// </summary>
        public void setName(string name)
        {
            this.Name = name;
        }
        /// <summary>
        /// Exposes the effectiveDateHasChanged flag. It is serialized, so a restored document keeps
        /// its pending effective-date change.
        /// </summary>
        public override bool EffectiveDateHasChanged
        {
            get
            {
                return effectiveDateHasChanged;
            }
            set
            {
                this.effectiveDateHasChanged = value;
            }
        }
        /// <summary>
        /// Set by SetNote. Nothing in this class resets it to false.
        /// </summary>
        public bool NoteHasChanged
        {
            get
            {
                return noteHasChanged;
            }
            set
            {
                this.noteHasChanged = value;
            }
        }

        /// <summary>
        /// The setter replaces the dictionary instance. It can receive null during deserialization;
        /// PopulateCustomFieldDictionary recreates the dictionary, while its two-argument overload
        /// then does nothing.
        /// </summary>
        public override Dictionary<string, string> CustomFieldsList
        {
            get
            {
                return customFieldsList;
            }
            set
            {
                customFieldsList = value;
            }
        }

        /// <summary>
        /// Passes straight through to the base value. The override exists so clone and
        /// serialization can read and write it like the other document properties.
        /// </summary>
        public override string SubmittedBy
        {
            get
            {
                return base.SubmittedBy;
            }
            set
            {
                base.SubmittedBy = value;
            }
        }

        /// <summary>
        /// Passes straight through to the base value in the same way as SubmittedBy.
        /// </summary>
        public override string SubmittedOn
        {
            get
            {
                return base.SubmittedOn;
            }
            set
            {
                base.SubmittedOn = value;
            }
        }
        #endregion Index

        #region Overrides of AbstractDocument
        /// <summary>
        /// This method sets the name property of the object.
        /// </summary>
        /// <value></value>
        public string ILtitle
        {
            // Returns only the stored title. Name may have changed since, through Rename or the
            // suffix helpers.
            get { return this.iLtitle; }
            // Writing the title also renames the document in place, without status flags or length
            // checks.
            set { this.iLtitle = value; this.Name = value; }
        }

        /// <summary>
        /// property to set the lastModifiedDate value for this object.
        /// </summary>
        public DateTime? LastModifiedDate
        {
            // Returns the stored last-modified date.
            get { return lastModifiedDate; }
            // Also updates LastUpdatedDate. Callers that need the two dates to differ must call
            // setLastUpdatedDate afterwards, as clone does.
            set { lastModifiedDate = value; setLastUpdatedDate(value); }
        }

        /// <summary>
        /// Sets the note for the current object.
        /// </summary>
        /// <param name="note"></param>
        /// <param name="noteRequired"></param>
        public override void SetNote(string note, bool noteRequired)
        {
            // Flags Updated, which Compare lists among the statuses that produce an IsChanged
            // result.
            this.Note = note;
            this.NoteRequired = noteRequired;
            setStatus(ChangeStatus.Updated);
            NoteHasChanged = true;
        }

        /// <summary>
        /// Plain accessor. Unlike SetOwnershipType, assigning it sets no status flag and keeps the
        /// current owners.
        /// </summary>
        public override DocumentOwnershipType OwnershipType
        {
            get
            {
                return ownershipType;
            }
            set
            {
                ownershipType = value;
            }
        }

        /// <summary>
        /// Plain accessor. It skips the membership and group-type checks done by SetOwningGroup.
        /// </summary>
        public override IWorkspaceUserGroup OwningGroup
        {
            get
            {
                return owningGroup;
            }
            set
            {
                owningGroup = value;
            }
        }

        /// <summary>
        /// Plain accessor. It skips the checks done by SetOwningUser.
        /// </summary>
        public override IWorkspaceUser OwningUser
        {
            get
            {
                return owningUser;
            }
            set
            {
                owningUser = value;
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// The workspace is passed to the base class. clone and Copy cast their workspace argument
        /// to ArcWorkspace before calling this.
        /// </summary>
        public MnADocument(AbstractWorkspace workspace)
            : base(workspace)
        {

        }

        /// <summary>
        /// This method returns the MaxNameLength property of the object
        /// </summary>
        /// <returns></returns>
        public override long MaxNameLength
        {
            // Uses the same configured length as validateRename, so the limit reported here
            // matches the limit that is enforced there.
            get
            {
                return Common.ArcDocumentValidation.Length;
            }
        }

        #endregion Constructor

        /// <summary>
        /// This method returns the effective date.
        /// </summary>
        /// <returns></returns>
        public override DateTime? GetEffectiveDate()
        {
            // Returns the date set by setDCMSettings, setEffectiveDate, cloning or
            // deserialization. It can be null.
            return effectiveDate;
        }

        /// <summary>
        /// This method sets the effectivedate property.
        /// </summary>
        /// <param name="items"></param>
        /// <param name="p_EffectiveDate"></param>
        /// <param name="p_privateContent"></param>
        /// <returns></returns>
        public override Response setDCMSettings(IBusinessObject[] items, DateTime? p_EffectiveDate, bool p_privateContent)
        {
            // Stores the effective date and the privacy flag, flags EffectiveDateTime, and can
            // reorder the sibling documents. It returns Success, or throws a DCMSettingsException
            // wrapping the cause after logging it.
            var response = Response.Failure;
            try
            {
                effectiveDate = p_EffectiveDate;
                // Compare turns EffectiveDateTime into an IsChanged result. SetContentDeclaration
                // uses the same flag.
                setStatus(ChangeStatus.EffectiveDateTime);
                EffectiveDateHasChanged = true;
                IsPrivate = p_privateContent;

                bool resequenceConfigValue = false;
                // bool.TryParse leaves the value false when the setting is missing or is not
                // "true"/"false", so resequencing is off unless it is configured explicitly.
                bool.TryParse(BusinessConfiguration.GetConfigurationValue("AllowResequenceByEffectiveDate"), out resequenceConfigValue);
                // The parent is only reordered by effective date when the workspace sort order is
                // CUSTOMER_ORDER. The parent is then marked dirty as well, because its child order
                // has changed.
                if (resequenceConfigValue && this.Workspace.ContentSortOrderBy == ContentSort.CUSTOMER_ORDER)
                {
                    this.parent.ResequenceContentByEffectiveDate(false);
                    ((AbstractBusinessObject)this.parent).MarkDirty();
                }

                MarkDirty();
                response = Response.Success;
            }
            catch (Exception ex)
            {
                response = Response.Failure;
                ILCException.HandleException(ex, LogMessageType.MESSAGE);
                // The original exception is kept as the inner exception, and the error code is
                // attached for the caller.
                DCMSettingsException ilcex = new DCMSettingsException("UNABLE TO SET DCM", ex);
                ilcex.ErrorCode = "IL_2_6_13";
                throw ilcex;
            }
            ILCLogging.HandleLogging("Exiting MnADcoument setDCMSettings", LogMessageType.DEBUG);
            return response;
        }

        /// <summary>
        /// this methods sets the effective date.
        /// </summary>
        /// <param name="newEffectiveDate"></param>
        public override void setEffectiveDate(DateTime? newEffectiveDate)
        {
            // Only stores the date. No status flag and no MarkDirty are set, so Compare reports
            // nothing for this call alone.
            effectiveDate = newEffectiveDate;
        }

        /// <summary>
        /// Returns the private permission field as an IPermission.
        /// </summary>
        public override IPermission Permission
        {
            get
            {
                return permission;
            }
        }
        /// <summary>
        /// Always reports permission support for documents.
        /// </summary>
        public override bool IsPermissionSupported
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// This methods sets the parent of the object.
        /// </summary>
        /// <param name="parent"></param>
        public override void setParent(AbstractFolder parent)
        {
            // Replaces only the object reference. ParentID is left as it is.
            this.parent = parent;
        }
        /// <summary>
        /// This method sets the status of the parent object.
        /// </summary>
        /// <param name="status"></param>
        public override void setParentStatus(ChangeStatus status)
        {
            // Forwards the status to the containing folder. The parent must have been set first.
            this.parent.setStatus(status);
        }

        /// <summary>
        /// This method checks and returns true if the doucment is  an irm protected or not
        /// </summary>
        /// <returns>irm protected or not( true /false) </returns>
        public override bool IsIRMProtectedDocument()
        {
            // Returns true only for the PDFProtection values "NOSAVE" and "NOSAVENOPRINT",
            // compared after trimming and without regard to case, and only when the resolved file
            // extension passes IsValidIRMDocument.
            if (!string.IsNullOrEmpty(PDFProtection))
            {
                if ((PDFProtection.Trim().ToUpper() == "NOSAVE" || (PDFProtection.Trim().ToUpper() == "NOSAVENOPRINT")))
                {
                    string strfileExtension = String.Empty;

                    string sName = this.getName();
                    // Resolves the extension in this order: from the MIME type when there is no
                    // stored Extension; from Extension when the name does not already end with it;
                    // and from the name itself when both Extension and MimeType are empty.
                    if (string.IsNullOrEmpty(this.Extension) && !string.IsNullOrEmpty(this.MimeType))
                    {
                        var downloadQueueHelper = new DownloadQueueHelper();
                        strfileExtension = downloadQueueHelper.GetDocumentFileExtension(this.MimeType);
                    }
                    else if (!string.IsNullOrEmpty(this.Extension))
                    {
                        if (!(sName.EndsWith(this.Extension)))
                        {
                            strfileExtension = this.Extension;
                        }
                    }
                    else
                    {
                        // Reached only when both Extension and MimeType are empty, so the
                        // extension is read from the end of the name.
                        strfileExtension = LongPath.GetExtension(sName);
                    }
                    // The extension is trimmed and lower-cased before the lookup, so ".PDF " and
                    // ".pdf" are treated the same.
                    if (CommonUtilities.IsValidIRMDocument(strfileExtension.Trim().ToLower()))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #region Overrides of AbstractDocument

        ///<summary>
        ///This method returns the name of the mnAdoc object
        ///</summary>
        ///<returns></returns>
        public override string getName()
        {
            // Returns the raw Name. getDisplayName adds the index prefix.
            return this.Name;
        }


        ///<summary>
        ///This method returns the parent object for the mnA Doc object
        ///</summary>
        ///<value></value>

        public override IFolder Parent
        {
            // Read-only view of the parent field. It changes only through setParent or cloning.
            get { return this.parent; }
        }


        ///<summary>
        ///This methods renames the display and folder name of the given Content.
        ///</summary>
        ///<param name="newName"></param>
        ///<returns></returns>
        public override Response Rename(string newName)
        {
            // Returns Success only when a different, non-empty name was applied. An unchanged name
            // returns Failure, but still calls MarkDirty through the check below.
            Response response = Response.Failure;
            ILCLogging.HandleLogging("Entering MnADocument rename ", LogMessageType.DEBUG);
            try
            {
                if (newName != null && (newName.Length > 0))
                {
                    // The comparison runs before trimming, so "Plan " differs from the current
                    // name "Plan". It is still applied, and after trimming the result is the same
                    // name.
                    if (!this.Name.Equals(newName))
                    {
                        char[] charsToTrim = { ' ' };
                        // Only space characters are trimmed, not tabs or other whitespace.
                        newName = newName.Trim(charsToTrim);
                        this.Name = newName;
                        // Runs after assigning the name, so the stored name is already shortened
                        // and deduplicated before the Renamed status is set.
                        adjustNameForMaxLimit();

                        this.setStatus(ChangeStatus.Renamed);
                        MarkDirty();
                        response = Response.Success;
                    }
                }
                //If name not changed  update workspace ts
                if (this.Name.Equals(newName))
                {
                    MarkDirty();
                }
            }

            catch (Exception ex)
            {
                response = Response.Failure;
                ILCException.HandleException(ex, LogMessageType.MESSAGE);
                // The cause is logged and then rethrown inside a RenameException that carries the
                // error code.
                RenameException rnex = new RenameException("Unable To Rename", ex);
                rnex.ErrorCode = "IL_2_6_26";
                throw rnex;
            }
            ILCLogging.HandleLogging("Exiting MnADocument rename ", LogMessageType.DEBUG);
            return response;
        }


        ///<summary>
        ///This method gets the mimetype of docunent object
        ///</summary>
        ///<returns></returns>
        public override string getMimeType()
        {
            // Returns the MimeType value as stored.
            return this.MimeType;
        }


        ///<summary>
        ///Gets the file extension of the content
        ///</summary>
        /// <returns> content file extension </returns>	
        public override string getExtension()
        {
            // Returns the stored Extension. Elsewhere it is appended to Name as written, so it
            // carries its own separator.
            return this.Extension;
        }


        ///<summary>
        ///Gets size of document
        ///</summary>
        ///<returns></returns>
        public override long getSize()
        {
            // Convert.ToInt64 returns 0 for null. If Size holds text, text that is not a number
            // throws a FormatException.
            return Convert.ToInt64(this.Size);
        }


        ///<summary>
        ///This method sets the mnaDoc Content property from the being cloned source Content.
        ///</summary>
        ///<param name="objClone"></param>
        public override void SetPropertiesFromClone(AbstractBusinessObject objClone)
        {
            // Copies the state of another MnADocument into this one, including Id, ParentID and
            // parent, so this object takes over the source's identity. An argument of any other
            // type is ignored.
            MnADocument clone = objClone as MnADocument;
            if (clone != null)
            {
                this.iLtitle = clone.iLtitle;
                this.Extension = clone.Extension;
                this.setSize(clone.Size);
                this.setDisplayType(clone.DisplayType);
                this.setDisplayName(clone.getDisplayName());
                this.setSize(clone.Size);
                this.setHasDeletedContainerChildrens(clone.HasDeletedContainerChildrens);
                this.setHasNotDeletedContainerChildrens(clone.HasNotDeletedContainerChildrens);

                this.Id = clone.Id;
                this.CurrentID = clone.CurrentID;
                this.ILorderNumber = clone.ILorderNumber;
                this.ParentID = clone.ParentID;
                // Assigning the ILtitle property also writes Name, and Name is then set again from
                // the source further down.
                this.ILtitle = clone.ILtitle;
                this.Indexer.Index = clone.Indexer.Index;
                // The LastModifiedDate setter overwrites LastUpdatedDate. The next line therefore
                // restores the source's own LastUpdatedDate, and the two dates can stay different.
                this.LastModifiedDate = clone.LastModifiedDate;
                this.setLastUpdatedDate(clone.LastUpdatedDate);
                this.LocalSystemFilePath = clone.LocalSystemFilePath;
                this.setMimeType(clone.MimeType);
                this.Name = clone.Name;
                this.parent = clone.parent;
                this.PDFProtection = clone.PDFProtection;
                this.AggregateStatus = clone.AggregateStatus;
                this.AggregateStatus = clone.AggregateStatus;
                this.Version = clone.Version;
                this.SysFilePath = clone.SysFilePath;
                this.Indexer.IsIndexed = clone.Indexer.IsIndexed;
                this.Indexer.OriginalIndex = clone.Indexer.OriginalIndex;
                this.OriginalName = clone.OriginalName;
                this.effectiveDateHasChanged = clone.effectiveDateHasChanged;
                this.EffectiveDateHasChanged = clone.EffectiveDateHasChanged;
                this.effectiveDate = clone.effectiveDate;
                this.IsPrivate = clone.IsPrivate;

                // GetGroupPermissions returns the source's own entries merged through its folder.
                // The whole merged set becomes this document's content permissions.
                IGroupPermission[] grpPermission = clone.GetGroupPermissions();
                this.SetContentGroupPermissions(grpPermission);


            }
        }


        ///<summary>
        ///This Method is used to get the clone of the mnAdoc
        ///</summary>
        ///<returns></returns>
        public override AbstractBusinessObject clone()
        {
            // The cloning flag stays raised while the copy is built and is lowered just before the
            // copy is returned.
            this.cloning = true;
            // The copy keeps the same Id, parent and workspace, so it stands for the same document
            // rather than a new one. Copy is the method for placing a document in another
            // workspace.
            MnADocument clonedObject = new MnADocument((ArcWorkspace)this.Workspace);

            clonedObject.iLtitle = iLtitle;
            clonedObject.Extension = this.Extension;
            clonedObject.setSize(Size);
            clonedObject.setDisplayType(this.DisplayType);
            clonedObject.setDisplayName(getDisplayName());
            clonedObject.setSize(Size);
            clonedObject.setHasDeletedContainerChildrens(this.HasDeletedContainerChildrens);
            clonedObject.setHasNotDeletedContainerChildrens(this.HasNotDeletedContainerChildrens);

            clonedObject.Id = this.Id;
            clonedObject.CurrentID = this.CurrentID;
            clonedObject.ILorderNumber = this.ILorderNumber;
            clonedObject.ParentID = this.ParentID;
            clonedObject.ILtitle = this.ILtitle;
            clonedObject.Indexer.Index = Indexer.Index;
            // Same order as in SetPropertiesFromClone: the LastModifiedDate setter moves
            // LastUpdatedDate, and the next call puts the source value back.
            clonedObject.LastModifiedDate = this.LastModifiedDate;
            clonedObject.setLastUpdatedDate(LastUpdatedDate);
            clonedObject.LocalSystemFilePath = this.LocalSystemFilePath;
            clonedObject.setMimeType(MimeType);
            clonedObject.Name = this.Name;
            clonedObject.parent = this.parent;
            clonedObject.PDFProtection = this.PDFProtection;
            clonedObject.AggregateStatus = this.AggregateStatus;
            clonedObject.Version = this.Version;
            clonedObject.SysFilePath = this.SysFilePath;
            clonedObject.ParentID = this.ParentID;
            clonedObject.Workspace = this.Workspace;
            clonedObject.Indexer.IsIndexed = this.Indexer.IsIndexed;
            clonedObject.Indexer.OriginalIndex = this.Indexer.OriginalIndex;
            clonedObject.OriginalName = this.OriginalName;
            clonedObject.effectiveDate = this.effectiveDate;
            clonedObject.effectiveDateHasChanged = this.effectiveDateHasChanged;
            clonedObject.IsSelectedForClone = this.IsSelectedForClone;
            clonedObject.SubmittedOn = this.SubmittedOn;
            clonedObject.SubmittedBy = this.SubmittedBy;
            clonedObject.IsPrivate = this.IsPrivate;
            // The copy shares the same dictionary instance, so a value written through one object
            // is visible through the other.
            clonedObject.customFieldsList = customFieldsList;

            IGroupPermission[] groupPerms = GetGroupPermissions();

            // Each permission is cloned one by one, so editing a permission on the copy does not
            // change the original. When there are no permissions, the copy keeps the permissions
            // it started with.
            if (groupPerms != null && groupPerms.Length > 0)
            {
                int i = 0;
                IGroupPermission[] clonedGroupPerms = new IGroupPermission[groupPerms.Length];

                foreach (IGroupPermission groupPerm in groupPerms)
                {
                    clonedGroupPerms[i++] = (groupPerm as GroupPermission).clone() as IGroupPermission;
                }

                clonedObject.SetContentGroupPermissions(clonedGroupPerms);
            }

            this.cloning = false;
            return clonedObject;
        }


        ///<summary>
        ///This methods returns the lastupdated date value
        ///</summary>
        ///<returns></returns>
        public override DateTime? getLastUpdatedDate()
        {
            return this.LastUpdatedDate;
        }


        ///<summary>
        ///This Methods gets the displayname property of the Content Object
        ///</summary>
        ///<returns></returns>
        public override string getDisplayName()
        {
            // Prefixes the index and a space when the document is indexed. For example, the index
            // "3.2" and the name "Report" give "3.2 Report".
            string displayName = string.Empty;
            if (this.Indexer.IsIndexed)
            {
                displayName = this.Indexer.Index + " " + this.Name;
            }
            else
            {
                displayName = this.Name;
            }
            return displayName;
        }


        ///<summary>
        ///this method returns the displaytype property of the mnAdoc object
        ///</summary>
        ///<returns></returns>
        public override string getDisplayType()
        {
            // Returns the DisplayType value. validateRename checks this value for "Placeholder".
            return this.DisplayType;
        }


        ///<summary>
        ///This method returns the comparator result for the mnAdoc object.
        ///Idea behing comparator is for change taxonomy.
        ///</summary>
        ///<returns></returns>
        public override List<CompareResult> Compare()
        {
            // Rebuilds compareResults from the status flags, using the first matching case:
            // UPDATED_EXTERNALLY or Created with Deleted gives no result; CONFLICT or Created
            // without Deleted gives IsNew; Deleted without Created gives IsDeleted. All other
            // cases may give IsMoved, IsChanged and IsPermissionChanged. With a null Id the list
            // is returned without being cleared.
            try
            {
                if (this.Id != null)
                {
                    this.compareResults.Clear();
                    if (this.hasStatus(ChangeStatus.UPDATED_EXTERNALLY))
                    {
                        return this.compareResults;
                    }

                    // A document that was created and deleted before being saved produces nothing,
                    // because there is nothing to report on the stored side.
                    if (this.hasStatus(ChangeStatus.Created)
                        && (this.hasStatus(ChangeStatus.Deleted)))
                    {
                        return this.compareResults;
                    }
                    else if (this.hasStatus(ChangeStatus.CONFLICT) && (!this.hasStatus(ChangeStatus.Deleted)))
                    {
                        CompareResult newCompareResult = new CompareResult(this.Id);
                        newCompareResult.IsNew = true;
                        this.compareResults.Add(newCompareResult);
                    }
                    else if ((this.hasStatus(ChangeStatus.Created))
                        && !(this.hasStatus(ChangeStatus.Deleted)))
                    {
                        //new document post clone
                        CompareResult newCompareResult = new CompareResult(this.Id);
                        newCompareResult.IsNew = true;
                        this.compareResults.Add(newCompareResult);
                        int multiple = 0;
                        int.TryParse(BusinessConfiguration.GetConfigurationValue("MultiThreadLimit"), out multiple);
                    }
                    else if (this.hasStatus(ChangeStatus.Deleted) && (!this.hasStatus(ChangeStatus.Created)))
                    {
                        // A moved deletion gives two entries, IsDeleted followed by IsMoved.
                        CompareResult compareResult = new CompareResult(this.Id);
                        compareResult.IsDeleted = true;
                        this.compareResults.Add(compareResult);
                        if (this.hasStatus(ChangeStatus.Moved))
                        {
                            CompareResult moveCompareResult = new CompareResult(this.Id);
                            moveCompareResult.IsMoved = true;
                            compareResults.Add(moveCompareResult);
                        }
                    }
                    else
                    {
                        // Several results can come from one document. For example, Renamed
                        // together with Moved gives IsMoved followed by IsChanged.
                        if (this.hasStatus(ChangeStatus.Moved))
                        {
                            CompareResult moveCompareResult = new CompareResult(this.Id);
                            moveCompareResult.IsMoved = true;
                            compareResults.Add(moveCompareResult);
                        }
                        if (this.hasStatus(ChangeStatus.Renamed) || this.hasStatus(ChangeStatus.PermissionChanged)
                            || this.hasStatus(ChangeStatus.Reordered) || this.hasStatus(ChangeStatus.PermissionChanged)
                            || this.hasStatus(ChangeStatus.EffectiveDateTime)
                            || this.hasStatus(ChangeStatus.UpdatedCustomField)
                            || this.hasStatus(ChangeStatus.DocumentOwnershipChanged) || this.hasStatus(ChangeStatus.Updated) || this.hasStatus(ChangeStatus.Replaced))
                        {
                            CompareResult compareResult = new CompareResult(this.Id);
                            compareResult.IsChanged = true;
                            this.compareResults.Add(compareResult);
                        }
                        // A permission change is reported when either the current list or the
                        // original list has entries. This covers setting permissions as well as
                        // clearing all of them.
                        if (this.hasStatus(ChangeStatus.PermissionChanged) && GroupPermissionList != null &&
                            GroupPermissionList.Count > 0)
                        {
                            CompareResult compareResult = new CompareResult(this.Id);
                            compareResult.IsPermissionChanged = true;
                            this.compareResults.Add(compareResult);
                        }
                        else if (hasStatus(ChangeStatus.PermissionChanged) && OriginalPermissionList != null && OriginalPermissionList.Count > 0)
                        {
                            CompareResult compareResult = new CompareResult(this.Id);
                            compareResult.IsPermissionChanged = true;
                            this.compareResults.Add(compareResult);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and then thrown again to the caller.
                ILCException.HandleException(ex, LogMessageType.MESSAGE);
                throw ex;
            }
            return this.compareResults;
        }

        /// <summary>
        /// Gets the available actions.
        /// </summary>
        /// <param name="cont">The selected items.</param>
        public override List<AvailableActions> getAvailableActions(IBusinessObject[] cont)
        {
            // Rebuilds the action list from scratch on every call. A frozen index returns it
            // empty.
            this.availActionsList.Clear();

            // If the index is frozen return from here.
            if (this.Workspace.isFreezeIndex() == Response.Success)
            {
                return this.availActionsList;
            }
            // The flag is false while the list is built and is set back to true only on the full
            // path below. The lazy-load early return leaves it false.
            this.resetAvailActionsListFlag = false;

            //If content is new(added) to the folder i.e not been active selected,
            //then only needed properties should be set
            // If workspace In Lazy load mode.
            if (Workspace.IsWorkspaceLazyLoaded)
            {
                if (this.hasStatus(ChangeStatus.Added) && !(this.hasStatus(ChangeStatus.Deleted)))
                {
                    // GetCustomFieldsActions checks CustomFieldEnabled again itself, together with
                    // the published-field and status checks.
                    if (Workspace.WorkspaceSettings.CustomFieldEnabled)
                    {                        
                        GetCustomFieldsActions(availActionsList);
                    }

                    // Either of the two content permission rights is enough to offer
                    // SetPermissionToContent.
                    if (Workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.Content_Permission_Rights) || 
                        Workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.Content_Control_Permission_Rights))
                    {
                        if (!availActionsList.Contains(AvailableActions.SetPermissionToContent))
                        {
                            availActionsList.Add(AvailableActions.SetPermissionToContent);
                        }
                    }
                }

                return this.availActionsList;
            }


            //Setting up the above values only for the selected content
            if (this.CanDelete(cont) == Response.Success && !this.availActionsList.Contains(AvailableActions.Delete))
            {
                this.availActionsList.Add(AvailableActions.Delete);
            }

            if (this.CanUndelete(cont) == Response.Success && !this.availActionsList.Contains(AvailableActions.Undelete))
            {
                this.availActionsList.Add(AvailableActions.Undelete);
            }


            if (this.CanRename() == Response.Success && !this.availActionsList.Contains(AvailableActions.Rename))
            {
                this.availActionsList.Add(AvailableActions.Rename);
            }

            if (this.CanPermission(cont) == Response.Success)
            {
                if (!this.availActionsList.Contains(AvailableActions.SetPermissionToContent))
                {
                    this.availActionsList.Add(AvailableActions.SetPermissionToContent);
                }

                // Copying permissions requires exactly one selected item that has group
                // permissions applied.
                if (IsGroupPermissionApplied() && cont != null && cont.Length == 1 && !this.availActionsList.Contains(AvailableActions.CopyContentPermissions))
                {
                    this.availActionsList.Add(AvailableActions.CopyContentPermissions);
                }

                // Paste is offered whenever the shared permissions clipboard holds something,
                // whatever item it was copied from.
                if(!ContentPermissionsClipboard.Instance.IsClipboardEmpty() && !this.availActionsList.Contains(AvailableActions.PasteContentPermissions))
                {
                    this.availActionsList.Add(AvailableActions.PasteContentPermissions);
                }
            }

            if (this.Workspace.CanPermissionNewContent() == Response.Success && !this.availActionsList.Contains(AvailableActions.PermissionNewContents))
            {
                this.availActionsList.Add(AvailableActions.PermissionNewContents);
            }


            // When the effective-date settings are allowed, the privacy setting is offered with
            // them. ReplaceDocument is also offered for a single selection; cont must not be null
            // on this path.
            if (this.canSetDCmSetting(cont) == Response.Success)
            {
                this.availActionsList.Add(AvailableActions.setDCMSettings);
                this.availActionsList.Add(AvailableActions.PrivacySetting);
                if (cont.Length == 1)
                    this.availActionsList.Add(AvailableActions.ReplaceDocument);
            }

            this.resetAvailActionsListFlag = true;


            // The shared helpers append undo/redo, link remapping, custom field, download and
            // print actions last, after the flag was reset.
            base.getRedoUndoAvailableActions(this.availActionsList);
            GetPDFLinkRemappingActions(this.availActionsList);
            this.GetCustomFieldsActions(this.availActionsList);
            base.getDownloadAvailableActions(this.availActionsList);
            this.GetPrintAvailableActions(this.availActionsList);
            return this.availActionsList;
        }

        /// <summary>
        /// Adds UpdateCustomFieldValues only when custom fields are enabled, at least one active
        /// published document field exists, the workspace custom field status is Publish, and the
        /// document is not deleted.
        /// </summary>
        private void GetCustomFieldsActions(List<AvailableActions> availActionsList)
        {
            var publishedCustomFields = Workspace.GetActivePublishedCustomFields(CustomFieldType.Document);
            if (Workspace.WorkspaceSettings.CustomFieldEnabled && publishedCustomFields != null && publishedCustomFields.Length > 0)
            {
                CustomFieldStatus? customFieldStatus = Workspace.GetCustomFieldsStatus();
                if (customFieldStatus == CustomFieldStatus.Publish &&
                    !hasStatus(ChangeStatus.Deleted))
                {
                    availActionsList.Add(AvailableActions.UpdateCustomFieldValues);
                }
            }            
        }

        public override void CopyPrefix()
        {
        }

        /// <summary>
        /// Appends a suffix to the mnadocument name
        /// </summary>
        /// <param name="number"></param> The suffix number to be applied to the document  
        public override void appendSuffix(int number)
        {
            // Replaces or adds a "(n)" suffix just before the extension. It writes no space before
            // the bracket, while ApplySuffix writes " (n)".
            string tempName = this.Name;
            bool updateRename = false;
            // The extension is split off only when a dot appears after the first character, so a
            // name starting with a dot is handled as a whole.
            if (this.Name.LastIndexOf(".") > 0)
            {
                tempName = LongPath.GetFileNameWithoutExtension(this.Name);
                updateRename = true;
            }

            // remove existing ( ) number format if provided while doing a rename also

            bool isExisitngCloneFormat = false;
            int existingCloneSuffix = 0;
            // Detects a number in brackets at the end of the name. For example, "Plan(2)" matches
            // with 2, and "Plan(x)" does not. When no suffix is known yet, the match is recorded
            // as the current suffix.
            if (tempName.EndsWith(")") && tempName.LastIndexOf("(") > 0 && int.TryParse(tempName.Substring(tempName.LastIndexOf("(") + 1, (tempName.LastIndexOf(")") - tempName.LastIndexOf("(")) - 1), out existingCloneSuffix))
            {
                isExisitngCloneFormat = true;
                if (string.IsNullOrEmpty(this.suffix))
                {
                    this.suffix = "(" + existingCloneSuffix + ")";
                }
            }

            if (isExisitngCloneFormat && !string.IsNullOrEmpty(this.suffix))
            {
                string appendedVal = tempName.Substring(tempName.LastIndexOf("(") + 1, (tempName.LastIndexOf(")") - (tempName.LastIndexOf("(") + 1)));
                int number1 = 0;
                if (int.TryParse(appendedVal, out number1))
                {
                    // Replaces the old number. For example, "Plan(2).pdf" with number 3 becomes
                    // "Plan(3).pdf". Without an old number, "Plan.pdf" becomes "Plan(3).pdf".
                    tempName = tempName.Substring(0, tempName.LastIndexOf("(")) + "(" + number + ")";
                }
                else
                {
                    tempName = tempName + "(" + number + ")";
                }

            }
            else
            {
                tempName = tempName + "(" + number + ")";
            }
            if (updateRename)
            {
                tempName = tempName + LongPath.GetExtension(this.Name);
            }
            this.Name = tempName;

            // Stores the new suffix, so adjustNameOfContent can recognise it and keep it when it
            // shortens the name later.
            suffix = "(" + number + ")";



        }

        ///<summary>
        ///sets the matching order number to ILorderNumber
        ///</summary>
        public override void setOrderNumber()
        {
            // Stores the current order as text. Once it holds a positive number, getOrderNumber
            // returns that number and does not count again.
            this.ILorderNumber = Convert.ToString(this.getOrderNumber());
        }


        ///<summary>
        ///Used to return the relative order number accourding to the collection.
        ///</summary>
        ///<returns></returns>
        public override int getOrderNumberRelativeToCollection()
        {
            // Counts the 1-based position among siblings that are not deleted. Siblings with an Id
            // are matched by Id.Index and siblings without one by Name. For example, with siblings
            // A (deleted), B and this document, the result is 2. If no match is found, the result
            // is the count of those siblings plus one.
            int order = 1;
            if (this.Parent != null)
            {
                foreach (AbstractContent child in this.Parent.Children)
                {
                    if (!child.hasStatus(ChangeStatus.Deleted))
                    {
                        if (child.Id != null)
                        {
                            // When this document has no Id yet, a sibling with an Id cannot match
                            // it and is simply counted.
                            if (this.Id != null)
                            {
                                if (child.Id.Index.Equals(this.Id.Index))
                                {
                                    break;
                                }
                            }
                            order++;
                        }
                        else
                        {
                            if (child.Name.Equals(this.Name))
                            {
                                break;
                            }
                            order++;
                        }
                    }
                }
            }
            return order;
        }


        ///<summary>
        ///Used to return the matching order number for a particular object.
        ///</summary>
        ///<returns></returns>
        public override int getOrderNumber()
        {
            // A stored order number is used only when it is positive. Convert.ToInt32 throws a
            // FormatException on text that is not a number, and "0" or a negative value falls back
            // to counting the siblings.
            if (!string.IsNullOrEmpty(this.ILorderNumber) &&
                Convert.ToInt32(this.ILorderNumber) > 0)
            {
                return Convert.ToInt32(ILorderNumber);
            }

            return this.getOrderNumberRelativeToCollection();
        }


        ///<summary>
        ///Replaces this document in its parent folder with the given document.
        ///</summary>
        ///<param name="abc"></param>
        public override void replaceThis(AbstractContent abc)
        {
            // The replacement is ignored unless it is an MnADocument and this document has a
            // parent. The folder's replaceChild performs the swap.
            if (abc == null || this.parent == null || !(abc is MnADocument))
            {
                return;
            }

            this.parent.replaceChild(this, abc);
        }

        ///<summary>
        ///Checks for whether a provided folder object is the containing folder for this content.
        ///</summary>
        ///<param name="content"></param>
        ///<returns></returns>
        public override bool checkForTheParent(AbstractFolder content)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        ///<summary>
        ///This is used to remove the content index from the unindex content.
        ///</summary>
        ///<param name="indexErrorReportCol"></param>
        public override void RemoveIndexFromUnindexFolder(IndexErrorReport indexErrorReportCol)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void SetStagedGroupPermissions(IGroupPermission[] groupPermission, bool createNew)
        {
            // createNew chooses between the base staging store for new content and the regular
            // staging store.
            if (createNew)
            {
                base.SetNewContentStagedGroupPermissions(groupPermission);
            }
            else
            {
                base.SetStagedGroupPermissions(groupPermission);
            }
        }

        /// <summary>
        /// Get GroupPermission for the group provided, otherwise it returns null
        /// </summary>
        /// <param name="workspaceGroup"></param>
        /// <returns></returns>
        private IGroupPermission GetGroupPermissionForGroup(IWorkspaceUserGroup workspaceGroup)
        {
            // Finds the staged permission for one group. It looks first in this document's staging
            // list, then in the staging permissions merged through the parent. Entries match on
            // both Id.Index and Id.WorkspaceId of the group, and the result is null when neither
            // list has one.
            IGroupPermission groupPerm = null;

            if (StagingGroupPermissionList != null)
            {
                GroupPermission grpPerm = this.StagingGroupPermissionList.Find(grpPerm1 => grpPerm1.WorkspaceUserGroup.Id.Index == workspaceGroup.Id.Index && grpPerm1.WorkspaceUserGroup.Id.WorkspaceId == workspaceGroup.Id.WorkspaceId);
                if (grpPerm != null)
                {
                    return grpPerm;
                }
            }

            List<GroupPermission> parentStagingList = new List<GroupPermission>();
            // Parent must be an AbstractFolder here. A null result from the merge is replaced by
            // an empty list.
            parentStagingList = (Parent as AbstractFolder).MergeStagingPermissions(parentStagingList);

            if (parentStagingList == null)
            {
                parentStagingList = new List<GroupPermission>();
            }

            GroupPermission pGrpPerm = parentStagingList.Find(grpPerm1 => grpPerm1.WorkspaceUserGroup.Id.Index == workspaceGroup.Id.Index && grpPerm1.WorkspaceUserGroup.Id.WorkspaceId == workspaceGroup.Id.WorkspaceId);
            if (pGrpPerm != null)
            {
                return pGrpPerm;
            }

            return groupPerm;
        }

        /// <summary>
        /// Get document group permissions.
        /// </summary>
        /// <returns></returns>
        public override IGroupPermission[] GetGroupPermissions()
        {
            // Returns the saved permissions merged with the parent's. GetStagingGroupPermissions
            // is the variant for pending changes.
            return this.GetDocumentGroupPermissions(false);
        }

        /// <summary>
        /// Get document staging group permissions.
        /// </summary>
        /// <returns></returns>
        public override IGroupPermission[] GetStagingGroupPermissions()
        {
            // Returns the pending permissions merged through the parent in the same way.
            return this.GetDocumentGroupPermissions(true);
        }

        /// <summary>
        /// Get merged document content and parent permissions.
        /// </summary>
        /// <param name="useStagingPermissions"></param>
        /// <returns></returns>
        private IGroupPermission[] GetDocumentGroupPermissions(bool useStagingPermissions)
        {
            // Collects the document's own entries, makes sure the parent folder's permissions are
            // loaded in lazy-load mode, and then lets the parent MnAFolder merge its entries in.
            // Any exception is logged and swallowed, so the caller receives whatever had been
            // collected, possibly only the document's own entries.
            List<GroupPermission> grpPermissions = new List<GroupPermission>();
            try
            {
                IGroupPermission[] contentPermissions = null;

                if (!useStagingPermissions)
                {
                    contentPermissions = base.GetContentGroupPermissions();
                }
                else
                {
                    contentPermissions = base.GetContentStagingGroupPermissions();
                }

                if (contentPermissions != null && contentPermissions.Length > 0)
                {
                    foreach (var groupPerm in contentPermissions)
                    {
                        grpPermissions.Add(groupPerm as GroupPermission);
                    }
                }

                // In lazy-load mode the folder's permissions are fetched only for users with
                // content permission rights. Other users get the merge with whatever the folder
                // already holds.
                if (this.Workspace.IsWorkspaceLazyLoaded && !(this.Parent as MnAFolder).IsPermissionLoaded)
                {
                    if (this.Workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.Content_Permission_Rights) ||
                        this.Workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.Content_Control_Permission_Rights))
                    {
                        (Parent as MnAFolder).GetGroupPermissions();
                    }
                }

                if (!useStagingPermissions)
                {
                    grpPermissions = (Parent as MnAFolder).MergeContentGroupPermissions(grpPermissions);
                }
                else
                {
                    grpPermissions = (Parent as MnAFolder).MergeContentStagingGroupPermissions(grpPermissions);
                }

            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }

            return grpPermissions.ToArray();
        }

        /// <summary>
        /// Set document group permissions.
        /// </summary>
        /// <param name="groupPermissions"></param>
        public override void SetGroupPermissions(IGroupPermission[] groupPermissions)
        {
            // Turns the requested permissions into the document's explicit entries. ALLOW_GA and
            // BASE_ON_GA are resolved from the old document entry or the parent entry, and an
            // entry is stored only when it differs from what would be inherited. The result
            // replaces the whole list, so a group that produces no entry loses its explicit
            // setting.
            List<GroupPermission> newGrpPermissions = new List<GroupPermission>();

            List<GroupPermission> oldGrpPermissions = base.GroupPermissionList;
            if (oldGrpPermissions == null)
            {
                oldGrpPermissions = new List<GroupPermission>();
            }

            List<GroupPermission> parentPermissions = (Parent as MnAFolder).MergeContentGroupPermissions(new List<GroupPermission>());
            if (parentPermissions == null)
            {
                parentPermissions = new List<GroupPermission>();
            }

            GroupPermission newGrpPerm = null;

            if (groupPermissions != null && groupPermissions.Length > 0)
            {
                foreach (IGroupPermission groupPermission in groupPermissions)
                {
                    bool bPermissionSet = false;

                    // See allow based on the group settings
                    if (groupPermission.SeeAllowed == PermissionApplied.ALLOW_GA)
                    {
                        if (!Workspace.WorkspaceSettings.FolderPermissioningEnabled ||
                            (Workspace.WorkspaceSettings.FolderPermissioningEnabled &&
                            (groupPermission.OverridePermission == PermissionApplied.Full ||
                            groupPermission.OverridePermission == PermissionApplied.ALLOW_GA)))
                        {
                            GroupPermission oldGrpPerm = oldGrpPermissions.Find(delegate(GroupPermission gp)
                            {
                                return gp.WorkspaceUserGroup.Id.Index == groupPermission.WorkspaceUserGroup.Id.Index && gp.WorkspaceUserGroup.Id.WorkspaceId == groupPermission.WorkspaceUserGroup.Id.WorkspaceId;
                            });
                            // With an old entry for the group, the ALLOW_GA and BASE_ON_GA values
                            // are taken from that entry, and the generated entry is always kept.
                            if (oldGrpPerm != null)
                            {
                                PermissionApplied seeAllow = groupPermission.SeeAllowed;
                                if (groupPermission.SeeAllowed == PermissionApplied.ALLOW_GA)
                                {
                                    seeAllow = oldGrpPerm.SeeAllowed;
                                }

                                ProtectionType protection = groupPermission.ProtectionType;
                                if (groupPermission.ProtectionType == ProtectionType.BASE_ON_GA)
                                {
                                    protection = oldGrpPerm.ProtectionType;
                                }

                                PermissionApplied controlAllow = groupPermission.ControlAllowed;
                                if (groupPermission.ControlAllowed == PermissionApplied.ALLOW_GA)
                                {
                                    controlAllow = oldGrpPerm.ControlAllowed;
                                }

                                // The last three permission values are always generated as
                                // InheritFromSelf. Only protection, see and control come from the
                                // request.
                                newGrpPerm = GroupPermissionGenerator.Instance.GenerateGroupPermission(Workspace, groupPermission.WorkspaceUserGroup, protection, seeAllow, controlAllow, PermissionApplied.InheritFromSelf, PermissionApplied.InheritFromSelf, PermissionApplied.InheritFromSelf);

                                //fix for bug success message is not displaying when we change editing permissions of content.
                                if (newGrpPerm != null)
                                {
                                    newGrpPermissions.Add(newGrpPerm);
                                    bPermissionSet = true;
                                }
                            }

                            // Without an old entry, the request is compared with the parent's
                            // entry for the same group.
                            if (!bPermissionSet)
                            {
                                GroupPermission pGrpPerm = parentPermissions.Find(delegate(GroupPermission gp)
                                {
                                    return gp.WorkspaceUserGroup.Id.Index == groupPermission.WorkspaceUserGroup.Id.Index && gp.WorkspaceUserGroup.Id.WorkspaceId == groupPermission.WorkspaceUserGroup.Id.WorkspaceId;
                                });
                                if (pGrpPerm != null)
                                {
                                    ProtectionType protection = groupPermission.ProtectionType;
                                    if (groupPermission.ProtectionType == ProtectionType.BASE_ON_GA)
                                    {
                                        protection = pGrpPerm.ProtectionType;
                                    }

                                    PermissionApplied controlAllow = groupPermission.ControlAllowed;
                                    if (groupPermission.ControlAllowed == PermissionApplied.ALLOW_GA)
                                    {
                                        controlAllow = pGrpPerm.ControlAllowed;
                                    }

                                    PermissionApplied seeAllow = groupPermission.SeeAllowed;
                                    if (groupPermission.SeeAllowed == PermissionApplied.ALLOW_GA)
                                    {
                                        seeAllow = pGrpPerm.SeeAllowed;
                                    }

                                    // An entry is stored only when it differs from the parent
                                    // entry. For example, a request of
                                    // ALLOW_GA/ALLOW_GA/BASE_ON_GA against a parent entry resolves
                                    // to the parent's own values, so nothing is stored and the
                                    // group keeps following the folder.
                                    if (pGrpPerm.SeeAllowed != seeAllow || pGrpPerm.ControlAllowed != controlAllow || pGrpPerm.ProtectionType != protection)
                                    {
                                        newGrpPerm = GroupPermissionGenerator.Instance.GenerateGroupPermission(Workspace, groupPermission.WorkspaceUserGroup, protection, seeAllow, controlAllow, PermissionApplied.InheritFromSelf, PermissionApplied.InheritFromSelf, PermissionApplied.InheritFromSelf);

                                        if (newGrpPerm != null)
                                        {
                                            newGrpPermissions.Add(newGrpPerm);
                                            bPermissionSet = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (groupPermission.SeeAllowed == PermissionApplied.Full)
                    {
                        if (!Workspace.WorkspaceSettings.FolderPermissioningEnabled ||
                            (Workspace.WorkspaceSettings.FolderPermissioningEnabled &&
                            (groupPermission.OverridePermission == PermissionApplied.Full ||
                            groupPermission.OverridePermission == PermissionApplied.ALLOW_GA)))
                        {
                            bool bParentPermFound = false, bInherited = false;

                            GroupPermission oldGrpPerm = oldGrpPermissions.Find(delegate(GroupPermission gp)
                            {
                                return gp.WorkspaceUserGroup.Id.Index == groupPermission.WorkspaceUserGroup.Id.Index && gp.WorkspaceUserGroup.Id.WorkspaceId == groupPermission.WorkspaceUserGroup.Id.WorkspaceId;
                            });
                            if (oldGrpPerm != null)
                            {
                                ProtectionType protection = groupPermission.ProtectionType;
                                if (groupPermission.ProtectionType == ProtectionType.BASE_ON_GA)
                                {
                                    protection = oldGrpPerm.ProtectionType;
                                }

                                PermissionApplied controlAllow = groupPermission.ControlAllowed;
                                if (groupPermission.ControlAllowed == PermissionApplied.ALLOW_GA)
                                {
                                    controlAllow = oldGrpPerm.ControlAllowed;
                                }

                                newGrpPerm = GroupPermissionGenerator.Instance.GenerateGroupPermission(Workspace, groupPermission.WorkspaceUserGroup, protection, groupPermission.SeeAllowed, controlAllow, PermissionApplied.InheritFromSelf, PermissionApplied.InheritFromSelf, PermissionApplied.InheritFromSelf);

                                if (newGrpPerm != null)
                                {
                                    newGrpPermissions.Add(newGrpPerm);
                                    bPermissionSet = true;
                                }

                                // bParentPermFound is set here, when the old document entry
                                // matched. Together with bInherited it prevents the fallback
                                // below.
                                bParentPermFound = true;
                            }

                            if (!bPermissionSet)
                            {
                                GroupPermission pGrpPerm = parentPermissions.Find(delegate(GroupPermission gp)
                                {
                                    return gp.WorkspaceUserGroup.Id.Index == groupPermission.WorkspaceUserGroup.Id.Index && gp.WorkspaceUserGroup.Id.WorkspaceId == groupPermission.WorkspaceUserGroup.Id.WorkspaceId;
                                });
                                if (pGrpPerm != null)
                                {
                                    ProtectionType protection = groupPermission.ProtectionType;
                                    if (groupPermission.ProtectionType == ProtectionType.BASE_ON_GA)
                                    {
                                        protection = pGrpPerm.ProtectionType;
                                    }

                                    PermissionApplied controlAllow = groupPermission.ControlAllowed;
                                    if (groupPermission.ControlAllowed == PermissionApplied.ALLOW_GA)
                                    {
                                        controlAllow = pGrpPerm.ControlAllowed;
                                    }

                                    if (pGrpPerm.SeeAllowed != groupPermission.SeeAllowed || pGrpPerm.ControlAllowed != controlAllow || pGrpPerm.ProtectionType != protection)
                                    {
                                        newGrpPerm = GroupPermissionGenerator.Instance.GenerateGroupPermission(Workspace, groupPermission.WorkspaceUserGroup, protection, groupPermission.SeeAllowed, controlAllow, PermissionApplied.InheritFromSelf, PermissionApplied.InheritFromSelf, PermissionApplied.InheritFromSelf);

                                        if (newGrpPerm != null)
                                        {
                                            newGrpPermissions.Add(newGrpPerm);
                                            bPermissionSet = true;
                                        }
                                    }

                                    // Marks that a parent entry was found, even when no new entry
                                    // was stored because the request matched the parent.
                                    bInherited = true;
                                }
                            }

                            // The fallback applies when there is neither an old entry nor a parent
                            // entry. BASE_ON_GA becomes InheritedPermissions and ALLOW_GA becomes
                            // InheritFromSelf, so see Full is still stored as an explicit entry.
                            if (!bParentPermFound && !bInherited && !bPermissionSet)
                            {
                                ProtectionType protection = groupPermission.ProtectionType;
                                if (groupPermission.ProtectionType == ProtectionType.BASE_ON_GA)
                                {
                                    protection = ProtectionType.InheritedPermissions;
                                }

                                PermissionApplied controlAllow = groupPermission.ControlAllowed;
                                if (groupPermission.ControlAllowed == PermissionApplied.ALLOW_GA)
                                {
                                    controlAllow = PermissionApplied.InheritFromSelf;
                                }

                                newGrpPerm = GroupPermissionGenerator.Instance.GenerateGroupPermission(Workspace, groupPermission.WorkspaceUserGroup, protection, groupPermission.SeeAllowed, controlAllow, PermissionApplied.InheritFromSelf, PermissionApplied.InheritFromSelf, PermissionApplied.InheritFromSelf);

                                if (newGrpPerm != null)
                                {
                                    newGrpPermissions.Add(newGrpPerm);
                                }
                            }
                        }
                    }
                    else if (groupPermission.SeeAllowed == PermissionApplied.InheritFromSelf)
                    {
                        if (!Workspace.WorkspaceSettings.FolderPermissioningEnabled ||
                            (Workspace.WorkspaceSettings.FolderPermissioningEnabled &&
                            (groupPermission.OverridePermission == PermissionApplied.Full ||
                             groupPermission.OverridePermission == PermissionApplied.ALLOW_GA)))
                        {
                            GroupPermission pGroupPermission = parentPermissions.Find(delegate(GroupPermission gp)
                            {
                                return gp.WorkspaceUserGroup.Id.Index == groupPermission.WorkspaceUserGroup.Id.Index && gp.WorkspaceUserGroup.Id.WorkspaceId == groupPermission.WorkspaceUserGroup.Id.WorkspaceId;
                            });

                            if (pGroupPermission != null)
                            {
                                if (pGroupPermission.ProtectionType != ProtectionType.InheritedPermissions ||
                                    pGroupPermission.SeeAllowed != PermissionApplied.InheritFromSelf ||
                                    pGroupPermission.ControlAllowed != PermissionApplied.InheritFromSelf)
                                {
                                    newGrpPerm = GroupPermissionGenerator.Instance.GenerateGroupPermission(Workspace, groupPermission.WorkspaceUserGroup, ProtectionType.InheritedPermissions, groupPermission.SeeAllowed, PermissionApplied.InheritFromSelf, PermissionApplied.InheritFromSelf, PermissionApplied.InheritFromSelf, PermissionApplied.InheritFromSelf);

                                    if (newGrpPerm != null)
                                    {
                                        newGrpPermissions.Add(newGrpPerm);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Applied before the status check, so clearing every entry still reaches the stored
            // list.
            this.SetContentGroupPermissions(newGrpPermissions.ToArray());

            // Flags PermissionChanged when entries remain, or when an empty result removes
            // permissions that existed originally. An empty result with no original permissions
            // sets no flag.
            if (newGrpPermissions != null && newGrpPermissions.Count > 0)
            {
                this.setStatus(ChangeStatus.PermissionChanged);
                this.MarkDirty();
            }
            else if (newGrpPermissions == null || newGrpPermissions.Count == 0)
            {
                if (this.OriginalPermissionList != null && this.OriginalPermissionList.Count > 0)
                {
                    this.setStatus(ChangeStatus.PermissionChanged);
                    this.MarkDirty();
                }
            }
        }

        /// <summary>
        /// Gets the permission applied of the workspace group.
        /// </summary>
        /// <param name="workspaceGroup">The workspace user group.</param>
        /// <returns>The group permission description of the workspace group.</returns>
        public override GroupPermissionSet GetPermissionApplied(IWorkspaceUserGroup workspaceGroup)
        {
            // Describes which permission options apply to one group. It starts from a new
            // GroupPermissionSet, switches off options that do not apply, and then raises them to
            // Full from the group's staged permission. A null group returns the default set, and
            // an exception is logged and returns what was filled so far.
            var perm = new GroupPermissionSet();

            try
            {
                if (workspaceGroup != null)
                {
                    perm.CreateAllowedPermission = PermissionApplied.None;
                    
                    // For documents with certain mime types, protection is not allowed
                    if (!CommonUtilities.IsValidProtectionDocument(MimeType, Workspace.IsIRMEnabled))
                    {
                        perm.ProtectPermission = PermissionApplied.None;
                        perm.PrintProtectPermission = PermissionApplied.None;                        
                    }


                    // Control permission is not offered for administrator and owner groups
                    if (workspaceGroup.GroupDetails.GroupType == WorkspaceUserGroupType.ADMINISTRATOR || workspaceGroup.GroupDetails.GroupType == WorkspaceUserGroupType.OWNER)
                    {
                        perm.ControlPermission = PermissionApplied.None;                        
                    }

                    // Reads the staged permission, so the result reflects pending edits rather
                    // than only saved state.
                    IGroupPermission grpPermission = GetGroupPermissionForGroup(workspaceGroup);

                    if (grpPermission != null)
                    {
                        // A Full control permission also reports see as Full.
                        if ((grpPermission.Permission.IsSeeAllowed == PermissionApplied.Full) ||
                            (grpPermission.Permission.IsControlAllowed == PermissionApplied.Full))
                        {
                            perm.SeePermission = PermissionApplied.Full;
                        }

                        if (grpPermission.Permission.IsControlAllowed == PermissionApplied.Full)
                        {
                            perm.ControlPermission = PermissionApplied.Full;
                        }

                        // Protection options are raised only while both still remain available
                        // after the MIME type check above.
                        if (perm.PrintProtectPermission != PermissionApplied.None && perm.ProtectPermission != PermissionApplied.None)
                        {
                            // Prevent_Print sets both protection options to Full, while Protect
                            // sets only ProtectPermission.
                            if (grpPermission.Permission.ProtectionType == ProtectionType.Protect ||
                                grpPermission.Permission.ProtectionType == ProtectionType.Prevent_Print)
                            {
                                perm.ProtectPermission = PermissionApplied.Full;
                            }
                            if (grpPermission.Permission.ProtectionType == ProtectionType.Prevent_Print)
                            {
                                perm.PrintProtectPermission = PermissionApplied.Full;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }

            return perm;
        }

        /// <summary>
        /// Reading returns an array built from the customFields list. Writing always throws
        /// NotSupportedException; SetCustomFields is the way to replace the values.
        /// </summary>
        public override ICustomFieldValue[] CustomFields
        {
            get
            {
                return getCustomFields();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Keeps the caller's list instance and rebuilds the string dictionary from it, so the two
        /// stay in step.
        /// </summary>
        public void SetCustomFields(List<CustomFieldValue> updatedCustomFields)
        {
            customFields = updatedCustomFields;
            PopulateCustomFieldDictionary();
        }

        /// <summary>
        /// Replaces a null list with an empty one, so the getter returns an empty array rather than
        /// null.
        /// </summary>
        private ICustomFieldValue[] getCustomFields()
        {
            if (customFields == null)
            {
                customFields = new List<CustomFieldValue>();
            }

            if (customFields != null)
            {
                return customFields.ToArray();
            }

            return null;
        }

        /// <summary>
        /// Builds the FieldId to value map. Date values are converted with
        /// ConvertDateTimeToJavaMiliSecond, an empty date stays empty, and a date that does not
        /// parse is left out. Dictionary.Add throws on a repeated FieldId.
        /// </summary>
        public Dictionary<string, string> getUpdatedCustomFields()
        {
            Dictionary<string, string> customFieldsValues = new Dictionary<string, string>();

            if (customFields != null)
            {
                foreach (CustomFieldValue customFieldVal in CustomFields)
                {
                    if (customFieldVal.CustomField.DataType == DataTypes.DATE)
                    {
                        if (string.IsNullOrEmpty(customFieldVal.FieldValue))
                            customFieldsValues.Add(customFieldVal.CustomField.FieldId, customFieldVal.FieldValue);
                        else
                        {
                            DateTime tempDateFieldValue;
                            if (DateTime.TryParse(customFieldVal.FieldValue, out tempDateFieldValue))
                            {
                                string javaFormattedDateFieldValue = Convert.ToString(CommonUtilities.ConvertDateTimeToJavaMiliSecond(tempDateFieldValue));
                                customFieldsValues.Add(customFieldVal.CustomField.FieldId, javaFormattedDateFieldValue);
                            }
                        }
                    }
                    else
                    {
                        // A list value equal to the localized CF_SelectOptionItem text, ignoring
                        // case, is cleared to "" on the field value object itself before it is
                        // added.
                        if (customFieldVal.CustomField.DataType == DataTypes.LIST && !string.IsNullOrEmpty(customFieldVal.FieldValue) && customFieldVal.FieldValue.ToUpper() == ILResources.GetString("CF_SelectOptionItem").ToUpper())
                        {
                            customFieldVal.FieldValue = "";
                        }
                        customFieldsValues.Add(customFieldVal.CustomField.FieldId, customFieldVal.FieldValue);
                    }
                }
            }

            return customFieldsValues;
        }

        public override WSBResponse SaveCustomFieldsChanges()
        {
            // The workspace applies the values with this document as the only item.
            // UpdatedCustomField is flagged only on success, and Compare reports it as a change.
            var response = Workspace.ApplyContentCustomFieldValues(new IBusinessObject[] { this });
            if (response.MainResponse == Response.Success)
            {
                setStatus(ChangeStatus.UpdatedCustomField);
                MarkDirty();
            }
            return response;
        }

        /// <summary>
        /// Reverts each value first, then marks the document dirty, then lets the base class finish
        /// and supply the response.
        /// </summary>
        public override WSBResponse CancelCustomFieldsChanges()
        {
            //this will revert field value to the previous saved values
            RevertCustomFieldsChanges();
            MarkDirty();
            return base.CancelCustomFieldsChanges();
        }

        /// <summary>
        /// This method will confirm all custom fields field value with out checking against customfield field value
        /// </summary>
        /// <returns></returns>
        public WSBResponse ConfirmCustomFieldsChanges()
        {
            // Confirms each value in turn and stops at the first Failure, returning that response.
            // With no values the result is Success.
            WSBResponse retVal = new WSBResponse();
            retVal.MainResponse = Response.Success;
            if (CustomFields != null)
            {
                foreach (ICustomFieldValue customFieldVal in CustomFields)
                {
                    retVal = ((CustomFieldValue)customFieldVal).ConfirmFieldValue();
                    if (retVal.MainResponse == Response.Failure)
                        break;
                }
            }

            return retVal;
        }

        #endregion

        /// <summary>
        /// Calls RevertFieldValue on every value in the list. A null list is skipped.
        /// </summary>
        public void RevertCustomFieldsChanges()
        {
            if (customFields != null)
            {
                foreach (CustomFieldValue customFieldVal in customFields)
                {
                    customFieldVal.RevertFieldValue();
                }
            }
        }

        #region ISerializable Members
        /// <summary>
        /// Writes the base document state and then these keys. Each key must match the name read by
        /// the deserialization constructor below, otherwise that value comes back empty or default
        /// on restore.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                base.SetDocumentSerializationInfo(info, context);
                info.AddValue("ILtitle", ILtitle);
                info.AddValue("Version", this.Version);
                info.AddValue("LastModifiedDate", LastModifiedDate);
                info.AddValue("EffectiveDateHasChanged", EffectiveDateHasChanged);
                info.AddValue("CustomFieldsList", CustomFieldsList);
                info.AddValue("EffectiveDate", this.effectiveDate);
                // The CustomFields key holds the value objects, while CustomFieldsList holds the
                // string map. Both are stored separately.
                info.AddValue("CustomFields", this.customFields);

                info.AddValue("OwnershipType", ownershipType);
                info.AddValue("OwningGroup", this.owningGroup);
                info.AddValue("OwningUser", this.owningUser);
                info.AddValue("SubmittedOn", SubmittedOn);
                info.AddValue("SubmittedBy", SubmittedBy);
                info.AddValue("IsPrivate", this.IsPrivate);
                info.AddValue("VersionNumber", this.VersionNumber);
                info.AddValue("OriginalPermissionList", this.OriginalPermissionList);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                // Any failure while writing is logged and rethrown as
                // SaveRetrievePersistedDataException.
                throw new SaveRetrievePersistedDataException("Error saving MnADocument", ex);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Parameterless constructor. No workspace is passed to the base class.
        /// </summary>
        public MnADocument()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MnADocument"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        public MnADocument(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Restores the fields written by GetObjectData after the base constructor has restored
            // the shared document state. Any failure is logged and rethrown as
            // SaveRetrievePersistedDataException.
            try
            {
                string documentTitle = PersistenceUtility.GetStringPropertyValue(info, "ILtitle");
                // The restored Name takes priority over the stored title. For example, a stored
                // title "Old" with the name "New" gives "New". The title is used only when Name is
                // empty.
                if (string.IsNullOrEmpty(documentTitle) || (!string.IsNullOrEmpty(Name)))
                {
                    documentTitle = Name;
                }
                // Assigning through the property also writes Name, so Name and the title agree
                // after the restore.
                this.ILtitle = documentTitle;
                Version = PersistenceUtility.GetStringPropertyValue(info, "Version");

                DateTime? lastModifyDate = PersistenceUtility.GetDatePropertyValue(info, "LastModifiedDate");
                // A missing last-modified date falls back to LastUpdatedDate. The setter then
                // writes that same value back to LastUpdatedDate.
                if (!lastModifyDate.HasValue)
                {
                    lastModifyDate = this.LastUpdatedDate;
                }
                LastModifiedDate = lastModifyDate;
                // false is passed as the default for a missing flag.
                EffectiveDateHasChanged = PersistenceUtility.SetSerializedBoolValue(info, "EffectiveDateHasChanged", false);
                IsPrivate = PersistenceUtility.SetSerializedBoolValue(info, "IsPrivate", false);
                CustomFieldsList = (Dictionary<string, string>)PersistenceUtility.GetObjectPropertyValue(info, "CustomFieldsList", typeof(Dictionary<string, string>));
                effectiveDate = PersistenceUtility.GetDatePropertyValue(info, "EffectiveDate");
                VersionNumber = PersistenceUtility.GetStringPropertyValue(info, "VersionNumber");
                customFields = (List<CustomFieldValue>)PersistenceUtility.GetObjectPropertyValue(info, "CustomFields", typeof(List<CustomFieldValue>));

                // A missing ownership type defaults to None, which makes SetOwningGroup and
                // SetOwningUser return Failure until SetOwnershipType is called.
                ownershipType = (DocumentOwnershipType)PersistenceUtility.GetEnumPropertyValue(info, "OwnershipType", typeof(DocumentOwnershipType), DocumentOwnershipType.None);
                owningGroup = (IWorkspaceUserGroup)PersistenceUtility.GetObjectPropertyValue(info, "OwningGroup", typeof(IWorkspaceUserGroup));
                owningUser = (IWorkspaceUser)PersistenceUtility.GetObjectPropertyValue(info, "OwningUser", typeof(IWorkspaceUser));
                SubmittedOn = PersistenceUtility.GetStringPropertyValue(info, "SubmittedOn");
                SubmittedBy = PersistenceUtility.GetStringPropertyValue(info, "SubmittedBy");
                OriginalPermissionList = (List<GroupPermission>)PersistenceUtility.GetObjectPropertyValue(info, "OriginalPermissionList", typeof(List<GroupPermission>));
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving MnADocument", ex);
            }

        }

        #endregion

        public override AbstractDocument Copy(AbstractWorkspace cloneExchange, bool docPermissions)
        {
            // Creates a new document for another workspace. Content, name, index, dates, note and
            // privacy are copied, but Id and parent are not; the source CurrentID is kept as
            // SourceCurrentID. The copy is then brought online and registered under the target
            // workspace id.
            MnADocument clonedObject = new MnADocument((ArcWorkspace)cloneExchange);

            clonedObject.iLtitle = this.iLtitle;
            clonedObject.Extension = this.Extension;
            clonedObject.setSize(this.Size);
            clonedObject.setDisplayType(this.DisplayType);
            clonedObject.setDisplayName(getDisplayName());
            clonedObject.SourceCurrentID = this.CurrentID;
            clonedObject.ILorderNumber = this.ILorderNumber;
            clonedObject.ILtitle = this.ILtitle;
            clonedObject.Indexer.Index = Indexer.Index;
            clonedObject.LastModifiedDate = this.LastModifiedDate;
            clonedObject.setLastUpdatedDate(LastUpdatedDate);
            clonedObject.setMimeType(MimeType);
            clonedObject.Name = this.Name;
            clonedObject.PDFProtection = this.PDFProtection;
            clonedObject.Indexer.IsIndexed = this.Indexer.IsIndexed;
            clonedObject.Indexer.OriginalIndex = this.Indexer.OriginalIndex;
            clonedObject.OriginalName = this.OriginalName;
            clonedObject.Note = this.Note;
            clonedObject.NoteRequired = this.NoteRequired;
            clonedObject.effectiveDate = this.effectiveDate;
            // A copied effective date is flagged as changed, so it is sent with the new document.
            if (clonedObject.effectiveDate != null)
                clonedObject.effectiveDateHasChanged = true;
            clonedObject.IsPrivate = this.IsPrivate;
            // CONFLICT makes Compare report the copy as new. Updated is set as well.
            clonedObject.setStatus(ChangeStatus.CONFLICT);
            clonedObject.setStatus(ChangeStatus.Updated);
            clonedObject.online();
            clonedObject.register(cloneExchange.Id.WorkspaceId);

            // Permissions are copied only when requested, through the base CopyContentPermissions.
            if (docPermissions)
            {
                this.CopyContentPermissions(clonedObject);
            }

            return clonedObject;
        }

        /// <summary>
        /// Sets the seleted for cloning.
        /// </summary>
        /// <param name="selected"></param>
        public override WSBResponse SetSelectedForCloning(bool selected)
        {
            // Selecting a document also selects its folders upward, and the folder's response
            // replaces the base response. Deselecting does not propagate.
            WSBResponse response = base.SetSelectedForCloning(selected);

            if(selected && this.Parent != null) 
            {
                response = (this.Parent as AbstractFolder).SetSelectedForCloningUp(selected);
            }

            return response;
        }

        /// <summary>
        /// To get the Document Ownership
        /// </summary>
        /// <returns></returns>
        public override DocumentOwnership GetDocumentOwnership()
        {

            // Returns a new snapshot object; changing it does not change this document.
            DocumentOwnership docOwnership = new DocumentOwnership();
            docOwnership.OwnershipType = this.ownershipType;
            docOwnership.OwningGroup = this.owningGroup;
            docOwnership.OwningUser = this.owningUser;
            return docOwnership;
        }

        /// <summary>
        /// method used to set the Document ownership
        /// </summary>
        /// <param name="ownershipType"></param>
        /// <returns></returns>
        public override WSBResponse SetOwnershipType(Common.DocumentOwnershipType ownershipType)
        {
            // Always succeeds. Changing the type clears both owners, so the owner must be set
            // again afterwards through SetOwningGroup or SetOwningUser.
            WSBResponse resp = new WSBResponse();
            resp.MainResponse = Response.Failure;
            this.ownershipType = ownershipType;
            this.owningGroup = null;
            this.owningUser = null;
            this.setStatus(ChangeStatus.DocumentOwnershipChanged);
            this.MarkDirty();
            resp.MainResponse = Response.Success;
            return resp;
        }


        /// <summary>
        /// Checks if the group provided is correct and sets it 
        /// Only valid for group and both ownership types.
        /// </summary>
        /// <param name="owningGroup"></param>
        /// <returns></returns>
        public override WSBResponse SetOwningGroup(IWorkspaceUserGroup owningGroup)
        {
            // Returns Failure with no error code while the type is None. The group must be
            // non-null and of type WORKSPACE. Group ownership stores the group and clears the
            // user; Person ownership stores the group only when the current user is a member of
            // it.
            WSBResponse resp = new WSBResponse();
            resp.MainResponse = Response.Failure;

            if (this.ownershipType != DocumentOwnershipType.None)
            {
                if ((owningGroup == null) || (owningGroup.GroupDetails.GroupType != WorkspaceUserGroupType.WORKSPACE))
                {
                    resp.ErrorCode = "DO_No_Group_Error";

                    return resp;
                }

                if (this.ownershipType == DocumentOwnershipType.Group)
                {
                    this.owningGroup = owningGroup;
                    this.owningUser = null;
                }
                else if (this.ownershipType == DocumentOwnershipType.Person)
                {
                    // Without a current user, or when the user belongs to no groups, nothing is
                    // stored, yet the status is flagged and Success is returned.
                    if (this.owningUser != null)
                    {
                        //Check if that group is a correct group to be set

                        IWorkspaceUserGroup[] userMemberOfGroupColl = this.owningUser.MembersOf;

                        if (userMemberOfGroupColl != null && userMemberOfGroupColl.Length > 0)
                        {
                            // The lambda compares against the owningGroup parameter, which hides
                            // the field of the same name.
                            IWorkspaceUserGroup group = Array.Find(userMemberOfGroupColl, (IWorkspaceUserGroup wsGrp) => wsGrp.Id == owningGroup.Id);

                            if (group == null)
                            {
                                resp.ErrorCode = "DO_No_Group_Error";

                                return resp;
                            }

                            this.owningGroup = owningGroup;
                        }
                    }
                }

                // For any type other than Group or Person, no field changes here, but the status
                // is still flagged and Success returned.
                this.setStatus(ChangeStatus.DocumentOwnershipChanged);
                this.MarkDirty();
                resp.MainResponse = Response.Success;
            }

            return resp;
        }


        /// <summary>
        /// Checks if the user provided is correct and sets it 
        /// Only valid for user and both ownership types.
        /// </summary>
        /// <param name="owningUser"></param>
        /// <returns></returns>
        public override WSBResponse SetOwningUser(IWorkspaceUser owningUser)
        {
            // Mirrors SetOwningGroup. A user is required whenever the type is not None; Person
            // ownership stores the user and clears the group, and Group ownership checks the user
            // against the stored group.
            WSBResponse resp = new WSBResponse();
            resp.MainResponse = Response.Failure;

            if (this.ownershipType != DocumentOwnershipType.None)
            {
                if (owningUser == null)
                {
                    resp.ErrorCode = "DO_No_User_Error";

                    return resp;
                }

                if (this.ownershipType == DocumentOwnershipType.Person)
                {
                    this.owningUser = owningUser;
                    this.owningGroup = null;
                }
                else if (this.ownershipType == DocumentOwnershipType.Group)
                {
                    if (this.owningGroup != null)
                    {
                        //Check if that user is a correct user to be set

                        IWorkspaceUserGroup[] userMemberOfGroupColl = owningUser.MembersOf;

                        if (userMemberOfGroupColl != null && userMemberOfGroupColl.Length > 0)
                        {
                            // Here owningGroup is the field, because the parameter is owningUser.
                            // The user must belong to the current owning group, and that group
                            // must be of type WORKSPACE.
                            IWorkspaceUserGroup group = Array.Find(userMemberOfGroupColl, (IWorkspaceUserGroup wsGrp) => wsGrp.Id == owningGroup.Id);

                            if (group == null || group.GroupDetails.GroupType != WorkspaceUserGroupType.WORKSPACE)
                            {
                                resp.ErrorCode = "DO_No_Group_Error";

                                return resp;
                            }

                            this.owningUser = owningUser;
                        }
                    }
                }

                this.setStatus(ChangeStatus.DocumentOwnershipChanged);
                this.MarkDirty();
                resp.MainResponse = Response.Success;
            }

            return resp;
        }

        public override List<DocumentAccessReportRawEntry> GetDocumentAccessReport()
        {
            // Fetched once through the workspace communicator and cached. A null reply leaves an
            // empty list in the cache, and without a workspace the method returns null.
            if (documentAccessReportRawDatas == null && this.Workspace != null)
            {
                documentAccessReportRawDatas = new List<DocumentAccessReportRawEntry>();

                List<DocumentAccessReportRawEntry> docAccessData = this.Workspace.getCommunicator().GetDocumentAccessReport(this);

                if (docAccessData != null)
                {
                    documentAccessReportRawDatas.AddRange(docAccessData);
                }
            }

            return documentAccessReportRawDatas;
        }

        /// <summary>
        /// This function sets the group permissions for given content
        /// </summary>
        /// <param name="groupPermissions">Group permissions to be set on the document</param>
        /// <param name="replace">content Permissions should be replaced or not</param>
        /// <returns></returns>
        public override WSBResponse SetContentGroupPermissions(GroupPermissionObject[] groupPermissions, bool replace)
        {
            // Applies explicit permission choices for groups. It either replaces all entries,
            // starting every parent group at fully inherited, or keeps the existing entries and
            // overrides only the groups given. Exceptions are logged and leave the response at
            // Failure.
            WSBResponse resp = new WSBResponse();
            resp.MainResponse = Response.Failure;
            try
            {
                List<GroupPermission> newGrpPermissions = new List<GroupPermission>();

                List<GroupPermission> parentPermissions = new List<GroupPermission>();
                parentPermissions = (Parent as MnAFolder).MergeContentGroupPermissions(parentPermissions);

                if (base.GroupPermissionList == null)
                {
                    base.GroupPermissionList = new List<GroupPermission>();
                }

                if (replace)
                {
                    // Replace mode starts from nothing: each group known to the parent gets a
                    // fully inherited entry.
                    base.GroupPermissionList.Clear();

                    // Inherit all the parent permissions by default.
                    if (parentPermissions != null && parentPermissions.Count > 0)
                    {
                        foreach (GroupPermission parentPerm in parentPermissions)
                        {
                            GroupPermission tempGrpPerm = GroupPermissionGenerator.Instance.GenerateGroupPermission(Workspace, parentPerm.WorkspaceUserGroup, ProtectionType.InheritedPermissions, PermissionApplied.InheritFromSelf, PermissionApplied.InheritFromSelf, PermissionApplied.InheritFromSelf, PermissionApplied.InheritFromSelf, PermissionApplied.InheritFromSelf);
                            newGrpPermissions.Add(tempGrpPerm);
                        }
                    }
                }
                else if (base.GroupPermissionList.Count > 0)
                {
                    // For selective replace, add existing contentGroupPermissions to group permission list
                    foreach (var existingContentPerm in base.GroupPermissionList)
                    {
                        // Selective mode keeps the current entry objects, so groups that are not
                        // listed keep their settings.
                        newGrpPermissions.Add(existingContentPerm);
                    }
                }

                if (groupPermissions != null && groupPermissions.Length > 0)
                {
                    // Set the permissions for the selected roles groups if found
                    foreach (GroupPermissionObject tempGrpPermObj in groupPermissions)
                    {
                        // An existing entry for the same group is removed first, so each group
                        // keeps one entry. For example, with entries for groups A and B and an
                        // input for B, A is kept and B is replaced.
                        GroupPermission tempPerm = newGrpPermissions.Find(gp => gp.WorkspaceUserGroup.Id.Index == tempGrpPermObj.WorkspaceGroup.Id.Index && gp.WorkspaceUserGroup.Id.WorkspaceId == tempGrpPermObj.WorkspaceGroup.Id.WorkspaceId);

                        if (tempPerm != null)
                        {
                            newGrpPermissions.Remove(tempPerm);
                        }

                        // The boolean choices become Full when true and InheritFromSelf when
                        // false. Protection is used as given.
                        GroupPermission newGrpPerm = GroupPermissionGenerator.Instance.GenerateGroupPermission(Workspace, tempGrpPermObj.WorkspaceGroup, tempGrpPermObj.Protection, tempGrpPermObj.SeeAllowed ? PermissionApplied.Full : PermissionApplied.InheritFromSelf, tempGrpPermObj.ControlAllowed ? PermissionApplied.Full : PermissionApplied.InheritFromSelf, PermissionApplied.InheritFromSelf, PermissionApplied.InheritFromSelf, PermissionApplied.InheritFromSelf);

                        if (newGrpPerm != null)
                        {
                            newGrpPermissions.Add(newGrpPerm);
                        }
                    }
                }

                // The resulting entries are applied, PermissionChanged is flagged and the document
                // is marked dirty, even when nothing differs from before.
                this.SetContentGroupPermissions(newGrpPermissions.ToArray());
                this.setStatus(ChangeStatus.PermissionChanged);
                this.MarkDirty();
                resp.MainResponse = Response.Success;

            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }

            return resp;
        }

        public void PopulateCustomFieldDictionary()
        {
            // Rebuilds the map from the customFields list. It creates the map when it is null, and
            // Dictionary.Add throws if two values share a FieldId.
            if (customFieldsList == null)
            {
                customFieldsList = new Dictionary<string, string>();
            }

            customFieldsList.Clear();

            if (customFields != null && customFields.Count > 0)
            {
                foreach (CustomFieldValue value in customFields)
                {
                    customFieldsList.Add(value.CustomField.FieldId, value.FieldValue);
                }
            }
        }

        /// <summary>
        /// this will set or update particular field, based on the passed fieldId
        /// this function will only used in the case of EDM fail/discard
        /// </summary>
        /// <param name="fieldId"></param>
        /// <param name="value"></param>
        public void PopulateCustomFieldDictionary(string fieldId, string value)
        {
            // Inserts or overwrites one key. Unlike the rebuild overload, it does nothing when the
            // map is null.
            if (customFieldsList != null)
            {
                if (!customFieldsList.ContainsKey(fieldId))
                {
                    customFieldsList.Add(fieldId, value);
                }
                else
                {
                    customFieldsList[fieldId] = value;
                }
            }
        }

        public override void CopyCustomFieldsValue(CustomFieldValue[] sourceCustomFieldsValue)
        {
            // Copies source values onto this workspace's matching fields. Each source field is
            // mapped through FindCustomFieldBySourceFieldId; an existing value for the target
            // field is updated, otherwise a new value is created and registered here. Both paths
            // confirm the value, and nothing is copied unless the workspace has active published
            // document fields.
            if (sourceCustomFieldsValue != null && sourceCustomFieldsValue.Length > 0)
            {
                ICustomField[] toCustomFields = Workspace.GetActivePublishedCustomFields(CustomFieldType.Document);
                if (toCustomFields != null && toCustomFields.Length > 0)
                {
                    foreach (CustomFieldValue cf in sourceCustomFieldsValue)
                    {
                        ICustomField matchingCustomField = Workspace.FindCustomFieldBySourceFieldId((cf.CustomField as CustomField).FieldId);
                        if (matchingCustomField != null)
                        {
                            if (customFields == null)
                            {
                                customFields = new List<CustomFieldValue>();
                            }
                            // Looks up an existing value by the target FieldId, so repeated copies
                            // update one value instead of adding another.
                            CustomFieldValue toCustomFieldValue = customFields.Find(delegate(CustomFieldValue cfv)
                            {
                                return cfv.CustomField.FieldId.Equals(matchingCustomField.FieldId);
                            });

                            if (toCustomFieldValue == null)
                            {
                                CustomFieldValue cfv = new CustomFieldValue(Workspace);
                                cfv.online();
                                cfv.register(Workspace.Id.WorkspaceId);
                                cfv.CustomField = matchingCustomField;
                                cfv.AppliedTo = this;
                                cfv.UpdateFieldValue(cf.FieldValue);
                                cfv.ConfirmFieldValue();

                                customFields.Add(cfv);
                            }
                            else
                            {
                                toCustomFieldValue.UpdateFieldValue(cf.FieldValue);
                                toCustomFieldValue.ConfirmFieldValue();
                            }
                        }
                    }
                }
            }


        }

        /// <summary>
        /// Method to check if content is not supported for protection.
        /// </summary>
        /// <returns></returns>
        public override bool IsProtectionNotSupported()
        {
            // True only when folder permissioning is on, the user has content permission rights,
            // the file type does not allow protection, and at least one effective group permission
            // is Protect or Prevent_Print.
            bool isNotSupported = false;

            if (Workspace.WorkspaceSettings.FolderPermissioningEnabled && 
                (Workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.Content_Permission_Rights) || Workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.Content_Control_Permission_Rights)))
            {
                if (!Common.Utilities.CommonUtilities.IsValidProtectionDocument(MimeType, Workspace.IsIRMEnabled))
                {
                    IGroupPermission[] grpPermissions = GetGroupPermissions();
                    if (grpPermissions != null && grpPermissions.Length > 0)
                    {
                        foreach (var grpPerm in grpPermissions)
                        {
                            if (grpPerm.ProtectionType == ProtectionType.Protect || grpPerm.ProtectionType == ProtectionType.Prevent_Print)
                            {
                                isNotSupported = true;
                                break;
                            }
                        }
                    }
                }
            }

            return isNotSupported;
        }

        public override WSBResponse SetContentDeclaration(bool isPrivate)
        {
            WSBResponse resp = new WSBResponse();
            resp.MainResponse = Response.Failure;

            // Refused with an error code when the workspace has public/private disabled. A
            // document without a workspace skips this check.
            if (this.Workspace != null && (!this.Workspace.WorkspaceSettings.IsPublicPrivateEnable))
            {
                resp.ErrorCode = "PVP_Exchange_Not_Public_Private";

                return resp;
            }
            
            this.IsPrivate = isPrivate;

            // Uses the same EffectiveDateTime flag as setDCMSettings, so Compare reports a privacy
            // change as an IsChanged result.
            this.setStatus(ChangeStatus.EffectiveDateTime);
            this.MarkDirty();

            resp.MainResponse = Response.Success;           

            return resp;
        }

        /// <summary>
        /// This Method verifies if the file type is suspicious
        /// </summary>
        /// <returns>If file type is suspicious returns true</returns>
        public override bool IsSuspiciousFileType()
        {
            // Compares Extension, ignoring case, with each entry of the current user's
            // InvalidMimeTypes. An empty extension, a missing list or any exception gives false.
            bool isSuspiciousFile = false;

            try
            {
                if (string.IsNullOrEmpty(this.Extension))
                {
                    return isSuspiciousFile;
                }

                if (Context.currentContext.User.InvalidMimeTypes != null)
                {
                    if (!string.IsNullOrEmpty(Array.Find(Context.currentContext.User.InvalidMimeTypes, fileExt => string.Compare(fileExt, Extension, true) == 0)))
                    {
                        isSuspiciousFile = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }

            return isSuspiciousFile;
        }

        /// <summary>
        /// Removes the extension only under Renamed status and only when Name ends with Extension.
        /// For example, "Plan.pdf" with the Extension ".pdf" gives "Plan"; in every other case Name
        /// is returned unchanged.
        /// </summary>
        public override string GetDocumentNameWithoutExtension()
        {
            var name = Name;
            if (!string.IsNullOrEmpty(Extension) && hasStatus(ChangeStatus.Renamed))
            {
                if (Name.EndsWith(Extension))
                {
                    name = LongPath.GetFileNameWithoutExtension(Name);
                }
            }

            return name;
        }

        /// <summary>
        /// Writes the name as base + " (n)", adds the extension back under Renamed status, stores
        /// the suffix, and always leaves Renamed set. For example, a renamed "Plan.pdf" with 2
        /// becomes "Plan (2).pdf", and an unrenamed "Plan" becomes "Plan (2)".
        /// </summary>
        protected override void ApplySuffix(int suffixVal)
        {
            Name = GetDocumentNameWithoutExtension() + " (" + suffixVal.ToString() + ")";

            if (hasStatus(ChangeStatus.Renamed) && !string.IsNullOrEmpty(Extension))
            {
                Name += Extension;
            }

            // The stored suffix includes the leading space, so adjustNameOfContent can find it at
            // the end of the base name.
            suffix = " (" + suffixVal.ToString() + ")";

            if (!hasStatus(ChangeStatus.Renamed))
            {
                this.setStatus(ChangeStatus.Renamed);
            }
        }

        /// <summary>
        /// Copy IGroupPermissions of current content.
        /// </summary>
        /// <returns></returns>
        public override WSBResponse CopyPermissions()
        {
            // Handled by the workspace, which must be an ArcWorkspace.
            return (Workspace as ArcWorkspace).CopyContentPermissions(this);
        }

        /// <summary>
        /// Paste IGroupPermissions to current content.
        /// </summary>
        /// <returns></returns>
        public override WSBResponse PastePermissions()
        {
            // Rebuilds this document's permissions from the clipboard. It fails with an error code
            // when the clipboard is empty or holds this same document.
            WSBResponse resp = new WSBResponse();
            resp.MainResponse = Response.Failure;

            if (!ContentPermissionsClipboard.Instance.IsClipboardEmpty())
            {
                if (ContentPermissionsClipboard.Instance.ContentObject != this)
                {
                    bool bSameParent = false;

                    List<GroupPermission> newGrpPermissions = new List<GroupPermission>();

                    List<GroupPermission> parentPermissions = new List<GroupPermission>();
                    parentPermissions = (Parent as MnAFolder).MergeContentGroupPermissions(parentPermissions);

                    // Both documents count as siblings only when folder permissioning is on and
                    // they share the same parent. Siblings already share folder permissions, so
                    // only the explicit entries are pasted.
                    if (Workspace.GetWorkspaceSettings().FolderPermissioningEnabled &&
                        (ContentPermissionsClipboard.Instance.ContentObject as AbstractContent).GetContentParent() == Parent)
                    {
                        bSameParent = true;
                    }

                    if (base.GroupPermissionList == null)
                    {
                        base.GroupPermissionList = new List<GroupPermission>();
                    }

                    // The existing entries are cleared, so the paste replaces the document's
                    // permissions rather than adding to them.
                    base.GroupPermissionList.Clear();

                    // Inherit all the parent permissions if group is not found in copied permissions.
                    if (parentPermissions != null && parentPermissions.Count > 0)
                    {
                        foreach (GroupPermission parentPerm in parentPermissions)
                        {
                            // For a different parent, every group of this folder first gets a
                            // fully inherited entry, which the copied entries then override.
                            if (!bSameParent)
                            {
                                // Inherit the permission for the current content if permission is not explicitly set in clipboard.
                                GroupPermission tempGrpPerm = GroupPermissionGenerator.Instance.GenerateGroupPermission(Workspace, parentPerm.WorkspaceUserGroup, ProtectionType.InheritedPermissions, PermissionApplied.InheritFromSelf, PermissionApplied.InheritFromSelf, PermissionApplied.InheritFromSelf, PermissionApplied.InheritFromSelf, PermissionApplied.InheritFromSelf);
                                newGrpPermissions.Add(tempGrpPerm);
                            }
                        }
                    }

                    // For explicit permission paste, add existing contentGroupPermissions to group permission list
                    List<IGroupPermission> contentPermissions = new List<IGroupPermission>();

                    if (ContentPermissionsClipboard.Instance.ExplicitContentPermissions != null &&
                        ContentPermissionsClipboard.Instance.ExplicitContentPermissions.Length > 0)
                    {
                        contentPermissions.AddRange(ContentPermissionsClipboard.Instance.ExplicitContentPermissions);
                    }

                    // For a different parent, the permissions that the source inherited from its
                    // own folder are pasted too, after its explicit ones.
                    if (!bSameParent && ContentPermissionsClipboard.Instance.ParentContentPermissions != null && ContentPermissionsClipboard.Instance.ParentContentPermissions.Length > 0)
                    {
                        contentPermissions.AddRange(ContentPermissionsClipboard.Instance.ParentContentPermissions);
                    }

                    // Entries are applied in list order, and each replaces any earlier entry for
                    // the same group, so every group ends up with a single entry.
                    foreach (var copiedGrpPermission in contentPermissions)
                    {
                        GroupPermission tempGrpPerm = newGrpPermissions.Find(gp => gp.WorkspaceUserGroup.Id.Index == copiedGrpPermission.WorkspaceUserGroup.Id.Index && gp.WorkspaceUserGroup.Id.WorkspaceId == copiedGrpPermission.WorkspaceUserGroup.Id.WorkspaceId);

                        if (tempGrpPerm != null)
                        {
                            newGrpPermissions.Remove(tempGrpPerm);
                        }

                        GroupPermission newGrpPerm = GroupPermissionGenerator.Instance.GenerateGroupPermission(Workspace, copiedGrpPermission.WorkspaceUserGroup, copiedGrpPermission.ProtectionType, copiedGrpPermission.SeeAllowed, copiedGrpPermission.ControlAllowed, PermissionApplied.InheritFromSelf, PermissionApplied.InheritFromSelf, PermissionApplied.InheritFromSelf);

                        if (newGrpPerm != null)
                        {
                            newGrpPermissions.Add(newGrpPerm);
                        }
                    }


                    // Success is set before the permissions are applied. The entries are then
                    // applied, PermissionChanged is flagged and the document is marked dirty.
                    resp.MainResponse = Response.Success;
                    this.SetContentGroupPermissions(newGrpPermissions.ToArray());
                    this.setStatus(ChangeStatus.PermissionChanged);
                    this.MarkDirty();
                }
                else
                {
                    resp.ErrorCode = "Permissions_Paste_SameSourceTarget_Error";
                }
            }
            else
            {
                resp.ErrorCode = "Permissions_Paste_NoPermissions_Error";
            }

            return resp;
        }
    }
}
