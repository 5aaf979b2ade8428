/*
 * Models a document inside a workspace. It keeps the document's descriptive fields, tracks pending
 * changes as ChangeStatus bit flags in aggregateStatus, and answers requests that arrive as action
 * objects dispatched to the handlers registered in addHandlers. For five of the changing actions,
 * the forward handler records the prior values in the action's PropertyList while a transaction is
 * open, applies the change through the subclass or the workspace, and drops the recorded action on
 * failure; the matching reverse handler later reads the same keys back to undo it. Deletion,
 * synchronization and attachment upload all go through setStatus and MarkDirty. The class also
 * builds proxies, workspace paths, tab-separated metadata rows and numbered names for duplicates,
 * and persists its fields through SerializationInfo.
 */
#region
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.LongPaths;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanvivio.Common.BusinessObject.Interface;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;
#endregion

namespace Lanvivio.Platform.ObjectImpl {
    [Serializable]
    public abstract partial class AbstractDocument : AbstractContent, IDocument {
        /// <summary>
        /// Holds whatever setMimeType was given. UpdateAttachment passes the file extension with
        /// its dot, for example ".pdf", and the deserializing constructor reads it back from the
        /// "MimeType" key.
        /// </summary>
        private string mimeType;
        private string extension;
        private string groupName;
        private string groupId;
        private bool alert;

        /// <summary>
        /// Local file location of the content. UpdateAttachment and SynchronizeDocument overwrite
        /// it, and the update-content handler records its old value so the reverse handler can put
        /// it back.
        /// </summary>
        private string sysFilePath;
        /// <summary>
        /// Filled only by the SetDocumentWorkspacePath overloads. It matches workspacePath except
        /// that indexed folders carry their index in front of their name, and
        /// SetDocumentSerializationInfo writes neither value.
        /// </summary>
        private string workspacePathWithIndex;
        private string workspacePath;
        private string pdfProtection;
        private bool noteRequired;
        private string note;
        private bool hasNote;
        private string pageCount;
        private string createdOn;
        private string createdById;
        private string createdBy;
        private string lastModifiedOn;
        private string lastModifiedBy;
        /// <summary>
        /// Created on first use by SetCustomFields and read by GenerateMetadata, which pairs each
        /// entry with a published field definition by FieldId. It is separate from the
        /// CustomFieldsList dictionary, which keeps plain id-to-text pairs.
        /// </summary>
        public List<CustomFieldValue> customFields;
        /// <summary>
        /// Bit set of ChangeStatus flags. setStatus, removeStatus and hasStatus combine and test it
        /// with bitwise operators, and getDisplayStatus reduces it to the single flag shown to
        /// users.
        /// </summary>
        private ChangeStatus aggregateStatus;
        private string versionNumber;
        string submittedBy;
        string submittedOn;

        public abstract void adjustNameForMaxLimit();

        /// <summary>
        /// Callers in this class cast the parent to AbstractFolder to reach its child list or to
        /// mark it dirty.
        /// </summary>
        public abstract IFolder Parent { get; }
        public abstract bool IsIRMProtectedDocument();
        public abstract Dictionary<string, string> CustomFieldsList { get; set; }
        public abstract void SetNote(string note, bool noteRequired);
        public abstract void setParentStatus(ChangeStatus status);
        public abstract DocumentOwnership GetDocumentOwnership();
        public abstract WSBResponse SetOwnershipType(DocumentOwnershipType ownershipType);
        public abstract WSBResponse SetOwningGroup(IWorkspaceUserGroup owningGroup);
        public abstract WSBResponse SetOwningUser(IWorkspaceUser owningUser);
        public abstract DocumentOwnershipType OwnershipType { get; set; }
        public abstract IWorkspaceUserGroup OwningGroup { get; set; }
        public abstract IWorkspaceUser OwningUser { get; set; }
        public abstract bool IsProtectionNotSupported();

        public AbstractDocument(AbstractWorkspace workspace)
            : base(workspace){}

        /// <summary>
        /// Reverse handlers are keyed by action type and run when a recorded transactional action
        /// is undone. Each one here pairs with the forward handler of the same action type in
        /// addHandlers, which filled the PropertyList it reads. Calling the base first keeps the
        /// inherited content-level handlers registered.
        /// </summary>
        protected override void AddReverseHandlers()
        {
            base.AddReverseHandlers();
            AddReverseHandler(typeof(DocumentActionSetOwnershipType), reverseHandleSetOwnershipType);
            AddReverseHandler(typeof(DocumentActionSetOwningGroup), reverseHandleSetOwningGroup);
            AddReverseHandler(typeof(DocumentActionSetOwningUser), reverseHandleSetOwningUser);            
            AddReverseHandler(typeof(DocumentActionUpdateContent), reverseHandleUpdateContent);
            AddReverseHandler(typeof(DocumentActionSetContentDeclaration), reverseHandleSetContentDeclaration);
        }

        /// <summary>
        /// Undoes a public or private declaration by writing back IsPrivate and AggregateStatus as
        /// recorded in handleSetContentDeclaration. Only keys present in the PropertyList are
        /// restored, so an action recorded outside a transaction, which carries no list, changes
        /// nothing on the document. It always returns null.
        /// </summary>
        private object reverseHandleSetContentDeclaration(IReversibleAction baseAction)
        {
            if (baseAction != null && baseAction is DocumentActionSetContentDeclaration)
            {
                DocumentActionSetContentDeclaration action = baseAction as DocumentActionSetContentDeclaration;

                // The values go to the document stored in ActingObject, which the forward handler
                // set to itself. MarkDirty then flags that document as changed.
                if (action.ActingObject != null && action.ActingObject is AbstractDocument && action.PropertyList != null && action.PropertyList.Count > 0)
                {
                    AbstractDocument acting = action.ActingObject as AbstractDocument;                                      
                    if (action.PropertyList.ContainsKey("IsPrivate"))
                        acting.IsPrivate = (bool)action.PropertyList["IsPrivate"];
                    if (action.PropertyList.ContainsKey("AggregateStatus"))
                        acting.AggregateStatus = (ChangeStatus)action.PropertyList["AggregateStatus"];
                    acting.MarkDirty();
                }
                // The workspace flag is restored even when the document part was skipped, because
                // it comes from the action's own nullable field rather than from the PropertyList.
                if (action.WorkspaceContentChanged.HasValue)
                    this.Workspace.IsContainChanged = action.WorkspaceContentChanged.Value;
            }
            return null;
        }

        /// <summary>
        /// Restores ownership recorded by handleSetOwnershipType. The recorded DocumentOwnership
        /// holds type, group and user together, so all three properties are written back in one
        /// step, whichever one the forward call changed.
        /// </summary>
        private object reverseHandleSetOwnershipType(IReversibleAction baseAction)
        {
            if (baseAction!=null && baseAction is DocumentActionSetOwnershipType)
            {
                DocumentActionSetOwnershipType action = baseAction as DocumentActionSetOwnershipType;
                if (action.ActingObject != null && action.ActingObject is AbstractDocument && action.PropertyList != null && action.PropertyList.Count > 0)
                {
                    AbstractDocument acting = action.ActingObject as AbstractDocument;
                    if (action.PropertyList.ContainsKey("DocumentOwnership"))
                    {
                        // The cast requires the stored value to be a DocumentOwnership; the
                        // forward handler stored the result of GetDocumentOwnership under this
                        // key.
                        DocumentOwnership docOwnership = (DocumentOwnership)action.PropertyList["DocumentOwnership"];
                        acting.OwnershipType = docOwnership.OwnershipType;
                        acting.OwningGroup = docOwnership.OwningGroup;
                        acting.OwningUser = docOwnership.OwningUser;
                    }

                    if (action.PropertyList.ContainsKey("AggregateStatus"))
                        acting.AggregateStatus = (ChangeStatus)action.PropertyList["AggregateStatus"];
                    acting.MarkDirty();
                }
                if (action.WorkspaceContentChanged.HasValue)
                    this.Workspace.IsContainChanged = action.WorkspaceContentChanged.Value;
            }
            return null;
        }

