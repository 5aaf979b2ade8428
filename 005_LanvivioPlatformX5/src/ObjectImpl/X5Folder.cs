using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.X5.Utils;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using System.Security.Permissions;

namespace Lanvivio.Platform.X5.ObjectImpl
{
    /// <summary>
    /// Because the class implements ISerializable, persistence goes through GetObjectData and the
    /// (SerializationInfo, StreamingContext) constructor further down rather than through default
    /// field-by-field serialization.
    /// </summary>
    [Serializable]
    public class X5Folder : AbstractFolder, ISerializable
    {
        /// <summary>
        /// Raw combined string last assigned through ILname; the setter also splits it into Indexer
        /// and Name, but setName or direct Name changes do not update this field.
        /// </summary>
        private string iLname;
        /// <summary>
        /// Backing store for EffectiveDateHasChanged; nothing in this class writes it except
        /// through that property.
        /// </summary>
        private bool effectiveDateHasChanged;
        /// <summary>
        /// Scratch result shared by the recursive calls of checkForTheParent; the assignment made
        /// by the innermost call is what every outer call returns.
        /// </summary>
        private bool value;
        /// <summary>
        /// Containing folder, or null for a top-level folder; set by setParent, copied by reference
        /// in clone and SetPropertiesFromClone, and read by Parent, Rename, reindexForFreshCopy and
        /// replaceThis.
        /// </summary>
        protected AbstractFolder parent;
        /// <summary>
        /// Backing store for CustomFieldsList; it starts null and is only ever replaced whole
        /// through the setter.
        /// </summary>
        private Dictionary<string, string> customFieldsList;

        /// <summary>
        /// Keeps the base class registrations and adds one more, so a
        /// ContentActionSetPermissionApplied action is routed to handleSetPermissionApplied.
        /// </summary>
        protected override void addHandlers()
        {
            base.addHandlers();
            addHandler(typeof(ContentActionSetPermissionApplied), new ActionHandler(handleSetPermissionApplied));
        }

        /// <summary>
        /// Returns null when the action is not a ContentActionSetPermissionApplied. Otherwise the
        /// workspace group is looked up again in the ObjectRegistry by its Id, so the instance
        /// registered under that Id is the one passed to SetPermissionApplied, and that call's
        /// result is returned.
        /// </summary>
        private object handleSetPermissionApplied(AbstractAction baseAction)
        {
            ContentActionSetPermissionApplied action = baseAction as ContentActionSetPermissionApplied;
            if (action != null)
            {
                IWorkspaceUserGroup workspaceGroup = ObjectRegistry.getInstance().find(((IBusinessObject)action.WorkspaceGroup).Id) as IWorkspaceUserGroup;
                return this.SetPermissionApplied(workspaceGroup, action.PermissionOptionType, action.OptionValue);
            }
            return null;
        }

        /// <summary>
        /// Chooses the trimming routine. For an indexed folder the length checked is index + name +
        /// 3, the three extra characters being the braces and the space that getDisplayName puts
        /// around the index; for example, index "2.1" and a 20-character name give 26, which is
        /// trimmed when the limit is 25. Unindexed folders compare the bare name.
        /// </summary>
        public override void adjustNameForMaxLimit()
        {
            int maxNameLength = this.GetMaxLimit();
            if (Indexer.IsIndexed)
            {
                if (Indexer.Index.Length + Name.Length + 3 > maxNameLength)
                {
                    adjustNameOfIndexedContent();
                }
            }
            else if (Name.Length > maxNameLength)
            {
                adjustNameOfUnindexedContent();
            }
        }

