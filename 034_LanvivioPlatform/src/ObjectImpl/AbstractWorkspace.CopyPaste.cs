/*
 * Holds a workspace's settings, integration and status flags, and implements cloning of its users
 * and groups and copy-paste of its folder trees. CanCopy and CanPaste gate an operation, and
 * CopyPaste then clones each selected folder, prunes the copy, attaches it by the requested
 * ContentLocation and reindexes the workspace. Cloned users keep their old id in SourceCurrentID,
 * and CopyGroups looks up group members by that id, so CopyWorkspaceUsers has to run before
 * CopyGroups when members are copied. Change state is kept as a flag set in aggregateStatus, which
 * setStatus, removeStatus and hasStatus maintain and getDisplayStatus reduces to one value.
 */
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;
using System;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Platform.ObjectImpl.Tags;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Platform.ObjectImpl
 {
    public abstract partial class AbstractWorkspace : AbstractBusinessObject, IWorkspace
     {
        #region Index related Methods

        protected AbstractIndexManager IndexManager
         {
            get { return indexManager; }
            set { indexManager = value; }
         }

        #endregion


        #region involves attribute dependency


        /// <summary>
        /// The setter writes both isContainChanged and hasAnyChangesToBeUploaded, so setting false
        /// also clears the pending-upload flag.
        /// </summary>
        public bool IsContainChanged
         {
            get
             {
                return isContainChanged;
            }
            set
             {
                isContainChanged = value;
                hasAnyChangesToBeUploaded = value;
            }
        }

        public DateTime LastBackupDate
         {
            get { return lastBackupDate; }
            set { lastBackupDate = value; }
        }

        public List<CustomField> FieldDefinitions
         {
            get { return fieldDefinitions; }
            set { fieldDefinitions = value; }
        }

        public List<ImportResult> ImportedResults
         {
            get { return importedResults; }
            set { importedResults = value; }
        }

        public List<TagDefinition> TagDefinitions
         {
            get { return tagDefinitions; }
            set { tagDefinitions = value; }
        }


        public bool BuyerGroupEnabled
         {
            get { return buyerGroupEnabled; }
            set { buyerGroupEnabled = value; }
        }

        public bool CollaborationGroupEnabled
         {
            get { return collaborationGroupEnabled; }
            set { collaborationGroupEnabled = value; }
        }

        public bool HasSortedForEffectiveDate
         {
            get { return hasSortedForEffectiveDate; }
            set { hasSortedForEffectiveDate = value; }
        }

        #endregion

        #region IL Attributes

        public bool IsDRMEnabled
         {
            get { return isDRMEnabled; }
            set { isDRMEnabled = value; }
        }




        public bool IsIRMEnabled
         {
            get { return isIRMEnabled; }
            set { isIRMEnabled = value; }
        }

        public bool ILArcEnabled 
            {   
                get{ return iLArcEnabled; } 
                set { iLArcEnabled = value;}
            }
        public string ILhost  
            {   
                get{ return iLhost; } 
                set { iLhost = value;}
            }   
        public DateTime? ILLastUpdatedDate  
            {   
                get{ return iLLastUpdatedDate; } 
                set { iLLastUpdatedDate = value;}
            }       
        public string ILname  
            {   
                get{ return iLname; } 
                set { iLname = value;}
            }       
        public string ILuri  
            {   
                get{ return iLuri; } 
                set { iLuri = value;}
            }       
        public string ILSourceuri
        {
            get { return iLSourceuri; }
            set { iLSourceuri = value; }
        }

        /// <summary>
        /// Loads lazily: when the field is null or empty it asks the communicator for this
        /// workspace's data and then returns whatever the field holds afterwards, so a read that
        /// still finds it empty calls the communicator again.
        /// </summary>
        public string PhaseName
        {
            get
            {
                if (string.IsNullOrEmpty(phaseName))
                {
                    getCommunicator().getWorkspaceData(this);
                }
                return phaseName;
            }
            set { phaseName = value; }
        }


        /// <summary>
        /// The loaded flag set here is also cleared by ClearWorkspaceObjects.
        /// </summary>
        public void SetIsLoaded(bool loaded)
            {
                this.loaded = loaded;
            }

        public Dictionary<string, IBusinessObject> ServerObjectList
        {
            get { return serverObjectList; }
            set { serverObjectList = value; }
        }

        public bool ConvertIRMDocsToPDF
        {
            get { return convertIRMDocsToPDF; }
            set { convertIRMDocsToPDF = value; }
        }

        /// <summary>
        /// Resets the workspace to an unloaded state by clearing its acceptance and preference
        /// flags and emptying the cached object collections, so a later load starts from scratch.
        /// </summary>
        public void ClearWorkspaceObjects()
          {
              MarkForBulkDocumentUpload = false;
              topFolders.Clear();
              loaded = false;
              AreWorkspaceSettingsSet = false;
              PublicPrivatePreferencesSet = false;
              AgreementAccepted = false;
              NeedToSetPublicPrivatePreferences = false;
              // ServerObjectList, SmartFolderList and topFolders are cleared without a null check,
              // so they must exist here or a NullReferenceException is thrown.
              ServerObjectList.Clear();
              SmartFolderList.Clear();
              // Only folderMap is allowed to be null at this point.
              if (folderMap != null)
               {
                  folderMap.Clear();
              }


          }

        #endregion

        #region Methods
        /// <summary>
        /// Does nothing unless the folder is given and the id list has at least one entry; ids
        /// missing from ServerObjectList are skipped when adding children.
        /// </summary>
        public void AssociateSmartFolderDocuments(AbstractFolder smartFolder, List<string> smartFolderDetails)
        {
            if (smartFolder != null && smartFolderDetails != null && smartFolderDetails.Count > 0)
            {
                foreach (string objId in smartFolderDetails)
                {
                    if (ServerObjectList.ContainsKey(objId))
                    {
                        // The as-cast gives null for an object that is not AbstractContent, and
                        // that null is what addChild receives.
                        AbstractContent item = serverObjectList[objId] as AbstractContent;
                        smartFolder.addChild(item);
                    }
                }
                // The complete id list is stored, including ids that had no matching server
                // object.
                smartFolder.SetSmartFolderDocumentIds(smartFolderDetails);
            }
        }

        /// <summary>
        /// Clones the given users into this workspace as new, unsaved users, applying the clone
        /// template's settings to each copy.
        /// </summary>
        public void CopyWorkspaceUsers(List<AbstractWorkspaceUser> users)
         {
            if (users != null)
             {
                foreach (AbstractWorkspaceUser user in users)
                 {
                    if (user != null)
                     {
                        // Only users picked for cloning, plus the logged-in user, are copied; null
                        // entries are skipped.
                        if (user.IsSelectedForClone || user.IsLogInUser())
                         {
                            // The list is created on the first qualifying user, so it stays null
                            // when none qualifies.
                            if (this.workspaceUsers == null)
                             {
                                this.workspaceUsers = new List<AbstractWorkspaceUser>();
                            }
                            AbstractWorkspaceUser workspaceUser = user.clone() as AbstractWorkspaceUser;
                            // The copy whose email equals the current context user's name,
                            // compared case-insensitively through ToLower, is marked as key
                            // contact; this is checked again further down.
                            if (Context.currentContext.User.Name.ToLower() == workspaceUser.UserDetails.EmailId.ToLower()) 
                                {
                                    workspaceUser.UserDetails.KeyContact = true; 
                                }
                            if (workspaceUser.UserDetails.QnAAttributes != null)
                             {
                                // A QnA coordinator loses all QnA attributes when the template has
                                // QA disabled, which is why the attributes are checked for null
                                // again below.
                                if (workspaceUser.UserDetails.QnAAttributes.QnACoordinator.HasValue && workspaceUser.UserDetails.QnAAttributes.QnACoordinator == true)
                                 {
                                    if (!CloneWorkspaceTemplateSettings.QAEnabled)
                                         {
                                        // remove QA Coordinator
                                        workspaceUser.UserDetails.QnAAttributes = null;
                                    }
                                }
                                if (workspaceUser.UserDetails.QnAAttributes != null)
                                 {
                                    // A question submitter keeps the rest of its QnA attributes
                                    // but has QuestionSubmitter cleared when the template has
                                    // buyer groups disabled.
                                    if (workspaceUser.UserDetails.QnAAttributes.QuestionSubmitter.HasValue && workspaceUser.UserDetails.QnAAttributes.QuestionSubmitter == true)
                                     {
                                        if (!CloneWorkspaceTemplateSettings.BuyerGroupEnabled)
                                         {
                                            // remove Question Submitter
                                            workspaceUser.UserDetails.QnAAttributes.QuestionSubmitter = null;
                                        }
                                    }
                                }
                            }
                            // A role chosen for cloning overrides the role that came with the
                            // clone.
                            workspaceUser.UserDetails.Role = user.RoleTypeForCloning.HasValue ? user.RoleTypeForCloning.Value : workspaceUser.UserDetails.Role;

                            // Key contact status, whether cloned or set above, is kept only if
                            // CanBeKeyContact allows it.
                            if (workspaceUser.UserDetails.KeyContact)
                                workspaceUser.UserDetails.KeyContact = workspaceUser.UserDetails.CanBeKeyContact();

                            // SourceCurrentID keeps the original id so GetUser can map old ids to
                            // the copies, and CurrentId is cleared so the copy counts as a new
                            // object.
                            workspaceUser.SourceCurrentID = user.CurrentId;
                            workspaceUser.UserID = user.UserID;
                            workspaceUser.CurrentId = null;
                            workspaceUser.SetWorkspace(this);
                            // The copy is bound to this workspace before being marked Created,
                            // brought online and registered under this workspace's id.
                            workspaceUser.setStatus(ChangeStatus.Created);
                            workspaceUser.online();
                            workspaceUser.register(this.Id.WorkspaceId);
                            this.workspaceUsers.Add(workspaceUser);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clones the selected groups into this workspace the same way users are cloned, optionally
        /// carrying over members that were themselves selected for cloning.
        /// </summary>
        public void CopyGroups(List<WorkspaceUserGroup> groups, bool addMembers)
     {
            if (groups != null)
         {
                foreach (WorkspaceUserGroup group in groups)
             {
                    if (group != null && group.IsSelectedForClone)
                 {
                        if (this.workspaceGroups == null)
                     {
                            this.workspaceGroups = new List<WorkspaceUserGroup>();
                        }
                        WorkspaceUserGroup workspaceGroup = group.clone() as WorkspaceUserGroup;
                        // Search permission is dropped from the copy when the template has
                        // full-text search disabled.
                        if (workspaceGroup.GroupDetails.AllowSearch && !CloneWorkspaceTemplateSettings.FullTextSearchEnabled)
                             {
                            workspaceGroup.GroupDetails.AllowSearch = false;
                        }
                        // A group type chosen for cloning overrides the cloned type; the source
                        // CurrentID is kept for GetGroup and the copy's own id is cleared.
                        workspaceGroup.GroupDetails.GroupType = group.GroupTypeForCloning.HasValue ? group.GroupTypeForCloning.Value : workspaceGroup.GroupDetails.GroupType;
                        workspaceGroup.SourceCurrentID = group.CurrentID;
                        workspaceGroup.CurrentID = null;
                        workspaceGroup.SetWorkspace(this);
                        workspaceGroup.setStatus(ChangeStatus.Created);
                        workspaceGroup.online();
                        workspaceGroup.register(this.Id.WorkspaceId);
                        // Members are resolved through GetUser, so the users must already have
                        // been copied by CopyWorkspaceUsers or the member's User ends up null.
                        if (addMembers)
                     {
                            List<GroupMembers> memberList = group.getMembers();
                            if (memberList != null)
                         {
                                List<GroupMembers> temp = new List<GroupMembers>();
                                foreach (GroupMembers member in memberList)
                             {
                                    // Members whose user was not selected are left out, even the
                                    // logged-in user that CopyWorkspaceUsers copies regardless of
                                    // selection.
                                    if (member.User.IsSelectedForClone)
                                 {
                                        GroupMembers add = new GroupMembers();
                                        add.DefaultFolderPath = member.DefaultFolderPath;
                                        // The member's original CurrentId is matched against the
                                        // copies' SourceCurrentID, so the new member points to the
                                        // cloned user.
                                        add.User = GetUser(member.User.CurrentId);
                                        // ChildrenAdded is assigned both through the Status
                                        // property and through setStatus.
                                        add.Status = ChangeStatus.ChildrenAdded;
                                        add.setStatus(ChangeStatus.ChildrenAdded);
                                        temp.Add(add);
                                    }
                                }
                                // The member list of the copy is replaced whenever the source had
                                // a list, even when no member was selected and temp is empty.
                                workspaceGroup.ReplaceMembers(temp);
                            }
                        }
                        workspaceGroups.Add(workspaceGroup);
                    }
                }
            }
        }

        /// <summary>
        /// Maps a source group id to its clone by a linear search on SourceCurrentID; returns the
        /// first match, or null when there is none or no groups exist.
        /// </summary>
        public WorkspaceUserGroup GetGroup(string sourceCurrentId)
     {
            WorkspaceUserGroup workspaceGroup = null;
            if (this.workspaceGroups != null)
         {
                foreach (WorkspaceUserGroup gr in this.workspaceGroups)
             {
                    if (gr.SourceCurrentID == sourceCurrentId)
                 {
                        workspaceGroup = gr;
                        break;
                    }
                }
            }

            return workspaceGroup;
        }

        /// <summary>
        /// Matches on this workspace's CurrentId; a null argument matches the first user whose
        /// CurrentId is still null, such as a clone not yet saved.
        /// </summary>
        public IWorkspaceUser GetUserById(string currentId)
     {
            IWorkspaceUser workspaceUser = null;
            if (this.workspaceUsers != null)
         {
                foreach (IWorkspaceUser workspaceUsr in this.workspaceUsers)
             {
                    if (workspaceUsr.CurrentId == currentId)
                 {
                        workspaceUser = workspaceUsr;
                        break;
                    }
                }
            }
            return workspaceUser;
        }

        /// <summary>
        /// Matches on UserID, which CopyWorkspaceUsers carries over unchanged to each copy, so it
        /// finds a copy by the same value as its source.
        /// </summary>
        public IWorkspaceUser GetUserByUserId(string userId)
        {
            IWorkspaceUser workspaceUser = null;
            if (this.workspaceUsers != null)
            {
                foreach (AbstractWorkspaceUser workspaceUsr in this.workspaceUsers)
                {
                    if (workspaceUsr.UserID == userId)
                    {
                        workspaceUser = workspaceUsr;
                        break;
                    }
                }
            }
            return workspaceUser;
        }

        /// <summary>
        /// Maps a source user id to its clone through SourceCurrentID; returns the first match, or
        /// null when none exists.
        /// </summary>
        public AbstractWorkspaceUser GetUser(string sourceCurrentId)
      {
            AbstractWorkspaceUser workspaceUser = null;
            if (this.workspaceUsers != null)
         {
                foreach (AbstractWorkspaceUser workspaceUsr in this.workspaceUsers)
             {
                    if (workspaceUsr.SourceCurrentID == sourceCurrentId)
                 {
                        workspaceUser = workspaceUsr;
                        break;
                    }
                }
            }
            return workspaceUser;
        }

        /// <summary>
        /// Translates a role id from the source workspace into the CurrentId of the matching role
        /// here, or null when no role has that SourceCurrentId.
        /// </summary>
        public string getWorkspaceRoleId(string sourceRoleId)
     {
            string workSpaceRoleId = null;
            if (this.WorkspaceRoles != null && this.WorkspaceRoles.Count > 0)
         {
                foreach (WorkspaceRoleType role in this.WorkspaceRoles)
             {
                    if (role.SourceCurrentId == sourceRoleId)
                 {
                        workSpaceRoleId = role.CurrentId;
                        break;
                    }

                }
            }
            return workSpaceRoleId;
        }
        #endregion

        #region IWorkspace Members
        #endregion

        #region IL Attribute Methods

        public AbstractWorkspace LocalWorkspace
        {
            get { return localWorkspace; }
            set { localWorkspace = value; }
        }

        public bool LoadFromLocally
        {
            get { return loadFromLocally; }
            set { loadFromLocally = value; }
        }

        public Lanvivio.Common.Utilities.IndexErrorReport IndexErrorReportCol
        {
            get { return indexErrorReportCol; }
            set { indexErrorReportCol = value; }
        }

        #endregion

        #region Other init parameters

        /// <summary>
        /// Read-only here; setLastUpdatedDate is the way to change it.
        /// </summary>
        public DateTime? LastUpdatedDate
        {
            get { return lastUpdatedDate; }
        }

        public bool WasIndexFrozen
        {
            get { return wasIndexFrozen; }
            set { wasIndexFrozen = value; }
        }

        public string WorkSpaceID 
        { 
            get { return workSpaceID; }
            set { workSpaceID = value; }
        }

        public string Host 
        { 
            get { return host; }
            set { host = value; }
        }

        public bool ArcEnabled
         {
                    get { return arcEnabled; }
                    set { arcEnabled = value;
            }
        }

        public bool IsHTMLViewEnabledWorkspace
        {
            get { return isHTMLViewEnabledWorkspace; }
            set { isHTMLViewEnabledWorkspace = value; }
        }

        public bool IsHTMLViewEnabledSecuredWorkspace
        {
            get { return isHTMLViewEnabledSecuredWorkspace; }
            set { isHTMLViewEnabledSecuredWorkspace = value; }
        }

        public bool AgreementAccepted
        {
            get { return agreementAccepted; }
            set{agreementAccepted = value;}
        }

        public bool NeedToSetPublicPrivatePreferences
        {
            get { return needToSetPublicPrivatePreferences; }
            set { needToSetPublicPrivatePreferences = value; }
        }

        public bool PublicPrivatePreferencesSet
        {
            get { return publicPrivatePreferencesSet; }
            set { publicPrivatePreferencesSet = value;}
        }

        public bool AreWorkspaceSettingsSet
        {
            get { return areWorkspaceSettingsSet; }
            set { areWorkspaceSettingsSet = value; }
        }

        public bool getIsEffectiveDateEnabled
        {
            get { return effectiveDateEnabled; }
        }

        public bool getisPublicPrivateEnabled
        {
            get { return publicPrivateEnabled; }
        }


        public bool DisableForWork 
        { 
            get { return disableForWork; }
            set { disableForWork = value; }
        }

        #endregion

        #region Status Methods

        /// <summary>
        /// Computed from the flag set on every read rather than stored.
        /// </summary>
        public override ValueType DisplayStatus
        {
            get { return getDisplayStatus(); }
        }

        /// <summary>
        /// Reduces the flag set to one value by priority: for example Updated together with Renamed
        /// reports Updated, and Created together with Updated reports Created.
        /// </summary>
        private ChangeStatus getDisplayStatus()
        {
            // Created together with Deleted reports Deleted before SyncFailed or Created are
            // considered.
            if (hasStatus(ChangeStatus.Created) && hasStatus(ChangeStatus.Deleted))
                return ChangeStatus.Deleted;

            if (hasStatus(ChangeStatus.SyncFailed))
                return ChangeStatus.SyncFailed;

            if (hasStatus(ChangeStatus.Created))
                return ChangeStatus.Created;

            if (hasStatus(ChangeStatus.Deleted))
                return ChangeStatus.Deleted;

            if (hasStatus(ChangeStatus.UNDELETE))
                return ChangeStatus.UNDELETE;

            if (hasStatus(ChangeStatus.NOT_UPLOADED))
                return ChangeStatus.NOT_UPLOADED;

            if (hasStatus(ChangeStatus.Updated))
                return ChangeStatus.Updated;

            if (hasStatus(ChangeStatus.Updated))
                return ChangeStatus.Updated;

            if (hasStatus(ChangeStatus.Renamed))
                return ChangeStatus.Renamed;

            if (hasStatus(ChangeStatus.Moved))
                return ChangeStatus.Moved;

            if (hasStatus(ChangeStatus.PermissionChanged))
                return ChangeStatus.PermissionChanged;

            return ChangeStatus.NotChanged;
        }

        public override ValueType AggregateStatus
        {
            get { return aggregateStatus; }
            set { aggregateStatus = (ChangeStatus)value; }
        }

        /// <summary>
        /// Adds the status bits to the flag set unless all of them are already present, then
        /// applies the rules below that keep certain flags apart.
        /// </summary>
        public override void setStatus(ValueType status)
        {
            if (!hasStatus(status))
                aggregateStatus |= (ChangeStatus)status;

            // If the object is being restored to its original state, then
            // remove the DELETED status.
            if ((ChangeStatus)status == ChangeStatus.NotChanged && hasStatus(ChangeStatus.Deleted))
            {
                aggregateStatus ^= ChangeStatus.Deleted;
                // SyncFailed is cleared only in this restore case, together with Deleted.
                if (hasStatus(ChangeStatus.SyncFailed))
                    aggregateStatus ^= ChangeStatus.SyncFailed;
            }

            // NOT_UPLOADED and Renamed exclude each other: setting either one clears the other if
            // it is present.
            if ((long)(ChangeStatus)status == (long)ChangeStatus.NOT_UPLOADED && hasStatus(ChangeStatus.Renamed))
                aggregateStatus ^= ChangeStatus.Renamed;

            if ((long)(ChangeStatus)status == (long)ChangeStatus.Renamed && hasStatus(ChangeStatus.NOT_UPLOADED))
                aggregateStatus ^= ChangeStatus.NOT_UPLOADED;

            // Setting Moved clears Renamed.
            if ((ChangeStatus)status == ChangeStatus.Moved && hasStatus(ChangeStatus.Renamed))
                aggregateStatus ^= ChangeStatus.Renamed;
        }

        /// <summary>
        /// XOR runs only after hasStatus confirmed all bits are set, so it clears them rather than
        /// toggling.
        /// </summary>
        public override void removeStatus(ValueType status)
        {
            if (hasStatus(status))
                aggregateStatus ^= (ChangeStatus)status;
        }

        /// <summary>
        /// True only when every bit of the given status is set, so a combined value needs all its
        /// flags.
        /// </summary>
        public override bool hasStatus(ValueType status)
        {
            if ((aggregateStatus & (ChangeStatus)status) == (ChangeStatus)status)
                return true;

            return false;
        }

        #endregion

        #region OrderNumber Support

        public void setLastUpdatedDate(DateTime? pLastUpdatedDate)
        {
            this.lastUpdatedDate=pLastUpdatedDate;
        }


   		/// <summary>
   		/// Returns the text after the last dot of the source URI; for "a.b.42" that is "42", and
   		/// with no dot LastIndexOf gives -1 so the whole string comes back. Null when no source URI
   		/// is set.
   		/// </summary>
   		public virtual string getSourceWorkSpaceID()
        {
            if(this.iLSourceuri!=null)
            {
                return this.iLSourceuri.Substring(this.iLSourceuri.LastIndexOf(".")+1);
            }
            return null;
        }

        /// <summary>
        /// Same extraction as getSourceWorkSpaceID, applied to iLuri.
        /// </summary>
        public virtual string getWorkSpaceID() 
        {
            if(this.iLuri!=null)
            {
                return this.iLuri.Substring(this.iLuri.LastIndexOf(".")+1);
            }
            return null;
        }


        public virtual string getHost()
        {
            return iLhost;
        }

        public virtual string getName()
        {
            return iLname;
        }

        #endregion

        #region misc.

        /// <summary>
        /// Marks the folder and every descendant Created by recursing into each child folder.
        /// </summary>
        private static void SetStatusAsCreated(AbstractFolder folder)
        {
            folder.setStatus(ChangeStatus.Created);
            foreach (AbstractContent child in folder.Children)
            {
                child.setStatus(ChangeStatus.Created);
                if (child is AbstractFolder)
                    SetStatusAsCreated((AbstractFolder)child);
            }
        }        

        /// <summary>
        /// Pastes deep copies of the selected folders relative to the destination and returns
        /// Success, or Failure when any exception is raised.
        /// </summary>
        public virtual Response CopyPaste(Common.BusinessObject.Interface.IBusinessObject[] selectedObjects, Common.BusinessObject.Interface.IBusinessObject destinationObject, List<Lanvivio.Common.BusinessObject.ObjectId> copiedSourceIds, ContentLocation contentLocation)
        {
            Response response = Response.Success;
            try
            {
                // A null parent, for example from a destination that is not a folder, falls back
                // to the workspace itself, which is what gets marked dirty at the end.
                AbstractBusinessObject parentFolder = GetParentFolder(destinationObject, contentLocation);
                if (parentFolder == null)
                    parentFolder = this;
                foreach (IBusinessObject selectedObject in selectedObjects)
                {
                    // Deleted selections are skipped rather than failing the whole paste.
                    if (!selectedObject.hasStatus(ChangeStatus.Deleted))
                    {
                        // Only folders can be pasted: a selection whose clone is not an
                        // AbstractFolder leaves sourceFolder null, the next call throws, and the
                        // catch returns Failure.
                        AbstractFolder sourceFolder = (selectedObject as AbstractBusinessObject).clone() as AbstractFolder;
                        // The copy is pruned first of deleted children, then of child folders
                        // whose ids are not in copiedSourceIds, then of every document, so only
                        // the folder structure is pasted.
                        RemoveDeletedContent(sourceFolder);
                        RemoveNewlyAddedContent(sourceFolder, copiedSourceIds);
                        RemoveAllDocuments(sourceFolder);
                        // Parent ids are reset and the copy is registered under this workspace
                        // before ReWireChildren links the children back up.
                        sourceFolder.ResetParentCurrentID();
                        sourceFolder.online();
                        sourceFolder.register(Id.WorkspaceId);
                        sourceFolder.ReWireChildren();
                        // The old index and order number are dropped and the copy is renamed and
                        // marked Created throughout, so it is saved as new content.
                        RemoveIndex(sourceFolder);
                        ChangeContentName(sourceFolder);
                        SetStatusAsCreated(sourceFolder);
                        sourceFolder.ILorderNumber = string.Empty;
                        switch (contentLocation)
                     {
                            // Into places the copy inside the destination: as a top-level folder
                            // of a workspace, or as a child of a folder.
                            case ContentLocation.Into:
                                if (destinationObject is AbstractWorkspace)
                             {
                                    // When top-level folders are meant to be indexed, the copy
                                    // gets index "0.0" before it is inserted.
                                    if (IsToMakeTopLevelFolderIndexed())
                                        sourceFolder.Indexer.SetIndex("0.0");
                                    SetWorkspaceProperties(sourceFolder);
                                    this.InsertInto(sourceFolder);
                                        if (parentFolder == null)
                                            parentFolder = this;
                             }
                                else if (destinationObject is AbstractFolder)
                             {
                                    AbstractFolder destinationFolder = destinationObject as AbstractFolder;
                                    // The copy takes the destination folder's CurrentID as
                                    // ParentID and its index when that folder is indexed, before
                                    // being inserted.
                                    SetParentProperties(destinationFolder, sourceFolder);
                                    destinationFolder.InsertInto(sourceFolder);
                                        if (parentFolder == null)
                                    parentFolder = destinationFolder;
                            }

                                break;
                            // Every other location inserts the copy after the destination, as a
                            // sibling under the destination's parent.
                            default:
                                // Source can't be workspace on this case as source was already identified for expansion or document (for insert after)
                                // Hence no handling for CONTENTLOCATION.Workspace required here again (As we should have returned back from CanPaste method)
                         if (destinationObject is AbstractFolder)
                         {   
                                    // This is for the case where destinationObject is a workspace or topLevelFolder...
                                    AbstractFolder parent = (destinationObject as AbstractFolder).Parent as AbstractFolder;
                                // With no parent folder the destination is top-level, so the copy
                                // also becomes top-level and is given index "0.0" only if the
                                // destination itself is indexed.
                                if (parent != null)
                                 {
                                        SetParentProperties(parent, sourceFolder);
                                    if (parentFolder == null)
                                        parentFolder = parent;
                                }
                                else
                                 {
                                        if ((destinationObject as AbstractFolder).Indexer.IsIndexed)
                                        sourceFolder.Indexer.SetIndex("0.0");
                                    SetWorkspaceProperties(sourceFolder);
                                    if (parentFolder == null)
                                        parentFolder = this;
                                }
                                    
                                (destinationObject as AbstractFolder).InsertAfter(sourceFolder);
                            }
                                else if (destinationObject is AbstractDocument)
                                {
                                    // After a document, the copy becomes a child of that
                                    // document's parent folder.
                                    AbstractFolder destinationFolder = (destinationObject as AbstractDocument).Parent as AbstractFolder;
                                SetParentProperties(destinationFolder, sourceFolder); 
                                    
                                    (destinationObject as AbstractDocument).InsertAfter(sourceFolder);
                                    if (parentFolder == null)
                                        parentFolder = destinationFolder;
                             }
                                break;
                        }
                        // Runs after placement, so the duplicate-name check can see the copy's new
                        // siblings.
                        checkNameForDupAndAdjustIfNeeded(sourceFolder);
                        sourceFolder.MarkDirty();
                    }
                }

                // Reindex runs once after all copies are placed rather than after each one.
                Reindex();
                if (parentFolder != null)
                {
                    // A workspace parent means top-level folders changed, so their order is sorted
                    // again.
                    if (parentFolder is AbstractWorkspace)
                        sortTopLevelFolders();
                    parentFolder.MarkDirty();
                    }
            }
            catch (Exception exp)
            {
                // Copies already inserted before the exception are kept; nothing in this method
                // undoes them.
                response = Response.Failure;
                ILCException.HandleException(exp);
            }
            return response;
        }

        #endregion 

        #region CutPasteMethods
        /// <summary>
        /// Decides whether permissions can be set on new content: Failure when the index is frozen,
        /// when Arc is on without manage rights or with folder permissioning, or when there is no
        /// group that is not deleted.
        /// </summary>
        public Response CanPermissionNewContent()
        {
            ILCLogging.HandleLogging("Entered AbstractContent CanPermissionNewContent ", LogMessageType.INFO, LogMessagePriority.LOW);
            Response response = Response.Success;
            try
            {
                // A Success from isFreezeIndex means the index is frozen, so it produces Failure
                // here.
                if (isFreezeIndex() == Response.Success)
                {
                    response = Response.Failure;
                    return response;
                }

                // With Arc enabled the user needs MANAGE_ALL_FOLDER_PERMISSIONS or
                // MANAGE_WORKSPACE.
                if (ArcEnabled && !this.WorkspaceUserRights.Contains(Common.WorkspaceUserRights.MANAGE_ALL_FOLDER_PERMISSIONS) && !this.WorkspaceUserRights.Contains(Common.WorkspaceUserRights.MANAGE_WORKSPACE))
                {
                    response = Response.Failure;
                    return response;
                }

                if (response == Response.Success)
                 {
                    if (ArcEnabled && this.WorkspaceSettings.FolderPermissioningEnabled)
                     {
                        response = Response.Failure;
                    }
                    else
                     {
                        // Success needs at least one group from GetWorkspaceGroups(true) and
                        // IsAllGroupsDeleted returning false.
                        IWorkspaceUserGroup[] workspaceGroups = GetWorkspaceGroups(true);
                        if (workspaceGroups != null && workspaceGroups.Length > 0)
                         {
                            if (IsAllGroupsDeleted() == true)
                             {
                                response = Response.Failure;
                            }
                            else
                             {
                                response = Response.Success;
                            }
                        }
                        else
                         {
                            response = Response.Failure;
                        }
                    }
                }
            }
            catch (Exception ex)
             {
                response = Response.Failure;
                ILCException.HandleException(ex);
            }

            ILCLogging.HandleLogging("Exiting AbstractContent CanPermissionNewContent ", LogMessageType.INFO, LogMessagePriority.LOW);
            return response;
        }
        
        /// <summary>
        /// Allows copying unless the index is frozen or any selected object is deleted or a
        /// document; a null or empty selection gives Success.
        /// </summary>
        public Response CanCopy(IBusinessObject[] selectedObjects)
        {
            ILCLogging.HandleLogging("Entered AbstractWorkspace CanCopy ", LogMessageType.INFO, LogMessagePriority.LOW);
            Response response = Response.Success;
            try
            {
                if (isFreezeIndex() == Response.Success)
                 {
                    response = Response.Failure;
                    return response;
                }


                // The loop stops at the first offending object, since one is enough to fail.
                if (selectedObjects != null && selectedObjects.Length > 0)
                    {
                        foreach (IBusinessObject selectedObject in selectedObjects)
                        {
                            if (selectedObject.hasStatus(ChangeStatus.Deleted))
                            {
                                response = Response.Failure;
                                break;
                            }
                            else if (selectedObject is AbstractDocument)
                            {
                                response = Response.Failure;
                                break;
                            }
                        }
                    }            
            }
            catch (Exception ex)
            {
                response = Response.Failure;
                ILCException.HandleException(ex);
            }
            ILCLogging.HandleLogging("Exiting AbstractWorkspace CanCopy ", LogMessageType.INFO, LogMessagePriority.LOW);
            return response;
        }

        /// <summary>
        /// Checks a paste before CopyPaste runs; each rule that fails returns Failure at once, and
        /// an exception, including a null or empty selection at selectedObjects[0], also gives
        /// Failure.
        /// </summary>
        public virtual Response CanPaste(Common.BusinessObject.Interface.IBusinessObject[] selectedObjects, Common.BusinessObject.Interface.IBusinessObject destinationObject, ContentLocation contentLocation)
        {
            Response response = Response.Success;
            try
            {
                // When the first selection is a user, users may only go into a workspace, and a
                // copy whose details compare equal to an existing user's fails; the general checks
                // below still apply afterwards.
                if (selectedObjects[0] is AbstractWorkspaceUser)
                {
                    if (destinationObject is AbstractWorkspace)
                    {
                        foreach (IBusinessObject selectedObject in selectedObjects)
                        {
                            if (selectedObject is AbstractWorkspaceUser)
                            {
                                foreach (AbstractWorkspaceUser existing in (destinationObject as AbstractWorkspace).workspaceUsers)
                                {
                                    AbstractWorkspaceUser copied = (selectedObject as AbstractWorkspaceUser);

                                    // CompareTo is used here as a bool equality test on the user
                                    // details.
                                    if (existing.UserDetails.CompareTo(copied.UserDetails))
                                    {
                                        response = Response.Failure;
                                        return response;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        response = Response.Failure;
                        return response;
                    }
                }

                // A Success from isFreezeIndex means the index is frozen, so pasting is refused.
                if (isFreezeIndex() == Response.Success)
                {
                    response = Response.Failure;
                    return response;
                }

                if (AreAllSelectedObjectsDeleted(selectedObjects))
            {
                    response = Response.Failure;
                    return response;
                }

                // Nothing can be pasted into a document.
                if (contentLocation == ContentLocation.Into && destinationObject is AbstractDocument)
                {
                    response = Response.Failure;
                    return response;
                }

                // The target parent is found the same way CopyPaste finds it, so a deleted parent
                // is refused here before any copy is made.
                AbstractFolder parentFolder = GetParentFolder(destinationObject, contentLocation);

                if (parentFolder != null && parentFolder.hasStatus(ChangeStatus.Deleted))
                {
                    response = Response.Failure;
                    return response;
                }
            }
            catch (Exception exp)
            {
                response = Response.Failure;
                ILCException.HandleException(exp);
            }
            return response;
        }

        /// <summary>
        /// Finds the folder that will contain pasted content: the destination itself for Into,
        /// otherwise the destination's parent; null when that is not a folder.
        /// </summary>
        public static AbstractFolder GetParentFolder(IBusinessObject destinationObject, ContentLocation contentLocation)
        {
            AbstractFolder parentFolder = null;
            // For Into, a destination that is not an AbstractFolder, such as a document, yields
            // null.
            if (contentLocation == ContentLocation.Into)
            {
                if (destinationObject is AbstractFolder)
                    parentFolder = destinationObject as AbstractFolder;
             }
            else
            {
                if (destinationObject is AbstractFolder)
                    parentFolder = (destinationObject as AbstractFolder).Parent as AbstractFolder;
                else if (destinationObject is AbstractDocument)
                    parentFolder = (destinationObject as AbstractDocument).Parent as AbstractFolder;
            }
            return parentFolder;
        }

        /// <summary>
        /// Detaches the copy so it is saved as a top-level folder: both its own and its parent id
        /// are cleared and the parent link is removed; the index is left to the caller.
        /// </summary>
        private static void SetWorkspaceProperties(AbstractFolder childFolder)
        {
            childFolder.CurrentID = null;
            childFolder.ParentID = null;
            childFolder.setParent(null);
        }

        /// <summary>
        /// Reparents the copy under the given folder: its own id is cleared, its ParentID becomes
        /// the parent's CurrentID, and its index is replaced.
        /// </summary>
        private static void SetParentProperties(AbstractFolder parentFolder, AbstractFolder childFolder)
        {
            childFolder.CurrentID = null;
            childFolder.ParentID = parentFolder.CurrentID;
            // The copy's index is always cleared and is set again to the parent's index only when
            // the parent is indexed.
            childFolder.Indexer.RemoveIndex();
            if (parentFolder.Indexer.IsIndexed)
             {
                childFolder.Indexer.SetIndex(parentFolder.Indexer.Index);
            }
            childFolder.setParent(parentFolder);
        }

        /// <summary>
        /// Strips every document from the folder and, recursively, from its subfolders.
        /// </summary>
        private void RemoveAllDocuments(AbstractFolder sourceFolder)
        {
            if (sourceFolder != null && sourceFolder.Children != null && sourceFolder.Children.Length > 0)
            {
                foreach (IContent content in sourceFolder.Children)
                {
                    if (content is AbstractDocument)
                {
                        sourceFolder.removeChild(content as AbstractContent);
                        // After a removal the method calls itself on the same folder so its
                        // current children are scanned again.
                        RemoveAllDocuments(sourceFolder);
                    }
                    else if (content is AbstractFolder)
                    {
                        RemoveAllDocuments(content as AbstractFolder);
                    }
                }
            }
        }

        /// <summary>
        /// Compares ids by WorkspaceId and Index values rather than by reference; the list must not
        /// be null.
        /// </summary>
        private static bool ContainsObjectId(List<ObjectId> copiedSourceIds, ObjectId objectId)
        {
            bool containsObject = false;
            foreach (ObjectId id in copiedSourceIds)
         {
                if (id.WorkspaceId == objectId.WorkspaceId && id.Index == objectId.Index)
                 {
                    containsObject = true;
                    break;
                }
            }
            return containsObject;
        }

        /// <summary>
        /// Removes each child folder whose id is not in copiedSourceIds, then recurses into that
        /// child; documents are not touched here.
        /// </summary>
        private static void RemoveNewlyAddedContent(AbstractFolder abstractFolder, List<ObjectId> copiedSourceIds)
        {
            if (abstractFolder != null && copiedSourceIds != null && abstractFolder.Children != null && abstractFolder.Children.Length > 0)
         {
                foreach (IContent content in abstractFolder.Children)
             {
                    if (content is AbstractFolder)
                 {
                        if (!ContainsObjectId(copiedSourceIds, content.Id))
                     {
                            abstractFolder.removeChild(content as AbstractContent);
                            // After a removal the same folder is scanned again from its current
                            // children.
                            RemoveNewlyAddedContent(abstractFolder, copiedSourceIds);
                    }

                        if (content is AbstractFolder)
                    RemoveNewlyAddedContent(content as AbstractFolder, copiedSourceIds);
                }
            }
        }
    }

        /// <summary>
        /// Removes every child marked Deleted and recurses into the remaining subfolders.
        /// </summary>
        private static void RemoveDeletedContent(AbstractFolder abstractFolder)
        {
            if (abstractFolder != null && abstractFolder.Children != null && abstractFolder.Children.Length > 0)
         {
                foreach (IContent content in abstractFolder.Children)
             {
                    if (content.hasStatus(ChangeStatus.Deleted))
                 {
                        abstractFolder.removeChild(content as AbstractContent);
                        // After a removal the same folder is scanned again from its current
                        // children.
                        RemoveDeletedContent(abstractFolder);
                }
                    else if (content is AbstractFolder)
                 {
                        RemoveDeletedContent(content as AbstractFolder);
                    }
                }
            }
        }
        #endregion
    }
}