        /// <summary>
        /// Same restore as for the ownership type, fed by handleSetOwningGroup, which records the
        /// complete ownership snapshot under the same two keys.
        /// </summary>
        private object reverseHandleSetOwningGroup(IReversibleAction baseAction)
        {
            if (baseAction != null && baseAction is DocumentActionSetOwningGroup)
            {
                DocumentActionSetOwningGroup action = baseAction as DocumentActionSetOwningGroup;
                if (action.ActingObject != null && action.ActingObject is AbstractDocument && action.PropertyList != null && action.PropertyList.Count > 0)
                {
                    AbstractDocument acting = action.ActingObject as AbstractDocument;
                    if (action.PropertyList.ContainsKey("DocumentOwnership"))
                    {
                        DocumentOwnership docOwnership = (DocumentOwnership)action.PropertyList["DocumentOwnership"];
                        acting.OwnershipType = docOwnership.OwnershipType;
                        acting.OwningGroup = docOwnership.OwningGroup;
                        acting.OwningUser = docOwnership.OwningUser;
                    }

                    if (action.PropertyList.ContainsKey("AggregateStatus"))
                        acting.AggregateStatus = (ChangeStatus)action.PropertyList["AggregateStatus"];
                    acting.MarkDirty();
                }
                if (action.WorkspaceContentChanged.HasValue)
                    this.Workspace.IsContainChanged = action.WorkspaceContentChanged.Value;
            }
            return null;
        }

        /// <summary>
        /// Same restore again, fed by handleSetOwningUser. The three ownership undo paths read the
        /// same keys and write the same properties.
        /// </summary>
        private object reverseHandleSetOwningUser(IReversibleAction baseAction)
        {
            if (baseAction != null && baseAction is DocumentActionSetOwningUser)
            {
                DocumentActionSetOwningUser action = baseAction as DocumentActionSetOwningUser;
                if (action.ActingObject != null && action.ActingObject is AbstractDocument && action.PropertyList != null && action.PropertyList.Count > 0)
                {
                    AbstractDocument acting = action.ActingObject as AbstractDocument;
                    if (action.PropertyList.ContainsKey("DocumentOwnership"))
                    {
                        DocumentOwnership docOwnership = (DocumentOwnership)action.PropertyList["DocumentOwnership"];
                        acting.OwnershipType = docOwnership.OwnershipType;
                        acting.OwningGroup = docOwnership.OwningGroup;
                        acting.OwningUser = docOwnership.OwningUser;
                    }

                    if (action.PropertyList.ContainsKey("AggregateStatus"))
                        acting.AggregateStatus = (ChangeStatus)action.PropertyList["AggregateStatus"];
                    acting.MarkDirty();
                }
                if (action.WorkspaceContentChanged.HasValue)
                    this.Workspace.IsContainChanged = action.WorkspaceContentChanged.Value;
            }
            return null;
        }

        /// <summary>
        /// Undoes an attachment replacement by putting back the name, extension, file path, size,
        /// display type, MIME type and status that handleUpdateContent captured before
        /// UpdateAttachment ran.
        /// </summary>
        private object reverseHandleUpdateContent(IReversibleAction baseAction)
        {
            if (baseAction != null && baseAction is DocumentActionUpdateContent)
            {
                DocumentActionUpdateContent action = baseAction as DocumentActionUpdateContent;
                if (action.ActingObject != null && action.ActingObject is AbstractDocument && action.PropertyList != null && action.PropertyList.Count > 0)
                {
                    AbstractDocument acting = action.ActingObject as AbstractDocument;
                    if (action.PropertyList.ContainsKey("Name"))
                        acting.Name = (string)action.PropertyList["Name"];
                    if (action.PropertyList.ContainsKey("Extension"))
                        acting.Extension = (string)action.PropertyList["Extension"];
                    if (action.PropertyList.ContainsKey("SysFilePath"))
                        acting.SysFilePath = (string)action.PropertyList["SysFilePath"];
                    // An unboxing cast needs the exact boxed type, so the "Size" entry must hold a
                    // long. An entry boxed as another numeric type throws InvalidCastException out
                    // of the handler.
                    if (action.PropertyList.ContainsKey("Size"))
                        acting.setSize((long)action.PropertyList["Size"]);
                    if (action.PropertyList.ContainsKey("DisplayType"))
                        acting.setDisplayType((string)action.PropertyList["DisplayType"]);
                    if (action.PropertyList.ContainsKey("MimeType"))
                        acting.setMimeType((string)action.PropertyList["MimeType"]);
                    if (action.PropertyList.ContainsKey("AggregateStatus"))
                        acting.AggregateStatus = (ChangeStatus)action.PropertyList["AggregateStatus"];                    
                    acting.MarkDirty();
                }
                if (action.WorkspaceContentChanged.HasValue)
                    this.Workspace.IsContainChanged = action.WorkspaceContentChanged.Value;
            }
            return null;
        }
        /// <summary>
        /// Stored as given. UpdateAttachment sets it from Path.GetExtension, so it includes the
        /// leading dot, for example ".docx".
        /// </summary>
        public string Extension
        {
            get
            {
                return extension;
            }
            set
            {
                extension = value;
            }
        }
      

        public bool Alert
        {
            get
            {
                return alert;
            }
            set
            {
                alert = value;
            }
        }

        public string GroupId
        {
            get
            {
                return groupId;
            }
            set
            {
                groupId = value;
            }
        }

        public string GroupName
        {
            get
            {
                return groupName;
            }
            set
            {
                groupName = value;
            }
        }

        public string SysFilePath
        {
            get
            {
                return sysFilePath;
            }
            set
            {
                sysFilePath = value;
            }
        }

        /// <summary>
        /// Read-only. Both paths are computed by SetDocumentWorkspacePath; they are empty strings
        /// after it runs with no usable input, and null if it was never called.
        /// </summary>
        public string WorkspacePathWithIndex
        {
            get
            {
                return workspacePathWithIndex;
            }
        }

        public string WorkspacePath
        {
            get
            {
                return workspacePath;
            }
        }

        public string PDFProtection
        {
            get
            {
                return pdfProtection;
            }
            set
            {
                pdfProtection = value;
            }
        }

        public bool NoteRequired
        {
            get
            {
                return noteRequired;
            }
            set
            {
                noteRequired = value;
            }
        }

        public string Note
        {
            get
            {
                return note;
            }
            set
            {
                note = value;
            }
        }

        public bool HasNote
        {
            get
            {
                return hasNote;
            }
            set
            {
                hasNote = value;
            }
        }

        public string PageCount
        {
            get
            {
                return pageCount;
            }
            set
            {
                pageCount = value;
            }
        }

        public string CreatedOn
        {
            get
            {
                return createdOn;
            }
            set
            {
                createdOn = value;
            }
        }

        public string CreatedById
        {
            get
            {
                return createdById;
            }
            set
            {
                createdById = value;
            }
        }

        public string CreatedBy
        {
            get
            {
                return createdBy;
            }
            set
            {
                createdBy = value;
            }
        }

        public string LastModifiedOn
        {
            get
            {
                return lastModifiedOn;
            }
            set
            {
                lastModifiedOn = value;
            }
        }

        public string LastModifiedBy
        {
            get
            {
                return lastModifiedBy;
            }
            set
            {
                lastModifiedBy = value;
            }
        }

        /// <summary>
        /// The base implementation has no report and returns null, so callers must handle null.
        /// </summary>
        public virtual List<DocumentAccessReportRawEntry> GetDocumentAccessReport()
        {
            return null;
        }

