/*
 * Models a folder in a workspace content tree. It owns a list of child documents and folders and
 * keeps a back-pointer to its parent folder, which is null at the top level. Edits are recorded as
 * change statuses, and Compare later turns them into CompareResult entries. Name handling cuts
 * names to the workspace limit and resolves clashes with numeric "(n)" suffixes. Permission
 * methods start from this folder's own entries and walk up through each MnAFolder parent, and for
 * each group the entry nearest the content wins. The class also builds the context action list,
 * copies custom field values, clones or copies subtrees into another workspace, and persists extra
 * fields through ISerializable.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;

using Lanvivio.Platform.ObjectImpl;

using System.Security.Permissions;
using System.Runtime.Serialization;

using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Common.ILResources;

using Converter = Lanvivio.Common.Utilities.CommonUtilities;
namespace Lanvivio.Platform.Arc.ObjectImpl
{
    /// <summary>
    /// Because the class also implements ISerializable, the formatter writes state through
    /// GetObjectData and reads it back through the (SerializationInfo, StreamingContext)
    /// constructor. A field added to the class is not persisted unless both of those places handle
    /// it under the same key.
    /// </summary>
    [Serializable]
    public class MnAFolder : AbstractFolder, ISerializable
    {
        CompareResult compareResult;
        /// <summary>
        /// Scratch result shared by the recursive calls of checkForTheParent; every level of the
        /// recursion writes to this one field, and the outermost call returns whatever the deepest
        /// call left in it.
        /// </summary>
        private bool value;
        /// <summary>
        /// Kept equal to Name by the ILname setter and by setName. Direct assignments to Name
        /// elsewhere (Rename, adjustNameOfContent, appendSuffix) leave this field holding the older
        /// value.
        /// </summary>
        private string iLname;
        /// <summary>
        /// Backing value for LastModifiedDate; its setter also forwards the value to
        /// setLastUpdatedDate, so the two dates stay in step whenever the property is used.
        /// </summary>
        private DateTime? lastModifiedDate;
        /// <summary>
        /// Set to true by SetNote and otherwise changed only through NoteHasChanged; nothing shown
        /// here resets it.
        /// </summary>
        private bool noteHasChanged;
        // manual folder parent
        private AbstractFolder parent;
        /// <summary>
        /// Map of custom field id to field value, rebuilt from customFields by
        /// PopulateCustomFieldDictionary and persisted under the "CustomFieldsList" key.
        /// </summary>
        private Dictionary<string, string> customFieldsList = new Dictionary<string, string>();

        /// <summary>
        /// The setter swaps the whole dictionary reference and may store null;
        /// PopulateCustomFieldDictionary recreates an empty map in that case before refilling it.
        /// </summary>
        public override Dictionary<string, string> CustomFieldsList
        {
            get { return customFieldsList; }
            set { customFieldsList = value; }
        }

        /// <summary>
        /// Read from the workspace on every access rather than cached, so a change to the workspace
        /// limit applies to the next check without touching existing folders.
        /// </summary>
        public override long MaxNameLength
        {
            get { return Workspace.GetMaxFolderNameLength(); }
        }

        public override bool EffectiveDateHasChanged { get; set; }

        /// <summary>
        /// Calls the base registration first so the inherited handlers stay in place, then routes
        /// ContentActionSetPermissionApplied actions dispatched to this object to
        /// handleSetPermissionApplied.
        /// </summary>
        protected override void addHandlers()
        {
            base.addHandlers();
            base.addHandler(typeof(ContentActionSetPermissionApplied), this.handleSetPermissionApplied);
        }
        /// <summary>
        /// Returns the result of SetPermissionApplied for a ContentActionSetPermissionApplied
        /// action and null for any other action type. The group is looked up again in
        /// ObjectRegistry by its Id instead of using the instance carried by the action; if the
        /// registry holds no IWorkspaceUserGroup under that Id, null is passed on as the group.
        /// </summary>
        private object  handleSetPermissionApplied(AbstractAction baseAction)
        {
            ContentActionSetPermissionApplied action = baseAction as ContentActionSetPermissionApplied;
            if (action != null)
            {
                //Targeted operations should work for cut/paste operations                        
                IWorkspaceUserGroup workspaceUserGroup =
                    ObjectRegistry.getInstance().find(action.WorkspaceGroup.Id) as IWorkspaceUserGroup;

                return SetPermissionApplied(workspaceUserGroup, action.PermissionOptionType, action.OptionValue);
            }
            return null;
        }

        /// <summary>
        /// Cheap guard before the heavier adjustNameOfContent, which repeats the same length test
        /// itself because it also calls itself recursively.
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
        /// Shortens Name to GetMaxLimit characters. When the name ends with the current "(n)"
        /// suffix, the suffix is kept and the text before it is cut. Otherwise the name is cut
        /// plainly and clashes are resolved afterwards. Any exception, such as a negative Remove
        /// index when the suffix alone is longer than the limit, goes to
        /// ILCException.HandleException and is not rethrown, so Name may stay unchanged.
        /// </summary>
        private void adjustNameOfContent()
        {
            try
            {
                int maxLimit = GetMaxLimit();
                if (Name.Length > maxLimit)
                {
                    ILCLogging.HandleLogging("folder name:" + Name + " is greater than (inside adjustNameOfContent) " + maxLimit);
                    ILCLogging.HandleLogging("Is there any suffix here: " + suffix);
                    // A suffix only counts when the name still ends with it; a stale suffix value
                    // that no longer matches the end of the name falls through to plain
                    // truncation.
                    if (!string.IsNullOrEmpty(suffix) && Name.EndsWith(suffix))
                    {
                        // Cuts just enough text before the suffix to fit. For "Quarterly
                        // Report(2)" (19 chars), suffix "(2)" and a limit of 12, the excess is 7,
                        // so Remove starts at 19 - (3 + 7) = 9, leaving "Quarterly"; with the
                        // suffix added this gives "Quarterly(2)", exactly 12 characters.
                        string modifiedName = Name.Remove(Name.Length - (suffix.Length + (Name.Length - maxLimit)));

                        // If the shortened name plus suffix is free at this level it is used as
                        // is; otherwise the suffix is dropped and EvaluateAndAdjustDuplicateNames
                        // is left to choose a new distinguishing name.
                        if (!EvaluateDuplicateNames(modifiedName + suffix))
                        {
                            Name = modifiedName + suffix;
                        }
                        else
                        {
                            Name = modifiedName;
                            EvaluateAndAdjustDuplicateNames(false);
                        }

                    }
                    else
                    {

                        ILCLogging.HandleLogging("No suffix applied here so turncate folder name: (before this.Name.Remove(maxLimit)) " + Name);
                        // Plain cut to the first maxLimit characters; with a limit of 10, "Annual
                        // Budget" becomes "Annual Bud".
                        Name = Name.Remove(maxLimit);
                        ILCLogging.HandleLogging("No suffix applied here so turncated folder name should be: (after this.Name.Remove(maxLimit)) " + Name);
                        // Cutting can make two distinct long names identical. For example, "Annual
                        // Budget A" and "Annual Budget B" both become "Annual Bud", so the result
                        // is checked for a clash with a sibling.
                        if (EvaluateDuplicateNames(Name))
                        {
                            ILCLogging.HandleLogging("We have found duplicate name here : (after this.Name.Remove(maxLimit)) " + Name);
                            EvaluateAndAdjustDuplicateNames(false);
                            // The duplicate adjustment can lengthen the name again, so the length
                            // check is repeated on the adjusted name.
                            adjustNameOfContent();
                        }
                    }
                }                

            }
            catch (Exception ex)
            {
                // Errors are logged through the common handler and swallowed; callers get no
                // signal that the name could not be shortened.
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
            }

        }

        /// <summary>
        /// Walks the subtree depth first. Documents only have their own name shortened, while
        /// folders shorten their own name and then recurse. Any child that is not an MnADocument is
        /// cast to MnAFolder. Because the try wraps the whole loop, the first exception ends
        /// processing of the remaining siblings at this level.
        /// </summary>
        public override void adjustChildrenNamesForMaxLimit()
        {
            try
            {
                foreach (AbstractContent child in Children)
                {
                    if (child is MnADocument)
                    {
                        ((MnADocument)child).adjustNameForMaxLimit();
                    }
                    else
                    {
                        ((MnAFolder)child).adjustNameForMaxLimit();
                        ((MnAFolder)child).adjustChildrenNamesForMaxLimit();
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }

        /// <summary>
        /// Runs the checks in a fixed order, and the first one that fails decides the result and
        /// error code: empty, too long, forbidden characters, leading dot, then duplicate. A null
        /// name gets Success, because every check sits inside the null test.
        /// </summary>
        public override NameValidationResponse validateRename(string newName)
        {
            NameValidationResponse nameValidationResponse = new NameValidationResponse();
            nameValidationResponse.result = NameValidation.Success;
            nameValidationResponse.ErrorCode = string.Empty;
            if (newName != null)
            {
                //First trim the trailing whitespace from the name
                newName = newName.TrimEnd(new char[] { });
                // A name made only of white space is empty after TrimEnd and is reported as having
                // no name.
                if (newName.Trim().Length == 0 || String.IsNullOrEmpty(newName))
                {
                    nameValidationResponse.result = NameValidation.NO_NAME;
                    nameValidationResponse.ErrorCode = "IL_2_6_19";
                }
                else if (newName.Trim().Length > Workspace.GetMaxFolderNameLength())
                {
                    nameValidationResponse.FolderNameLength = Workspace.GetMaxFolderNameLength();
                    nameValidationResponse.result = NameValidation.TooLong;
                    nameValidationResponse.ErrorCode = "IL_2_6_17";
                }
                else if (newName.IndexOfAny(ArcFolderValidation.NotAllowedChars) >= 0
                    || newName.Contains(ArcFolderValidation.NotAllowedStr1) || newName.Contains(ArcFolderValidation.NotAllowedStr2))
                {
                    nameValidationResponse.result = NameValidation.InvalidCharacters;
                    nameValidationResponse.ErrorCode = "IL_2_6_16";
                }
                else if (newName.Substring(0, 1).ToString() == ".")
                {
                    nameValidationResponse.ErrorCode = "IL_2_6_29";
                    nameValidationResponse.result = NameValidation.InvalidCharacters;

                }
                //to Check for Duplicate Names
                else if (EvaluateDuplicateNames(newName))
                {
                    nameValidationResponse.result = NameValidation.DuplicateName;
                    nameValidationResponse.ErrorCode = "IL_2_6_18";
                }
            }
            return nameValidationResponse;
        }

        /// <summary>
        /// Removes forbidden characters instead of rejecting the name. If the removal leaves
        /// nothing, the original pieces are joined with "_", so each forbidden character becomes
        /// one underscore: a name made of two forbidden characters splits into three empty pieces
        /// and becomes "__". Only the single-character set is applied; the forbidden substrings are
        /// not looked at. The argument must not be null.
        /// </summary>
        internal string ValidateFolderName(string folderName)
        {

            if (folderName.IndexOfAny(ArcFolderValidation.NotAllowedChars) >= 0)
            {
                // remove any special character from the folder name
                string originalFolderName = folderName;
                string[] srArr = folderName.Split(ArcFolderValidation.NotAllowedChars);
                folderName = string.Join("", srArr);
                if (folderName.Length == 0)
                {
                    //incase entire folder name has special characters code should default to _
                    srArr = originalFolderName.Split(ArcFolderValidation.NotAllowedChars);
                    folderName = string.Join("_", srArr);
                }
            }
            return folderName;
        }

        /// <summary>
        /// Returns INVALID_FOLDER_ON_UNINDEX for any input; the name passed in is not examined.
        /// </summary>
        public override IndexingErrorResponce validateIndexing(string newName)
        {
            IndexingErrorResponce indexErrorResponce = new IndexingErrorResponce();
            indexErrorResponce.reasult = IndexValidation.INVALID_FOLDER_ON_UNINDEX;
            return indexErrorResponce;
        }

        public override void Dispose()
        {
            base.Dispose();

        }
        /// <summary>
        /// The setter writes both the backing field and Name, so assigning ILname also renames the
        /// folder.
        /// </summary>
        public string ILname
        {
            get
            {
                return this.iLname;
            }
            set
            {
                this.iLname = value;
                this.Name = value;
            }
        }
        /// <summary>
        /// The setter also updates the last updated date. Code that sets this property after
        /// setLastUpdatedDate therefore overwrites that earlier value.
        /// </summary>
        public DateTime? LastModifiedDate
        {
            get
            {
                return this.lastModifiedDate;
            }
            set
            {
                this.lastModifiedDate = value;
                setLastUpdatedDate(value);
            }
        }

        #region Abstract methods and properties

        public bool NoteHasChanged
        {
            get { return noteHasChanged; }
            set { noteHasChanged = value; }
        }
        #endregion



        #region Constructors

        /// <summary>
        /// Starts every folder built this way with an empty, non-null children list, which
        /// addChild, getSize and the clone and copy methods iterate without a null check.
        /// </summary>
        public MnAFolder(AbstractWorkspace workspace)
            : base(workspace)
        {
            children = new List<AbstractContent>();
        }
        #endregion
        #region  IFolder

        public override void SetChildren(List<AbstractContent> pChildren)
        {
            base.SetChildren(pChildren);
        }
        /// <summary>
        /// Accepts only MnADocument and MnAFolder children, for which it sets the back-pointer to
        /// this folder and copies this folder's CurrentID into ParentID. Any other type throws
        /// before anything is added.
        /// </summary>
        public override void addChild(AbstractContent child)
        {
            if (child is MnADocument)
            {
                children.Add(child);

                ((child as MnADocument) as AbstractContent).setParent(this);
                ((child as MnADocument) as AbstractContent).ParentID = CurrentID;
            }
            else if (child is MnAFolder)
            {
                children.Add(child);

                ((child as MnAFolder)).setParent(this);
                ((child as MnAFolder)).ParentID = CurrentID;
            }
            else
            {
                throw new Exception("trying to add an unsupported content to folder");
            }
            // Runs after the child is in the list. A child that already has an ILorderNumber keeps
            // that number; for a folder child without one, getOrderNumber counts its 1-based
            // position among this folder's children, so a third child would get "3".
            child.ILorderNumber = Convert.ToString(child.getOrderNumber());
        }

        /// <summary>
        /// Removes only MnADocument and MnAFolder children and throws for other types. The removed
        /// child keeps its parent reference and ParentID; nothing here clears them.
        /// </summary>
        public override void deleteChild(AbstractContent child)
        {
            if (child is MnADocument)
            {
                children.Remove(child);
            }
            else if (child is MnAFolder)
            {
                children.Remove(child);
            }
            else
            {
                throw new Exception("trying to add an unsupported content to folder");
            }
        }
        /// <summary>
        /// Stores the parent used by the Parent property. Null marks a top-level folder, and
        /// IsDuplicateOnSameLevel, getOrderNumberRelativeToCollection and replaceThis branch on
        /// that null.
        /// </summary>
        public override void setParent(AbstractFolder parent)
        {
            this.parent = parent;
        }
        public override string getName()
        {
            return Name;
        }
        /// <summary>
        /// Checks folder names only; a document with the same name does not count. The comparison
        /// ignores case through ToUpper, so "Reports" clashes with "REPORTS". Siblings come from
        /// the parent's children, or from the workspace's top-level folders when there is no
        /// parent. This folder is skipped through Equals or ReferenceEquals so that renaming it to
        /// its own name is not a clash.
        /// </summary>
        public virtual bool IsDuplicateOnSameLevel(string newName)
        {
            bool rtn = false;
            if ((Parent != null) && (Parent.Children != null))
            {
                foreach (IContent child in Parent.Children)
                {
                    if (child is IFolder && !child.Equals(this) &&
                        newName.ToUpper().Equals(child.getName().ToUpper()))
                    {
                        rtn = true;
                    }
                }
            }
            else
            {
                // Takes an array snapshot of the top-level folders before looping over them.
                IFolder[] folders = Workspace.TopLevelFolders.ToArray();
                if (folders != null)
                {
                    foreach (IFolder folder in folders)
                    {
                        if (newName.ToUpper().Equals(folder.getName().ToUpper()) && !ReferenceEquals(this, folder))
                        {
                            rtn = true;
                        }
                    }
                }
            }
            return rtn;
        }
        public override DateTime? getLastUpdatedDate()
        {
            return this.LastUpdatedDate;
        }
        /// <summary>
        /// An indexed folder shows its index, a space, then its name; index "2.1" with name
        /// "Contracts" displays as "2.1 Contracts". An unindexed folder shows the bare name.
        /// </summary>
        public override string getDisplayName()
        {
            string displayName = string.Empty;
            if (Indexer.IsIndexed)
            {
                displayName = Indexer.Index + " " + getName();
            }
            else
            {
                displayName = getName();
            }
            return displayName;
        }
        /// <summary>
        /// Same effect as the ILname setter: both the stored ILname and Name take the new value.
        /// </summary>
        public void setName(String name)
        {
            this.iLname = name;
            this.Name = name;
        }
        public override IFolder Parent
        {
            get
            {
                return parent;
            }
        }
        /// <summary>
        /// Returns Success only when a non-empty name differs from the current one; in that case it
        /// sets Name, adds Renamed and marks the folder dirty. The same name only marks the folder
        /// dirty and still returns Failure. No validation is done here, so the name is expected to
        /// have passed validateRename. Exceptions are logged and rethrown as RenameException with
        /// its own error code.
        /// </summary>
        public override Response Rename(string newName)
        {
            ILCLogging.HandleLogging("Entered MnAFolder Rename ", LogMessageType.ExceptionLog, LogMessagePriority.High);
            Response result = Response.Failure;
            try
            {
                // The comparison with the current name happens before trimming, so " Docs" on a
                // folder named "Docs" counts as a change and stores "Docs" with a Renamed status.
                if ((newName != null) && newName.Length > 0 &&
                    (!(getName().Equals(newName))))
                {
                    // Only the space character is trimmed; tabs and other white space stay in the
                    // name.
                    char[] charToTrim = { ' ' };
                    newName = newName.Trim(charToTrim);
                    Name = newName;

                    // The Renamed status is what Compare later reports as IsChanged for this
                    // folder.
                    this.setStatus(ChangeStatus.Renamed);
                    MarkDirty();
                    result = Response.Success;
                }
                //StackOverFlow Defect Fix in case server times out and user retries
                else if ((newName != null) && newName.Length > 0 &&
                    (getName().Equals(newName)))
                {
                    //Above check added since server status may have resulted in folder being in invalid state                    
                    MarkDirty();
                }
            }
            catch (Exception ex)
            {
                // The response value does not reach the caller, because the catch block ends by
                // throwing the wrapped exception.
                result = Response.Failure;
                ILCException.HandleException(ex, LogMessageType.EXCEPTION);
                RenameException renameEx = new RenameException("Unable To Rename", ex);
                renameEx.ErrorCode = "IL_2_6_26";
                throw renameEx;
            }
            ILCLogging.HandleLogging("Exiting MnAFolder Rename ", LogMessageType.ExceptionLog, LogMessagePriority.High);
            return result;
        }

        #endregion
        #region Clone
        /// <summary>
        /// Copies the state of another MnAFolder onto this instance; an argument of any other type
        /// is ignored. Children are not copied, and the parent reference is shared with the source.
        /// Because ILname's setter also sets Name, and LastModifiedDate's setter calls
        /// setLastUpdatedDate, the clone's Name and LastModifiedDate are the values left at the
        /// end, not the earlier setDisplayName or setLastUpdatedDate results.
        /// </summary>
        public override void SetPropertiesFromClone(AbstractBusinessObject objClone)
        {
            MnAFolder folderClone = objClone as MnAFolder;
            if (folderClone != null)
            {
                Name = folderClone.Name;
                setDisplayName(folderClone.getDisplayName());
                setLastUpdatedDate(folderClone.getLastUpdatedDate());
                setHasDeletedContainerChildrens(folderClone.HasDeletedContainerChildrens());
                setHasNotDeletedContainerChildrens(folderClone.HasNotDeletedContainerChildrens());
                setDisplayType(folderClone.getDisplayType());
                Id = folderClone.Id;
                CurrentID = folderClone.CurrentID;
                ILorderNumber = folderClone.ILorderNumber;
                ParentID = folderClone.ParentID;
                this.ILname = folderClone.ILname;
                this.Name = folderClone.Name;
                ILorderNumber = folderClone.ILorderNumber;
                Indexer.Index = folderClone.Indexer.Index;
                Indexer.IsIndexed = folderClone.Indexer.IsIndexed;
                LastModifiedDate = folderClone.LastModifiedDate;
                LocalSystemFilePath = folderClone.LocalSystemFilePath;
                this.parent = folderClone.parent;
                setSize(folderClone.Size);
                this.AggregateStatus = folderClone.AggregateStatus;
                this.Version = folderClone.Version;
                this.Indexer.IsIndexed = folderClone.Indexer.IsIndexed;
                this.IsPublic = folderClone.IsPublic;
                this.Indexer.OriginalIndex = folderClone.Indexer.OriginalIndex;
                this.OriginalName = folderClone.OriginalName;
            }
        }
        //#11131: Modified the existing clone method to simplify nested cloning
        public override AbstractBusinessObject clone()
        {
            // The base cloning flag stays set while the child clones are built and is cleared just
            // before the clone is returned.
            cloning = true;
            // The workspace is cast to ArcWorkspace, so cloning a folder that belongs to any other
            // workspace type throws InvalidCastException.
            MnAFolder clone = new MnAFolder((ArcWorkspace)this.Workspace);
            clone.Name = Name;
            clone.setDisplayName(getDisplayName());
            // LastModifiedDate is assigned before setLastUpdatedDate here, so the clone ends with
            // this folder's own last updated date, not with the modified date that the property
            // setter pushed.
            clone.LastModifiedDate = LastModifiedDate;
            clone.setLastUpdatedDate(getLastUpdatedDate());
            clone.setHasDeletedContainerChildrens(this.HasDeletedContainerChildrens());
            clone.setHasNotDeletedContainerChildrens(this.HasNotDeletedContainerChildrens());
            clone.setDisplayType(getDisplayType());
            clone.Id = Id;
            clone.CurrentID = CurrentID;
            clone.ILorderNumber = ILorderNumber;
            clone.ParentID = ParentID;
            clone.ILname = ILname;
            clone.Name = Name;
            clone.ILorderNumber = ILorderNumber;
            clone.Indexer.Index = Indexer.Index;
            clone.LocalSystemFilePath = LocalSystemFilePath;
            clone.parent = parent;
            clone.setSize(Size);
            clone.AggregateStatus = this.AggregateStatus;
            clone.Version = Version;
            clone.Workspace = Workspace;
            clone.Indexer.IsIndexed = this.Indexer.IsIndexed;
            clone.IsPublic = this.IsPublic;
            clone.Indexer.OriginalIndex = this.Indexer.OriginalIndex;
            clone.OriginalName = this.OriginalName;
            clone.Version = this.Version;
            clone.WorkspacePermission = this.WorkspacePermission;
            clone.IsSelectedForClone = this.IsSelectedForClone;
            if (Children != null)
            {
                // Deleted children are left out of the clone, so a clone of a folder with pending
                // deletions has fewer children than the original.
                foreach (AbstractContent childObj in children)
                {
                    // Skip child objects which have been canceled
                    if (!childObj.hasStatus(ChangeStatus.Deleted))
                    {
                        AbstractContent childClone = (AbstractContent)childObj.clone();
                        // addChild also gives each cloned child an order number, keeping the
                        // cloned child's own ILorderNumber when it has one.
                        clone.addChild(childClone);
                    }
                }
            }
            cloning = false;
            return clone;
        }

        /// <summary>
        /// The size is the recursive sum of the children's sizes; any value stored through setSize
        /// on the folder itself is not used. Two documents of 100 and 250 plus a subfolder holding
        /// one of 50 give 400, and an empty folder gives 0.
        /// </summary>
        public override long getSize()
        {
            long size = 0;

            foreach (AbstractContent c in children)
            {
                size += c.getSize();
            }
            return size;
        }

        public override string getDisplayType()
        {
            return TypeCollection.FOLDER_TYPE;
        }

        /// <summary>
        /// Rebuilds compareResults from this folder's statuses, using early returns in order: no
        /// Id, unchanged aggregate, and created-then-deleted. A created folder then yields only
        /// IsNew, and a deleted one yields IsDeleted. Any other state can add moved, changed and
        /// permission entries. A Reordered entry is added at the end for any path that has not
        /// returned early. Exceptions are logged and rethrown.
        /// </summary>
        public override List<CompareResult> Compare()
        {
            try
            {
                // When Id is null the method skips everything, including the Clear, and returns
                // compareResults as it already stands.
                if (this.Id != null)
                {
                    compareResults.Clear();
                    // An aggregate status of NotChanged covers the whole subtree, so nothing is
                    // reported even if individual flags are set.
                    if ((ChangeStatus)this.AggregateStatus == ChangeStatus.NotChanged)
                    {
                        return compareResults;
                    }
                    // A folder both created and deleted since the last save never existed on the
                    // server, so it yields no results.
                    if (this.hasStatus(ChangeStatus.Created) && this.hasStatus(ChangeStatus.Deleted))
                    {
                        return compareResults;
                    }
                    if (this.hasStatus(ChangeStatus.Created) && !this.hasStatus(ChangeStatus.Deleted))
                    {
                        // A new folder is reported only as new; its renames, moves or permission
                        // changes are not listed separately because the whole folder will be sent.
                        CompareResult newChange = new CompareResult(this.Id);
                        newChange.IsNew = true;
                        compareResults.Add(newChange);
                    }
                    else if (this.hasStatus(ChangeStatus.Deleted) && !this.hasStatus(ChangeStatus.Created))
                    {
                        CompareResult deleteChange = new CompareResult(this.Id);
                        deleteChange.IsDeleted = true;
                        compareResults.Add(deleteChange);
                        if (this.hasStatus(ChangeStatus.Moved))
                        {
                            CompareResult moveChange = new CompareResult(this.Id);
                            deleteChange.IsMoved = true;
                            compareResults.Add(moveChange);
                        }
                    }

                    else
                    {
                        //Move (or) Paste
                        if (this.hasStatus(ChangeStatus.Moved) && this.hasStatus(ChangeStatus.Moved))
                        {
                            CompareResult moveChange = new CompareResult(this.Id);
                            moveChange.IsMoved = true;
                            compareResults.Add(moveChange);
                        }
                        //General Modification
                        if (this.hasStatus(ChangeStatus.Renamed) ||
                                    this.hasStatus(ChangeStatus.Updated) ||
                                    this.hasStatus(ChangeStatus.Reindexed) || this.hasStatus(ChangeStatus.IndexRemoved) || this.hasStatus(ChangeStatus.Indexed) ||
                            this.hasStatus(ChangeStatus.UpdatedCustomField) ||
                            this.hasStatus(ChangeStatus.Updated))
                        {
                            CompareResult changed = new CompareResult(this.Id);
                            changed.IsChanged = true;
                            compareResults.Add(changed);
                        }

                        //Permissions Change
                        if (Workspace.WorkspaceSettings.LimitedPublishingEnabled ||
                             Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                        {

                            if (this.hasStatus(ChangeStatus.PermissionChanged))
                            {
                                CompareResult permissionsChanges = new CompareResult(this.Id);
                                permissionsChanges.IsPermissionChanged = true;
                                compareResults.Add(permissionsChanges);
                            }
                        }
                        else if (GroupPermissionList != null && GroupPermissionList.Count > 0)
                        {
                            CompareResult permissionsChanges = new CompareResult(this.Id);
                            permissionsChanges.IsPermissionChanged = true;
                            compareResults.Add(permissionsChanges);
                        }
                        else if (OriginalPermissionList != null && OriginalPermissionList.Count > 0)
                        {
                            CompareResult permissionsChanges = new CompareResult(this.Id);
                            permissionsChanges.IsPermissionChanged = true;
                            compareResults.Add(permissionsChanges);
                        }
                    }
                    //Re-order
                    if (this.hasStatus(ChangeStatus.Reordered) && hasChildrensReordered())
                    {
                        CompareResult reordered = new CompareResult(this.Id);
                        reordered.IsReOrdered = true;
                        compareResults.Add(reordered);
                    }

                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.EXCEPTION);
                throw ex;
            }
            return compareResults;
        }
        public override void CopyPrefix()
        {
            //Folders do not have prefix nor should they be copied with a prefix
        }

        /// <summary>
        /// Puts "(number)" at the end of the name, replacing an existing numeric "(n)" ending.
        /// "Budget(2)" with 3 becomes "Budget(3)", and "Budget" becomes "Budget(3)".
        /// "Budget(draft)" becomes "Budget(draft)(3)" because "draft" is not numeric. The new
        /// "(number)" is stored in suffix for adjustNameOfContent to keep when truncating.
        /// </summary>
        public override void appendSuffix(int number)
        {
            string currentfolderName = Name;

            bool hasSuffix = false;
            int count;
            // LastIndexOf("(") must be greater than zero, so a name starting with the bracket,
            // such as "(2)", is not treated as having a suffix and becomes "(2)(3)".
            if (currentfolderName.EndsWith(")") && currentfolderName.LastIndexOf("(") > 0)
            {
                if (
                    int.TryParse(currentfolderName.Substring(currentfolderName.LastIndexOf("(") + 1, currentfolderName.LastIndexOf(")") - currentfolderName.LastIndexOf("(") - 1), out count))
                {
                    hasSuffix = true;
                    if (string.IsNullOrEmpty(suffix))
                    {
                        // The first time a numeric ending is found, it is recorded as the suffix,
                        // so the check just below passes for it.
                        suffix = "(" + count + ")";
                    }
                }
            }
            if (hasSuffix && !string.IsNullOrEmpty(suffix))
            {
                //strip out the suffix and add the new one in the name
                string currcount = Name.Substring(Name.LastIndexOf("(") + 1, (Name.LastIndexOf(")") - (Name.LastIndexOf("(") + 1)));
                int trycout = 0;
                if (int.TryParse(currcount, out trycout))
                {
                    // Everything from the last "(" onward is dropped before the new number is
                    // added, so "Plan (1)" with 4 becomes "Plan (4)", keeping the space.
                    Name = Name.Substring(0, Name.LastIndexOf("(")) + "(" + number + ")";
                }
                else
                {
                    Name = Name + "(" + number + ")";
                }
            }
            else
            {
                Name = Name + "(" + number + ")";
            }
            suffix = "(" + number + ")";
        }

        /// <summary>
        /// Returns Success only when the selection is non-empty, folder permissioning is off,
        /// limited publishing is on, and every selected item is an MnAFolder that is not Deleted. A
        /// single document or deleted folder in the selection gives Failure.
        /// </summary>
        private Response CanSetReviewerPublishingRights(IBusinessObject[] businessObjects)
        {
            Response response = Response.Failure;
            if (businessObjects != null && businessObjects.Length > 0 &&
                 !Workspace.WorkspaceSettings.FolderPermissioningEnabled &&
                 Workspace.WorkspaceSettings.LimitedPublishingEnabled)
            {
                bool bEnabled = true;
                foreach (IBusinessObject businessObject in businessObjects)
                {
                    if (businessObject.hasStatus(ChangeStatus.Deleted) || !(businessObject is MnAFolder))
                    {
                        bEnabled = false;
                        break;
                    }

                }
                if (bEnabled)
                {
                    response = Response.Success;
                }
            }
            return response;
        }
        /// <summary>
        /// Clears and refills availActionsList, which belongs to the base class. The same list
        /// object is returned on every call, so a list kept from an earlier call changes when this
        /// runs again. Freeze-index mode yields an empty list. A lazily loaded workspace yields
        /// only the permission and custom field actions for added folders. Otherwise each
        /// capability check runs against the selection cont.
        /// </summary>
        public override List<AvailableActions> getAvailableActions(IBusinessObject[] cont)
        {

            resetAvailActionsListFlag = true;
            availActionsList.Clear();

            // No actions available if in freeze indexing mode.
            if (Workspace.isFreezeIndex() == Response.Success)
            {
                return availActionsList;
            }
            // In a lazily loaded workspace, only folders carrying Added and not Deleted get any
            // actions; for every other folder the empty list is returned.
            if (Workspace.IsWorkspaceLazyLoaded)
            {
                if (this.hasStatus(ChangeStatus.Added) && !this.hasStatus(ChangeStatus.Deleted))  // checking this here because there was an issue with restore when the folder showed in actions list
                {
                    // Permission actions need either execute or modify-content rights on the
                    // workspace. The reviewer publishing action is offered only when folder
                    // permissioning is off and limited publishing or limited-publisher custom
                    // fields are on.
                    if (Workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.EXECUTE) ||
                       Workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.MODIFY_CONTENT))
                    {
                        if (!Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                        {
                            if (Workspace.WorkspaceSettings.LimitedPublishingEnabled || Workspace.WorkspaceSettings.LimitedPublisherCFEnabled)
                            {
                                availActionsList.Add(AvailableActions.SetReviewerPublishingRights);
                            }
                        }

                        availActionsList.Add(AvailableActions.SetPermissionToContent);
                    }
                    if (Workspace.WorkspaceSettings.CustomFieldEnabled)
                    {
                        GetCustomFieldsActions(availActionsList, cont);
                    }
                }

                return availActionsList;
            }
            // The Contains guards keep each action in the list at most once.
            if (CanDelete(cont) == Response.Success && !availActionsList.Contains(AvailableActions.Delete))
            {
                availActionsList.Add(AvailableActions.Delete);
            }
            if (CanUndelete(cont) == Response.Success && !availActionsList.Contains(AvailableActions.Undelete))
            {
                availActionsList.Add(AvailableActions.Undelete);
            }
            if (Workspace.CanIndexFolders(cont) == Response.Success && !availActionsList.Contains(AvailableActions.AddIndex))
            {
                availActionsList.Add(AvailableActions.AddIndex);
            }
            if (Workspace.CanUnindexFolders(cont) == Response.Success && !availActionsList.Contains(AvailableActions.UnIndex))
            {
                availActionsList.Add(AvailableActions.UnIndex);
            }
            if (CanRename() == Response.Success && !availActionsList.Contains(AvailableActions.Rename))
            {
                availActionsList.Add(AvailableActions.Rename);
            }
            if (CanPermission(cont) == Response.Success)
            {
                if (!availActionsList.Contains(AvailableActions.SetPermissionToContent))
                {
                    availActionsList.Add(AvailableActions.SetPermissionToContent);
                }
                // Managing folder permissions is offered only for a single selected item, with
                // folder permissioning on and a group permission already applied to this folder.
                if (Workspace.GetWorkspaceSettings().FolderPermissioningEnabled && IsGroupPermissionApplied() &&
                    cont != null && cont.Length == 1 &&
                    !availActionsList.Contains(AvailableActions.MANAGE_FOLDER_PERMISSIONS))
                {
                    availActionsList.Add(AvailableActions.MANAGE_FOLDER_PERMISSIONS);
                }
                // Pasting permissions needs a non-empty permissions clipboard, and either folder
                // permissioning on or limited publishing off.
                if (!ContentPermissionsClipboard.Instance.IsClipboardEmpty() &&
                    !availActionsList.Contains(AvailableActions.PasteContentPermissions))
                {
                    if (Workspace.WorkspaceSettings.FolderPermissioningEnabled ||
                        !Workspace.WorkspaceSettings.LimitedPublishingEnabled)
                    {
                        availActionsList.Add(AvailableActions.PasteContentPermissions);
                    }
                }
            }
            if (Workspace.CanPermissionNewContent() == Response.Success && !availActionsList.Contains(AvailableActions.PermissionNewContents))
            {
                availActionsList.Add(AvailableActions.PermissionNewContents);
            }
            if (CanSetReviewerPublishingRights(cont) == Response.Success && !availActionsList.Contains(AvailableActions.SetReviewerPublishingRights))
            {
                availActionsList.Add(AvailableActions.SetReviewerPublishingRights);
            }

            bool canCreateFolder = true;
            bool canCreateDocument = true;
            bool canCreatePlaceholder = true;
            bool canCopy = true;
            // The create flags start true and can only be turned off. The add actions are
            // considered only when exactly one item is selected, since cont.Length <= 1 inside a
            // loop over a non-empty array means length 1. Copy is checked for any non-empty
            // selection.
            if (cont != null && cont.GetLength(0) > 0)
            {

                foreach (IBusinessObject obj in cont)
                {
                    if (cont.Length <= 1)
                    {

                        if (Workspace.CanCreateFolder(obj).MainResponse == Response.Failure)
                        {
                            canCreateFolder = false;
                        }

                        if (Workspace.CanCreatePlaceholder(obj).MainResponse == Response.Failure)
                        {
                            canCreatePlaceholder = false;
                        }

                        if (Workspace.CanCreateDocument(obj).MainResponse == Response.Failure)
                        {
                            canCreateDocument = false;
                        }

                        if (canCreateFolder)
                        {
                            availActionsList.Add(AvailableActions.AddFolder);
                        }
                        if (canCreatePlaceholder)
                        {
                            availActionsList.Add(AvailableActions.AddPlaceholder);
                        }

                        if (canCreateDocument)
                        {
                            availActionsList.Add(AvailableActions.AddDocument);
                        }
                    }

                }
                // cut is copy + delete   
                if (Workspace.CanCopy(cont) == Response.Failure)
                {
                    canCopy = false;
                }
                if (canCopy)
                {
                    availActionsList.Add(AvailableActions.Copy);
                }
            }
            // The shared helpers add their own actions at the end, after the checks specific to
            // folders.
            getRedoUndoAvailableActions(availActionsList);
            GetPDFLinkRemappingActions(availActionsList);
            getDownloadAvailableActions(availActionsList);
            GetPrintAvailableActions(availActionsList);
            GetCustomFieldsActions(availActionsList, cont);
            return availActionsList;
        }

        /// <summary>
        /// Looks first for active published folder custom fields. If there are none and the
        /// selection flattens to at least one content item, it falls back to document custom
        /// fields. UpdateCustomFieldValues is added only when custom fields are enabled, some field
        /// was found, the workspace field status is Publish, and this folder is not Deleted.
        /// </summary>
        private void GetCustomFieldsActions(List<AvailableActions> availActionsList, IBusinessObject[] cont)
        {
            ICustomField[] activeCustomFields = null;
            activeCustomFields = Workspace.GetActivePublishedCustomFields(CustomFieldType.Folder);

            if (activeCustomFields == null || (activeCustomFields != null && activeCustomFields.Length == 0))
            {
                IBusinessObject[] children = Workspace.GetFlatContentList(cont);
                if (children != null && children.Length > 0)
                    activeCustomFields = Workspace.GetActivePublishedCustomFields(CustomFieldType.Document);
            }
            //Adding the Custom Fields option only,if folder has any active fields
            if (Workspace.WorkspaceSettings.CustomFieldEnabled &&
                activeCustomFields != null && activeCustomFields.Length > 0)
            {
                CustomFieldStatus? fieldStatus = Workspace.GetCustomFieldsStatus();
                if (fieldStatus == CustomFieldStatus.Publish &&
                                           !this.hasStatus(ChangeStatus.Deleted))
                {
                    availActionsList.Add(AvailableActions.UpdateCustomFieldValues);
                }
            }
        }
        #endregion

        #region IDecorator members

        /// <summary>
        /// Folders carry no publication declaration of their own, so null is returned.
        /// </summary>
        public override PubsDeclaration? GetDeclaration()
        {
            return null;
        }

        /// <summary>
        /// A folder has no effective date of its own; null is returned, and setEffectiveDate only
        /// forwards dates to the children.
        /// </summary>
        public override DateTime? GetEffectiveDate()
        {
            return null;
        }

        /// <summary>
        /// Nothing is stored on the folder. The date is passed to each entry of ChildrenObjects,
        /// and a child folder forwards it further through its own override.
        /// </summary>
        public override void setEffectiveDate(DateTime? newEffectiveDate)
        {
            if (ChildrenObjects != null && ChildrenObjects.Count > 0)
            {
                foreach (AbstractContent child in ChildrenObjects)
                {
                    child.setEffectiveDate(newEffectiveDate);
                }
            }
        }

        /// <summary>
        /// Public entry point that lets other classes mark this folder dirty without touching the
        /// protected MarkDirty.
        /// </summary>
        public void setMarkDirtyForFolder()
        {
            MarkDirty();
        }
        #endregion

        #region IContent
        /// <summary>
        /// Throws DCMSettingsException with its error code on every call; these settings cannot be
        /// set on a folder.
        /// </summary>
        public override Response setDCMSettings(IBusinessObject[] items, DateTime? p_EffectiveDate,
            bool p_privateContent)
        {
            DCMSettingsException ex = new DCMSettingsException("CANNOT SET DCM TO FOLDER");
            ex.ErrorCode = "IL_2_6_11";
            throw ex;
        }
        /// <summary>
        /// Replaces the children list reference as given. Unlike addChild, it does not set parent
        /// pointers, ParentID or order numbers on the entries.
        /// </summary>
        public void setChildrenList(List<AbstractContent> newOrderedList)
        {
            this.children = newOrderedList;
        }
        #endregion
        #region UnIndexingIntersection methods and properties



        public override Response reindexForFreshCopy(IndexErrorReport pIndexErrorReport)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public override void RemoveIndexFromUnindexFolder(IndexErrorReport indexErrorReportCol)
        {
            throw new Exception("The method or operation is not implemented.");

        }

        public override void PutUnindexContentToEnd()
        {
            throw new Exception("The method or operation is not implemented.");

        }

        /// <summary>
        /// Picks the comparer from this folder's own indexed state: by index when indexed, by order
        /// number otherwise. It then recurses, so each subfolder sorts its own children by its own
        /// state.
        /// </summary>
        public override void sortChildren()
        {
            if (Indexer.IsIndexed)
            {
                children.Sort(new SortIndexContentByIndex());

                foreach (AbstractContent content in children)
                {
                    if (content is AbstractFolder)
                    {
                        ((AbstractFolder)content).sortChildren();
                    }
                }
            }
            else
            {
                children.Sort(new SortUnIndexContentByOrderNumber());

                foreach (AbstractContent content in children)
                {
                    if (content is AbstractFolder)
                    {
                        ((AbstractFolder)content).sortChildren();
                    }
                }
            }
        }
        public override void sortChildrenByContentType()
        {
            // The method or operation is not implemented.
        }

        /// <summary>
        /// Refreshes order numbers for this folder and its subtree. getOrderNumber returns any
        /// stored value, so an existing number is only normalised ("007" becomes "7"). Only an
        /// empty one is replaced by the folder's position.
        /// </summary>
        public override void setOrderNumber()
        {
            ILorderNumber = Convert.ToString(getOrderNumber());

            foreach (IContent child in Children)
            {
                ((AbstractContent)child).setOrderNumber();
            }
        }


        /// <summary>
        /// Returns this folder's 1-based position among its siblings, or among the workspace's
        /// top-level folders when it has no parent. An entry with an Id is matched on Id.Index; one
        /// without is matched on Name. With siblings A, B and then this folder, the count goes 1,
        /// 2, 3 and returns 3. If no sibling matches, the result is the sibling count plus one.
        /// </summary>
        public override int getOrderNumberRelativeToCollection()
        {
            int orderNumber = 1;

            if (Parent != null)
            {
                foreach (AbstractContent content in Parent.Children)
                {
                    if (content.Id != null)
                    {
                        // Reading this.Id.Index assumes this folder has an Id whenever the sibling
                        // being compared has one.
                        if (content.Id.Index.Equals(this.Id.Index))
                        {
                            break;
                        }
                        orderNumber++;
                    }
                    else
                    {
                        if (content.Name.Equals(this.Name))
                        {
                            break;
                        }
                        orderNumber++;
                    }
                }
            }
            else
            {
                foreach (AbstractFolder topFolder in Workspace.TopLevelFolders)
                {
                    if (topFolder.Id != null)
                    {
                        if (topFolder.Id.Index.Equals(this.Id.Index))
                        {
                            break;
                        }
                        orderNumber++;
                    }
                    else
                    {
                        if (topFolder.Name.Equals(this.Name))
                        {
                            break;
                        }
                        orderNumber++;
                    }
                }
            }

            return orderNumber;
        }

        /// <summary>
        /// A stored ILorderNumber wins over the computed position. Convert.ToInt32 throws
        /// FormatException if the stored text is not numeric.
        /// </summary>
        public override int getOrderNumber()
        {
            if (!String.IsNullOrEmpty(ILorderNumber))
            {
                return Convert.ToInt32(ILorderNumber);
            }
            else
            {
                return getOrderNumberRelativeToCollection();
            }
        }

        /// <summary>
        /// Swaps abc into this folder's place; null or non-MnAFolder replacements are ignored
        /// without error. A top-level folder is removed from the workspace, the replacement is
        /// added, and the top level is re-sorted and marked dirty. A nested folder delegates the
        /// swap to its parent's replaceChild.
        /// </summary>
        public override void replaceThis(AbstractContent abc)
        {
            if (abc == null || !(abc is MnAFolder))
            {
                return;
            }

            if (parent == null)
            {
                Workspace.removeTopLevelFolder(this);
                Workspace.addTopLevelFolder(abc as AbstractFolder);
                Workspace.sortTopLevelFolders();
                Workspace.MarkDirty();
            }
            else
            {
                parent.replaceChild(this, abc);
            }
        }
        #endregion
        /// <summary>
        /// Returns true when walking up the parent chain from targetcontent reaches a folder whose
        /// Id compares equal to this folder's Id with the != operator. That happens when this
        /// folder is targetcontent or one of its ancestors. The walk ends at a null parent, which
        /// sets the shared value field to false. A null argument returns false straight away.
        /// </summary>
        public override bool checkForTheParent(AbstractFolder targetcontent)
        {
            value = true;
            if (targetcontent != null)
            {
                if (targetcontent.Id != Id)
                {
                    checkForTheParent(targetcontent.Parent as AbstractFolder);
                }
                return value;
            }
            else
            {
                value = false;
                return value;
            }
        }

        #region Create Content
        /// <summary>
        /// Creates a placeholder document and places it into, after or before destinationObject,
        /// using destinationObject and not this folder as the anchor. It then wires the placeholder
        /// to its parent, removes name clashes and applies custom field values. Finally it sets
        /// Created on the placeholder and Reordered on its parent, marks both dirty and reindexes
        /// the workspace. Every exception, including the one for a parent that forbids creation, is
        /// logged and turned into a Failure response.
        /// </summary>
        internal Response CreatePlaceholder(IBusinessObject destinationObject, ContentLocation contentLocation, bool applyCustomFields)
        {
            Response response = Response.Success;
            try
            {
                MnADocumentHelper helper = new MnADocumentHelper();
                AbstractBusinessObject destinationParent = AbstractWorkspace.GetParentFolder(destinationObject, contentLocation);
                // Blocks creation when the parent chosen for the location has CreateAllowed set to
                // false; the exception thrown here is caught below and becomes Failure.
                if (destinationParent != null && destinationParent is AbstractFolder && (destinationParent as AbstractFolder).CreateAllowed == false)
                {
                    CreateContentException ex = new CreateContentException(ILResources.GetString("LP_CreatePhNotAllowed_Exception"));
                    throw ex;
                }
                MnADocument newPlaceholder = helper.CreatePlaceholder(this.Workspace as ArcWorkspace);
                MnAFolder parentFolder = null;
                switch (contentLocation)
                {
                    // Into assumes destinationObject is an MnAFolder; any other type causes a null
                    // reference that ends as a Failure response.
                    case ContentLocation.Into:
                        (destinationObject as MnAFolder).InsertInto(newPlaceholder);
                        parentFolder = destinationObject as MnAFolder;
                        break;
                    case ContentLocation.After:
                        if (destinationObject is MnAFolder)
                        {
                            (destinationObject as MnAFolder).InsertAfter(newPlaceholder);
                            parentFolder = (destinationObject as MnAFolder).Parent as MnAFolder;
                        }
                        else if (destinationObject is MnADocument)
                        {
                            (destinationObject as MnADocument).InsertAfter(newPlaceholder);
                            parentFolder = (destinationObject as MnADocument).Parent as MnAFolder;
                        }
                        break;
                    case ContentLocation.Before:
                        if (destinationObject is MnAFolder)
                        {
                            (destinationObject as MnAFolder).InsertBefore(newPlaceholder);
                            parentFolder = (destinationObject as MnAFolder).Parent as MnAFolder;
                        }
                        else if (destinationObject is MnADocument)
                        {
                            (destinationObject as MnADocument).InsertBefore(newPlaceholder);
                            parentFolder = (destinationObject as MnADocument).Parent as MnAFolder;
                        }
                        break;
                }
                // parentFolder stays null when the destination's parent is not an MnAFolder, such
                // as for an item at the top level; the parent wiring and the parent's MarkDirty
                // are then skipped.
                if (parentFolder != null)
                    helper.WireNewPlaceholderWithParent(parentFolder, newPlaceholder);

                // The placeholder is already in its parent's list at this point, so the
                // duplicate-name check compares it against its real siblings.
                this.Workspace.checkNameForDupAndAdjustIfNeeded(newPlaceholder);
                if (applyCustomFields)
                {
                    Workspace.ApplyContentCustomFieldValues(new IBusinessObject[] { newPlaceholder });
                }
                else
                {
                    // Without an explicit request, default values for the active document custom
                    // fields are still applied. This needs field definitions, custom fields on,
                    // and the status published on the server.
                    if (!applyCustomFields && Workspace.FieldDefinitions != null && Workspace.FieldDefinitions.Count > 0 &&
                        Workspace.IsCustomFieldEnabled && Workspace.IsCustomFieldStatusServerPublished)
                    {
                        ICustomField[] activeCustomFields = Workspace.GetActivePublishedCustomFields(CustomFieldType.Document);
                        (this.Workspace as ArcWorkspace).SetDefaultValuesToCustomFields(activeCustomFields);
                        if (activeCustomFields != null && activeCustomFields.Length > 0)
                        {
                            Workspace.ApplyContentCustomFieldValues(new IBusinessObject[] { newPlaceholder });
                        }
                    }
                }
                newPlaceholder.setStatus(ChangeStatus.Created);
                newPlaceholder.setParentStatus(ChangeStatus.Reordered);
                newPlaceholder.MarkDirty();
                if (parentFolder != null)
                {
                    parentFolder.MarkDirty();
                }
                // The workspace is reindexed after the insert so the index numbers of the content
                // after the new placeholder are shifted to account for it.
                Workspace.Reindex();
            }
            catch (Exception ex)
            {
                response = Response.Failure;
                ILCException.HandleException(ex);
            }

            return response;

        }
        #endregion
        #region CopyPermissions

        /// <summary>
        /// Forwards the permissions to the direct children only; the folder's own lists are
        /// untouched. createNew chooses the path for permissions of new content instead of the base
        /// workspace copy.
        /// </summary>
        public override void SetStagedGroupPermissions(IGroupPermission[] groupPermission, bool createNew)
        {
            if (children != null && children.Count > 0)
            {
                foreach (AbstractContent content in children)
                {
                    if (createNew)
                    {
                        // Apply for new content permission copy
                        content.SetNewContentStagedGroupPermissions(groupPermission);
                    }
                    else
                    {

                        // applies for Baes Workspace Permission Copy
                        content.SetStagedGroupPermissions(groupPermission);
                    }
                }
            }
        }

        /// <summary>
        /// Added to support Group Permission logic
        /// 1) Takes the passed users permission , and merges with the parent folders' to get the final applied permission
        /// 
        /// </summary>
        /// <returns></returns>
        public override IGroupPermission[] GetGroupPermissions()
        {

            // Builds the effective list for this folder. In a lazily loaded workspace it first
            // loads the folder's permissions once, marked by IsPermissionLoaded. This folder's own
            // entries then come first, and each ancestor adds entries only for groups not yet
            // present. If this folder has group G1 and its parent has G1 and G2, the result is
            // this folder's G1 plus the parent's G2.
            List<GroupPermission> mergedPermissions = new List<GroupPermission>();
            try
            {
                if (Workspace.IsWorkspaceLazyLoaded && !IsPermissionLoaded)
                {
                    //Get Permission from server call only if content has status not 'added'
                    if (Workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.EXECUTE) ||
                       Workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.MODIFY_CONTENT))
                    {
                        // A locally added folder has nothing on the server yet, so no request is
                        // made for it; only the parent's permissions are loaded, and this folder
                        // is marked as loaded.
                        if (this.hasStatus(ChangeStatus.Added))
                        {
                            if (Parent != null)
                            {
                                // Called only so the parent loads its own permissions; the
                                // returned array is not used.
                                Parent.GetGroupPermissions();
                            }
                            IsPermissionLoaded = true;
                        }
                        else
                        {
                            List<GroupPermission> permissionList =
                                Workspace.getCommunicator().GetGroupPermissionsOnFolder(this);
                            if (permissionList != null && permissionList.Count > 0)
                            {
                                // The server list is copied into two separate list objects, so
                                // later edits to GroupPermissionList do not change
                                // OriginalPermissionList. The entries themselves are shared
                                // between both lists.
                                OriginalPermissionList = new List<GroupPermission>();
                                GroupPermissionList = new List<GroupPermission>();
                                GroupPermissionList.AddRange(permissionList);
                                OriginalPermissionList.AddRange(permissionList);
                            }
                            IsPermissionLoaded = true;
                        }
                    }
                }
                //Get Permission applied on content
                IGroupPermission[] contentPermissions = GetContentGroupPermissions();
                if (contentPermissions != null && contentPermissions.Length > 0)
                {
                    foreach (IGroupPermission groupPermission in contentPermissions)
                    {
                        mergedPermissions.Add(groupPermission as GroupPermission);
                    }
                }
                //Get Permissions on parent and merge. Internally will take value of parent if less restrictive.
                if (Parent != null)
                {
                    // The parent is cast to MnAFolder. A parent of another type throws, the catch
                    // logs it, and the entries merged so far are returned.
                    mergedPermissions = ((MnAFolder)Parent).MergeContentGroupPermissions(mergedPermissions);
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            return mergedPermissions.ToArray();
        }

        /// <summary>
        /// Merges this folder's live permissions and then its ancestors' into the given list.
        /// </summary>
        internal List<GroupPermission> MergeContentGroupPermissions(List<GroupPermission> groupPermissionList)
        {
            return GetMergedFolderGroupPermissions(groupPermissionList, false);
        }

        /// <summary>
        /// Same merge as MergeContentGroupPermissions, but it reads the staging permissions at
        /// every level.
        /// </summary>
        internal List<GroupPermission> MergeContentStagingGroupPermissions(List<GroupPermission> groupPermissionList)
        {
            return GetMergedFolderGroupPermissions(groupPermissionList, true);
        }

        //Extended to support folder staged permissions
        private List<GroupPermission> GetMergedFolderGroupPermissions(List<GroupPermission> groupPermissionList, bool useStagingPermissions)
        {
            if (groupPermissionList == null)
            {
                groupPermissionList = new List<GroupPermission>();
            }
            try
            {
                IGroupPermission[] contentPermissions = null;
                if (!useStagingPermissions)
                {
                    contentPermissions = GetContentGroupPermissions();
                }
                else
                {
                    contentPermissions = GetContentStagingGroupPermissions();
                }
                if (contentPermissions != null && contentPermissions.Length > 0)
                {
                    foreach (IGroupPermission grpPermission in contentPermissions)
                    {
                        bool nonApplicable = false;
                        //Ignore Permission from parent as it is taken from local business object
                        if (groupPermissionList.Count > 0 && groupPermissionList.Find(grpPermObj => (grpPermObj.WorkspaceUserGroup.Id.Index == grpPermission.WorkspaceUserGroup.Id.Index) && ((grpPermObj.WorkspaceUserGroup.Id.WorkspaceId == grpPermission.WorkspaceUserGroup.Id.WorkspaceId))) != null)
                        {
                            nonApplicable = true;
                        }
                        if (!nonApplicable)
                        {
                            if (!Workspace.WorkspaceSettings.FolderPermissioningEnabled &&
                                Workspace.WorkspaceSettings.LimitedPublishingEnabled)
                            {
                                // Under limited publishing without folder permissioning, create
                                // rights do not pass down. A parent entry with See Full and Create
                                // Full is added as a generated entry keeping See, Control and
                                // protection, but with Create, folder-create and custom-field
                                // update set to None.
                                if (grpPermission.CreateAllowed == PermissionApplied.Full)
                                {
                                    GroupPermission createGroupPermission = GroupPermissionGenerator.Instance.GenerateGroupPermission(Workspace, grpPermission.WorkspaceUserGroup, grpPermission.ProtectionType, grpPermission.SeeAllowed, grpPermission.ControlAllowed, PermissionApplied.None, PermissionApplied.None, PermissionApplied.None);

                                    groupPermissionList.Add(createGroupPermission);
                                }
                                else if (grpPermission.FolderCFUpdateAllowed == PermissionApplied.Full)
                                {
                                    GroupPermission cfUpdateGroupPermission = GroupPermissionGenerator.Instance.GenerateGroupPermission(Workspace, grpPermission.WorkspaceUserGroup, grpPermission.ProtectionType, grpPermission.SeeAllowed, grpPermission.ControlAllowed, PermissionApplied.None, PermissionApplied.None, PermissionApplied.None);

                                    groupPermissionList.Add(cfUpdateGroupPermission);
                                }
                                else
                                {
                                    groupPermissionList.Add(grpPermission as GroupPermission);
                                }

                            }
                            else if (!Workspace.WorkspaceSettings.FolderPermissioningEnabled &&
                                Workspace.WorkspaceSettings.LimitedPublisherCFEnabled)
                            {
                                //Only cf update permission changes will be considered
                                if (grpPermission.FolderCFUpdateAllowed == PermissionApplied.Full)
                                {
                                    GroupPermission cfUpdateGroupPermission = GroupPermissionGenerator.Instance.GenerateGroupPermission(Workspace, grpPermission.WorkspaceUserGroup, grpPermission.ProtectionType, grpPermission.SeeAllowed, grpPermission.ControlAllowed, PermissionApplied.None, PermissionApplied.None, PermissionApplied.None);

                                    groupPermissionList.Add(cfUpdateGroupPermission);
                                }
                                else
                                {
                                    groupPermissionList.Add(grpPermission as GroupPermission);
                                }
                            }
                            else
                            {
                                groupPermissionList.Add(grpPermission as GroupPermission);
                            }
                        }
                    }
                }

                //Get Permissions on parent and merge. Internally will take value of parent if less restrictive.
                if (Parent != null)
                {
                    if (!useStagingPermissions)
                    {
                        groupPermissionList = ((MnAFolder)Parent).MergeContentGroupPermissions(groupPermissionList);
                    }
                    else
                    {
                        groupPermissionList = ((MnAFolder)Parent).MergeContentStagingGroupPermissions(groupPermissionList);
                    }

                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            return groupPermissionList;
        }

        /// <summary>
        /// Summarises one group's rights over everything under this folder. For each category it
        /// counts the documents holding Full. The value becomes Full when the count equals the
        /// number of flattened items, Partial when it is above zero, and otherwise keeps its
        /// initial value. With four items all documents, four See Full gives Full and two give
        /// Partial. Items that are not documents count in the total but never add to the counts, so
        /// any such item rules out Full.
        /// </summary>
        public override GroupPermissionSet GetPermissionApplied(IWorkspaceUserGroup workspaceGroup)
        {
            GroupPermissionSet groupPermissionSet = new GroupPermissionSet();
            try
            {
                if (workspaceGroup != null)
                {
                    List<IBusinessObject> businessObjects = new List<IBusinessObject>();
                    businessObjects.Add(this);
                    IBusinessObject[] content = Workspace.GetFlatContentList(businessObjects.ToArray());
                    if (content != null && content.Length > 0)
                    {
                        int seePermissionCount = 0;
                        int controlPermissionCount = 0;
                        int protectPermissionCount = 0;
                        int printProtectPermissinCount = 0;
                        foreach (IBusinessObject cont in content)
                        {
                            if (cont is MnADocument)
                            {
                                GroupPermissionSet tempGroupPermissionSet = ((MnADocument)cont).GetPermissionApplied(workspaceGroup);
                                if (tempGroupPermissionSet.SeePermission == PermissionApplied.Full)
                                {
                                    seePermissionCount++;
                                }
                                if (tempGroupPermissionSet.ControlPermission == PermissionApplied.Full)
                                {
                                    controlPermissionCount++;
                                }
                                if (tempGroupPermissionSet.ProtectPermission == PermissionApplied.Full)
                                {
                                    protectPermissionCount++;
                                }
                                if (tempGroupPermissionSet.PrintProtectPermission == PermissionApplied.Full)
                                {
                                    printProtectPermissinCount++;
                                }
                                if (seePermissionCount == content.Length)
                                {
                                    groupPermissionSet.SeePermission = PermissionApplied.Full;
                                }
                                else if (seePermissionCount > 0)
                                {
                                    groupPermissionSet.SeePermission = PermissionApplied.Partial;
                                }
                                if (controlPermissionCount == content.Length)
                                {
                                    groupPermissionSet.ControlPermission = PermissionApplied.Full;
                                }
                                else if (controlPermissionCount > 0)
                                {
                                    groupPermissionSet.ControlPermission = PermissionApplied.Partial;
                                }
                                if (protectPermissionCount == content.Length)
                                {
                                    groupPermissionSet.ProtectPermission = PermissionApplied.Full;
                                }
                                else if (protectPermissionCount > 0)
                                {
                                    groupPermissionSet.ProtectPermission = PermissionApplied.Partial;
                                }
                                if (printProtectPermissinCount == content.Length)
                                {
                                    groupPermissionSet.PrintProtectPermission = PermissionApplied.Full;
                                }
                                else if (printProtectPermissinCount > 0)
                                {
                                    groupPermissionSet.PrintProtectPermission = PermissionApplied.Partial;
                                }
                            }
                        }
                        // When neither protection category ended up set and no item in the content
                        // needs protection, both are shown as Partial.
                        if (groupPermissionSet.ProtectPermission == PermissionApplied.None &&
                            groupPermissionSet.PrintProtectPermission == PermissionApplied.None)
                        {
                            if (Workspace.IsAnyContentToProtect(content) == false)
                            {
                                groupPermissionSet.ProtectPermission = PermissionApplied.Partial;
                                groupPermissionSet.PrintProtectPermission = PermissionApplied.Partial;
                            }
                        }
                        // Individual groups and the all-users group always show control as
                        // Partial, whatever the documents hold.
                        if (workspaceGroup.GroupDetails.GroupType == WorkspaceUserGroupType.INDIVIDUAL
                                    || workspaceGroup.GroupDetails.GroupType == WorkspaceUserGroupType.ALL)
                        {
                            groupPermissionSet.ControlPermission = PermissionApplied.Partial;
                        }

                    }
                    else
                    {
                        // An empty subtree reports every category as Partial.
                        groupPermissionSet.SeePermission = PermissionApplied.Partial;
                        groupPermissionSet.ControlPermission = PermissionApplied.Partial;
                        groupPermissionSet.ProtectPermission = PermissionApplied.Partial;
                        groupPermissionSet.PrintProtectPermission = PermissionApplied.Partial;
                    }


                    //Check for folder create add permission
                    groupPermissionSet.CreateAllowedPermission = PermissionApplied.Partial;

                    if (Workspace.WorkspaceSettings.LimitedPublishingEnabled &&
                                        workspaceGroup.GroupDetails.GroupType != WorkspaceUserGroupType.INDIVIDUAL)
                    {
                        //Default Setting
                        groupPermissionSet.CreateAllowedPermission = PermissionApplied.None;

                        if (StagingGroupPermissionList != null && StagingGroupPermissionList.Count > 0)
                        {
                            GroupPermission grpPermission = StagingGroupPermissionList.
                                Find(grpPerm =>
                                    (grpPerm.WorkspaceUserGroup.Id.Index == workspaceGroup.Id.Index) &&
                                                (grpPerm.WorkspaceUserGroup.Id.WorkspaceId ==
                                                 workspaceGroup.Id.WorkspaceId));

                            if (grpPermission != null && grpPermission.CreateAllowed == PermissionApplied.Full)
                            {
                                groupPermissionSet.CreateAllowedPermission = PermissionApplied.Full;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }

            return groupPermissionSet;
        }
        #endregion
        #region Custom Fields
        /// <summary>
        /// Never returns null: getCustomFields creates an empty list first if none is stored.
        /// </summary>
        public override ICustomFieldValue[] CustomFields
        {
            get
            {
                return getCustomFields();
            }
        }

        /// <summary>
        /// Replaces the stored values and rebuilds the id-to-value dictionary so the two stay
        /// consistent.
        /// </summary>
        public void SetCustomFields(List<CustomFieldValue> updatedCustomFields)
        {
            this.customFields = updatedCustomFields;
            PopulateCustomFieldDictionary();
        }
        private ICustomFieldValue[] getCustomFields()
        {
            //Create empty List if customs not available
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
        /// The UpdatedCustomField status, which Compare reports as a change, and the dirty mark are
        /// set only when the workspace applied the values successfully.
        /// </summary>
        public override WSBResponse SaveCustomFieldsChanges()
        {
            WSBResponse response = Workspace.ApplyContentCustomFieldValues(new IBusinessObject[] { this });
            if (response.MainResponse == Response.Success)
            {
                this.setStatus(ChangeStatus.UpdatedCustomField);
                this.MarkDirty();
            }
            return response;
        }

        /// <summary>
        /// Builds the id-to-value map sent to the server. DATE values are converted to millisecond
        /// strings through CommonUtilities. An empty date is sent as is, and a date that cannot be
        /// parsed is left out. A LIST value equal to the localized "select" prompt, ignoring case,
        /// is cleared to "" on the value object itself, which changes the stored field value. A
        /// repeated field id makes Dictionary.Add throw.
        /// </summary>
        public Dictionary<string, string> getUpdatedCustomFields()
        {
            Dictionary<string, string> customFieldValueList = new Dictionary<string, string>();

            if (customFields != null)
            {
                foreach (CustomFieldValue val in this.CustomFields)
                {
                    if (val.CustomField.DataType == DataTypes.DATE)
                    {
                        if (string.IsNullOrEmpty(val.FieldValue))
                        {
                            customFieldValueList.Add(val.CustomField.FieldId, val.FieldValue);
                        }
                        else
                        {
                            DateTime tempValue;
                            if (DateTime.TryParse(val.FieldValue, out tempValue))
                            {
                                string dateTimeJavaIniseconds = Convert.ToString(CommonUtilities.ConvertDateTimeToJavaMiliSecond(tempValue));
                                customFieldValueList.Add(val.CustomField.FieldId, dateTimeJavaIniseconds);
                            }
                        }
                    }
                    else
                    {
                        //conversion of 'Select' choice option back to empty value before sending to server
                        if (val.CustomField.DataType == DataTypes.LIST)
                        {
                            if (val.FieldValue != null && val.FieldValue.ToUpper() == ILResources.GetString("CF_SelectOptionItem").ToUpper())
                            {
                                val.FieldValue = "";
                            }
                        }
                        customFieldValueList.Add(val.CustomField.FieldId, val.FieldValue);
                    }
                }
            }
            return customFieldValueList;
        }

        /// <summary>
        /// Confirms each value in turn and stops at the first Failure, returning that response.
        /// With no values the initial Success response is returned.
        /// </summary>
        public WSBResponse ConfirmCustomFieldsChanges()
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;
            if (CustomFields != null)
            {
                foreach (ICustomFieldValue fieldVal in CustomFields)
                {
                    response = ((CustomFieldValue)fieldVal).ConfirmFieldValue();
                    if (response.MainResponse == Response.Failure)
                    {
                        break;
                    }
                }
            }
            return response;
        }
        /// <summary>
        /// Rebuilds the dictionary from customFields, recreating it if it was null. Two values with
        /// the same field id make Dictionary.Add throw part way through.
        /// </summary>
        public void PopulateCustomFieldDictionary()
        {
            if (customFieldsList == null)
            {
                customFieldsList = new Dictionary<string, string>();
            }
            customFieldsList.Clear();
            if (customFields != null && customFields.Count > 0)
            {
                foreach (CustomFieldValue val in customFields)
                {
                    customFieldsList.Add(val.CustomField.FieldId, val.FieldValue);
                }
            }
        }


        /// <summary>
        /// Copies values from another workspace by mapping each source field id to a field of this
        /// workspace. It runs only when folder custom fields are active here, and source values
        /// with no matching field are skipped. A matched field that already has a value is updated
        /// and confirmed. Otherwise a new value object is created, registered and confirmed.
        /// </summary>
        public override void CopyCustomFieldsValue(CustomFieldValue[] sourceCustomFieldsValue)
        {
            if (sourceCustomFieldsValue != null && sourceCustomFieldsValue.Length > 0)
            {
                ICustomField[] availableFields =
                    Workspace.GetActivePublishedCustomFields(CustomFieldType.Folder);

                if (availableFields != null && availableFields.Length > 0)
                {
                    foreach (CustomFieldValue tempCustomField in sourceCustomFieldsValue)
                    {
                        //Check if custom field content is available in destination workspace
                        ICustomField matchingCustomField =
                            this.Workspace.FindCustomFieldBySourceFieldId((tempCustomField.CustomField as
                                                                        CustomField).FieldId);

                        if (matchingCustomField != null)
                        {
                            if (customFields == null)
                            {
                                customFields =
                                    new List<CustomFieldValue>();
                            }
                            // The lookup uses the destination field's FieldId, so a second source
                            // value mapping to the same field updates the entry created for the
                            // first.
                            CustomFieldValue tempval = customFields.Find(cfv => cfv.CustomField.FieldId.Equals(matchingCustomField.FieldId));
                            if (tempval == null)
                            {
                                CustomFieldValue fieldVal =
                                    new CustomFieldValue(Workspace);
                                // The new value is brought online and registered under the
                                // workspace id before its field and value are set.
                                fieldVal.online();
                                fieldVal.register(Workspace.Id.WorkspaceId);
                                fieldVal.CustomField = matchingCustomField;
                                fieldVal.AppliedTo = this;
                                fieldVal.UpdateFieldValue(tempCustomField.FieldValue);
                                fieldVal.ConfirmFieldValue();
                                customFields.Add(fieldVal);
                            }
                            else
                            {
                                tempval.UpdateFieldValue(tempCustomField.FieldValue);
                                tempval.ConfirmFieldValue();
                            }
                        }

                    }
                }
            }
        }


        /// <summary>
        /// Runs the base cancel, then discards pending custom field values through the workspace;
        /// the response returned is the workspace's discard result.
        /// </summary>
        public override WSBResponse CancelCustomFieldsChanges()
        {
            base.CancelCustomFieldsChanges();
            IBusinessObject[] businessObjects = new IBusinessObject[1];
            businessObjects[0] = this;
            WSBResponse response = new WSBResponse();
            response = Workspace.DiscardCustomFieldValues();

            return response;
        }
        #endregion
        #region Serialization
        /// <summary>
        /// Writes the base folder properties through SetFolderSerializationProperties, then the
        /// extra fields under fixed keys. These keys must match those read in the deserializing
        /// constructor. Failures are logged and rethrown as SaveRetrievePersistedDataException.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                SetFolderSerializationProperties(info, context);
                info.AddValue("ILname", ILname);
                info.AddValue("LastModifiedDate", LastModifiedDate);
                info.AddValue("Version", Version);
                info.AddValue("OriginalPermissionList", OriginalPermissionList);
                info.AddValue("CustomFieldsList", CustomFieldsList);
                info.AddValue("CustomFields", customFields);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error saving MnAFolder", ex);
            }
        }
        public MnAFolder()
            : base()
        {
        }
        /// <summary>
        /// Restores the fields written by GetObjectData after the base constructor has restored the
        /// common folder state. A missing LastModifiedDate falls back to LastUpdatedDate, and the
        /// children list is made non-null. CustomFieldsList can come back null when the key is
        /// absent; PopulateCustomFieldDictionary copes with that later. Failures are rethrown as
        /// SaveRetrievePersistedDataException.
        /// </summary>
        public MnAFolder(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            try
            {
                string tempname = PersistenceUtility.GetStringPropertyValue(info, "ILname");
                // Name restored by the base wins over the stored ILname. A stored ILname "Old"
                // with Name "New" yields "New", while ILname "X" with an empty Name yields "X",
                // and the ILname setter then copies "X" into Name as well.
                if (string.IsNullOrEmpty(tempname) || !string.IsNullOrEmpty(Name))
                {
                    tempname = Name;
                }

                this.ILname = tempname;
                Version = PersistenceUtility.GetStringPropertyValue(info, "Version");
                DateTime? lastDate = PersistenceUtility.GetDatePropertyValue(info, "LastModifiedDate");
                if (!lastDate.HasValue)
                {
                    lastDate = LastUpdatedDate;
                }
                LastModifiedDate = lastDate;
                OriginalPermissionList = (List<GroupPermission>)PersistenceUtility.GetObjectPropertyValue(info, "OriginalPermissionList", typeof(List<GroupPermission>));
                CustomFieldsList = (Dictionary<string, string>)PersistenceUtility.GetObjectPropertyValue(info, "CustomFieldsList", typeof(Dictionary<string, string>));
                customFields = (List<CustomFieldValue>)PersistenceUtility.GetObjectPropertyValue(info, "CustomFields", typeof(List<CustomFieldValue>));
                if (children == null)
                {
                    children = new List<AbstractContent>();
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving MnAFolder", ex);
            }
        }
        #endregion

        #region " Overridden Permission Methods "
        /// <summary>
        /// Turns the requested entries into this folder's explicit permission list. A Partial value
        /// in a request means "keep the current one", taken from this folder's existing entry for
        /// the group or else from the rights inherited from the ancestors. The branch depends on
        /// the request's See value. With folder permissioning on and a parent present, a request
        /// whose OverridePermission is neither Partial nor Full is skipped. Afterwards the list is
        /// stored, statuses are set and, with folder permissioning off, the change is pushed to the
        /// subtree.
        /// </summary>
        public override void SetGroupPermissions(IGroupPermission[] groupPermissions)
        {
            List<GroupPermission> grpPermissionList = new List<GroupPermission>();
            List<GroupPermission> existigPermissions = this.GroupPermissionList;
            if (existigPermissions == null)
            {
                existigPermissions = new List<GroupPermission>();
            }
            //Get permission from parent to check if group permission for new one needs to be generated with protect
            List<GroupPermission> mergedPermissions = new List<GroupPermission>();
            if (Parent != null)
            {
                // The ancestors' merged entries, excluding this folder's own, give the rights this
                // folder would inherit with no explicit entry.
                mergedPermissions = ((MnAFolder)Parent).MergeContentGroupPermissions(new List<GroupPermission>());
            }
            if (mergedPermissions == null)
            {
                mergedPermissions = new List<GroupPermission>();
            }
            GroupPermission grpPermission = null;
            if (groupPermissions != null && groupPermissions.Length > 0)
            {
            foreach (IGroupPermission groupPermission in groupPermissions)
            {
                bool groupPermissionFound = false;
                //Check Permissions
                if (groupPermission.SeeAllowed == PermissionApplied.Partial)
                {
                    //Check if new permissions are to be added as per older permissions
                    if (!Workspace.WorkspaceSettings.FolderPermissioningEnabled ||
                        (Workspace.WorkspaceSettings.FolderPermissioningEnabled && (groupPermission.OverridePermission == PermissionApplied.Partial
                        || groupPermission.OverridePermission == PermissionApplied.Full || Parent == null)))
                    {
                        // The folder's own current entry for the group (same Index and
                        // WorkspaceId) is the first source for values marked Partial.
                        GroupPermission oldPermission = existigPermissions.Find(gp => gp.WorkspaceUserGroup.Id.Index == groupPermission.WorkspaceUserGroup.Id.Index && (gp.WorkspaceUserGroup.Id.WorkspaceId == groupPermission.WorkspaceUserGroup.Id.WorkspaceId));
                        if (oldPermission != null)
                        {
                            // Each Partial or InheritedPermissions value is replaced by the
                            // existing entry's value. For example, a request with See Partial,
                            // Control Full and Create Partial over an entry with See Full, Control
                            // None and Create Full produces See Full, Control Full, Create Full.
                            ProtectionType prType = groupPermission.ProtectionType;
                            if (groupPermission.ProtectionType == ProtectionType.InheritedPermissions)
                            {
                                prType = oldPermission.ProtectionType;
                            }
                            PermissionApplied ctrlApplied = groupPermission.ControlAllowed;
                            if (groupPermission.ControlAllowed == PermissionApplied.Partial)
                            {
                                ctrlApplied = oldPermission.ControlAllowed;
                            }
                            PermissionApplied seeApplied = groupPermission.SeeAllowed;
                            if (groupPermission.SeeAllowed == PermissionApplied.Partial)
                            {
                                seeApplied = oldPermission.SeeAllowed;
                            }
                            PermissionApplied createApplied = groupPermission.CreateAllowed;
                            if (groupPermission.CreateAllowed == PermissionApplied.Partial)
                            {
                                createApplied = oldPermission.CreateAllowed;
                            }
                            PermissionApplied folderCreateAppplied = groupPermission.FolderCreateAllowed;
                            if (groupPermission.FolderCreateAllowed == PermissionApplied.Partial)
                            {
                                folderCreateAppplied = oldPermission.FolderCreateAllowed;
                            }

                            //Folder CF Update Added
                            PermissionApplied folderCFUpdateApplied = groupPermission.FolderCFUpdateAllowed;
                            if (groupPermission.FolderCFUpdateAllowed == PermissionApplied.Partial)
                            {
                                folderCFUpdateApplied = oldPermission.FolderCFUpdateAllowed;
                            }

                            grpPermission = GroupPermissionGenerator.Instance.GenerateGroupPermission(Workspace, groupPermission.WorkspaceUserGroup, prType, seeApplied, ctrlApplied, createApplied, folderCreateAppplied, folderCFUpdateApplied);
                            if (grpPermission != null)
                            {
                                grpPermissionList.Add(grpPermission);
                                groupPermissionFound = true;
                            }
                        }

                        // With no own entry, the inherited entry supplies the values marked
                        // Partial instead.
                        if (!groupPermissionFound)
                        {
                            GroupPermission oldGroupPermission = mergedPermissions.Find(gp => (gp.WorkspaceUserGroup.Id.Index == groupPermission.WorkspaceUserGroup.Id.Index) && (gp.WorkspaceUserGroup.Id.WorkspaceId == groupPermission.WorkspaceUserGroup.Id.WorkspaceId));
                            if (oldGroupPermission != null)
                            {
                                ProtectionType prType = groupPermission.ProtectionType;
                                if (groupPermission.ProtectionType == ProtectionType.InheritedPermissions)
                                {
                                    prType = oldGroupPermission.ProtectionType;
                                }
                                PermissionApplied seeApplied = groupPermission.SeeAllowed;
                                if (groupPermission.SeeAllowed == PermissionApplied.Partial)
                                {
                                    seeApplied = oldGroupPermission.SeeAllowed;
                                }
                                PermissionApplied ctrlApplied = groupPermission.ControlAllowed;
                                if (groupPermission.ControlAllowed == PermissionApplied.Partial)
                                {
                                    ctrlApplied = oldGroupPermission.ControlAllowed;
                                }
                                PermissionApplied createApplied = groupPermission.CreateAllowed;
                                if (groupPermission.CreateAllowed == PermissionApplied.Partial)
                                {
                                    createApplied = oldGroupPermission.CreateAllowed;
                                }
                                PermissionApplied folderCreateApplied = groupPermission.FolderCreateAllowed;
                                if (groupPermission.FolderCreateAllowed == PermissionApplied.Partial)
                                {
                                    folderCreateApplied = oldGroupPermission.FolderCreateAllowed;
                                }

                                //Folder CF Update Allowed added
                                PermissionApplied folderCFUpdateAllowed = groupPermission.FolderCFUpdateAllowed;
                                if (groupPermission.FolderCFUpdateAllowed == PermissionApplied.Partial)
                                {
                                    folderCFUpdateAllowed = oldGroupPermission.FolderCFUpdateAllowed;
                                }

                                // An entry is stored only if the resolved values differ from what
                                // is inherited; a request that resolves to exactly the inherited
                                // rights leaves no explicit entry for the group.
                                if (oldGroupPermission.SeeAllowed != seeApplied ||
                                    oldGroupPermission.ControlAllowed != ctrlApplied ||
                                    oldGroupPermission.ProtectionType != prType ||
                                        oldGroupPermission.CreateAllowed != createApplied ||
                                            oldGroupPermission.FolderCreateAllowed != folderCreateApplied ||
                                            oldGroupPermission.FolderCFUpdateAllowed != folderCFUpdateAllowed)
                                {
                                    // Passes the resolved see value, so the stored entry holds
                                    // the inherited state rather than the "partial" state.
                                    grpPermission = GroupPermissionGenerator.Instance.GenerateGroupPermission(Workspace, groupPermission.WorkspaceUserGroup, prType, seeApplied,
                                        ctrlApplied, createApplied, folderCreateApplied, folderCFUpdateAllowed);
                                    if (grpPermission != null)
                                    {
                                        grpPermissionList.Add(grpPermission);
                                        groupPermissionFound = true;
                                    }
                                }
                            }
                            //Create Staging Permission
                            else
                            {
                                #region " New Group "
                                //Check for publishers specific permissions to be sent
                                bool isCreateSetting = false;
                                // A group with neither an own nor an inherited entry gets an entry
                                // only for publisher rights switched on in the workspace settings.
                                // Such an entry has See and Control None, no protection, and Full
                                // only for those rights.
                                bool isFolderCreateSetting = false;
                                bool isFolderCFSetting = false;
                                if (Workspace.WorkspaceSettings.LimitedPublishingEnabled && groupPermission.CreateAllowed == PermissionApplied.Full)
                                {
                                    isCreateSetting = true;
                                }
                                if (Workspace.WorkspaceSettings.LimitedPublisherFolderEnabled && groupPermission.FolderCreateAllowed == PermissionApplied.Full)
                                {
                                    isFolderCreateSetting = true;
                                }
                                if (Workspace.WorkspaceSettings.LimitedPublisherCFEnabled && groupPermission.FolderCFUpdateAllowed == PermissionApplied.Full)
                                {
                                    isFolderCFSetting = true;
                                }
                                if (isCreateSetting || isFolderCreateSetting || isFolderCFSetting)
                                {
                                    GroupPermission newGroupPermissionForPublishers = GroupPermissionGenerator.Instance.GenerateGroupPermission(Workspace, groupPermission.WorkspaceUserGroup,
                                                                                        ProtectionType.Do_Not_Protect,
                                                                                        PermissionApplied.None,
                                                                                        PermissionApplied.None,
                                                                                        isCreateSetting ? PermissionApplied.Full : PermissionApplied.None,
                                                                                        isFolderCreateSetting ? PermissionApplied.Full : PermissionApplied.None,
                                                                                        isFolderCFSetting ? PermissionApplied.Full : PermissionApplied.None);
                                    if (newGroupPermissionForPublishers != null)
                                    {
                                        grpPermissionList.Add(newGroupPermissionForPublishers);
                                    }
                                }
                                #endregion
                            }
                        }
                    }
                }
                else if (groupPermission.SeeAllowed == PermissionApplied.Full)
                {
                    //Check if new permissions are to be added as per older permissions
                    if (!Workspace.WorkspaceSettings.FolderPermissioningEnabled ||
                        (Workspace.WorkspaceSettings.FolderPermissioningEnabled && (groupPermission.OverridePermission == PermissionApplied.Partial
                        || groupPermission.OverridePermission == PermissionApplied.Full || Parent == null)))
                    {
                        // Same resolution as the Partial branch, except See is fixed at Full. The
                        // two flags record which source was found, so the fallback below runs only
                        // when neither applied.
                        bool foundPermissionsFromExisting = false;
                        bool foundPermissionsFromParent = false;
                        GroupPermission oldPermission = existigPermissions.Find(gp => gp.WorkspaceUserGroup.Id.Index == groupPermission.WorkspaceUserGroup.Id.Index && (gp.WorkspaceUserGroup.Id.WorkspaceId == groupPermission.WorkspaceUserGroup.Id.WorkspaceId));
                        if (oldPermission != null)
                        {
                            ProtectionType prType = groupPermission.ProtectionType;
                            if (groupPermission.ProtectionType == ProtectionType.InheritedPermissions)
                            {
                                prType = oldPermission.ProtectionType;
                            }
                            PermissionApplied ctrlApplied = groupPermission.ControlAllowed;
                            if (groupPermission.ControlAllowed == PermissionApplied.Partial)
                            {
                                ctrlApplied = oldPermission.ControlAllowed;
                            }
                            PermissionApplied createApplied = groupPermission.CreateAllowed;
                           
                            if (groupPermission.CreateAllowed == PermissionApplied.Partial)
                            {
                                createApplied = oldPermission.CreateAllowed;
                            }
                            PermissionApplied folderCreateApplied = groupPermission.FolderCreateAllowed;
                            if (groupPermission.FolderCreateAllowed == PermissionApplied.Partial)
                            {
                                folderCreateApplied = oldPermission.FolderCreateAllowed;
                            }

                            //Folder CF update Add 
                            PermissionApplied folderCFUpdateApplied = groupPermission.FolderCFUpdateAllowed;
                            if (groupPermission.FolderCFUpdateAllowed == PermissionApplied.Partial)
                            {
                                folderCFUpdateApplied = oldPermission.FolderCFUpdateAllowed;
                            }

                            grpPermission = GroupPermissionGenerator.Instance.GenerateGroupPermission(Workspace, groupPermission.WorkspaceUserGroup, prType, PermissionApplied.Full, ctrlApplied, createApplied, folderCreateApplied, folderCFUpdateApplied);
                            if (grpPermission != null)
                            {
                                grpPermissionList.Add(grpPermission);
                                groupPermissionFound = true;
                            }
                            foundPermissionsFromExisting = true;
                        }
                        if (!groupPermissionFound)
                        {
                            GroupPermission parentPermission = mergedPermissions.Find(gp => (gp.WorkspaceUserGroup.Id.Index == groupPermission.WorkspaceUserGroup.Id.Index) && ((gp.WorkspaceUserGroup.Id.WorkspaceId == groupPermission.WorkspaceUserGroup.Id.WorkspaceId)));
                            if (parentPermission != null)
                            {
                                ProtectionType prType = groupPermission.ProtectionType;
                                if (groupPermission.ProtectionType == ProtectionType.InheritedPermissions)
                                {
                                    prType = parentPermission.ProtectionType;
                                }
                                PermissionApplied ctrlApplied = groupPermission.ControlAllowed;
                                if (groupPermission.ControlAllowed == PermissionApplied.Partial)
                                {
                                    ctrlApplied = parentPermission.ControlAllowed;
                                }
                                PermissionApplied createApplied = groupPermission.CreateAllowed;
                                if (groupPermission.CreateAllowed == PermissionApplied.Partial)
                                {
                                    createApplied = parentPermission.CreateAllowed;
                                }
                                PermissionApplied folderCreateApplied = groupPermission.FolderCreateAllowed;
                                if (groupPermission.FolderCreateAllowed == PermissionApplied.Partial)
                                {
                                    folderCreateApplied = parentPermission.FolderCreateAllowed;
                                }

                                //Folder CF Update Add 
                                PermissionApplied folderCFUpdateApplied = groupPermission.FolderCFUpdateAllowed;
                                if (groupPermission.FolderCFUpdateAllowed == PermissionApplied.Partial)
                                {
                                    folderCFUpdateApplied = parentPermission.FolderCFUpdateAllowed;
                                }

                                // The inherited comparison uses the requested See, which is Full
                                // in this branch, so an inherited entry with See None always
                                // produces an explicit entry here.
                                if ((parentPermission.SeeAllowed != groupPermission.SeeAllowed) ||
                                    (parentPermission.ControlAllowed != ctrlApplied) ||
                                    (parentPermission.ProtectionType != prType) ||
                                            (parentPermission.CreateAllowed != createApplied) ||
                                            (parentPermission.FolderCreateAllowed != folderCreateApplied) ||
                                            (parentPermission.FolderCFUpdateAllowed != folderCFUpdateApplied))
                                {
                                    grpPermission = GroupPermissionGenerator.Instance.GenerateGroupPermission(Workspace, groupPermission.WorkspaceUserGroup, prType, groupPermission.SeeAllowed,
                                        ctrlApplied, createApplied, folderCreateApplied, folderCFUpdateApplied);
                                    if (grpPermission != null)
                                    {
                                        grpPermissionList.Add(grpPermission);
                                        groupPermissionFound = true;
                                    }
                                }
                                foundPermissionsFromParent = true;
                            }

                        }
                        if (!foundPermissionsFromParent && !foundPermissionsFromExisting && !groupPermissionFound)   //Would normally never be executed 
                        {
                            // With no own or inherited entry, Partial values fall back to None and
                            // InheritedPermissions falls back to Do_Not_Protect.
                            ProtectionType prType = groupPermission.ProtectionType;
                            if (groupPermission.ProtectionType == ProtectionType.InheritedPermissions)
                            {
                                prType = ProtectionType.Do_Not_Protect;
                            }
                            PermissionApplied ctrlApplied = groupPermission.ControlAllowed;
                            if (groupPermission.ControlAllowed == PermissionApplied.Partial)
                            {
                                ctrlApplied = PermissionApplied.None;
                            }
                            PermissionApplied createApplied = groupPermission.CreateAllowed;
                            if (groupPermission.CreateAllowed == PermissionApplied.Partial)
                            {
                                createApplied = PermissionApplied.None;
                            }
                            PermissionApplied folderCreateApplied = groupPermission.FolderCreateAllowed;
                            if (groupPermission.FolderCreateAllowed == PermissionApplied.Partial)
                            {
                                folderCreateApplied = PermissionApplied.None;
                            }
                            PermissionApplied folderCFUpdateApplied = groupPermission.FolderCFUpdateAllowed;
                            if (groupPermission.FolderCFUpdateAllowed == PermissionApplied.Partial)
                            {
                                folderCFUpdateApplied = PermissionApplied.None;
                            }

                            grpPermission = GroupPermissionGenerator.Instance.GenerateGroupPermission(Workspace, groupPermission.WorkspaceUserGroup, prType, groupPermission.SeeAllowed, ctrlApplied, createApplied, folderCreateApplied, folderCFUpdateApplied);
                            if (grpPermission != null)
                            {
                                grpPermissionList.Add(grpPermission);
                            }
                        }
                    }
                }
                else if (groupPermission.SeeAllowed == PermissionApplied.None)
                {
                    // A request with See None is compared only with the inherited entry, not with
                    // this folder's own entry. Publisher rights marked Partial count as None here.
                    if (!Workspace.WorkspaceSettings.FolderPermissioningEnabled ||
                        (Workspace.WorkspaceSettings.FolderPermissioningEnabled && (groupPermission.OverridePermission == PermissionApplied.Partial
                        || groupPermission.OverridePermission == PermissionApplied.Full || Parent == null)))
                    {
                        GroupPermission oldPermission = mergedPermissions.Find(gp => (gp.WorkspaceUserGroup.Id.Index == groupPermission.WorkspaceUserGroup.Id.Index) && ((gp.WorkspaceUserGroup.Id.WorkspaceId == groupPermission.WorkspaceUserGroup.Id.WorkspaceId)));
                        if (oldPermission != null)
                        {
                            PermissionApplied createApplied = groupPermission.CreateAllowed;
                            if (groupPermission.CreateAllowed == PermissionApplied.Partial)
                            {
                                createApplied = PermissionApplied.None;
                            }
                            PermissionApplied folderCreateApplied = groupPermission.FolderCreateAllowed;
                            if (groupPermission.FolderCreateAllowed == PermissionApplied.Partial)
                            {
                                folderCreateApplied = PermissionApplied.None;
                            }
                            PermissionApplied folderCFUpdateApplied = groupPermission.FolderCFUpdateAllowed;
                            if (groupPermission.FolderCFUpdateAllowed == PermissionApplied.Partial)
                            {
                                folderCFUpdateApplied = PermissionApplied.None;
                            }
                            // An explicit "see nothing" entry is stored only if the inherited
                            // entry grants something beyond it. An inherited entry already with no
                            // See, no Control and no protection, and with the same publisher
                            // rights, produces nothing.
                            if ((oldPermission.SeeAllowed != PermissionApplied.None) || (oldPermission.ControlAllowed != PermissionApplied.None)
                                || (oldPermission.ProtectionType != ProtectionType.Do_Not_Protect) || (oldPermission.CreateAllowed != createApplied) ||
                                    (oldPermission.FolderCreateAllowed != folderCreateApplied) || (oldPermission.FolderCFUpdateAllowed != folderCFUpdateApplied))
                            {
                                grpPermission = GroupPermissionGenerator.Instance.GenerateGroupPermission(Workspace, groupPermission.WorkspaceUserGroup,
                                    ProtectionType.Do_Not_Protect, PermissionApplied.None,
                                    PermissionApplied.None, createApplied, folderCreateApplied, folderCFUpdateApplied);
                                if (grpPermission != null)
                                {
                                    grpPermissionList.Add(grpPermission);
                                }
                            }
                        }
                        else
                        {
                            // With nothing inherited, limited publishing and Full create or
                            // folder-create produce an entry with Create written as Full even when
                            // only folder-create was requested. Folder-create and custom-field
                            // update are copied from the request.
                            if (Workspace.WorkspaceSettings.LimitedPublishingEnabled &&
                                    ((groupPermission.CreateAllowed == PermissionApplied.Full) ||
                                    (groupPermission.FolderCreateAllowed == PermissionApplied.Full)))
                            {
                                GroupPermission createGroupPermission =
                                    GroupPermissionGenerator.Instance.GenerateGroupPermission(Workspace, groupPermission.WorkspaceUserGroup,
                                    ProtectionType.Do_Not_Protect, PermissionApplied.None, PermissionApplied.None, PermissionApplied.Full,
                                    groupPermission.FolderCreateAllowed == PermissionApplied.Full ? PermissionApplied.Full : PermissionApplied.None,
                                    groupPermission.FolderCFUpdateAllowed == PermissionApplied.Full ? PermissionApplied.Full : PermissionApplied.None);
                                if (createGroupPermission != null)
                                {
                                    grpPermissionList.Add(createGroupPermission);
                                }
                            }
                            else
                            {
                                // Outside the create case, a request granting only custom field
                                // update produces an entry carrying just that right. Both branches
                                // build the same entry, one with limited publishing off and one
                                // with it on.
                                if (!Workspace.WorkspaceSettings.LimitedPublishingEnabled && (groupPermission.FolderCFUpdateAllowed == PermissionApplied.Full))
                                {
                                    GroupPermission cfUpdateGroupPermission =
                                      GroupPermissionGenerator.Instance.GenerateGroupPermission(Workspace, groupPermission.WorkspaceUserGroup,
                                      ProtectionType.Do_Not_Protect, PermissionApplied.None, PermissionApplied.None, PermissionApplied.None, PermissionApplied.None,
                                      groupPermission.FolderCFUpdateAllowed);
                                    if (cfUpdateGroupPermission != null)
                                    {
                                        grpPermissionList.Add(cfUpdateGroupPermission);
                                    }
                                }
                                else if (Workspace.WorkspaceSettings.LimitedPublishingEnabled && (groupPermission.FolderCFUpdateAllowed == PermissionApplied.Full))
                                {
                                    GroupPermission cfUpdateGroupPermission =
                                      GroupPermissionGenerator.Instance.GenerateGroupPermission(Workspace, groupPermission.WorkspaceUserGroup,
                                      ProtectionType.Do_Not_Protect, PermissionApplied.None, PermissionApplied.None, PermissionApplied.None, PermissionApplied.None,
                                      groupPermission.FolderCFUpdateAllowed);
                                    if (cfUpdateGroupPermission != null)
                                    {
                                        grpPermissionList.Add(cfUpdateGroupPermission);
                                    }
                                }
                            }

                        }
                    }
                }
            }
            }
            // Replaces this folder's own permission entries with the list just built; an empty
            // list clears them.
            SetContentGroupPermissions(grpPermissionList.ToArray());
            //Check for edge case
            if (Workspace.WorkspaceSettings.FolderPermissioningEnabled ||
                Workspace.WorkspaceSettings.LimitedPublishingEnabled)
            {
                // With folder permissioning or limited publishing on, PermissionChanged is set
                // when the new list has entries. It is also set when the list is empty but the
                // folder had permissions on the server, so the removal is sent.
                if (grpPermissionList != null && grpPermissionList.Count > 0)
                {
                    setStatus(ChangeStatus.PermissionChanged);
                    MarkDirty();
                }
                else if (grpPermissionList == null || grpPermissionList.Count == 0)
                {
                    if (OriginalPermissionList != null && OriginalPermissionList.Count > 0)
                    {
                        setStatus(ChangeStatus.PermissionChanged);
                        MarkDirty();
                    }
                }
            }

            //Remove permissions on sub folders since folder permissioning is disabled.
            if (!Workspace.WorkspaceSettings.FolderPermissioningEnabled)
            {
                // The folder's own entries now stand for everything below it, so they are sent too.
                setStatus(ChangeStatus.PermissionChanged);
                // Requested entries containing a Partial See, Partial Control or
                // InheritedPermissions protection are collected; their presence decides how the
                // subtree is updated below.
                MarkDirty();
                List<GroupPermission> newPermissionList = new List<GroupPermission>();
                if (groupPermissions != null && groupPermissions.Length > 0)
                {
                    //Addition of checks for see or control permission
                    foreach (IGroupPermission groupPermission in groupPermissions)
                    {
                        if (groupPermission.SeeAllowed == PermissionApplied.Partial
                            || groupPermission.ControlAllowed == PermissionApplied.Partial
                            || groupPermission.ProtectionType == ProtectionType.InheritedPermissions)
                        {
                            newPermissionList.Add(groupPermission as GroupPermission);
                        }
                    }
                }
                // When every requested entry is fully explicit, every document under the folder
                // loses its own entries. A document is flagged PermissionChanged if the new list
                // grants See anywhere or it had permissions on the server. Subfolder permissions
                // are then removed by RemoveSubFolderGroupPermissions.
                if (newPermissionList == null || newPermissionList.Count == 0)
                {
                    IBusinessObject[] content = Workspace.GetFlatContentList(new IBusinessObject[] { this });
                    if (content != null && content.Length > 0)
                    {
                        foreach (IBusinessObject businessObject in content)
                        {

                            if (businessObject is AbstractDocument)
                            {
                                ((AbstractDocument)businessObject).GroupPermissionList = new List<GroupPermission>();
                                if (IsAnySeePermissionApplied(grpPermissionList)  || ((AbstractDocument)businessObject).OriginalPermissionList != null && ((AbstractDocument)businessObject).OriginalPermissionList.Count > 0)
                                {
                                    ((AbstractDocument)businessObject).setStatus(ChangeStatus.PermissionChanged);
                                }
                                (businessObject as AbstractDocument).MarkDirty();
                            }
                        }
                    }
                    RemoveSubFolderGroupPermissions(this);
                }
                else
                {
                    // Otherwise the entries with Partial or inherited values are applied as
                    // aggregated parent permissions to each item in the subtree and to the folder
                    // itself.
                    if (newPermissionList != null && newPermissionList.Count > 0)
                    {
                        IBusinessObject[] content = Workspace.GetFlatContentList(new IBusinessObject[] { this });
                        if (content != null && content.Length > 0)
                        {
                            foreach (IBusinessObject child in content)
                            {
                                (child as AbstractContent).SetAggregatedPermissionsFromParent(newPermissionList);
                            }
                        }
                        SetAggregatedPermissionsForFolder((AbstractFolder)this, newPermissionList);
                    }
                }
            }
        }

        /// <summary>
        /// True when at least one entry grants See Full. FindLast is only used to test whether a
        /// match exists; the entry it returns is not used.
        /// </summary>
        private bool IsAnySeePermissionApplied(List<GroupPermission> groupPermissionList)
        {
            bool isAnySeePermissionApplied = false;
            if (groupPermissionList != null && groupPermissionList.Count > 0)
            {
                if (groupPermissionList.FindLast(gp => gp.SeeAllowed == PermissionApplied.Full) != null)
                {
                    isAnySeePermissionApplied = true;
                }
            }
            return isAnySeePermissionApplied;
        }


        #region "Overridden methods for Clone with Permissions"
        /// <summary>
        /// Counts selected folders below this one, recursing only into selected folders. A selected
        /// subfolder holding two selected subfolders adds 3. A selected folder inside an unselected
        /// one is not counted.
        /// </summary>
        public override long GetNumberofFolderClone()
        {
            long returnValue = 0;
            if (children != null)
            {
                foreach (AbstractContent cont in children)
                {
                    if (cont != null)
                    {
                        if (cont.IsSelectedForClone)
                        {
                            if (cont is AbstractFolder)
                            {
                                //increment count for folder & add Child Count
                                returnValue++;
                                returnValue += ((AbstractFolder)cont).GetNumberofFolderClone();
                            }
                        }
                    }
                }
            }
            return returnValue;
        }
        /// <summary>
        /// Counts selected documents, again descending only through selected folders. Documents
        /// under an unselected folder are not counted even if they are themselves selected.
        /// </summary>
        public override long GetNumberofDocumentClone()
        {
            long returnValue = 0;
            if (children != null)
            {
                foreach (AbstractContent cont in children)
                {
                    if (cont != null)
                    {
                        if (cont.IsSelectedForClone)
                        {
                            if (cont is AbstractFolder)
                            {
                                //add Child Count
                                returnValue += ((AbstractFolder)cont).GetNumberofDocumentClone();
                            }
                            else if (cont is AbstractDocument)
                            {
                                //add count for document
                                returnValue++;
                            }
                        }
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Applies the base change to this folder, recurses into every subfolder whether selected
        /// or not, and touches documents only when includeDocuments is true.
        /// </summary>
        public override void ApplyChangesForCloning(bool applyChange, bool includeDocuments)
        {
            base.ApplyChangesForCloning(applyChange);
            if (children != null)
            {
                foreach (AbstractContent cont in children)
                {
                    if (cont != null)
                    {
                        if (cont is AbstractFolder)
                        {
                            ((AbstractFolder)cont).ApplyChangesForCloning(applyChange, includeDocuments);
                        }
                        else if (cont is AbstractDocument && includeDocuments)
                        {
                            //Send Down CloneExchangeWS from upper node is irrelevant to Doc
                            cont.ApplyChangesForCloning(applyChange);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Sets the selection flag on this folder and every subfolder, and on documents only when
        /// includeDocuments is true. Each touched object is marked dirty so the selection is kept.
        /// </summary>
        public override void SetForCloningAll(bool selected, bool includeDocuments)
        {
            base.IsSelectedForClone = selected;
            if (Children != null)
            {
                foreach (AbstractContent cont in children)
                {
                    if (cont != null)
                    {
                        if (cont is AbstractFolder)
                        {
                            ((AbstractFolder)cont).SetForCloningAll(selected, includeDocuments);
                        }
                        else if (cont is AbstractDocument)
                        {
                            if (includeDocuments)
                            {
                                cont.IsSelectedForClone = selected;
                                cont.MarkDirty();
                            }
                        }
                    }
                }
            }
            MarkDirty();
        }
        /// <summary>
        /// Returns false as soon as this folder or any item checked below it is not selected.
        /// Documents are checked only when includeDocuments is true. An empty folder returns its
        /// own flag.
        /// </summary>
        public override bool IsSelectedAllContentForCloning(bool includeDocuments)
        {
            bool returnValue = IsSelectedForClone;
            if (!returnValue)
            {
                return returnValue;
            }
            if (Children != null)
            {
                foreach (AbstractContent cont in children)
                {
                    if (cont != null)
                    {
                        if (cont is AbstractFolder)
                        {
                            returnValue = ((AbstractFolder)cont).IsSelectedAllContentForCloning(includeDocuments);
                            if (!returnValue)
                                return returnValue;
                        }
                        else if (cont is AbstractDocument)
                        {
                            if (includeDocuments)
                            {
                                returnValue = cont.IsSelectedForClone;
                                if (!returnValue)
                                    return returnValue;

                            }
                        }
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Builds a copy in the target workspace with the Added status. SourceCurrentID keeps this
        /// folder's CurrentID so the copy can be traced back. Only selected children are copied; an
        /// unselected subfolder drops its whole subtree, and documents are copied only when
        /// includeDocument is true. The folder itself is copied whatever its own selection flag.
        /// Permissions are copied on request, and copied children are attached through addChild.
        /// </summary>
        public override AbstractFolder CopyContents(AbstractWorkspace cloneExchange,
            bool includeDocument, bool folderPermissions, bool docPermissions)
        {
            MnAFolder folder = new MnAFolder((ArcWorkspace)cloneExchange);
            AbstractFolder newFolder = folder;
            folder.Name = Name;
            folder.setDisplayName(getDisplayName());
            folder.setDisplayType(getDisplayType());
            folder.SourceCurrentID = CurrentID;
            folder.ILorderNumber = ILorderNumber;
            folder.ILname = ILname;
            folder.Name = Name;
            folder.Indexer.Index = Indexer.Index;
            folder.setSize(Size);
            folder.Indexer.IsIndexed = this.Indexer.IsIndexed;
            folder.IsPublic = this.IsPublic;
            folder.Indexer.OriginalIndex = this.Indexer.OriginalIndex;
            folder.OriginalName = this.OriginalName;
            folder.setStatus(ChangeStatus.Added);
            folder.online(); //SASTRA-245: If removed cloning fails
            // The copy is registered under the target workspace's id, not this folder's, so it
            // belongs to the target workspace.
            folder.register(cloneExchange.Id.WorkspaceId);
            if (folderPermissions)
            {
                CopyContentPermissions(folder);
            }
            if (Children != null)
            {
                foreach (AbstractContent cont in children)
                {
                    AbstractContent clone = null;
                    if (cont != null)
                    {
                        if (cont.IsSelectedForClone)
                        {
                            if (cont is AbstractFolder)
                            {

                                clone = ((AbstractFolder)cont).CopyContents(cloneExchange, includeDocument, folderPermissions, docPermissions);
                            }
                            else if (cont is AbstractDocument)
                            {
                                if (includeDocument)
                                {

                                    clone = ((AbstractDocument)cont).Copy(cloneExchange, docPermissions);
                                }
                            }
                        }
                    }
                    if (clone != null)
                    {
                        newFolder.addChild(clone);
                        if (clone is AbstractDocument)    //Task #6727: To handle bulk download in clone workspace
                        {
                            ((AbstractDocument)clone).setParentStatus(ChangeStatus.Reordered);
                        }
                    }

                }
            }
            return newFolder;
        }
        /// <summary>
        /// Selecting propagates upward so every ancestor of a selected item is selected too.
        /// Deselecting stops at this folder. The response from the topmost call that runs is
        /// returned.
        /// </summary>
        public override WSBResponse SetSelectedForCloningUp(bool selected)
        {
            WSBResponse response = base.SetSelectedForCloningUp(selected);
            if (selected)
            {
                if (Parent != null)
                {
                    response = ((AbstractFolder)Parent).SetSelectedForCloningUp(selected);
                }
            }
            return response;
        }
        /// <summary>
        /// Propagates the flag to the whole subtree; documents are set and marked dirty directly.
        /// The response returned is the one from the last subfolder processed, or the base response
        /// if there is none.
        /// </summary>
        public override WSBResponse SetSelectedForCloningDown(bool selected)
        {
            WSBResponse response = base.SetSelectedForCloningDown(selected);
            if (children != null)
            {
                foreach (AbstractContent child in children)
                {
                    if (child is AbstractFolder)
                    {
                        response = ((AbstractFolder)child).SetSelectedForCloningDown(selected);
                    }
                    if (child is AbstractDocument)
                    {
                        child.IsSelectedForClone = selected;
                        child.MarkDirty();
                    }
                }
            }
            return response;
        }
        /// <summary>
        /// Goes down first and then up, so the subtree and the path to the root end with the same
        /// flag; only the upward response is returned.
        /// </summary>
        public override WSBResponse SetSelectedForCloning(bool selected)
        {
            SetSelectedForCloningDown(selected);
            return SetSelectedForCloningUp(selected);
        }

        #endregion

        /// <summary>
        /// Applies permissions given as simple true/false flags, with true mapped to Full and false
        /// to None. With replace, the folder's own list is cleared and every inherited group is
        /// blocked with an explicit "no permission" entry. With folder permissioning off, documents
        /// and subfolders below also lose their own entries. Without replace, the current entries
        /// are the starting point. Each incoming group then replaces any entry for the same group,
        /// and the result is stored with PermissionChanged.
        /// </summary>
        public override WSBResponse SetContentGroupPermissions(GroupPermissionObject[] groupPermissions, bool replace)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;
            try
            {
                List<GroupPermission> existingPermissionList = new List<GroupPermission>();
                List<GroupPermission> mergedPermissionList = new List<GroupPermission>();
                if (Parent != null)
                {
                    mergedPermissionList = ((MnAFolder)Parent).MergeContentGroupPermissions(mergedPermissionList);
                }

                if (replace)
                {
                    // Assumes GroupPermissionList is non-null; unlike PastePermissions, this
                    // method does not create it when missing.
                    GroupPermissionList.Clear();
                    if (mergedPermissionList != null && mergedPermissionList.Count > 0)
                    {
                        foreach (GroupPermission grpPermission in mergedPermissionList)
                        {
                            //Enhancing by copy and setting all protection and see , create settings to false
                            GroupPermission noPermission = GroupPermissionGenerator.Instance.GenerateGroupPermission(Workspace,
                                grpPermission.WorkspaceUserGroup, ProtectionType.Do_Not_Protect, PermissionApplied.None, PermissionApplied.None, PermissionApplied.None, PermissionApplied.None, PermissionApplied.None);
                            existingPermissionList.Add(noPermission);
                        }
                    }
                    //Folder Reviewer Permissions Need to be reset in case replace is set to true
                    if (!Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                    {
                        IBusinessObject[] content = Workspace.GetFlatContentList(new IBusinessObject[] { this });
                        if (content != null && content.Length > 0)
                        {
                            foreach (IBusinessObject child in content)
                            {
                                if (child is MnADocument)
                                {
                                    if (((MnADocument)child).GroupPermissionList == null)
                                    {
                                        ((MnADocument)child).GroupPermissionList = new List<GroupPermission>();
                                    }
                                    if (((MnADocument)child).GroupPermissionList.Count > 0)
                                    {
                                        ((MnADocument)child).GroupPermissionList.Clear();
                                        ((MnADocument)child).setStatus(ChangeStatus.PermissionChanged);
                                        ((MnADocument)child).MarkDirty();
                                    }
                                }
                            }
                        }

                        List<AbstractContent> subFolder = new List<AbstractContent>();
                        Workspace.GetFlatFolderList(ref subFolder, this);
                        if (subFolder != null && subFolder.Count > 0)
                        {
                            foreach (AbstractContent folder in subFolder)
                            {
                                if (folder.GroupPermissionList == null)
                                {
                                    folder.GroupPermissionList = new List<GroupPermission>();
                                }
                                if (folder.GroupPermissionList.Count > 0)
                                {
                                    folder.GroupPermissionList.Clear();
                                    folder.setStatus(ChangeStatus.PermissionChanged);
                                    folder.MarkDirty();
                                }
                            }
                        }
                    }
                }
                else if (GroupPermissionList.Count > 0)
                {
                    foreach (GroupPermission groupPermission in GroupPermissionList)
                    {
                        existingPermissionList.Add(groupPermission);
                    }
                }
                
                if (groupPermissions != null && groupPermissions.Length > 0)
                {
                    foreach (GroupPermissionObject tempGrpPermObj in groupPermissions)
                    {

                        // Groups are matched on Index and WorkspaceId; an incoming entry removes
                        // and replaces the existing one, so each group appears at most once.
                        GroupPermission tempGrpPermission = existingPermissionList.Find(gp => gp.WorkspaceUserGroup.Id.Index == tempGrpPermObj.WorkspaceGroup.Id.Index && gp.WorkspaceUserGroup.Id.WorkspaceId == tempGrpPermObj.WorkspaceGroup.Id.WorkspaceId);
                        if (tempGrpPermission != null)
                        {
                            existingPermissionList.Remove(tempGrpPermission);
                        }

                        GroupPermission grpPermission =
                            GroupPermissionGenerator.Instance.GenerateGroupPermission(Workspace, tempGrpPermObj.WorkspaceGroup, tempGrpPermObj.Protection,
                            tempGrpPermObj.SeeAllowed ? PermissionApplied.Full : PermissionApplied.None,
                            tempGrpPermObj.ControlAllowed ? PermissionApplied.Full : PermissionApplied.None,
                            tempGrpPermObj.CreateAllowed ? PermissionApplied.Full : PermissionApplied.None,
                            tempGrpPermObj.FolderCreateAllowed ? PermissionApplied.Full : PermissionApplied.None,
                            tempGrpPermObj.FolderCFUpdateAllowed ? PermissionApplied.Full : PermissionApplied.None);

                        if (grpPermission != null)
                        {
                            existingPermissionList.Add(grpPermission);
                        }
                    }
                }

                SetContentGroupPermissions(existingPermissionList.ToArray());
                setStatus(ChangeStatus.PermissionChanged);
                MarkDirty();
                //Edge case in case of limited publishing open doc does not change group permission since this call to cascade down is absent
                if (!replace && !Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                {
                    IBusinessObject[] content = Workspace.GetFlatContentList(new IBusinessObject[] { this });
                    if (content != null && content.Length > 0)
                    {
                        foreach (IBusinessObject child in content)
                        {
                            if (child is MnADocument)
                            {
                                MnADocument document = child as MnADocument;
                                if (document.GroupPermissionList != null && document.GroupPermissionList.Count > 0)
                                {
                                    List<GroupPermission> childGroupPermissionList = new List<GroupPermission>();
                                    if (existingPermissionList != null && existingPermissionList.Count > 0)
                                    {
                                        childGroupPermissionList.AddRange(existingPermissionList);
                                    }
                                    foreach (GroupPermission grpPerm in document.GroupPermissionList)
                                    {
                                        GroupPermission existingGrpPerm = existingPermissionList.Find(gp => gp.WorkspaceUserGroup.Id.Index == grpPerm.WorkspaceUserGroup.Id.Index && gp.WorkspaceUserGroup.Id.WorkspaceId == grpPerm.WorkspaceUserGroup.Id.WorkspaceId);
                                        if (existingGrpPerm == null)
                                        {
                                            childGroupPermissionList.Add(grpPerm);
                                        }
                                    }
                                    document.SetContentGroupPermissions(childGroupPermissionList.ToArray());
                                    document.setStatus(ChangeStatus.PermissionChanged);
                                    document.MarkDirty();
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported through the response's MainResponse rather
                // than thrown.
                ILCException.HandleException(ex);
                response.MainResponse = Response.Failure;
            }
            return response;
        }

        #endregion

        /// <summary>
        /// The base call runs first, then the note is stored, the Updated status is set (Compare
        /// reports it as IsChanged) and NoteHasChanged is set.
        /// </summary>
        public override WSBResponse SetNote(string note)
        {
            WSBResponse response = base.SetNote(note);
            this.Note = note;
            setStatus(ChangeStatus.Updated);
            NoteHasChanged = true;
            return response;
        }



        #region Deprecated Methods
        /// <summary>
        /// Collects documents in the subtree that have content permissions and carry none of the
        /// listed change statuses. Each one gets Alert set to true as a side effect. Child folders
        /// are cast to MnAFolder and documents to MnADocument, so other subclasses make the cast
        /// throw.
        /// </summary>
        public List<MnADocument> GetNotChangedDocumentWithPermission()
        {
            List<MnADocument> mnADocumentList = new List<MnADocument>();
            if (this.Children != null)
            {
                foreach (AbstractContent child in this.Children)
                {
                    if (child is AbstractFolder)
                    {
                        List<MnADocument> mnADocListFromChild = ((MnAFolder)child).GetNotChangedDocumentWithPermission();
                        if (mnADocListFromChild != null && mnADocListFromChild.Count > 0)
                        {
                            mnADocumentList.AddRange(mnADocListFromChild);
                        }
                    }
                    else if ((child is AbstractDocument) && Workspace.IsAnyContentPermissioned(child) &&
                           (!child.hasStatus(ChangeStatus.Renamed)) && (!child.hasStatus(ChangeStatus.Updated)) &&
                           (!child.hasStatus(ChangeStatus.Reindexed)) && (!child.hasStatus(ChangeStatus.Reindexed)) &&
                           (!child.hasStatus(ChangeStatus.READONLY)) && (!child.hasStatus(ChangeStatus.UpdatedCustomField)) &&
                           (!child.hasStatus(ChangeStatus.Replaced)) && (!child.hasStatus(ChangeStatus.Updated)) &&
                           (!child.hasStatus(ChangeStatus.Moved)) && (!child.hasStatus(ChangeStatus.Deleted)) &&
                           (!mnADocumentList.Contains((MnADocument)child)))
                    {
                        mnADocumentList.Add((MnADocument)child);
                        ((MnADocument)child).Alert = true;
                    }
                }
            }
            return mnADocumentList;
        }



        /// <summary>
        /// Loads the children from the communicator only when the user's network status is Offline,
        /// the workspace is lazily loaded and they have not been loaded. Loaded children are
        /// brought online and registered. Subfolders are flagged as not loaded so they fetch their
        /// own contents when opened, and the list is sorted and reindexed. IsChildrenLoaded is set
        /// even if nothing came back. The folder is marked dirty on every call.
        /// </summary>
        public override IContent[] GetFolderContents()
        {
            if (Context.currentContext.User.NetWorkStatus == NetWorkStatus.Offline &&
                Workspace.IsWorkspaceLazyLoaded && !IsChildrenLoaded)
            {
                // CurrentID is parsed with long.Parse, so it must be a numeric string here.
                Workspace.getCommunicator().GetFolderChildrens(Workspace, long.Parse(CurrentID));
                if (Children != null && Children.Length > 0)
                {
                    foreach (IContent child in this.Children)
                    {
                        ((AbstractContent)child).online();
                        ((AbstractContent)child).register(Id.WorkspaceId);

                        if (child is AbstractFolder)
                        {
                            ((AbstractFolder)child).IsChildrenLoaded = false;
                        }
                    }
                    if (Indexer.IsIndexed)
                    {
                        children.Sort(new SortIndexContentByIndex());
                    }
                    else
                    {
                        children.Sort(new SortUnIndexContentByOrderNumber());
                    }
                    Workspace.Reindex();
                }
                IsChildrenLoaded = true;
            }
            MarkDirty();
            return Children;
        }

        /// <summary>
        /// Delegates to the workspace, which expects an ArcWorkspace; the cast throws for any other
        /// workspace type.
        /// </summary>
        public override WSBResponse CopyPermissions()
        {
            return ((ArcWorkspace)Workspace).CopyContentPermissions(this);
        }
        /// <summary>
        /// Fails with an error code when the clipboard is empty or holds this folder. Otherwise it
        /// rebuilds this folder's own list from the clipboard: inherited groups are blocked, the
        /// subtree is cleared when folder permissioning is off, and the copied entries are added.
        /// The result is stored with PermissionChanged.
        /// </summary>
        public override WSBResponse PastePermissions()
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            if (!ContentPermissionsClipboard.Instance.IsClipboardEmpty())
            {
                if (ContentPermissionsClipboard.Instance.ContentObject != this)
                {
                    bool isParentFolder = false;
                    List<GroupPermission> existingPermissionList = new List<GroupPermission>();
                    List<GroupPermission> mergedPermissionList = new List<GroupPermission>();

                    if (Parent != null)
                    {
                        mergedPermissionList = ((MnAFolder)Parent).MergeContentGroupPermissions(mergedPermissionList);
                    }

                    // When the source has the same parent under folder permissioning, both inherit
                    // the same rights. In that case inherited groups are not blocked and the
                    // source's inherited permissions are not copied.
                    if (Workspace.GetWorkspaceSettings().FolderPermissioningEnabled && Parent != null && ((AbstractContent)ContentPermissionsClipboard.Instance.ContentObject).GetContentParent() != null && ((AbstractContent)ContentPermissionsClipboard.Instance.ContentObject).GetContentParent() == Parent)
                    {
                        isParentFolder = true;
                    }

                    if (GroupPermissionList == null)
                    {
                        GroupPermissionList = new List<GroupPermission>();
                    }
                    // The folder's own list is cleared before the new entries are stored, so
                    // nothing from the old list survives the paste.
                    GroupPermissionList.Clear();
                    if (mergedPermissionList != null && mergedPermissionList.Count > 0)
                    {
                        if (!isParentFolder)
                        {
                            foreach (GroupPermission grpPermission in mergedPermissionList)
                            {
                                GroupPermission noPermission =
                                    GroupPermissionGenerator.Instance.GenerateGroupPermission(Workspace,
                                    grpPermission.WorkspaceUserGroup, ProtectionType.Do_Not_Protect,
                                    PermissionApplied.None, PermissionApplied.None,
                                    PermissionApplied.None, PermissionApplied.None,
                                    PermissionApplied.None);

                                existingPermissionList.Add(noPermission);
                            }
                        }
                    }

                    if (!Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                    {
                        IBusinessObject[] content = Workspace.GetFlatContentList(new IBusinessObject[] { this });
                        if (content != null && content.Length > 0)
                        {
                            foreach (IBusinessObject child in content)
                            {
                                if (child is MnADocument)
                                {
                                    if (((MnADocument)child).GroupPermissionList == null)
                                    {
                                        ((MnADocument)child).GroupPermissionList = new List<GroupPermission>();
                                    }
                                    if (((MnADocument)child).GroupPermissionList.Count > 0)
                                    {
                                        ((MnADocument)child).GroupPermissionList.Clear();
                                        ((MnADocument)child).setStatus(ChangeStatus.PermissionChanged);
                                        ((MnADocument)child).MarkDirty();
                                    }
                                }
                            }
                        }

                        List<AbstractContent> subFolder = new List<AbstractContent>();
                        Workspace.GetFlatFolderList(ref subFolder, this);
                        if (subFolder != null && subFolder.Count > 0)
                        {
                            foreach (AbstractContent folder in subFolder)
                            {
                                if (folder.GroupPermissionList == null)
                                {
                                    folder.GroupPermissionList = new List<GroupPermission>();
                                }
                                if (folder.GroupPermissionList.Count > 0)
                                {
                                    folder.GroupPermissionList.Clear();
                                    folder.setStatus(ChangeStatus.PermissionChanged);
                                    folder.MarkDirty();
                                }
                            }
                        }
                    }

                    List<IGroupPermission> groupPermissionsToCopy = new List<IGroupPermission>();
                    if (ContentPermissionsClipboard.Instance.ExplicitContentPermissions != null &&
                        ContentPermissionsClipboard.Instance.ExplicitContentPermissions.Length > 0)
                    {
                        groupPermissionsToCopy.AddRange(ContentPermissionsClipboard.Instance.ExplicitContentPermissions);
                    }
                    if (!isParentFolder &&
                        ContentPermissionsClipboard.Instance.ParentContentPermissions != null &&
                        ContentPermissionsClipboard.Instance.ParentContentPermissions.Length > 0)
                    {
                        groupPermissionsToCopy.AddRange(ContentPermissionsClipboard.Instance.ParentContentPermissions);
                    }
                    // Explicit entries are processed before the source's inherited ones, and a
                    // later entry for a group replaces an earlier one. A group present in both
                    // lists therefore ends with the value copied from the source's inherited
                    // permissions.
                    foreach (IGroupPermission copiedGrpPermission in groupPermissionsToCopy)
                    {
                        GroupPermission grpPermission =
                            existingPermissionList.Find(
                                gp => gp.WorkspaceUserGroup.Id.Index == copiedGrpPermission.WorkspaceUserGroup.Id.Index &&
                                    gp.WorkspaceUserGroup.Id.WorkspaceId == copiedGrpPermission.WorkspaceUserGroup.Id.WorkspaceId);
                        if (grpPermission != null)
                        {
                            existingPermissionList.Remove(grpPermission);
                        }
                        GroupPermission newGrpPermission = GroupPermissionGenerator.Instance.GenerateGroupPermission(
                                                    Workspace,
                                                    copiedGrpPermission.WorkspaceUserGroup,
                                                    copiedGrpPermission.ProtectionType,
                                                    copiedGrpPermission.SeeAllowed,
                                                    copiedGrpPermission.ControlAllowed,
                                                    copiedGrpPermission.CreateAllowed,
                                                    copiedGrpPermission.FolderCreateAllowed,
                                                    copiedGrpPermission.FolderCFUpdateAllowed);
                        if (newGrpPermission != null)
                        {
                            existingPermissionList.Add(newGrpPermission);
                        }

                    }

                    response.MainResponse = Response.Success;

                    SetContentGroupPermissions(existingPermissionList.ToArray());
                    setStatus(ChangeStatus.PermissionChanged);
                    MarkDirty();

                }
                else
                {
                    response.ErrorCode = "Permissions_Paste_SameSourceTarget_Error";
                }
            }
            else
            {
                response.ErrorCode = "Permissions_Paste_NoPermissions_Error";
            }
            return response;




        }
        #endregion

    }
}