        /// <summary>
        /// Shortens an unindexed name to GetMaxLimit characters. A name that ends in the suffix
        /// recorded by appendSuffix keeps that suffix and loses characters in front of it;
        /// otherwise the name is cut at the limit. Any exception is passed to
        /// ILCException.HandleException and not rethrown.
        /// </summary>
        private void adjustNameOfUnindexedContent()
        {
            try
            {
                var maxNameLength = this.GetMaxLimit();
                if (Name.Length > maxNameLength)
                {
                    if (!string.IsNullOrEmpty(suffix) && Name.EndsWith(suffix))
                    {
                        // The cut point works out to the limit minus the suffix length. For
                        // example, "Quarterly(3)" (12 characters) with suffix "(3)" and a limit of
                        // 10 gives 12 - (3 + 2) = 7, so temp is "Quarter" and the candidate
                        // "Quarter(3)" is exactly 10 characters.
                        int trimLengthAt = Name.Length - (suffix.Length + (Name.Length - maxNameLength));
                        string temp = Name.Remove(trimLengthAt);
                        // The suffix is kept only if the shortened name does not clash with a
                        // sibling; on a clash it is dropped and EvaluateAndAdjustDuplicateNames
                        // resolves the duplicate.
                        if (!EvaluateDuplicateNames(temp + suffix))
                        {
                            Name = temp + suffix;
                        }
                        else
                        {
                            Name = temp;
                            EvaluateAndAdjustDuplicateNames(false);
                        }
                    }
                    else
                    {
                        // Plain truncation to the first maxNameLength characters.
                        Name = Name.Remove(maxNameLength);
                        if (this.EvaluateDuplicateNames(Name))
                        {
                            this.EvaluateAndAdjustDuplicateNames(false);
                            // The duplicate adjustment may lengthen the name again, so the method
                            // calls itself to re-apply the limit; the recursion ends once a pass
                            // finds the name within the limit or free of duplicates.
                            adjustNameOfUnindexedContent();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
            }
        }

        /// <summary>
        /// Indexed counterpart of adjustNameOfUnindexedContent with identical steps, except that
        /// the budget for the bare name is the limit minus the index length and the three
        /// characters of "{", "} " around it.
        /// </summary>
        private void adjustNameOfIndexedContent()
        {
            try
            {
                var maxNameLength = this.GetMaxLimit();
                // For example, a limit of 30 and index "12.4" leave 30 - (4 + 3) = 23 characters
                // for the name.
                maxNameLength = maxNameLength - (Indexer.Index.Length + 3);
                if (Name.Length > maxNameLength)
                {
                    if (!string.IsNullOrEmpty(suffix) && Name.EndsWith(suffix))
                    {
                        int trimLengthAt = Name.Length - (suffix.Length + (Name.Length - maxNameLength));
                        string temp = Name.Remove(trimLengthAt);
                        if (!EvaluateDuplicateNames(temp + suffix))
                            Name = temp + suffix;
                        else
                        {
                            Name = temp;
                            EvaluateAndAdjustDuplicateNames(false);
                        }
                    }
                    else
                    {
                        Name = Name.Remove(maxNameLength);
                        if (this.EvaluateDuplicateNames(Name))
                        {
                            this.EvaluateAndAdjustDuplicateNames(false);
                            // Repeats with the reduced budget because the duplicate adjustment may
                            // have made the name longer again.
                            adjustNameOfIndexedContent();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
            }
        }
        /// <summary>
        /// Walks the whole subtree depth-first, trimming each child's name and then that child's
        /// own children. Every child is cast to AbstractFolder; a child of another type makes the
        /// cast throw, which ends the walk for the remaining children and is passed to
        /// HandleException.
        /// </summary>
        public override void adjustChildrenNamesForMaxLimit()
        {
            try
            {
                foreach (IContent content in Children)
                {
                    AbstractContent aContent = (AbstractContent)content;
                    ((AbstractFolder)aContent).adjustNameForMaxLimit();
                    ((AbstractFolder)aContent).adjustChildrenNamesForMaxLimit();
                }
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
            }
        }
        /// <summary>
        /// Checks a proposed name without changing anything and reports the first rule it breaks; a
        /// null name comes back as Success. The checks run in this order: empty, too long,
        /// forbidden characters or substrings, leading dot, and then, for unindexed folders only,
        /// duplicates.
        /// </summary>
        public override Common.NameValidationResponse validateRename(string newName)
        {
            // Only trailing whitespace is removed here, so a leading space is kept and counts
            // towards the length.
            newName = newName?.TrimEnd();
            NameValidationResponse nameValidResponse = new NameValidationResponse();
            nameValidResponse.result = NameValidation.Success;
            nameValidResponse.ErrorCode = string.Empty;
            if (newName != null)
            {
                // After TrimEnd, a name made only of spaces becomes empty and is reported as
                // ShouldBeGTZero.
                if (newName.Length == 0 || string.IsNullOrEmpty(newName))
                {
                    nameValidResponse.result = NameValidation.ShouldBeGTZero;
                    nameValidResponse.ErrorCode = "IL_2_6_19";
                }
                else
                {
                    int getNameLength = newName.Length;
                    if (this.Indexer.IsIndexed)
                    {
                        // Indexed names are measured as they display, "{" + index + "} " + name;
                        // for example, index "3.2" and name "Budget" give 6 + 3 + 2 + 1 = 12.
                        getNameLength = (newName.Length + this.Indexer.Index.Length) + 2 + 1;
                    }
                    if (getNameLength > X5FolderValidation.Length)
                    {
                        // FolderNameLength tells the caller which limit was exceeded.
                        nameValidResponse.FolderNameLength = X5FolderValidation.Length;
                        nameValidResponse.result = NameValidation.TooLong;
                        nameValidResponse.ErrorCode = "IL_2_6_17";
                    }
                    else if ((newName.IndexOfAny(X5FolderValidation.NotAllowedChars) >= 0) ||
                             (newName.Contains(X5FolderValidation.NotAllowedStr1)) ||
                             (newName.Contains(X5FolderValidation.NotAllowedStr2)))
                    {
                        nameValidResponse.result = NameValidation.InvalidCharacters;
                        nameValidResponse.ErrorCode = "IL_2_6_28";
                    }
                    else if (newName.Substring(0, 1).ToString() == ".")
                    {
                        // A leading dot shares the InvalidCharacters result with forbidden
                        // characters but carries its own error code.
                        nameValidResponse.ErrorCode = "IL_2_6_29";
                        nameValidResponse.result = NameValidation.InvalidCharacters;
                    }
                    else if (this.Parent != null)
                    {
                        // Indexed folders are never reported as duplicates by this method.
                        if (!Indexer.IsIndexed)
                        {
                            // Under a parent, newName is checked against the sibling names.
                            if (EvaluateDuplicateNames(newName))
                            {
                                nameValidResponse.result = NameValidation.DuplicateName;
                                // A duplicate carries an empty error code, unlike the other
                                // failures.
                                nameValidResponse.ErrorCode = "";
                            }
                        }
                    }
                    else if (this.Parent == null)
                    {
                        // A top-level folder gets the same duplicate test as a nested one.
                        if (!Indexer.IsIndexed)
                        {
                            if (this.EvaluateDuplicateNames(newName))
                            {
                                nameValidResponse.result = NameValidation.DuplicateName;
                                nameValidResponse.ErrorCode = "";
                            }
                        }
                    }
                }
            }
            return nameValidResponse;
        }

        /// <summary>
        /// Returns the name with every character from X5FolderValidation.NotAllowedChars removed;
        /// names with none of them come back unchanged. If the removal would leave nothing, the
        /// pieces are joined with "_" instead, so a non-empty input never yields an empty result: a
        /// name made of two disallowed characters splits into three empty pieces and becomes "__".
        /// </summary>
        internal string ValidateFolderName(string folderName)
        {
            if (folderName.IndexOfAny(X5FolderValidation.NotAllowedChars) >= 0)
            {
                String pFolderName = folderName;
                string[] fields = folderName.Split(X5FolderValidation.NotAllowedChars);
                folderName = String.Join("", fields);
                if (folderName.Length == 0)
                {
                    fields = pFolderName.Split(X5FolderValidation.NotAllowedChars);
                    folderName = String.Join("_", fields);
                }
            }
            return folderName;
        }       

        /// <summary>
        /// Examines a proposed index title and, where it can, offers a corrected one. Anything not
        /// starting with "{", including null, is reported as notIndexed; otherwise the first
        /// matching problem wins, in this order: too long, "#" with a leading zero, "#", "|",
        /// leading zero, and only then Success.
        /// </summary>
        public override Common.IndexingErrorResponce validateIndexing(string newIndex)
        {
            IndexingErrorResponce nameValidResponse = new IndexingErrorResponce();
            nameValidResponse.reasult = IndexValidation.notIndexed;

            if ((newIndex != null))
            {
                if (newIndex.StartsWith("{"))
                {
                    if (newIndex.Length == 0)
                    {
                        nameValidResponse.reasult = IndexValidation.ShouldBeGTZero;
                    }
                    else if (newIndex.Length > (Workspace == null ? ArcFolderValidation.OldLength : Workspace.GetMaxFolderNameLength()))
                    {
                        // The limit is the workspace's maximum folder name length, or
                        // ArcFolderValidation.OldLength when there is no workspace; the same
                        // number is put into FailureReason.
                        nameValidResponse.reasult = IndexValidation.TooLong;
                        nameValidResponse.FailureReason = (Workspace == null ? ArcFolderValidation.OldLength : Workspace.GetMaxFolderNameLength()).ToString();
                    }

                    else if (newIndex.IndexOf("#") > 0 && newIndex.StartsWith("{0"))
                    {
                        // IndexOf > 0 catches a "#" anywhere, since position 0 holds "{". Both
                        // problems are corrected in one pass: "#" is removed, then the text
                        // between the braces loses its leading zeros and is wrapped again. For
                        // example, "{0#2.03} Intro" becomes "{02.03} Intro", the inner "02.03"
                        // becomes "2.3", and correctedTitle is "{2.3} Intro".
                        nameValidResponse.reasult = IndexValidation.InvalidCharacters;
                        newIndex = newIndex.Replace("#", "");
                        nameValidResponse.correctedTitle = RemovePadingZerows(newIndex.Substring(1, newIndex.IndexOf("}") - 1));
                        nameValidResponse.correctedTitle = "{" + nameValidResponse.correctedTitle + newIndex.Substring(newIndex.IndexOf("}"));
                        nameValidResponse.FailureReason = "Workspace item name can not contain # and leading zero";
                    }
                    else if (newIndex.IndexOf("#") > 0)
                    {
                        nameValidResponse.reasult = IndexValidation.InvalidCharacters;
                        nameValidResponse.correctedTitle = newIndex.Replace("#", "");
                        nameValidResponse.FailureReason = "Workspace item name can not contain #";
                        newIndex = nameValidResponse.correctedTitle;
                    }
                    else if (newIndex.IndexOf("|") > 0)
                    {
                        // A "|" is looked for only when there is no "#", so a title containing
                        // both gets only the "#" correction.
                        nameValidResponse.reasult = IndexValidation.InvalidCharacters;
                        nameValidResponse.correctedTitle = newIndex.Replace("|", "");
                        nameValidResponse.FailureReason = "Workspace item name can not contain |";
                    }
                    else if (newIndex.StartsWith("{0"))
                    {
                        // Same zero stripping as above without the "#" step; the title needs a "}"
                        // for the Substring calls to succeed.
                        nameValidResponse.reasult = IndexValidation.InvalidCharacters;
                        nameValidResponse.correctedTitle = RemovePadingZerows(newIndex.Substring(1, newIndex.IndexOf("}") - 1));
                        nameValidResponse.correctedTitle = "{" + nameValidResponse.correctedTitle + newIndex.Substring(newIndex.IndexOf("}"));
                        nameValidResponse.FailureReason = "Index numbers cannot include a leading zero.";
                    }
                    else
                    {
                        nameValidResponse.reasult = IndexValidation.Success;
                    }
                }
            }
            return nameValidResponse;
        }     

        /// <summary>
        /// Sets Name directly; unlike the ILname setter, it leaves the index and the stored ILname
        /// value untouched.
        /// </summary>
        public void setName(string name)
        {
            this.Name = name;
        }

        /// <summary>
        /// Setting this stores the raw value and splits it with IndexExtractor.parse: a non-empty
        /// first part becomes the index, an empty one removes any index, and the second part
        /// becomes Name. The getter returns the stored raw value, not one rebuilt from Name and the
        /// index.
        /// </summary>
        public String ILname
        {
            get
            {
                return iLname;              
            }
            set
            {
                iLname = value;
                String[] fields = X5.Utils.IndexExtractor.parse(value);
                if (!string.IsNullOrEmpty(fields[0]))
                {
                    Indexer.SetIndex(fields[0]);
                }
                else
                {
                    Indexer.RemoveIndex();
                }
                Name = fields[1];
            }
        }

        /// <summary>
        /// Only records the value in ILsortOrder; it neither marks the folder dirty nor sets a
        /// change status.
        /// </summary>
        public override void SetSortOrder(long sortOrder)
        {
            ILsortOrder = sortOrder;
        }

        /// <summary>
        /// A folder built for a workspace starts with an empty children list, which addChild and
        /// the other list operations rely on.
        /// </summary>
        public X5Folder(AbstractWorkspace workspace)
            : base(workspace)
        {
            this.children = new List<AbstractContent>();
        }

        /// <summary>
        /// Reports the fixed X5FolderValidation.Length, the same limit validateRename checks
        /// against.
        /// </summary>
        public override long MaxNameLength
        {
            get
            {
                return X5FolderValidation.Length;
            }
        }

        /// <summary>
        /// Publications, comments and folders are accepted directly: each gets this folder as
        /// parent, is appended at the end and, when this folder already has a CurrentID, has its
        /// ParentID pointed at it. An attachment is never stored directly but wrapped in a new
        /// publication, and any other type throws.
        /// </summary>
        public override void addChild(AbstractContent child)
        {
            if (child is X5Publication)
            {
                ((child as X5Publication)).setParent(this);
                children.Add(child);

                //update the parent id if newly created publication added to folder which is already been wired to tree
                if (!string.IsNullOrEmpty(this.CurrentID))
                {
                    (child as X5Publication).ParentID = this.CurrentID;
                }
            }
            else if (child is X5Comment)
            {
                (child as X5Comment).setParent(this);
                children.Add(child);

                //update the parent id if newly created Comment added to folder which is already been wired to tree
                if (!string.IsNullOrEmpty(this.CurrentID))
                {
                    (child as X5Comment).ParentID = this.CurrentID;
                }
            }
            else if (child is X5Folder)
            {
                (child as X5Folder).setParent(this);
                children.Add(child);

                //update the parent id if newly created folder added to folder which is already been wired to tree
                if (!string.IsNullOrEmpty(this.CurrentID))
                {
                    (child as X5Folder).ParentID = this.CurrentID;
                }
            }
            else if (child is X5Attachment)
            {
                // The wrapping publication is named after the attachment without its extension, so
                // "notes.txt" gives "notes". A name whose only dot is its first character, such as
                // ".env", is used as it stands because LastIndexOf must be greater than zero.
                AbstractFolder newFolder;
                X5PublicationHelper publicationHelper = new X5PublicationHelper();
                if (child.Name.LastIndexOf(".") > 0)
                {
                    newFolder = publicationHelper.CreatePublication(child.Name.Substring(0, child.Name.LastIndexOf(".")), Workspace as X5Workspace);
                }
                else
                {
                    newFolder = publicationHelper.CreatePublication(child.Name, Workspace as X5Workspace);
                }

                // The recursive call takes the publication branch above, so the new publication is
                // parented and appended before it is registered with this folder's workspace id
                // and brought online. The folder is then flagged ChildrenAdded and dirty, and only
                // after that does the attachment move into the publication.
                addChild(newFolder);
                newFolder.register(this.Id.WorkspaceId);
                newFolder.online();
                setStatus(ChangeStatus.ChildrenAdded);
                MarkDirty();
                (newFolder as X5Publication).addAttachment(child as X5Attachment);
                // update the parent id of the newly created publication added to this folder
                (newFolder as X5Publication).ParentID = this.CurrentID;
            }
            else
                throw new Exception("trying to add an unsupported content to folder");

        }

        /// <summary>
        /// Only stores the reference; adding this folder to the new parent's children is done by
        /// addChild, not here.
        /// </summary>
        public override void setParent(AbstractFolder parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Adopts the given list itself, not a copy, and does not set the parent of the items in
        /// it.
        /// </summary>
        public void SetChildren(List<AbstractContent> children)
        {
            this.children = children;
        }

        public override String getName()
        {
            return this.Name;
        }

        public override DateTime? getLastUpdatedDate()
        {
            return this.LastUpdatedDate;
        }  
        

        /// <summary>
        /// Indexed folders show as "{index} name", for example "{2.1} Budget", and unindexed ones
        /// show the bare name; these are the three extra characters the length checks add.
        /// </summary>
        public override String getDisplayName()
        {
            string displayName = string.Empty;
            if (this.Indexer.IsIndexed)
            {
                displayName = "{" + this.Indexer.Index + "} " + getName();
            }
            else
            {
                displayName = getName();              
            }
            return displayName;
        }

        public override IFolder Parent
        {
            get
            {
                return this.parent;
            }
        }

        /// <summary>
        /// Applies a new name, trimmed of spaces, flags the folder Renamed and dirty, and returns
        /// Success. Renaming to the current name only marks the folder dirty and returns Failure.
        /// Any exception is logged and rethrown as RenameException with code IL_2_6_26.
        /// </summary>
        public override Response Rename(String newName)
        {
            var response = Response.Failure;
            ILCLogging.HandleLogging("Entered X5Folder Rename", LogMessageType.DebugLog, LogMessagePriority.Low);
            try
            {
                // By operator precedence the test is (newName non-empty and different from a
                // non-null Name) or (Name is null), so a folder with no name yet takes this branch
                // whatever newName holds.
                if ((newName != null) && ((newName.Length > 0) && ((this.Name != null) && !this.Name.Equals(newName))) || (this.Name == null))
                {
                    char[] charsToTrim = { ' ' };
                    newName = newName.Trim(charsToTrim);
                    this.Name = newName;
                    setStatus(ChangeStatus.Renamed);
                    MarkDirty();
                    response = Response.Success;
                    if (this.Parent == null)
                    {
                        // A top-level folder sits in the workspace's TopLevelFolders list (see
                        // getOrderNumber and replaceThis), so the workspace re-sorts that list and
                        // is itself marked dirty.
                        Workspace.sortTopLevelFolders();
                        Workspace.MarkDirty();
                    }
                }
                else if ((newName != null) && ((newName.Length > 0) && (this.Name.Equals(newName))))
                {
                    MarkDirty();
                }
            }
            catch (Exception ex)
            {
                response = Response.Failure;
                ILCException.HandleException(ex, LogMessageType.ErrorLog);
                throw new RenameException("Unable To Rename", ex)
                {
                    ErrorCode = "IL_2_6_26",
                };
            }
            ILCLogging.HandleLogging("Exiting X5Folder Rename", LogMessageType.DebugLog, LogMessagePriority.Low);
            return response;
        }

        /// <summary>
        /// Strips leading zeros from each dot-separated part of an index and joins the parts again
        /// with dots, so "02.03" gives "2.3". A part that is exactly "0" is dropped unless it is
        /// the last part, so "0.1" gives "1" while "2.0" stays "2.0".
        /// </summary>
        public String RemovePadingZerows(String strIndex)
        {
            String strTemp = null;
            char seprator = Convert.ToChar(".");
            string strOrderPortion = String.Empty;

            string[] indexOrder = new string[100];
            indexOrder = strIndex.Split(seprator);
            for (int j = 0; j <= indexOrder.Length - 1; j++)
            {
                string strNew = indexOrder[j];

                if (indexOrder[j] != "0")
                {
                    // Drops the first character while it is "0", stopping at the first non-zero
                    // character or when the counter passes the shrinking length.
                    for (int i = 0; i <= strNew.Length; strNew = strNew.Substring(1), i++)
                    {
                        if (strNew.IndexOf("0") != 0)
                        {
                            break;
                        }
                    }
                    // Each kept part is prefixed with "."; the extra leading dot is removed after
                    // all parts are joined.
                    strOrderPortion = strOrderPortion + "." + strNew;
                }
                else if (j == indexOrder.Length - 1)
                {
                    strOrderPortion = strOrderPortion + "." + strNew;
                }
            }

            // If nothing was collected, strTemp stays null and null is returned.
            if (strOrderPortion.Length != 0)
                strTemp = strOrderPortion.Substring(1);
            return strTemp;
        }

        /// <summary>
        /// Sorts the children based on the following order of criteria:
        /// Indexed content in index order
        /// Unindexed content is entered second
        /// </summary>
        public override void PutUnindexContentToEnd()
        {
            // Children with an index that passes CommonUtilities.IsValidIndexFor5X (checked as
            // "{index}") come first. Children with no index, or with an index failing that check,
            // follow. Indexed folders are reordered recursively before being placed, but unindexed
            // ones are not. An exception is only written to the console.
            try
            {
                List<AbstractContent> unindexedContent = new List<AbstractContent>();
                List<AbstractContent> dupIndexedContents = new List<AbstractContent>();
                foreach (AbstractContent item in this.children)
                {
                    if ((item.Indexer.IsIndexed))
                    {
                        if (!CommonUtilities.IsValidIndexFor5X("{" + item.Indexer.Index + "}"))
                        {
                            if (item is AbstractFolder)
                            {
                                (item as AbstractFolder).PutUnindexContentToEnd();
                            }
                            unindexedContent.Add(item);
                        }
                        else
                        {
                            if (item is AbstractFolder)
                            {
                                (item as AbstractFolder).PutUnindexContentToEnd();
                            }
                            dupIndexedContents.Add(item);
                        }
                    }
                    else
                    {
                        unindexedContent.Add(item);
                    }
                }
                dupIndexedContents.Sort(new SortIndexContentByIndex());
                unindexedContent.Sort(new SortUnIndexContentByName());
                // The existing list is cleared and refilled rather than replaced, so anything
                // holding this same list object sees the new order.
                this.children.Clear();
                foreach (var item in dupIndexedContents)
                {
                    this.children.Add(item);
                }
                foreach (var item in unindexedContent)
                {
                    this.children.Add(item);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// First index number for this folder's children, zero-padded to the digit count of the
        /// children count: 12 children give "01", 5 give "1" and 150 give "001".
        /// </summary>
        private string GetFolderIndexBase()
        {
            string pad = string.Empty;
            string aString = this.children.Count.ToString();
            for (int i = 0; i < aString.Length - 1; i++)
            {
                pad += "0";
            }
            pad += "1";
            return pad;
        }

        /// <summary>
        /// Adds one to a numeric index and left-pads with zeros to the old width: "01" gives "02",
        /// "09" gives "10", and "99" grows to "100" because no padding is needed. Non-numeric input
        /// makes long.Parse throw.
        /// </summary>
        private string GetNexFolderIndexValue(string currentIndexValue)
        {
            string padString = string.Empty;
            long no = long.Parse(currentIndexValue);
            no = no + 1;
            string returnValue = no.ToString();
            for (int i = 0; i < currentIndexValue.Length - returnValue.Length; i++)
            {
                padString += "0";
            }
            padString += returnValue;
            return padString;
        }

        /// <summary>
        /// Renumbers the children so their indexes run consecutively under this folder, then
        /// recurses into each folder child. It returns Failure without changing anything when the
        /// needed index is missing: a nested folder needs an indexed parent, and a top-level one
        /// needs its own index.
        /// </summary>
        public override Response reindexForFreshCopy(IndexErrorReport pIndexErrorReport)
        {
            string parentIndex = "";
            if (this.parent != null)
            {
                if (!parent.Indexer.IsIndexed)
                {
                    return Response.Failure;
                }
                parent.Indexer.Index.LastIndexOf(".");
                // A nested folder numbers its children under its own index; for example, index "2"
                // with 12 children yields "2.01", "2.02" and so on.
                parentIndex = this.Indexer.Index + ".";
            }
            else
            {
                if (!this.Indexer.IsIndexed)
                {
                    return Response.Failure;
                }
                // A top-level folder uses its own index up to and including the last dot as the
                // prefix.
                int pos = this.Indexer.Index.LastIndexOf(".");                

                parentIndex = this.Indexer.Index.Substring(0, pos + 1);
            }
            var pad = GetFolderIndexBase();
            bool firstTime = true;

            // Children flagged Deleted, UNDELETE or Reordered are skipped and take no number, so
            // the rest stay contiguous. Children that are neither handled folders nor documents
            // still take a number but leave firstTime set.
            foreach (var item in children)
            {
                if (!item.hasStatus(ChangeStatus.Deleted) && !item.hasStatus(ChangeStatus.UNDELETE) && !item.hasStatus(ChangeStatus.Reordered))
                {
                    string newIndex = parentIndex.ToString();
                    newIndex += pad;
                    if (item is AbstractFolder && !(item is X5Comment))
                    {
                        AbstractFolder folder = (AbstractFolder)item;
                        // The first numbered folder is treated specially. An existing index whose
                        // last part is not 1 goes to SetIndexOneForTopLevelContent; one ending in
                        // 1 but lying outside this prefix goes to ChangeIndexAsPerParentHierarchy;
                        // otherwise MakeIndexContigousOnSameLevel is used. int.Parse reads "01" as
                        // 1.
                        if (firstTime == true)
                        {
                            if ((!newIndex.Equals(folder.Indexer.Index)) && (folder.Indexer.IsIndexed))
                            {
                                int currenIndexValue = int.Parse(folder.Indexer.Index.Substring(folder.Indexer.Index.LastIndexOf(".") + 1));
                                bool IsChildItem = folder.Indexer.Index.StartsWith(parentIndex);
                                if (currenIndexValue != 1)
                                {
                                    //Condition 3
                                    folder.SetIndexOneForTopLevelContent(newIndex, pIndexErrorReport);
                                }
                                else if (IsChildItem == false)
                                {
                                    //Condition 1
                                    folder.ChangeIndexAsPerParentHierarchy(newIndex, pIndexErrorReport);
                                }
                                else
                                {
                                    folder.MakeIndexContigousOnSameLevel(newIndex, pIndexErrorReport);
                                }
                            }
                            else if (!folder.Indexer.IsIndexed)
                            {
                                // An unindexed child is given the computed index outright.
                                folder.SetIndexForUnindexItemUnderIndexItem(newIndex, pIndexErrorReport);
                            }
                            firstTime = false;
                        }
                        else
                        {
                            // Later folders skip the last-part test and only choose between moving
                            // under this prefix and closing gaps on the same level.
                            if (!folder.Indexer.Index.Equals(newIndex) && folder.Indexer.IsIndexed)
                            {
                                //Condition 2
                                bool IsChildItem = folder.Indexer.Index.StartsWith(parentIndex);
                                if (IsChildItem == false)
                                {
                                    folder.ChangeIndexAsPerParentHierarchy(newIndex, pIndexErrorReport);
                                }
                                else
                                {
                                    folder.MakeIndexContigousOnSameLevel(newIndex, pIndexErrorReport);
                                }
                            }
                            else if (!folder.Indexer.IsIndexed)
                            {
                                folder.SetIndexForUnindexItemUnderIndexItem(newIndex, pIndexErrorReport);
                            }
                        }
                        // Each renumbered folder has its name re-trimmed, since a longer index
                        // leaves less room for the name, before its own children are renumbered
                        // under the new index.
                        if (folder is X5Folder)
                        {
                            ((X5Folder)folder).adjustNameForMaxLimit();
                        }
                        else
                        {
                            ((X5Publication)folder).adjustNameForMaxLimit();
                        }
                        folder.reindexForFreshCopy(pIndexErrorReport);
                    }
                    else if (item is AbstractDocument)
                    {
                        AbstractDocument doc = (AbstractDocument)item;
                        // Documents get the same first-item treatment through
                        // SetIndexOneForTopLevelContent; later documents simply take the new index
                        // through Indexer.SetIndex, without pIndexErrorReport.
                        if (firstTime)
                        {
                            if ((!newIndex.Equals(doc.Indexer.Index)) && (doc.Indexer.IsIndexed))
                            {
                                //Condition 3
                                doc.SetIndexOneForTopLevelContent(newIndex, pIndexErrorReport);
                            }
                            else if (!doc.Indexer.IsIndexed)
                            {
                                doc.SetIndexForUnindexItemUnderIndexItem(newIndex, pIndexErrorReport);
                            }
                            firstTime = false;
                        }
                        else
                        {
                            if ((!doc.Indexer.Index.Equals(newIndex)) && (doc.Indexer.IsIndexed))
                            {
                                doc.Indexer.SetIndex(newIndex);
                            }
                            else if (!doc.Indexer.IsIndexed)
                            {
                                doc.SetIndexForUnindexItemUnderIndexItem(newIndex, pIndexErrorReport);
                            }
                        }
                    }
                    // The counter advances only for children that passed the status filter.
                    pad = GetNexFolderIndexValue(pad);
                }
            }
            return Response.Success;
        }

        /// <summary>
        /// Copies state from another X5Folder onto this instance; any other type is ignored.
        /// Assigning ILname re-parses and sets Name and the index, but the later direct copies of
        /// Name, Indexer.Index, IsIndexed and OriginalIndex overwrite them, so the final values
        /// mirror the source's fields. The parent reference is shared, and children are not copied.
        /// </summary>
        public override void SetPropertiesFromClone(AbstractBusinessObject objClone)
        {
            X5Folder aX5Folder = objClone as X5Folder;
            if (aX5Folder != null)
            {
                this.setDisplayName(aX5Folder.getDisplayName());
                this.Name = aX5Folder.Name;
                this.setLastUpdatedDate(aX5Folder.getLastUpdatedDate());
                this.setHasDeletedContainerChildrens(aX5Folder.HasDeletedContainerChildrens());
                this.setHasNotDeletedContainerChildrens(aX5Folder.HasNotDeletedContainerChildrens());
                this.setDisplayType(aX5Folder.getDisplayType());
                this.ILname = aX5Folder.ILname;
                this.ParentID = aX5Folder.ParentID;
                this.ILsortOrder = aX5Folder.ILsortOrder;
                this.CurrentID = aX5Folder.CurrentID;
                this.Indexer.Index = aX5Folder.Indexer.Index;
                this.setLastUpdatedDate(aX5Folder.LastUpdatedDate);
                this.parent = aX5Folder.parent;
                this.Id = aX5Folder.Id;
                this.ILname = aX5Folder.ILname;
                this.Name = aX5Folder.Name;
                this.Indexer.Index = aX5Folder.Indexer.Index;
                this.LocalSystemFilePath = aX5Folder.LocalSystemFilePath;
                this.parent = aX5Folder.parent;
                this.setSize(aX5Folder.Size);
                this.CurrentID = aX5Folder.CurrentID;
                this.AggregateStatus = aX5Folder.AggregateStatus;
                this.Indexer.IsIndexed = aX5Folder.Indexer.IsIndexed;
                this.IsPublic = aX5Folder.IsPublic;
                this.Indexer.OriginalIndex = aX5Folder.Indexer.OriginalIndex;
                this.OriginalName = aX5Folder.OriginalName;
                 ILorderNumber = aX5Folder.ILorderNumber;
            }
        }

        /// <summary>
        /// Builds a new X5Folder for the same workspace with copied state, sharing the parent
        /// reference and Id with this one, while the cloning flag is raised. Child folders are
        /// cloned recursively and attached through addChild, which re-parents them to the copy, and
        /// child publications are cloned and appended straight to the list. Clones flagged UNDELETE
        /// are left out, and children of other types are not copied.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            cloning = true;
            X5Folder aFolder = new X5Folder((X5Workspace)this.Workspace);
            aFolder.setDisplayName(this.getDisplayName());
            aFolder.Name = this.Name;
            aFolder.setLastUpdatedDate(this.getLastUpdatedDate());
            aFolder.setHasDeletedContainerChildrens(this.HasDeletedContainerChildrens());
            aFolder.setHasNotDeletedContainerChildrens(this.HasNotDeletedContainerChildrens());
            aFolder.setDisplayType(this.getDisplayType());
            aFolder.ILname = this.ILname;
            aFolder.ParentID = this.ParentID;
            aFolder.ILsortOrder = this.ILsortOrder;
            aFolder.CurrentID = this.CurrentID;
            aFolder.Indexer.Index = this.Indexer.Index;
            aFolder.setLastUpdatedDate(this.LastUpdatedDate);
            aFolder.parent = this.parent;
            aFolder.Id = this.Id;
            aFolder.ILname = this.ILname;
            aFolder.Name = this.Name;
            aFolder.Indexer.Index = this.Indexer.Index;
            aFolder.LocalSystemFilePath = this.LocalSystemFilePath;
            aFolder.parent = this.parent;
            aFolder.setSize(this.Size);
            aFolder.CurrentID = this.CurrentID;
            aFolder.AggregateStatus = this.AggregateStatus;
            aFolder.Workspace = this.Workspace;
            aFolder.Indexer.IsIndexed = this.Indexer.IsIndexed;
            aFolder.IsPublic = this.IsPublic;
            aFolder.Indexer.OriginalIndex = this.Indexer.OriginalIndex;
            aFolder.OriginalName = this.OriginalName;
            aFolder.ILorderNumber = this.ILorderNumber;
            foreach (var item in this.children)
            {
                if (item is X5Folder)
                {
                    X5Folder childClone = (X5Folder)item.clone();
                    if (!childClone.hasStatus(ChangeStatus.UNDELETE))
                        aFolder.addChild(childClone);
                }
                if (item is X5Publication)
                {
                    X5Publication childClone = (X5Publication)item.clone();
                    if (!childClone.hasStatus(ChangeStatus.UNDELETE))
                        aFolder.children.Add(childClone);
                }
            }

            cloning = false;
            return aFolder;
        }

        /// <summary>
        /// A folder's size is the sum of its children's getSize results, so the call recurses
        /// through the subtree; an empty folder reports 0.
        /// </summary>
        public override long getSize()
        {
            long totalSize = 0;
            foreach (var item in children)
            {
                totalSize += item.getSize();
            }
            return totalSize;
        }

        public override String getDisplayType()
        {
            return TypeCollection.FOLDER_TYPE;
        }


        #region GoOnline

        /// <summary>
        /// Builds the change list used when going online. The shared compareResults list is cleared
        /// first, then checks run in priority order: UNDELETE, or created-and-deleted, yields
        /// nothing; created yields only IsNew; deleted yields IsDeleted plus IsMoved if moved.
        /// Otherwise a move and a content change (rename, effective date, sort order, DCM or
        /// reindex) can each add an entry, so one folder may yield two results. A null Id returns
        /// the list untouched.
        /// </summary>
        public override List<CompareResult> Compare()
        {
            try
            {
                if (this.Id != null)
                {
                    compareResults.Clear();
                    if (hasStatus(ChangeStatus.UNDELETE))
                    {
                        return compareResults;
                    }
                    if (hasStatus(ChangeStatus.Created) && hasStatus(ChangeStatus.Deleted))
                    {
                        return compareResults;
                    }
                    if (hasStatus(ChangeStatus.Created) && !hasStatus(ChangeStatus.Deleted))
                    {
                        CompareResult compareResult = new CompareResult(this.Id);
                        compareResult.IsNew = true;
                        compareResults.Add(compareResult);
                        return compareResults;
                    }
                    if (hasStatus(ChangeStatus.Deleted) && !hasStatus(ChangeStatus.Created))
                    {
                        CompareResult compareResult = new CompareResult(this.Id);

                        compareResult.IsDeleted = true;
                        compareResults.Add(compareResult);
                        if (hasStatus(ChangeStatus.Moved))
                        {
                            CompareResult compareResultMove = new CompareResult(this.Id);
                            compareResultMove.IsMoved = true;
                            compareResults.Add(compareResultMove);
                        }
                        return compareResults;
                    }
                    if (hasStatus(ChangeStatus.Moved))
                    {
                        CompareResult compareResult = new CompareResult(this.Id);
                        compareResult.IsMoved = true;
                        compareResults.Add(compareResult);
                    }
                    // Runs before the status test below, which includes Reindexed.
                    this.CheckIfIndexChanged();
                    if ((hasStatus(ChangeStatus.Renamed)) || (hasStatus(ChangeStatus.EffectiveDateTime)) || (hasStatus(ChangeStatus.SortOrderChanged)) || (hasStatus(ChangeStatus.DCMChanged)) || (hasStatus(ChangeStatus.Reindexed)))
                    {
                        CompareResult compareResult = new CompareResult(this.Id);
                        compareResult.IsChanged = true;
                        compareResults.Add(compareResult);
                    }
                }

            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.ErrorLog);
                throw ex;
            }
            return compareResults;

        }



        #endregion GoOnLine

        /// <summary>
        /// Prepends "Copy of " on every call, so copying a copy gives "Copy of Copy of Plan".
        /// </summary>
        public override void CopyPrefix()
        {
            Name = "Copy of " + Name;
        }

        /// <summary>
        /// Gives the name a trailing "(number)". If the name already ends in "(digits)" with the
        /// "(" not at the start, that group is replaced, so "Report(2)" with 3 becomes "Report(3)".
        /// Otherwise the group is appended, so "Report" becomes "Report(3)" and "(2)" becomes
        /// "(2)(3)". The suffix field ends as "(number)", which the trimming routines use to keep
        /// the suffix when shortening.
        /// </summary>
        public override void appendSuffix(int number)
        {
            bool containsDigitInSuffix = false;
            int valueInSuffix;
            if (this.Name.EndsWith(")") && this.Name.LastIndexOf("(") > 0 &&
                int.TryParse(this.Name.Substring(this.Name.LastIndexOf("(") + 1, (this.Name.LastIndexOf(")") - this.Name.LastIndexOf("(") - 1)), out valueInSuffix))
            {
                containsDigitInSuffix = true;
                // A numeric group that is present before any suffix was recorded is adopted as the
                // suffix.
                if (string.IsNullOrEmpty(suffix))
                    suffix = "(" + valueInSuffix + ")";
            }
            if (containsDigitInSuffix && !string.IsNullOrEmpty(suffix))
            {
                string currentSuffix = this.Name.Substring(this.Name.LastIndexOf("(") + 1, this.Name.LastIndexOf(")") - (this.Name.LastIndexOf("(") + 1));
                int userCreatedSuffix = 0;
                if (int.TryParse(currentSuffix, out userCreatedSuffix))
                {
                    this.Name = this.Name.Substring(0, this.Name.LastIndexOf("(")) + "(" + number + ")";
                }
                else
                {
                    this.Name = this.Name + "(" + number + ")";
                }
            }
            else
            {
                this.Name = Name + ("(" + number + ")");
            }
            suffix = "(" + number + ")";
        }

        #region available actions

        /// <summary>
        /// Lists the actions available for this folder given the selected items in cont; a
        /// workspace with frozen indexes offers none. Each capability check adds its action once,
        /// Copy and the Add actions are considered only when something is selected, and
        /// getRedoUndoAvailableActions and getDownloadAvailableActions append their actions last.
        /// </summary>
        public override List<AvailableActions> getAvailableActions(IBusinessObject[] cont)
        {
            availActionsList.Clear();
            //FreezeIndex Set to check whether content is publish or not if not Publish disable all action 
            if ((Workspace.isFreezeIndex() == Response.Success))
            {
                return availActionsList;
            }
            resetAvailActionsListFlag = false;

            if (CanRename() == Response.Success)
            {
                if (!availActionsList.Contains(AvailableActions.Rename))
                {
                    availActionsList.Add(AvailableActions.Rename);
                }
            }
            if (CanDelete(cont) == Response.Success)
            {
                if (!availActionsList.Contains(AvailableActions.Delete))
                {
                    availActionsList.Add(AvailableActions.Delete);
                }
            }
            if (CanUndelete(cont) == Response.Success)
            {
                if (!availActionsList.Contains(AvailableActions.Undelete))
                {
                    availActionsList.Add(AvailableActions.Undelete);
                }
            }
            if (CanPermission(cont) == Response.Success)
            {
                if (!availActionsList.Contains(AvailableActions.SetPermissionToContent))
                {
                    availActionsList.Add(AvailableActions.SetPermissionToContent);
                }
            }

            if (Workspace.CanPermissionNewContent() == Response.Success)
            {
                if (!availActionsList.Contains(AvailableActions.PermissionNewContents))
                {
                    availActionsList.Add(AvailableActions.PermissionNewContents);
                }
            }

            if (Workspace.CanIndexFolders(cont) == Response.Success)
            {
                if (!availActionsList.Contains(AvailableActions.AddIndex))
                {
                    availActionsList.Add(AvailableActions.AddIndex);
                }
            }
            if (Workspace.CanUnindexFolders(cont) == Response.Success)
            {
                if (!availActionsList.Contains(AvailableActions.UnIndex))
                {
                    availActionsList.Add(AvailableActions.UnIndex);
                }
            }
            bool copyAction = true;
            bool newFolder = true;
            bool newDocument = true;
            bool newPublication = true;
            if (cont != null && cont.GetLength(0) > 0)
            {
                if (this.Workspace.CanCopy(cont) == Response.Failure)
                {
                    copyAction = false;
                }
                if (copyAction)
                {
                    availActionsList.Add(AvailableActions.Copy);
                }

                // With more than one selected item, folder and publication creation are withheld,
                // and the per-item creation checks run only for a single selection. Copy and the
                // Add actions are appended without the Contains guard used above.
                foreach (IBusinessObject content in cont)
                {
                    if (cont.Length > 1)
                    {
                        newFolder = false;
                        newPublication = false;
                    }
                    else
                    {
                        if (Workspace.CanCreateFolder(content).MainResponse == Response.Failure)
                        {
                            newFolder = false;
                        }
                        if (Workspace.CanCreatePublication(content).MainResponse == Response.Failure)
                        {
                            newPublication = false;
                        }
                        if (Workspace.CanCreateDocument(content).MainResponse == Response.Failure)
                        {
                            newDocument = false;
                        }
                    }
                    if (newFolder)
                    {
                        availActionsList.Add(AvailableActions.AddFolder);
                    }
                    if (newPublication)
                    {
                        availActionsList.Add(AvailableActions.AddPublication);
                    }
                    if (newDocument)
                    {
                        availActionsList.Add(AvailableActions.AddDocument);
                    }
                }
            }
            getRedoUndoAvailableActions(availActionsList);
            getDownloadAvailableActions(availActionsList);
            return availActionsList;
        }

        #endregion

        /// <summary>
        /// A folder has no declaration of its own.
        /// </summary>
        public override PubsDeclaration? GetDeclaration()
        {
            return null;
        }

        /// <summary>
        /// A folder has no effective date of its own; the dates live on its publications.
        /// </summary>
        public override DateTime? GetEffectiveDate()
        {
            return null;
        }

        #region StageContent

        /// <summary>
        /// Passes the date down to publication and folder children, which pass it on further; the
        /// folder itself stores nothing.
        /// </summary>
        public override void setEffectiveDate(Nullable<DateTime> newEffectiveDate)
        {
            if (ChildrenObjects != null && ChildrenObjects.Count > 0)
            {
                foreach (AbstractContent aContent in ChildrenObjects)
                {
                    if (aContent is X5Publication || aContent is X5Folder)
                    {
                        aContent.setEffectiveDate(newEffectiveDate);
                    }
                }
            }
        }

        public void setMarkDirtyForFolder()
        {
            this.MarkDirty();
        }

        /// <summary>
        /// DCM settings cannot be applied to a folder: every call throws DCMSettingsException with
        /// code IL_2_6_11.
        /// </summary>
        public override Response setDCMSettings(IBusinessObject[] items, DateTime? p_EffectiveDate, bool p_privateContent)
        {
            var lEx = new DCMSettingsException("CANNOT SET DCM TO FOLDER");
            lEx.ErrorCode = "IL_2_6_11";
            throw lEx;
        }

        #endregion

        /// <summary>
        /// Removes the child from the list only; no status is set, the folder is not marked dirty,
        /// and the child's parent reference is left as it is.
        /// </summary>
        public override void deleteChild(AbstractContent child)
        {
            children.Remove(child);
        }

        /// <summary>
        /// currently there may be a need to have this custom sort order. Presently this will not interfere this is applied only to view content specifically
        /// to show the children in sorted order.
        /// </summary>
        public override void sortChildren()
        {
        }

        /// <summary>
        /// Orders an unindexed folder's children with publications first and then folders, each
        /// group sorted by SortUnIndexFolderByEffectiveDateOrBySortOrderOrByName; an indexed folder
        /// keeps its order. Publications sort their own children and folders recurse. The children
        /// field ends up as a new list that holds only publications and AbstractFolder children.
        /// </summary>
        public override void sortChildrenByContentType()
        {
            if (base.Indexer.IsIndexed) return;
            //sorting by effective date -> sort order -> name is applied
            List<AbstractContent> publications = new List<AbstractContent>();
            List<AbstractContent> folders = new List<AbstractContent>();
            foreach (AbstractContent child in Children)
            {
                if (child is X5Publication)
                {
                    (child as X5Publication).sortChildren();
                    publications.Add(child);
                    children.Remove(child);
                }
                else if (child is AbstractFolder)
                {
                    folders.Add(child);
                    (child as AbstractFolder).sortChildrenByContentType();
                    children.Remove(child);
                }
            }
            publications.Sort(new SortUnIndexFolderByEffectiveDateOrBySortOrderOrByName());
            folders.Sort(new SortUnIndexFolderByEffectiveDateOrBySortOrderOrByName());
            publications.AddRange(folders);
            children = publications;
        }

        /// <summary>
        /// Position within the collection is the same 1-based number that getOrderNumber computes.
        /// </summary>
        public override int getOrderNumberRelativeToCollection()
        {
            return getOrderNumber();
        }

        public override bool EffectiveDateHasChanged
        {
            get { return effectiveDateHasChanged; }
            set { effectiveDateHasChanged = value; }
        }

        /// <summary>
        /// Stores this folder's position as a string in ILorderNumber and repeats for the whole
        /// subtree.
        /// </summary>
        public override void setOrderNumber()
        {
            ILorderNumber = Convert.ToString(getOrderNumber());
            foreach (IContent aContent in Children)
            {
                ((AbstractContent)aContent).setOrderNumber();
            }
        }

        /// <summary>
        /// Returns the 1-based position in the parent's children, or in the workspace's
        /// TopLevelFolders for a top-level folder. Items with an Id are matched by Id.Index, and
        /// items without one by Name. For example, the third child gets 3; if no match is found,
        /// the result is the count plus one.
        /// </summary>
        public override int getOrderNumber()
        {
            int position = 1;
            if (Parent != null)
            {
                foreach (AbstractContent aContent in Parent.Children)
                {
                    if (aContent.Id != null)
                    {
                        if (aContent.Id.Index.Equals(Id.Index))
                            break;
                        position++;
                    }
                    else
                    {
                        if (aContent.Name.Equals(Name))
                            break;
                        position++;
                    }
                }
            }
            else
            {
                foreach (AbstractFolder aFolder in Workspace.TopLevelFolders)
                {
                    if (aFolder.Id.Index.Equals(Id.Index))
                        break;
                    position++;
                }
            }
            return position;
        }

        /// <summary>
        /// Puts another X5Folder in this folder's place; null or any other type is ignored. A
        /// top-level folder is removed from the workspace list, the replacement is added, the list
        /// is re-sorted and the workspace is marked dirty; a nested folder is swapped through the
        /// parent's replaceChild.
        /// </summary>
        public override void replaceThis(AbstractContent abc)
        {
            if (abc == null)
            {
            }
            else
            {
                if (abc is X5Folder)
                {
                    if (parent == null)
                    {
                        Workspace.removeTopLevelFolder(this);
                        Workspace.addTopLevelFolder((AbstractFolder)(abc as AbstractFolder));
                        Workspace.sortTopLevelFolders();
                        Workspace.MarkDirty();
                    }
                    else
                    {
                        parent.replaceChild(this, abc);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when this folder is targetcontent or one of its ancestors, and false when
        /// the parent chain ends without reaching it. Each call climbs one level, and the answer
        /// comes back through the value field, set last by the innermost call, because the
        /// recursive call's return value is discarded. For a grandchild target, the chain reaches
        /// this folder, value stays true, and every outer call returns true.
        /// </summary>
        public override bool checkForTheParent(AbstractFolder targetcontent)
        {
            value = true;
            if (targetcontent != null)
            {
                if (targetcontent.Id != this.Id)
                {
                    checkForTheParent((AbstractFolder)targetcontent.Parent);
                }
                return value;
            }
            else
            {
                value = false;
                return value;
            }
        }

        /// <summary>
        /// Creates a publication named contentName and places it into, after or before
        /// destinationObject; Into needs an X5Folder destination, while After and Before use the
        /// destination's parent. The publication is then wired to that parent, checked for a
        /// duplicate name and marked dirty along with the parent, and the workspace is reindexed.
        /// Exceptions go to HandleException and are reported as Failure.
        /// </summary>
        internal Response CreatePublication(string contentName, IBusinessObject destinationObject, ContentLocation contentLocation)
        {
            Response retval = Response.Success;
            try
            {
                X5PublicationHelper helper = new X5PublicationHelper();
                AbstractWorkspace.GetParentFolder(destinationObject, contentLocation);
                X5Publication aPublication = helper.CreatePublication(contentName, Workspace as X5Workspace);
                AbstractFolder parent = null;
                switch (contentLocation)
                {
                    case ContentLocation.Into:
                        {
                            ((X5Folder)destinationObject).InsertInto(aPublication);
                            parent = destinationObject as AbstractFolder;
                            break;
                        }
                    case ContentLocation.After:
                        {
                            (destinationObject as AbstractFolder).InsertAfter(aPublication);
                            parent = (destinationObject as AbstractFolder).Parent as AbstractFolder;
                            break;
                        }
                    case ContentLocation.Before:
                        {
                            (destinationObject as AbstractFolder).InsertBefore(aPublication);
                            parent = (destinationObject as AbstractFolder).Parent as AbstractFolder;
                            break;
                        }
                }
                if (parent != null)
                {
                    helper.WireNewPublicationWithParent(parent, aPublication);
                }
                Workspace.checkNameForDupAndAdjustIfNeeded(aPublication);
                aPublication.MarkDirty();
                if (parent != null)
                {
                    parent.MarkDirty();
                }
                Workspace.Reindex();
            }
            catch (Exception ex)
            {
                retval = Response.Failure;
                ILCException.HandleException(ex);
            }
            return retval;
        }



        /// <summary>
        /// The folder keeps no permissions itself here; the groups are passed to each direct child.
        /// </summary>
        public override void SetGroupPermissions(IGroupPermission[] groupPermission)
        {
            if (children != null && children.Count > 0)
            {
                foreach (AbstractContent item in children)
                {
                    item.SetGroupPermissions(groupPermission);
                }
            }
        }

        /// <summary>
        /// createNew selects the new-content variant of staged permissions for every child;
        /// otherwise the regular staged variant is used.
        /// </summary>
        public override void SetStagedGroupPermissions(IGroupPermission[] groupPermission, bool createNew)
        {
            if (children != null && children.Count > 0)
            {
                foreach (AbstractContent item in children)
                {
                    if (createNew)
                    {
                        item.SetNewContentStagedGroupPermissions(groupPermission);
                    }
                    else
                    {
                        item.SetStagedGroupPermissions(groupPermission);
                    }
                }
            }
        }

        /// <summary>
        /// Always returns an empty GroupPermissionSet, whatever workspaceGroup is.
        /// </summary>
        public override GroupPermissionSet GetPermissionApplied(IWorkspaceUserGroup workspaceGroup)
        {
            return new GroupPermissionSet();
        }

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
        /// The demand requires callers to hold the serialization formatter permission before the
        /// object's data can be read out.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes the base folder properties, then stores DisplayName under "ILname", the key
            // the deserialization constructor reads back. Failures are logged and wrapped in
            // SaveRetrievePersistedDataException.
            try
            {
                SetFolderSerializationProperties(info, context);
                info.AddValue("ILname", DisplayName);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error saving X5Folder", ex);
            }
        }

        // note that one must have a default constructor
        public X5Folder()
        {
        }

        // deserialization constructor, note that objects within are not loaded at this time
        public X5Folder(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads "ILname" and falls back to Name when it is missing or empty; assigning ILname
            // then splits the value into index and Name. children is created if the base
            // constructor left it null, so later list operations never meet a null list.
            try
            {
                String startTempILName = PersistenceUtility.GetStringPropertyValue(info, "ILname");
                if (string.IsNullOrEmpty(startTempILName))
                {
                    if (!string.IsNullOrEmpty(this.Name))
                    {
                        startTempILName = this.Name;
                    }
                }
                ILname = startTempILName;
                if (children == null)
                {
                    children = new List<AbstractContent>();
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving X5Folder", ex);
            }
        }

        /// <summary>
        /// Applies the permissions to every publication in this folder's subtree, using the
        /// workspace's flattened list with this folder as root. The first failing publication stops
        /// the loop and its response is returned; otherwise the last publication's response is
        /// returned, and with no publications the initial Success stands.
        /// </summary>
        public override WSBResponse SetContentGroupPermissions(GroupPermissionObject[] groupPermissions, bool replace)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;
            IBusinessObject[] retContent = this.Workspace.GetFlatContentList(new IBusinessObject[] { this });
            if (retContent != null && retContent.Length != 0)
            {
                foreach (IBusinessObject content in retContent)
                {
                    if (content is X5Publication)
                    {
                        response = (content as X5Publication).SetContentGroupPermissions(groupPermissions, replace);
                        if (response.MainResponse == Response.Failure)
                            break;
                    }
                }
            }
            return response;
        }
    }
}