        /// <summary>
        /// Stores one custom field value for this document. The definition is looked up in the
        /// workspace by fieldId; fieldDefinitions is only checked for being non-empty and is not
        /// searched. When the workspace knows the field, an existing entry in customFields is
        /// updated in place or a new one is created. In every case the plain-text dictionary also
        /// gets the value.
        /// </summary>
        public void SetCustomFields(string fieldId, string value, ICustomField[] fieldDefinitions)
        {
            if (fieldDefinitions != null && fieldDefinitions.Length > 0)
            {
                // A null result means the workspace has no such field, and then no
                // CustomFieldValue is created or changed.
                ICustomField customeFields = Workspace.FindCustomField(fieldId);
                if (customeFields != null)
                {
                    if (customFields == null)
                    {
                        customFields = new List<CustomFieldValue>();
                    }
                    // Matching is by FieldId only, so calling twice with the same fieldId updates
                    // one entry instead of adding a second.
                    CustomFieldValue customFieldValue = customFields.Find(cfv => cfv.CustomField.FieldId.Equals(fieldId));
                    if (customFieldValue == null)
                    {
                        // The new value is brought online and registered under the workspace id
                        // before it is linked to its definition and to this document. Only after
                        // that does it receive its value.
                        CustomFieldValue value1 = new CustomFieldValue(Workspace);
                        value1.online();
                        value1.register(Workspace.Id.WorkspaceId);
                        value1.CustomField = customeFields;
                        value1.AppliedTo = this;
                        value1.SetFieldValue(value);
                        customFields.Add(value1);
                    }
                    else
                    {
                        customFieldValue.UpdateFieldValue(value);
                    }
                }
            }
            // This runs outside the definition checks, so the dictionary is updated even when
            // fieldDefinitions is null or empty or the workspace lacks the field.
            PopulateCustomFieldDictionary(fieldId, value);
        }

        /// <summary>
        /// The base copy produces nothing and returns null; callers must treat null as no copy.
        /// </summary>
        public virtual AbstractDocument Copy(AbstractWorkspace cloneExchange, bool docPermissions)
        {
            return null;
        }

        public bool BulkDocumentUploadCandidate { get; set; }
        public string InnerData { get; set; }

        #region IDocument Members
        /// <summary>
        /// Documents start private. The value changes only through IsPrivate, for example when
        /// reverseHandleSetContentDeclaration restores it, and SetDocumentSerializationInfo does
        /// not write it.
        /// </summary>
        private bool isPrivate = true;

        public bool IsPrivate
        {
            get { return isPrivate; }
            set { isPrivate = value; }
        }

        /// <summary>
        /// The base returns a default WSBResponse without changing anything.
        /// </summary>
        public virtual WSBResponse SetContentDeclaration(bool isPrivate)
        {
            return new WSBResponse();
        }

        #endregion
        #region IContent Members

        /// <summary>
        /// Computed on every read from aggregateStatus, so it reflects the latest setStatus or
        /// removeStatus call.
        /// </summary>
        public override System.ValueType DisplayStatus
        {
            get { return getDisplayStatus(); }
        }

        /// <summary>
        /// Picks one flag from the stored bit set by fixed priority. A document both added and
        /// deleted shows as Deleted, and RENAME_DELETE outranks a lone Added. For example, Moved
        /// plus PermissionChanged gives Moved, because Moved is tested first. With none of the
        /// tested flags set, it returns NotChanged.
        /// </summary>
        private ChangeStatus getDisplayStatus()
        {
            if (hasStatus(ChangeStatus.Added) && hasStatus(ChangeStatus.Deleted))
            {
                return ChangeStatus.Deleted;
            }
            else if (hasStatus(ChangeStatus.RENAME_DELETE))
            {
                return ChangeStatus.RENAME_DELETE;
            }
            else if (hasStatus(ChangeStatus.Added))
            {
                return ChangeStatus.Added;
            }
            else if (hasStatus(ChangeStatus.Deleted))
            {
                return ChangeStatus.Deleted;
            }
            else if (hasStatus(ChangeStatus.Moved))
            {
                return ChangeStatus.Moved;
            }
            else if (hasStatus(ChangeStatus.PermissionChanged))
            {
                return ChangeStatus.PermissionChanged;
            }
            else if (hasStatus(ChangeStatus.Replaced))
            {
                return ChangeStatus.Replaced;
            }
            else if (hasStatus(ChangeStatus.Cloned))
            {
                return ChangeStatus.Cloned;
            }
            else if (hasStatus(ChangeStatus.SYNCHRONIZED_CONTENT))
            {
                return ChangeStatus.SYNCHRONIZED_CONTENT;
            }
            else if (hasStatus(ChangeStatus.Replaced))
            {
                return ChangeStatus.Replaced;
            }
            else if (hasStatus(ChangeStatus.Indexed))
            {
                return ChangeStatus.Indexed;
            }
            else if (hasStatus(ChangeStatus.DocumentOwnershipChanged))
            {
                return ChangeStatus.DocumentOwnershipChanged;
            }
            else if (hasStatus(ChangeStatus.MAKE_PUBLIC))
            {
                return ChangeStatus.MAKE_PUBLIC;
            }
            else if (hasStatus(ChangeStatus.MAKE_PRIVATE))
            {
                return ChangeStatus.MAKE_PRIVATE;
            }

            return ChangeStatus.NotChanged;
        }

        /// <summary>
        /// The setter casts the boxed value to ChangeStatus, so a null value throws
        /// NullReferenceException. The reverse handlers and the deserializing constructor replace
        /// the whole bit set through here.
        /// </summary>
        public override ValueType AggregateStatus
        {
            get { return aggregateStatus; }
            set { aggregateStatus = (ChangeStatus)value; }
        }

        /// <summary>
        /// Adds a flag with bitwise OR and then applies cleanup rules. Each XOR below runs only
        /// after hasStatus has confirmed the bits are set, so it clears them rather than toggling
        /// them. Passing NotChanged is how Undelete clears the deletion flags.
        /// </summary>
        public override void setStatus(System.ValueType status)
        {
            if (!hasStatus(status))
            {
                aggregateStatus = aggregateStatus | (ChangeStatus)status;
            }
            // Clearing Deleted also clears RENAME_DELETE, while other flags such as Added or Moved
            // stay. For example, Deleted plus RENAME_DELETE plus Moved becomes Moved alone.
            if ((ChangeStatus)status == ChangeStatus.NotChanged && hasStatus(ChangeStatus.Deleted))
            {
                aggregateStatus = aggregateStatus ^ ChangeStatus.Deleted;
                if (hasStatus(ChangeStatus.RENAME_DELETE))
                {
                    aggregateStatus = aggregateStatus ^ ChangeStatus.RENAME_DELETE;
                }
            }
            // PermissionChanged and SYNCHRONIZED_CONTENT exclude each other, so whichever is set
            // last wins.
            if ((ChangeStatus)status == ChangeStatus.PermissionChanged && hasStatus(ChangeStatus.SYNCHRONIZED_CONTENT))
            {
                aggregateStatus = aggregateStatus ^ ChangeStatus.SYNCHRONIZED_CONTENT;
            }
            if ((ChangeStatus)status == ChangeStatus.SYNCHRONIZED_CONTENT && hasStatus(ChangeStatus.PermissionChanged))
            {
                aggregateStatus = aggregateStatus ^ ChangeStatus.PermissionChanged;
            }
            // A replacement drops SYNCHRONIZED_CONTENT, so a document replaced by
            // SynchronizeDocument or UpdateAttachment loses any earlier synchronized flag.
            if ((ChangeStatus)status == ChangeStatus.Replaced && hasStatus(ChangeStatus.SYNCHRONIZED_CONTENT))
            {
                aggregateStatus = aggregateStatus ^ ChangeStatus.SYNCHRONIZED_CONTENT;
            }
        }

        /// <summary>
        /// Clears the given bits only when all of them are set. A partly present multi-bit value
        /// leaves the set unchanged.
        /// </summary>
        public override void removeStatus(System.ValueType status)
        {
            if (hasStatus(status))
            {
                aggregateStatus = aggregateStatus ^ (ChangeStatus)status;
            }
        }

        /// <summary>
        /// True only when every bit of status is present in aggregateStatus. For example, with
        /// Added and Moved stored, asking for Added gives true, while asking for Added combined
        /// with Deleted gives false.
        /// </summary>
        public override bool hasStatus(ValueType status)
        {
            return ((aggregateStatus & (ChangeStatus)status) == (ChangeStatus)status);
        }
        #endregion
        /// <summary>
        /// Refreshes the inherited display values on this object from their getters, then copies
        /// the document-specific fields into a new DocumentProxy keyed by this Id. MIME type and
        /// extension come from the abstract getters, not from the stored fields.
        /// </summary>
        protected override ContentProxy createDerivedProxy()
        {
            DocumentProxy proxy = new DocumentProxy(Id);
            // hasDeletedChildren and hasUnDeletedChildren both return false for a document, so the
            // two container flags set here are always false.
            this.setDisplayName(getDisplayName());
            this.setLastUpdatedDate(getLastUpdatedDate());
            this.setHasDeletedContainerChildrens(hasDeletedChildren());
            this.setHasNotDeletedContainerChildrens(hasUnDeletedChildren());
            this.setSize(getSize());
            this.setDisplayType(getDisplayType());
            proxy.MimeType = getMimeType();
            proxy.Extension = getExtension();
            proxy.SysFilePath = this.SysFilePath;
            proxy.Indexer = this.Indexer;
            proxy.PDFProtection = this.PDFProtection;
            proxy.CustomFieldsList = this.CustomFieldsList;            
            proxy.SubmittedBy = this.SubmittedBy;
            proxy.SubmittedOn = this.SubmittedOn;
            proxy.IsPrivate = this.IsPrivate;            
            proxy.VersionNumber = this.VersionNumber;
            return proxy;
        }

        public string VersionNumber
        {
            get
            {
                return this.versionNumber;
            }
            set
            {
                this.versionNumber = value;
            }

        }
        /// <summary>
        /// Inserts or overwrites the text value for fieldId. A null CustomFieldsList makes the call
        /// do nothing, and a null fieldId throws from the dictionary.
        /// </summary>
        public override void PopulateCustomFieldDictionary(string fieldId, string value)
        {
            if (this.CustomFieldsList != null)
            {
                if (!this.CustomFieldsList.ContainsKey(fieldId))
                    this.CustomFieldsList.Add(fieldId, value);
                else
                    this.CustomFieldsList[fieldId] = value;
            }
        }
        /// <summary>
        /// A document has no children, so both child checks return false for createDerivedProxy.
        /// </summary>
        protected bool hasDeletedChildren()
        {
            return false;
        }

        protected bool hasUnDeletedChildren()
        {
            return false;
        }

        /// <summary>
        /// Returns Success only when Workspace.ArcEnabled is set and every given object is
        /// undeleted and has the exact runtime type name "MnADocument". Any other case gives
        /// Failure, including an empty array and an exception. This document itself is not checked,
        /// only the objects in cont.
        /// </summary>
        public override Response canSetDCmSetting(IBusinessObject[] cont)
        {
            ILCLogging.HandleLogging("Entered AbstractDocument canSetDCmSetting ", LogMessageType.ALL, LogMessagePriority.MEDIUM);
            Response response = Response.Failure;
            try
            {
                if (this.Workspace.ArcEnabled)
                {
                    // With effective dates, public/private declarations and document ownership all
                    // disabled, only a single-object selection can qualify; two or more objects
                    // fail at once.
                    if (this.Workspace.EffectiveDateEnabled == false && this.Workspace.WorkspaceSettings.IsPublicPrivateEnable==false && this.Workspace.WorkspaceSettings.DocumentOwnershipEnabled==false && cont.Length > 1)
                    {
                        return Response.Failure;
                    }

                    foreach (IBusinessObject docs in cont)
                    {
                        // One non-matching object ends the loop with Failure, so three valid
                        // documents plus one deleted one fail together. The name comparison also
                        // excludes derived types with other names.
                        if (docs.hasStatus(ChangeStatus.Deleted) == false && docs.GetType().Name.ToString() == "MnADocument")
                            response = Response.Success;
                        else
                        {
                            response = Response.Failure;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A null array reaches the foreach and throws; the exception is logged and turned
                // into Failure.
                ILCException.HandleException(ex, LogMessageType.ERROR);
                response = Response.Failure;
            }
            ILCLogging.HandleLogging("Exiting AbstractDocument canSetDCmSetting ", LogMessageType.ALL, LogMessagePriority.MEDIUM);
            return response;
        }

        /// <summary>
        /// Deletion is only a status change: the Deleted flag is added and the document is marked
        /// dirty, while it stays in its parent's child list. Undelete reverses this by clearing the
        /// flag.
        /// </summary>
        public override Response Delete()
        {
            ILCLogging.HandleLogging("Entered AbstractDocument Delete ", LogMessageType.ALL, LogMessagePriority.MEDIUM);

            Response response = Response.Failure;
            try
            {
                this.setStatus(ChangeStatus.Deleted);
                this.MarkDirty();
                response = Response.Success;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.ERROR);
                response = Response.Failure;
            }
            ILCLogging.HandleLogging("Exiting AbstractDocument Delete ", LogMessageType.ALL, LogMessagePriority.MEDIUM);
            return response;
        }
        /// <summary>
        /// Does the same as Delete: adds the Deleted flag and marks this document dirty.
        /// </summary>
        public override Response DeleteSingle()
        {
            ILCLogging.HandleLogging("Entered AbstractDocument DeleteSingle ", LogMessageType.ALL, LogMessagePriority.MEDIUM);

            Response response = Response.Failure;
            try
            {
                this.setStatus(ChangeStatus.Deleted);
                this.MarkDirty();
                response = Response.Success;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.ERROR);
                response = Response.Failure;
            }
            ILCLogging.HandleLogging("Exiting AbstractDocument DeleteSingle ", LogMessageType.ALL, LogMessagePriority.MEDIUM);
            return response;
        }

        /// <summary>
        /// setStatus with NotChanged clears Deleted and RENAME_DELETE, and the parent folder is
        /// marked dirty along with the document. If Parent is null, the parent call throws after
        /// the flags are already cleared, and the method reports Failure.
        /// </summary>
        public override Response Undelete()
        {
            ILCLogging.HandleLogging("Entered AbstractDocument UnDelete ", LogMessageType.ALL, LogMessagePriority.MEDIUM);
            Response response = Response.Failure;
            try
            {
                this.setStatus(ChangeStatus.NotChanged);
                ((AbstractFolder)this.Parent).MarkDirty();
                this.MarkDirty();
                response = Response.Success;
            }
            catch (Exception ex)
            {
                response = Response.Failure;
                ILCException.HandleException(ex, LogMessageType.ERROR);
            }
            ILCLogging.HandleLogging("Exiting AbstractDocument Undelete ", LogMessageType.ALL, LogMessagePriority.MEDIUM);
            return response;
        }

        public abstract string getMimeType();
        public abstract string getExtension();

        public abstract bool IsSuspiciousFileType();

        public abstract string GetDocumentNameWithoutExtension();

        public string MimeType
        {
            get
            {
                return this.mimeType;
            }
        }

        public void setMimeType(string pMimeType)
        {
            this.mimeType = pMimeType;
        }

        /// <summary>
        /// Puts newContent into the parent's child list just before this document. When there is no
        /// parent, or newContent is already a child, nothing happens and true is returned. For
        /// example, children [A, this, B] become [A, new, this, B].
        /// </summary>
        public virtual bool InsertBefore(AbstractContent newContent)
        {
            bool isOperationSuccessful = true;

            try
            {
                if (newContent == null)
                {
                    throw new ArgumentNullException("newContent", "Argument cannot be null");
                }

                // The position is found through FindChildObject, which matches by id rather than
                // by reference.
                if (this.Parent != null && !((AbstractFolder)Parent).ChildrenObjects.Contains(newContent))
                {
                    // If this document is not found, FindIndex yields -1 and Insert throws, which
                    // the catch turns into a false result.
                    var index = ((AbstractFolder)this.Parent).ChildrenObjects.FindIndex(this.FindChildObject);

                    ((AbstractFolder)this.Parent).ChildrenObjects.Insert(index, newContent);
                }
            }
            catch (Exception ex)
            {
                isOperationSuccessful = false;
                ILCException.HandleException(ex);
            }
            return isOperationSuccessful;
        }

        /// <summary>
        /// Same as InsertBefore but one place later: [A, this, B] becomes [A, this, new, B]. Unlike
        /// InsertBefore, it tests for a missing position first, so that case returns true with no
        /// insert.
        /// </summary>
        public virtual bool InsertAfter(AbstractContent newContent)
        {
            bool isOperationSuccessful = true;

            try
            {
                if (newContent == null)
                {
                    throw new ArgumentNullException("newContent", "Argument cannot be null");
                }

                if (this.Parent != null)
                {
                    var index = ((AbstractFolder)Parent).ChildrenObjects.FindIndex(this.FindChildObject);
                    if (index >= 0 && !((AbstractFolder)Parent).ChildrenObjects.Contains(newContent))
                    {
                        ((AbstractFolder)Parent).ChildrenObjects.Insert(index + 1, newContent);
                    }

                }
            }
            catch (Exception ex)
            {
                isOperationSuccessful = false;
                ILCException.HandleException(ex);
            }
            return isOperationSuccessful;
        }

        /// <summary>
        /// Treats two contents as the same child when both the WorkspaceId and the Index of their
        /// Ids match, whatever object instances they are.
        /// </summary>
        private bool FindChildObject(AbstractContent childContent)
        {
            if (childContent.Id.WorkspaceId == this.Id.WorkspaceId && childContent.Id.Index == this.Id.Index)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Answers whether another document in the same folder already uses contentName as its name
        /// without extension. Folders and this document are skipped. The comparison ignores case
        /// and extension, so for the name "Report", "Report.docx" clashes with "report.pdf".
        /// </summary>
        public override bool EvaluateDuplicateNames(string contentName)
        {
            bool answer = false;

            string name = contentName;


            if (this.Parent != null && this.Parent.Children != null && this.Parent.Children.Length > 0)
            {
                foreach (AbstractContent child in this.Parent.Children)
                {
                    if (!(child is AbstractFolder))
                    {
                        if (child != this)
                        {
                            AbstractDocument aw = child as AbstractDocument;

                            string childName = aw.GetDocumentNameWithoutExtension();

                            if (childName.ToLower() == name.ToLower())
                            {
                                answer = true;
                                break;
                            }
                        }
                    }
                }
            }
            return answer;
        }

        /// <summary>
        /// Decides whether this document's name clashes with a sibling and, unless onlyEvaluate is
        /// true, renames it with the next free number. The suffix starts at 2 and rises to one past
        /// the largest number already used in the "name (n)" or "name(n)" form.
        /// </summary>
        public override bool EvaluateAndAdjustDuplicateNames(bool onlyEvaluate)
        {
            bool answer = false;
            int biggerNumberSuffix = 2;
            bool haveDuplicates = false;
            string name = GetDocumentNameWithoutExtension();

            // Without an exact clash no suffix is needed, so the method returns false before
            // scanning for numbered names. A folder holding only "Report (2)" does not trigger
            // numbering for "Report".
            if (!this.EvaluateDuplicateNames(name))
            {
                return false;
            }

            if (this.Parent != null && this.Parent.Children != null && this.Parent.Children.Length > 0)
            {
                foreach (AbstractContent child in this.Parent.Children)
                {
                    if (!(child is AbstractFolder))
                    {
                        if (child != this)
                        {
                            AbstractDocument aw = child as AbstractDocument;

                            string childName = aw.GetDocumentNameWithoutExtension();

                            // Counts a sibling when it equals the name or looks like a numbered
                            // copy, meaning it starts with the name and ends in a bracketed part.
                            if (childName.ToLower() == name.ToLower() || (childName.ToLower().StartsWith(name.ToLower()) && childName.EndsWith(")") && childName.Contains("(")))
                            {
                                haveDuplicates = true;
                                int lastPosOpenBracket = childName.LastIndexOf("(");
                                int lastPosCloseBracket = childName.LastIndexOf(")");

                                // The open bracket must not be the first character, and the text
                                // between the last brackets is parsed as an integer. Text that
                                // fails to parse gives 0 and is ignored.
                                if (lastPosOpenBracket > 0 && lastPosCloseBracket > 0 && lastPosOpenBracket < lastPosCloseBracket)
                                {
                                    string partialString = childName.Substring(lastPosOpenBracket + 1, lastPosCloseBracket - (lastPosOpenBracket + 1));
                                    int suffixValue = 0;
                                    int.TryParse(partialString, out suffixValue);

                                    if (suffixValue > 0)
                                    {
                                        // Only the exact forms "name (n)" and "name(n)" raise the
                                        // suffix, so "Report v(3)" is skipped. Worked example for
                                        // "Report" with siblings "Report", "Report (2)" and
                                        // "Report(5)": the start value 2 becomes 3 after "(2)",
                                        // then 6 after "(5)", and ApplySuffix receives 6.
                                        if ((childName.ToLower() == (name.ToLower() + " (" + suffixValue + ")")) || (childName.ToLower() == (name.ToLower() + "(" + suffixValue + ")")))
                                        {
                                            if (suffixValue >= biggerNumberSuffix)
                                            {
                                                biggerNumberSuffix = suffixValue + 1;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // With onlyEvaluate set, the clash is reported as true without renaming the document.
            if (haveDuplicates && biggerNumberSuffix > 0)
            {
                if (!onlyEvaluate)
                {
                    this.ApplySuffix(biggerNumberSuffix);
                }

                answer = true;
            }


            return answer;
        }

        /// <summary>
        /// Sets both workspace paths from a given string, without any folder indexes. Forward
        /// slashes become backslashes, and one leading and one trailing separator are removed, so
        /// "/WS/Legal/" gives "WS\Legal". A null or empty path leaves both as empty strings.
        /// </summary>
        public void SetDocumentWorkspacePath(string path)
        {
            workspacePath = string.Empty;
            workspacePathWithIndex = string.Empty;

            if (!string.IsNullOrEmpty(path))
            {
                path = path.Replace("/", "\\");

                if (path.StartsWith("\\"))
                {
                    path = path.Substring(1);
                }

                if (path.EndsWith("\\"))
                {
                    path = path.Substring(0, path.LastIndexOf("\\"));
                }

                workspacePath = path;
                workspacePathWithIndex = path;
            }
        }

        /// <summary>
        /// Builds both paths by walking from the parent folder up to the top. A document in "Legal"
        /// (index "1.2") under "WS" gets "WS\Legal" and "WS\1.2 Legal". Parent must be set, because
        /// its name is read before any null check.
        /// </summary>
        public void SetDocumentWorkspacePath()
        {
            workspacePath = string.Empty;
            workspacePathWithIndex = string.Empty;

            List<string> paths = new List<string>();
            List<string> pathsWithIndex = new List<string>();

            IFolder parentFolder = Parent;

            paths.Add(parentFolder.getName());

            string parentNameWithIndex = parentFolder.getName();

            // The index is used only when the folder is indexed and the index holds non-blank
            // text; otherwise the plain name is used.
            if (parentFolder.Indexer.IsIndexed && (!string.IsNullOrEmpty(parentFolder.Indexer.Index)) && parentFolder.Indexer.Index.Trim().Length > 0)
            {
                parentNameWithIndex = parentFolder.Indexer.Index + " " + parentFolder.getName();
            }

            pathsWithIndex.Add(parentNameWithIndex);

            // Names are collected from the nearest folder outward, which is why both lists are
            // reversed afterwards.
            while (parentFolder != null)
            {
                parentFolder = parentFolder.Parent;

                if (parentFolder != null)
                {
                    paths.Add(parentFolder.getName());
                    parentNameWithIndex = parentFolder.getName();

                    if (parentFolder.Indexer.IsIndexed && (!string.IsNullOrEmpty(parentFolder.Indexer.Index)) && parentFolder.Indexer.Index.Trim().Length > 0)
                    {
                        parentNameWithIndex = parentFolder.Indexer.Index + " " + parentFolder.getName();
                    }

                    pathsWithIndex.Add(parentNameWithIndex);
                }
            }

            paths.Reverse();
            pathsWithIndex.Reverse();

            foreach (string pathPart in paths)
            {
                workspacePath = workspacePath + pathPart + "\\";
            }

            // The loop appends a separator after every part, so the final one is cut off. The
            // parent's name is always in the list, so there is always one to remove.
            if (workspacePath.EndsWith("\\"))
            {
                workspacePath = workspacePath.Substring(0, workspacePath.LastIndexOf('\\'));
            }

            foreach (string pathPart in pathsWithIndex)
            {
                workspacePathWithIndex = workspacePathWithIndex + pathPart + "\\";
            }

            if (workspacePathWithIndex.EndsWith("\\"))
            {
                workspacePathWithIndex = workspacePathWithIndex.Substring(0, workspacePathWithIndex.LastIndexOf('\\'));
            }
        }

        /// <summary>
        /// Marks the document as checked and compares the local file's time with the workspace's
        /// last backup. Only a strictly newer file is taken: its path replaces SysFilePath, the
        /// Replaced flag is set, and both this document and the file info get Synchronize. An equal
        /// or older time gives NONE to both. The document is not marked dirty here.
        /// </summary>
        public void SynchronizeDocument(LocalFileInfo localFileInfo)
        {
            this.HasSynchronize = true;

            if (localFileInfo.LastModified.CompareTo(this.Workspace.LastBackupDate) > 0)
            {
                SynchStatus = SynchronizeStatus.Synchronize;

                localFileInfo.Status = SynchronizeStatus.Synchronize;
                this.SysFilePath = localFileInfo.Path;
                this.setStatus(ChangeStatus.Replaced);
            }
            else
            {
                SynchStatus = SynchronizeStatus.NONE;

                localFileInfo.Status = SynchronizeStatus.NONE;
            }
        }

        /// <summary>
        /// Writes the base content fields first, then the document fields under fixed keys that the
        /// deserializing constructor reads back by the same names. VersionNumber, SubmittedBy,
        /// SubmittedOn, IsPrivate and the workspace paths are not written here.
        /// </summary>
        public void SetDocumentSerializationInfo(SerializationInfo info, StreamingContext context)
        {
            try
            {
                this.SetContentSerializationInfo(info, context);
                info.AddValue("Extension", Extension);
                info.AddValue("Alert", this.Alert);
                info.AddValue("GroupId", GroupId);
                info.AddValue("GroupName", GroupName);

                info.AddValue("SysFilePath", SysFilePath);

                info.AddValue("PDFProtection", this.PDFProtection);

                info.AddValue("NoteRequired", this.NoteRequired);
                info.AddValue("Note", this.Note);
                info.AddValue("HasNote", this.HasNote);

                info.AddValue("PageCount", this.PageCount);

                info.AddValue("CreatedOn", this.CreatedOn);
                info.AddValue("CreatedBy", this.CreatedBy);
                info.AddValue("CreatedById", this.CreatedById);

                info.AddValue("LastModifiedOn", this.LastModifiedOn);
                info.AddValue("LastModifiedBy", this.LastModifiedBy);

                // The status is stored boxed as the whole flag set, so combined flags are written
                // as one value.
                info.AddValue("AggregateStatus", this.AggregateStatus);

                info.AddValue("MimeType", this.mimeType);
                info.AddValue("InnerData", this.InnerData);

                info.AddValue("BulkDocumentUploadCandidate", this.BulkDocumentUploadCandidate);

            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                // A failure is logged and rethrown wrapped in SaveRetrievePersistedDataException,
                // so callers see one exception type.
                throw new SaveRetrievePersistedDataException("Error saving AbstractDocument", ex);
            }
        }

        public AbstractDocument()
        { }

        /// <summary>
        /// Reads back the keys written by SetDocumentSerializationInfo after the base constructor
        /// has restored the content fields. Boolean keys are read with false as their default
        /// value.
        /// </summary>
        public AbstractDocument(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            try
            {
                this.Extension = PersistenceUtility.GetStringPropertyValue(info, "Extension");
                this.Alert = PersistenceUtility.SetSerializedBoolValue(info, "Alert", false);
                GroupId = PersistenceUtility.GetStringPropertyValue(info, "GroupId");
                GroupName = PersistenceUtility.GetStringPropertyValue(info, "GroupName");
                SysFilePath = PersistenceUtility.GetStringPropertyValue(info, "SysFilePath");

                this.PDFProtection = PersistenceUtility.GetStringPropertyValue(info, "PDFProtection");

                this.NoteRequired = PersistenceUtility.SetSerializedBoolValue(info, "NoteRequired", false);
                this.Note = PersistenceUtility.GetStringPropertyValue(info, "Note");
                this.HasNote = PersistenceUtility.SetSerializedBoolValue(info, "HasNote", false);
                this.PageCount = PersistenceUtility.GetStringPropertyValue(info, "PageCount");

                this.CreatedOn = PersistenceUtility.GetStringPropertyValue(info, "CreatedOn");
                this.CreatedBy = PersistenceUtility.GetStringPropertyValue(info, "CreatedBy");
                this.CreatedById = PersistenceUtility.GetStringPropertyValue(info, "CreatedById");

                this.LastModifiedOn = PersistenceUtility.GetStringPropertyValue(info, "LastModifiedOn");
                this.LastModifiedBy = PersistenceUtility.GetStringPropertyValue(info, "LastModifiedBy");

                // AggregateStatus goes through the property, whose setter casts the value back to
                // ChangeStatus.
                this.AggregateStatus = (ValueType)PersistenceUtility.GetObjectPropertyValue(info, "AggregateStatus", typeof(ValueType));

                this.mimeType = PersistenceUtility.GetStringPropertyValue(info, "MimeType");
                this.InnerData = PersistenceUtility.GetStringPropertyValue(info, "InnerData");
                this.BulkDocumentUploadCandidate = PersistenceUtility.SetSerializedBoolValue(info, "BulkDocumentUploadCandidate", false);

            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                // As when writing, a failure is logged and rethrown as
                // SaveRetrievePersistedDataException.
                throw new SaveRetrievePersistedDataException("Error retrieving AbstractDocument", ex);
            }
        }

        /// <summary>
        /// Replaces the document's file with the one at localSystemPath and refreshes name, size,
        /// display type, MIME type, extension and status from it. A null, blank or missing path
        /// returns Failure with nothing changed. For example, "C:\in\Report.docx" gives Name
        /// "Report", Extension and MimeType ".docx", and the display type looked up for "docx".
        /// </summary>
        public Response UpdateAttachment(string localSystemPath)
        {
            Response response = Response.Failure;

            if (string.IsNullOrEmpty((localSystemPath)) == false && localSystemPath.Trim().Length > 0 && LongPaths.File.Exists(localSystemPath))
            {
                LongPaths.FileInfo fileObject = new LongPaths.FileInfo(localSystemPath);
                this.Name = LongPaths.Path.GetFileNameWithoutExtension(localSystemPath);

                this.setSize(fileObject.Length);
                this.setDisplayType(ExtensionToDisplayType.GetExtensionToDisplayType(LongPaths.Path.GetExtension(localSystemPath).Replace(".", "")));
                this.setMimeType(LongPaths.Path.GetExtension(localSystemPath));
                SysFilePath = localSystemPath;
                this.Extension = LongPaths.Path.GetExtension(localSystemPath);
                this.setStatus(ChangeStatus.Replaced);

                // This runs after the new name is set, so the workspace's duplicate check sees the
                // file's name and may adjust it. MarkDirty comes after it, so the object is
                // flagged with its final name.
                this.Workspace.checkNameForDupAndAdjustIfNeeded(this);
                this.MarkDirty();

                response = Response.Success;
            }

            return response;
        }

        public virtual string SubmittedBy
        {
            get { return submittedBy; }
            set { submittedBy = value; }
        }

        public virtual string SubmittedOn
        {
            get { return submittedOn; }
            set { submittedOn = value; }
        }

        /// <summary>
        /// Appends one metadata row to headers, creating the list when the caller passes null.
        /// </summary>
        public void GenerateMetadata(ref List<string> headers)
        {
            if (headers == null)
            {
                headers = new List<string>();
            }

            string header = this.GenerateMetadata();

            headers.Add(header);
        }

        /// <summary>
        /// Builds one tab-separated row: the current id, display type, parent folder path, name and
        /// a trailing tab, followed by custom field columns when the workspace publishes them. Each
        /// active document field definition adds a value column, plus a child column when the
        /// definition has children. Rows therefore line up even when a document has no value for a
        /// field.
        /// </summary>
        public string GenerateMetadata()
        {
            string metaLine = string.Empty;

            string path = this.GetContentPath();

            // Removes the last path segment to leave the folder path, so "WS\Legal\Report" gives
            // "WS\Legal". A path whose last backslash is missing or at the start becomes empty.
            if (!string.IsNullOrEmpty(path) && path.LastIndexOf("\\") > 0)
            {
                path = path.Substring(0, path.LastIndexOf("\\"));
            }
            else
            { path = string.Empty; }

            // For example, a row for id 17 starts "17\tPDF\tWS\Legal\tReport\t".
            metaLine = CurrentID + "\t" + this.DisplayType + "\t" + path + "\t" + this.Name + "\t";

            // The custom section needs values on the document and both workspace flags; otherwise
            // the row ends after the name and its trailing tab.
            if (this.CustomFields != null && this.CustomFields.Length > 0 && Workspace != null
                 && Workspace.IsCustomFieldEnabled && Workspace.IsCustomFieldStatusServerPublished)
            {
                ICustomField[] customChilds = null;

                foreach (CustomField customFieldDef in this.Workspace.GetActivePublishedCustomFields(CustomFieldType.Document))
                {
                    metaLine += "\t";
                    customChilds = null;

                    // customFields is the list filled by SetCustomFields, and the first entry with
                    // the definition's FieldId supplies the value.
                    foreach (CustomFieldValue customFieldEntry in customFields)
                    {
                        if (customFieldEntry.CustomField != null && customFieldEntry.CustomField.FieldId == customFieldDef.FieldId)
                        {
                            metaLine += customFieldEntry.FieldValue;

                            // customChilds is reset per field definition, so a field without a
                            // matching value has no child list.
                            customChilds = customFieldEntry.CustomField.GetChildrens(customFieldEntry.FieldValue);

                            break;
                        }
                    }

                    // The child column is added whenever the definition has any children, even if
                    // this document's value selects none.
                    if (customFieldDef.AllChildrens != null && customFieldDef.AllChildrens.Count > 0)
                    {
                        metaLine += "\t";
                    }

                    // Children come from the selected value, and each child that has an entry in
                    // customFields is written as "Label:Value".
                    if (customChilds != null && customChilds.Length > 0)
                    {
                        string customChildValues = string.Empty;

                        foreach (CustomField customChild in customChilds)
                        {
                            foreach (CustomFieldValue customFieldEntry in customFields)
                            {
                                if (customFieldEntry.CustomField != null && customFieldEntry.CustomField.FieldId == customChild.FieldId)
                                {
                                    customChildValues = customChildValues + customFieldEntry.CustomField.Label + ":" + customFieldEntry.FieldValue + ",";
                                }
                            }
                        }

                        if (customChildValues != null && customChildValues.Length > 0)
                        {
                            // Drops the trailing comma, so "Country:FR,City:Paris," becomes
                            // "Country:FR,City:Paris". For a value "EU" with those children, the
                            // field adds "\tEU\tCountry:FR,City:Paris".
                            customChildValues = customChildValues.Substring(0, customChildValues.Length - 1);
                        }

                        metaLine += customChildValues;
                    }
                }
            }
            return metaLine;
        }

        /// <summary>
        /// Maps document action types to handlers after the base class registers its own. The read
        /// handlers return stored values. Five of the changing handlers record undo data for the
        /// reverse handlers registered in AddReverseHandlers; handleSetNote does not.
        /// </summary>
        protected override void addHandlers()
        {
            base.addHandlers();
            addHandler(typeof(DocumentActionGetParent), handleGetParent);
            addHandler(typeof(DocumentActionValidateRename), handleValidateRename);
            addHandler(typeof(DocumentActionGetWorkspacePath), handleGetWorkspacePath);
            addHandler(typeof(DocumentActionGetNote), handleGetNote);
            addHandler(typeof(DocumentActionGetCustomFields), handleGetCustomFields);
            addHandler(typeof(DocumentActionGetPageCount), handleGetPageCount);
            addHandler(typeof(DocumentActionGetCreatedOn), handleGetCreatedOn);
            addHandler(typeof(DocumentActionGetCreatedBy), handleGetCreatedBy);
            addHandler(typeof(DocumentActionGetCreatedById), handleGetCreatedById);
            addHandler(typeof(DocumentActionUpdateContent), handleUpdateContent);
            addHandler(typeof(DocumentActionSetNote), handleSetNote);
            addHandler(typeof(DocumentActionSetOwnershipType), handleSetOwnershipType);
            addHandler(typeof(DocumentActionSetOwningGroup), handleSetOwningGroup);
            addHandler(typeof(DocumentActionSetOwningUser), handleSetOwningUser);
            addHandler(typeof(DocumentActionGetOwnership), handleGetOwnership);
            addHandler(typeof(DocumentActionGetOwningUser), handleGetOwningUser);
            addHandler(typeof(DocumentActionGetOwningGroup), handleGetOwningGroup);
            addHandler(typeof(DocumentActionGetOwningType), handleGetOwningType);
            addHandler(typeof(DocumentActionIsProtectionNotSupported), handleIsProtectionNotSupported);
            addHandler(typeof(DocumentActionSetContentDeclaration), handleSetContentDeclaration);
        }

        /// <summary>
        /// Returns the subclass's answer only for the matching action type, and false otherwise.
        /// </summary>
        private object handleIsProtectionNotSupported(AbstractAction baseAction)
        {
            if (baseAction != null && baseAction is DocumentActionIsProtectionNotSupported)
            {
                return this.IsProtectionNotSupported();
            }
            return false;
        }

        /// <summary>
        /// This and the next two handlers read through GetDocumentOwnership on every call and
        /// ignore the action object.
        /// </summary>
        private object handleGetOwningUser(AbstractAction baseAction)
        {
            return GetDocumentOwnership().OwningUser;
        }

        private object handleGetOwningGroup(AbstractAction baseAction)
        {
            return GetDocumentOwnership().OwningGroup;
        }

        private object handleGetOwningType(AbstractAction baseAction)
        {
            return GetDocumentOwnership().OwnershipType;
        }

        /// <summary>
        /// Falls back to a new ownership of type None when the action is null or of another type.
        /// </summary>
        private object handleGetOwnership(AbstractAction baseAction)
        {
            DocumentOwnership docOwnershipObject = new DocumentOwnership();
            docOwnershipObject.OwnershipType = DocumentOwnershipType.None;            

            if (baseAction != null && baseAction is DocumentActionGetOwnership)
            {
                docOwnershipObject = this.GetDocumentOwnership();
            }

            return docOwnershipObject;
        }

        /// <summary>
        /// The previous ownership and status are captured into the action before the change is
        /// applied, so that reverseHandleSetOwnershipType can restore them. Capture happens only
        /// while a transaction is open.
        /// </summary>
        /// <summary>
        /// Sets this document public or private through the workspace, which owns the
        /// declaration call. Inside a transaction the old flag and status are recorded for
        /// reverseHandleSetContentDeclaration; a failed change drops the recorded action.
        /// </summary>
        private object handleSetContentDeclaration(AbstractAction baseAction)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            if (baseAction != null && baseAction is DocumentActionSetContentDeclaration)
            {
                DocumentActionSetContentDeclaration action = baseAction as DocumentActionSetContentDeclaration;
                if (Context.currentContext.User.IsTransactionalActionsStarted)
                {
                    action.ActingObject = this;
                    action.WorkspaceContentChanged = this.Workspace.IsContainChanged;
                    action.PropertyList = new Dictionary<string, object>();
                    action.PropertyList.Add("IsPrivate", this.IsPrivate);
                    action.PropertyList.Add("AggregateStatus", this.AggregateStatus);
                }
                // Applies the flag carried by the action, not the current IsPrivate, through the
                // workspace with this document as a one-element batch.
                response = this.Workspace.SetContentDeclaration(new IBusinessObject[] { this }, action.IsPrivate);
                if (response.MainResponse != Response.Success)
                    Context.currentContext.User.PopLastTransactionalAction();
            }

            return response;
        }

        /// <summary>
        /// Applies a new ownership type through the subclass. The whole DocumentOwnership is
        /// stored, not just the type, so undo also puts back the group and user.
        /// </summary>
        private object handleSetOwnershipType(AbstractAction baseAction)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            if (baseAction != null && baseAction is DocumentActionSetOwnershipType)
            {
                DocumentActionSetOwnershipType action = baseAction as DocumentActionSetOwnershipType;
                if (Context.currentContext.User.IsTransactionalActionsStarted)
                {
                    action.ActingObject = this;
                    action.WorkspaceContentChanged = this.Workspace.IsContainChanged;
                    action.PropertyList = new Dictionary<string, object>();
                    action.PropertyList.Add("DocumentOwnership", GetDocumentOwnership());                    
                    action.PropertyList.Add("AggregateStatus", this.AggregateStatus);                    
                }
                // Runs whether or not a transaction is open, and takes the ownership type from the
                // action.
                response = SetOwnershipType(action.OwnershipType);
                if (response.MainResponse != Response.Success)
                    Context.currentContext.User.PopLastTransactionalAction();                
            }

            return response;
        }

        /// <summary>
        /// Resolves the requested group through ObjectRegistry by its Id, so the subclass receives
        /// the registered instance rather than the object carried by the action. A null group in
        /// the action skips the change and leaves Failure.
        /// </summary>
        private object handleSetOwningGroup(AbstractAction baseAction)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            if (baseAction != null && baseAction is DocumentActionSetOwningGroup)
            {
                DocumentActionSetOwningGroup action = baseAction as DocumentActionSetOwningGroup;
                if (action.OwningGroup != null)
                {
                    // If the registry holds no group under that Id, the as-cast gives null, and
                    // that null is passed on to SetOwningGroup.
                    IWorkspaceUserGroup owningGroup = ObjectRegistry.instance.find(action.OwningGroup.Id) as IWorkspaceUserGroup;
                    if (Context.currentContext.User.IsTransactionalActionsStarted)
                    {
                        action.ActingObject = this;
                        action.WorkspaceContentChanged = this.Workspace.IsContainChanged;
                        action.PropertyList = new Dictionary<string, object>();
                        action.PropertyList.Add("DocumentOwnership", GetDocumentOwnership());                        
                        action.PropertyList.Add("AggregateStatus", this.AggregateStatus);
                    }
                    response = SetOwningGroup(owningGroup);
                }
                if (response.MainResponse != Response.Success)
                    Context.currentContext.User.PopLastTransactionalAction();
            }

            return response;
        }

        /// <summary>
        /// Same flow as handleSetOwningGroup, for a user. The user is resolved by Id through
        /// ObjectRegistry, the prior ownership and status are recorded inside a transaction, and a
        /// failed or skipped change drops the recorded action.
        /// </summary>
        private object handleSetOwningUser(AbstractAction baseAction)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            if (baseAction != null && baseAction is DocumentActionSetOwningUser)
            {
                DocumentActionSetOwningUser action = baseAction as DocumentActionSetOwningUser;
                if (action.OwningUser != null)
                {
                    IWorkspaceUser owningUser = ObjectRegistry.instance.find(action.OwningUser.Id) as IWorkspaceUser;
                    if (Context.currentContext.User.IsTransactionalActionsStarted)
                    {
                        action.ActingObject = this;
                        action.WorkspaceContentChanged = this.Workspace.IsContainChanged;
                        action.PropertyList = new Dictionary<string, object>();
                        action.PropertyList.Add("DocumentOwnership", GetDocumentOwnership());                        
                        action.PropertyList.Add("AggregateStatus", this.AggregateStatus);
                    }
                    response = SetOwningUser(owningUser);
                }
                if (response.MainResponse != Response.Success)
                    Context.currentContext.User.PopLastTransactionalAction();
            }

            return response;
        }

        /// <summary>
        /// Records the attachment state that UpdateAttachment will overwrite, then runs it with the
        /// action's local path. On failure the recorded action is dropped.
        /// </summary>
        private object handleUpdateContent(AbstractAction baseAction)
        {
            Response response = Response.Failure;
            if (baseAction != null && baseAction is DocumentActionUpdateContent)
            {
                DocumentActionUpdateContent action = baseAction as DocumentActionUpdateContent;
                if (Context.currentContext.User.IsTransactionalActionsStarted)
                {
                    action.ActingObject = this;
                    action.WorkspaceContentChanged = this.Workspace.IsContainChanged;
                    action.PropertyList = new Dictionary<string, object>();
                    // These seven keys are the ones reverseHandleUpdateContent looks for, so a
                    // field newly set by UpdateAttachment needs a key here and a restore there.
                    action.PropertyList.Add("SysFilePath", this.SysFilePath);
                    action.PropertyList.Add("Name", this.Name);
                    action.PropertyList.Add("Extension", this.Extension);
                    action.PropertyList.Add("AggregateStatus", this.AggregateStatus);
                    action.PropertyList.Add("Size", this.Size);
                    action.PropertyList.Add("DisplayType", this.DisplayType);
                    action.PropertyList.Add("MimeType", this.MimeType);
                }
                response = UpdateAttachment(action.LocalSystemPath);
                // Compares a plain Response, because UpdateAttachment returns Response rather than
                // WSBResponse.
                if (response != Response.Success)
                    Context.currentContext.User.PopLastTransactionalAction();                
            }

            return response;
        }
        /// <summary>
        /// Returns the custom field values only for DocumentActionGetCustomFields, and null
        /// otherwise.
        /// </summary>
        private object handleGetCustomFields(AbstractAction baseAction)
        {
            object customfield = null;
            if (baseAction is DocumentActionGetCustomFields)
            {
                customfield = this.CustomFields;
            }
            return customfield;
        }

        private object handleGetNote(AbstractAction baseAction)
        {
            return Note;
        }

        private object handleGetWorkspacePath(AbstractAction baseAction)
        {
            return WorkspacePath;
        }

        private object handleGetParent(AbstractAction baseAction)
        {
            return Parent;
        }

        /// <summary>
        /// Rename validation at this level always returns null.
        /// </summary>
        private object handleValidateRename(AbstractAction baseAction)
        {
            return null;
        }

        private object handleGetPageCount(AbstractAction baseAction)
        {
            return PageCount;
        }

        private object handleGetCreatedOn(AbstractAction baseAction)
        {
            return CreatedOn;
        }

        private object handleGetCreatedBy(AbstractAction baseAction)
        {
            return CreatedBy;
        }

        private object handleGetCreatedById(AbstractAction baseAction)
        {
            return CreatedById;
        }

        /// <summary>
        /// Passes the note text and the required flag to the subclass's SetNote. No undo data is
        /// recorded, and the result is always null.
        /// </summary>
        private object handleSetNote(AbstractAction baseAction)
        {
            DocumentActionSetNote action = baseAction as DocumentActionSetNote;
            if (action != null)
            {
                SetNote(action.Note, action.NoteRequired);
            }
            return null;

        }
    }
}
