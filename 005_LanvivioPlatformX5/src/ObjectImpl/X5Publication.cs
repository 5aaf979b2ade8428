/*
 * Models a publication as a folder-like business object whose children are X5Attachment items,
 * kept in one ordered list that drives indexing, sizing, display, ordering and cloning. Name,
 * index and title are linked: the ILtitle setter splits an index off a title through
 * IndexExtractor, getDisplayName puts it back as "{index} name", and serialization stores that
 * display form so loading splits it again. Edits such as rename, DCM settings and permission
 * changes set a ChangeStatus flag and call MarkDirty, and Compare later turns those flags into
 * CompareResult entries. Group permissions are turned into concrete flag values before being
 * handed to the base class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;
using Lanvivio.Platform.ObjectImpl;
using System.Runtime.Serialization;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.X5.Utils;

namespace Lanvivio.Platform.X5.ObjectImpl
{
    /// <summary>
    /// Serialization is custom through ISerializable: GetObjectData writes the publication values
    /// after the base folder values, and the (SerializationInfo, StreamingContext) constructor
    /// reads them back under the same keys, so a key renamed in one place must be renamed in the
    /// other.
    /// </summary>
    [Serializable]
    public class X5Publication : AbstractFolder, ISerializable
    {
        /// <summary>
        /// Backing store for CustomFieldsList; the property returns and accepts this dictionary
        /// object itself.
        /// </summary>
        private Dictionary<string, string> customFieldsList;
        private Permission permission;
        /// <summary>
        /// Result slot for checkForTheParent: each recursive call overwrites it, and the outermost
        /// call returns whatever the deepest call left there.
        /// </summary>
        private bool value;
        private bool privateContent;
        private string groupId;
        private bool alert;
        /// <summary>
        /// Holds the title exactly as last given to ILtitle, while Name receives the second element
        /// returned by IndexExtractor.parse.
        /// </summary>
        private string iLtitle;
        private DateTime? iLEffectiveDate;
        private bool effectiveDateHasChanged;
        /// <summary>
        /// Set by setParent and copied by clone and SetPropertiesFromClone. Without it replaceThis
        /// does nothing and getOrderNumber returns 1.
        /// </summary>
        private AbstractFolder parent;
        /// <summary>
        /// Ordered child list; its order is the one used for reindexing, order numbers and
        /// Children. The workspace constructor and deserialization create it, and SetChildren and
        /// PopulateChildContent rebuild or refill it.
        /// </summary>
        private List<X5Attachment> attachments;

        public override Dictionary<string, string> CustomFieldsList
        {
            get { return customFieldsList; }
            set { customFieldsList = value; }
        }
        /// <summary>
        /// This property represent if an email alert should be sent when a service is excecuted on it.
        /// </summary>
        public bool Alert
        {
            get { return alert; }
            set { alert = value; }
        }
        /// <summary>
        /// Property used to get and set the Group ID field of an X5Publication object.
        /// </summary>
        public string GroupId
        {
            get { return groupId; }
            set { groupId = value; }
        }

        /// <summary>
        /// Property used to get and set the PrivateContent field of an X5Publication object.
        /// </summary>
        public bool PrivateContent
        {
            get { return privateContent; }
            set { privateContent = value; }
        }

        /// <summary>
        /// Property used to get and set the ILtitle field of an X5Publication object.
        /// Setting it splits the index prefix off the given title and applies it to the indexer.
        /// </summary>
        /// 
        public string ILtitle
        {
            get { return iLtitle; }
            set
            {
                // The raw value is stored before parsing. The first element from
                // IndexExtractor.parse, when not empty, becomes the index through
                // Indexer.SetIndex, otherwise the index is removed; the second element replaces
                // Name. With a null or empty title the current Name is parsed the same way
                // instead, so the indexer and Name are still brought in line from what Name holds.
                iLtitle = value;
                if (iLtitle != null && iLtitle != String.Empty)
                {
                    string[] name = IndexExtractor.parse(value);
                    if (!string.IsNullOrEmpty(name[0]))
                    {
                        Indexer.SetIndex(name[0]);
                    }
                    else
                    {
                        Indexer.RemoveIndex();
                    }
                    this.Name = name[1];
                }
                else if (this.Name != null && this.Name != String.Empty)
                {
                    string[] name = IndexExtractor.parse(this.Name);
                    if (!string.IsNullOrEmpty(name[0]))
                    {
                        Indexer.SetIndex(name[0]);
                    }
                    else
                    {
                        Indexer.RemoveIndex();
                    }
                    this.Name = name[1];
                }
            }
        }
        /// <summary>
        /// Property used to get and set the ILEffectiveDate field of an X5Publication object.
        /// </summary>
        public DateTime? ILEffectiveDate
        {
            get { return iLEffectiveDate; }
            set { iLEffectiveDate = value; }
        }

        /// <summary>
        /// This property represents if the effective date value of this X5 publication has been changed.
        /// </summary>
        public override bool EffectiveDateHasChanged
        {
            get { return effectiveDateHasChanged; }
            set { effectiveDateHasChanged = value; }
        }
        /// <summary>
        /// Creates an empty attachment list so attachment methods can be used at once.
        /// </summary>
        public X5Publication(AbstractWorkspace workspace) : base(workspace)
        {
            attachments = new List<X5Attachment>();
        }
        /// <summary>
        /// Limit taken from X5PublicationValidation.Length, the same limit validateRename checks
        /// against.
        /// </summary>
        public override long MaxNameLength
        {
            get
            {
                return Common.X5PublicationValidation.Length;

            }
        }
        public override IPermission Permission
        {
            get { return this.permission; }
        }
        /// <summary>
        /// Publications take group permissions, which SetGroupPermissions and
        /// SetContentGroupPermissions build.
        /// </summary>
        public override bool IsPermissionSupported
        {
            get { return true; }
        }
        /// <summary>
        /// Returns the child's position before removal, or -1 when the argument is null, not an
        /// X5Attachment, or not in the list. For attachments [A, B, C], removing B returns 1 and
        /// leaves [A, C]. Only the first matching entry is removed.
        /// </summary>
        public override int removeChild(AbstractContent absc)
        {
            int index = -1;
            if (absc != null && absc as X5Attachment != null && attachments != null)
            {
                index = attachments.IndexOf(absc as X5Attachment);
                if (index >= 0)
                {
                    attachments.Remove(absc as X5Attachment);
                }
            }
            return index;
        }
        /// <summary>
        /// Only records the parent; it does not add this publication to the parent's children.
        /// </summary>
        public override void setParent(AbstractFolder parent)
        {
            this.parent = parent;
        }
        /// <summary>
        /// Property used to get all the attachments of an X5 publication.
        /// </summary>
        public List<X5Attachment> Attachments
        {
            get
            {
                return attachments;
            }
        }
        public override string getName()
        {
            return this.Name;
        }
        public override IFolder Parent
        {
            get
            {
                return parent;
            }
        }
        /// <summary>
        /// Returns Success only when a non-empty name differs from Name. The comparison is made
        /// before trimming, so "Report " against a current "Report" still counts as a change, is
        /// trimmed to "Report" and marks the item Updated. A name equal to the current one only
        /// marks the item dirty and still returns Failure; a null or empty name changes nothing and
        /// returns Failure.
        /// </summary>
        public override Response Rename(string newName)
        {
            Response result = Response.Failure;
            ILCLogging.HandleLogging("Entered X5Publication Rename", LogMessageType.BusinessObject, LogMessagePriority.LOW);
            try
            {
                if (newName != null && newName.Length > 0 && this.Name != newName)
                {
                    //Request for task#20121119-0003 -Fix Trim
                    char[] trimChars = { ' ' };
                    // Only the space character is trimmed, at both ends; tabs and other whitespace
                    // stay in the name.
                    newName = newName.Trim(trimChars);
                    //End
                    this.Name = newName;
                    // Updated status together with MarkDirty is what Compare later reports as an
                    // IsChanged result.
                    base.setStatus(ChangeStatus.Updated);
                    base.MarkDirty();
                    result = Response.Success;
                }
                else if (newName != null && newName.Length > 0 && this.Name.Equals(newName))
                {
                    base.MarkDirty();
                }
            }
            catch (Exception e)
            {
                result = Response.Failure;
                // The exception is logged, then rethrown wrapped in a RenameException with code
                // IL_2_6_26, so callers see that type rather than the original one.
                ILCException.HandleException(e, LogMessageType.Framework);
                RenameException renameException = new RenameException("Unable To Rename", e);
                renameException.ErrorCode = "IL_2_6_26";
                throw renameException;//Request for task#20121107-0002 - Fix to Keep backward compatibility.
            }

            ILCLogging.HandleLogging("Exiting X5Publication Rename", LogMessageType.BusinessObject, LogMessagePriority.LOW);

            return result;
        }
        /// <summary>
        /// A null date is ignored entirely: no status flag and no dirty mark. A value sets
        /// ILEffectiveDate, adds EffectiveDateTime status and marks the item dirty;
        /// effectiveDateHasChanged is not touched here, unlike in setDCMSettings.
        /// </summary>
        public override void setEffectiveDate(DateTime? newEffectiveDate)
        {
            if (newEffectiveDate.HasValue)
            {
                this.ILEffectiveDate = newEffectiveDate;
                // EffectiveDateTime is not among the statuses Compare checks when deciding on an
                // IsChanged result.
                base.setStatus(ChangeStatus.EffectiveDateTime);
                base.MarkDirty();
            }
        }
        public override DateTime? getLastUpdatedDate()
        {
            return this.LastUpdatedDate;
        }
        /// <summary>
        /// Copies state from another X5Publication onto this one; any other type is ignored.
        /// ILtitle is assigned first because its setter rewrites Name and the index, and the later
        /// assignments of Name and Indexer.Index then overwrite what the setter derived so this
        /// object matches the source. The source's group permission array is passed straight on,
        /// whereas clone runs each entry through GroupPermission.clone.
        /// </summary>
        public override void SetPropertiesFromClone(AbstractBusinessObject objClone)
        {
            X5Publication pubClone = objClone as X5Publication;
            if (pubClone != null)
            {
                this.ILtitle = pubClone.ILtitle;
                this.Name = pubClone.Name;
                this.setDisplayName(pubClone.getDisplayName());
                this.setLastUpdatedDate(pubClone.getLastUpdatedDate());
                this.setHasDeletedContainerChildrens(pubClone.HasDeletedContainerChildrens());
                this.setHasNotDeletedContainerChildrens(pubClone.HasNotDeletedContainerChildrens());
                this.setDisplayType(pubClone.getDisplayType());
                this.Id = pubClone.Id;
                this.Indexer.Index = pubClone.Indexer.Index;
                this.LocalSystemFilePath = pubClone.LocalSystemFilePath;
                this.parent = pubClone.parent;
                this.setSize(pubClone.Size);
                this.AggregateStatus = pubClone.AggregateStatus;
                this.PrivateContent = pubClone.PrivateContent;
                this.ILEffectiveDate = pubClone.ILEffectiveDate;
                this.ParentID = pubClone.ParentID;
                this.CurrentID = pubClone.CurrentID;
                this.Indexer.IsIndexed = pubClone.Indexer.IsIndexed;
                this.IsPublic = pubClone.IsPublic;
                this.Indexer.OriginalIndex = pubClone.Indexer.OriginalIndex;
                this.OriginalName = pubClone.OriginalName;
                this.ILorderNumber = pubClone.ILorderNumber;
                this.ILsortOrder = pubClone.ILsortOrder;
                IGroupPermission[] groupPerms = pubClone.GetGroupPermissions();
                base.SetContentGroupPermissions(groupPerms);
            }
        }
        /// <summary>
        /// The cloning flag stays set while the copy is built and is cleared in finally on every
        /// exit path. Properties are copied in the same order as SetPropertiesFromClone, for the
        /// same reason. If any step throws, the message is written to the console and the partly
        /// filled clone is still returned.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            cloning = true;
            // The workspace is cast to X5Workspace, so cloning a publication whose workspace is
            // another type throws InvalidCastException before the try block runs.
            X5Publication objClone = new X5Publication((X5Workspace)this.Workspace); //Fix For Bug#33703 Modified.Added casting

            try
            {
                objClone.ILtitle = this.ILtitle;
                objClone.Name = this.Name;
                objClone.setDisplayName(this.getDisplayName());
                objClone.setLastUpdatedDate(this.getLastUpdatedDate());
                objClone.setHasDeletedContainerChildrens(this.HasDeletedContainerChildrens());
                objClone.setHasNotDeletedContainerChildrens(this.HasNotDeletedContainerChildrens());
                objClone.setDisplayType(this.getDisplayType());
                objClone.Id = this.Id;
                objClone.Indexer.Index = this.Indexer.Index;
                objClone.LocalSystemFilePath = this.LocalSystemFilePath;
                objClone.parent = this.parent;
                objClone.setSize(this.Size);
                objClone.AggregateStatus = this.AggregateStatus;
                objClone.PrivateContent = this.PrivateContent;
                objClone.ILEffectiveDate = this.ILEffectiveDate;
                objClone.ParentID = this.ParentID;
                objClone.CurrentID = this.CurrentID;
                objClone.Workspace = this.Workspace;
                objClone.Indexer.IsIndexed = this.Indexer.IsIndexed;
                objClone.IsPublic = this.IsPublic;
                objClone.Indexer.OriginalIndex = this.Indexer.OriginalIndex;
                objClone.OriginalName = this.OriginalName;
                objClone.ILorderNumber = this.ILorderNumber;
                objClone.ILsortOrder = this.ILsortOrder;

                IGroupPermission[] groupPerms = this.GetGroupPermissions();

                if (groupPerms != null && groupPerms.Length > 0)
                {
                    int i = 0;
                    IGroupPermission[] newGroupPerms = new IGroupPermission[groupPerms.Length];

                    foreach (IGroupPermission grp in groupPerms)
                    {
                        // Each entry is cast to GroupPermission and cloned, and the copies go to
                        // the new publication.
                        newGroupPerms[i++] = ((grp as GroupPermission).clone()) as IGroupPermission;
                    }

                    objClone.SetContentGroupPermissions(newGroupPerms);
                }

                // Attachments are cloned one by one and added through addAttachment, which points
                // each clone's parent and ParentID at the new publication. Clones carrying
                // READONLY status are left out, so the copy can hold fewer attachments than the
                // source.
                foreach (X5Attachment attachment in attachments)
                {
                    X5Attachment x5AttachmentClone = (X5Attachment)attachment.clone();
                    // Fix For Bug#37915: If original attachment is ReadOnly, dont add it in the clone publication.
                    if (!x5AttachmentClone.hasStatus(ChangeStatus.READONLY))
                        objClone.addAttachment(x5AttachmentClone);
                }
                return objClone;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            finally
            {
                cloning = false;
            }
            return objClone;
        }

        /// <summary>
        /// Rebuilds the attachment list as indexed attachments first, in numeric index order, then
        /// the rest in name order. An attachment counts as indexed only when its index is not empty
        /// and, wrapped in braces, passes CommonUtilities.IsValidIndexFor5X; one that fails the
        /// test joins the name-sorted group. The same list object is cleared and refilled, so
        /// anyone holding Attachments sees the new order.
        /// </summary>
        public override void PutUnindexContentToEnd()
        {
            List<X5Attachment> unIndexedList = new List<X5Attachment>();
            List<X5Attachment> indexedList = new List<X5Attachment>();

            foreach (X5Attachment fileInThisFolder in attachments)
            {
                if (fileInThisFolder.Indexer.Index != String.Empty)
                {
                    if (!Lanvivio.Common.Utilities.CommonUtilities.IsValidIndexFor5X("{" + fileInThisFolder.Indexer.Index + "}"))
                    {
                        unIndexedList.Add(fileInThisFolder);
                    }
                    else
                    {
                        indexedList.Add(fileInThisFolder);
                    }
                }
                else
                {
                    unIndexedList.Add(fileInThisFolder);
                }
            }
            // Both sorts run on the temporary lists before attachments is cleared, so an exception
            // from a comparer leaves the attachment list as it was.
            indexedList.Sort(new SortIndexX5AttachByIndex());
            unIndexedList.Sort(new SortUnIndexX5AttachByName());
            attachments.Clear();
            foreach (X5Attachment content in indexedList)
            {
                attachments.Add(content);
            }
            foreach (X5Attachment content in unIndexedList)
            {
                attachments.Add(content);
            }
        }
        /// <summary>
        /// Compares indexes as whole numbers after removing the dots, so "1.02" becomes 102 and
        /// "1.10" becomes 110. An index that does not parse as a long after dot removal throws
        /// FormatException.
        /// </summary>
        private class SortIndexX5AttachByIndex : IComparer<X5Attachment>
        {
            public int Compare(X5Attachment x, X5Attachment y)
            {
                long ix = long.Parse(x.Indexer.Index.Replace(".", ""));
                long iy = long.Parse(y.Indexer.Index.Replace(".", ""));
                return ix.CompareTo(iy);
            }
        }
        /// <summary>
        /// Orders by Name with string.CompareTo, which is culture-sensitive; a null Name on the
        /// left side throws.
        /// </summary>
        private class SortUnIndexX5AttachByName : IComparer<X5Attachment>
        {
            public int Compare(X5Attachment x, X5Attachment y)
            {
                return x.Name.CompareTo(y.Name);
            }
        }
        /// <summary>
        /// Builds the first child number, padded with zeros to the digit count of the attachment
        /// count: 5 attachments give "1", 12 give "01", 100 give "001", and an empty list gives
        /// "1". The count includes deleted, READONLY and ARCHIVE attachments that
        /// reindexForFreshCopy later skips.
        /// </summary>
        private string GetAttachmentIndexBase()
        {
            string indexBase = string.Empty;
            long count = this.attachments.Count;
            string total = count.ToString();
            for (int i = 0; i < total.Length - 1; i++)
            {
                indexBase += "0";
            }
            indexBase += "1";

            return indexBase;
        }

        /// <summary>
        /// Adds one to a zero-padded number and keeps its width: "01" becomes "02" and "09" becomes
        /// "10". When the value gains a digit the padding loop runs zero times, so "99" becomes
        /// "100" and the width grows. A non-numeric input throws FormatException.
        /// </summary>
        private string GetNextAttachmentIndexValue(string currentIndexValue)
        {
            string nextIndexValueString = string.Empty;
            Int64 nextIndexValue = Int64.Parse(currentIndexValue);
            nextIndexValue += 1;
            string nextValueString = nextIndexValue.ToString();
            for (int i = 0; i < currentIndexValue.Length - nextValueString.Length; i++)
            {
                nextIndexValueString += "0";
            }
            nextIndexValueString += nextValueString;

            return nextIndexValueString;
        }
        /// <summary>
        /// Gives each live attachment an index made of this publication's index, a dot and a
        /// sequential padded number. With publication index "3" and 12 attachments, the first live
        /// one should be "3.01", the next "3.02", and so on; deleted, READONLY and ARCHIVE
        /// attachments are skipped and use up no number. The report is passed on to the attachment
        /// methods, and Success is returned in every case.
        /// </summary>
        public override Response reindexForFreshCopy(IndexErrorReport pIndexErrorReport)// Bug#5X - 37551
        {
            string parentIndex = GetAttachmentIndexBase();

            string index = this.Indexer.Index + ".";

            foreach (X5Attachment attachmentElement in attachments)
            {
                if (attachmentElement.hasStatus(ChangeStatus.Deleted) || attachmentElement.hasStatus(ChangeStatus.READONLY) ||
                    attachmentElement.hasStatus(ChangeStatus.ARCHIVE))
                {
                    continue;
                }
                else
                {
                    string indexValue = index + parentIndex;

                    // An indexed attachment already holding the expected value is left alone. One
                    // whose index does not start with this publication's index plus a dot goes to
                    // ChangeIndexAsPerParentHierarchy, one that does goes to
                    // MakeIndexContigousOnSameLevel, and an unindexed one goes to
                    // SetIndexForUnindexItemUnderIndexItem.
                    if (attachmentElement.Indexer.IsIndexed)
                    {
                        if (!attachmentElement.Indexer.Index.Equals(indexValue))
                        {
                            if (!attachmentElement.Indexer.Index.StartsWith(index))
                                attachmentElement.ChangeIndexAsPerParentHierarchy(indexValue, pIndexErrorReport);
                            else
                                attachmentElement.MakeIndexContigousOnSameLevel(indexValue, pIndexErrorReport);
                        }
                    }
                    else
                    {
                        attachmentElement.SetIndexForUnindexItemUnderIndexItem(indexValue, pIndexErrorReport);
                    }
                    // The number advances for every attachment that reaches this branch, whether
                    // or not its index changed, so numbering stays contiguous over the live
                    // attachments.
                    parentIndex = GetNextAttachmentIndexValue(parentIndex);
                }

            }
            return Response.Success;
        }

        /// <summary>
        /// Appends without a duplicate check, so adding the same attachment twice lists it twice.
        /// Parent and ParentID are set after adding, with ParentID taken from this publication's
        /// CurrentID at that moment.
        /// </summary>
        public void addAttachment(X5Attachment attachment)
        {
            if (attachment == null)
            {
                return;
            }
            attachments.Add(attachment);
            attachment.setParent(this);
            attachment.ParentID = this.CurrentID;
        }

        /// <summary>
        /// Lets the base class record the children, then replaces the attachment list with a new
        /// one built through addAttachment, so each child's parent links point here. Every item
        /// must be an X5Attachment: the direct cast throws InvalidCastException otherwise, after
        /// the base call has already run.
        /// </summary>
        public override void SetChildren(List<AbstractContent> pChildren)
        {
            base.SetChildren(pChildren);
            attachments = new List<X5Attachment>();
            foreach (AbstractContent abs in pChildren)
            {
                addAttachment((X5Attachment)abs);
            }
        }
        /// <summary>
        /// Returns a new array of the current attachments, so changes to the array do not alter the
        /// list; null only when the list itself is null.
        /// </summary>
        public override IContent[] Children
        {
            get
            {
                if (attachments != null)
                {
                    return attachments.ToArray();
                }
                return null;
            }
        }
        /// <summary>
        /// An indexed publication with index "2.1" and name "Report" shows as "{2.1} Report"; an
        /// unindexed one shows as "Report". GetObjectData stores this form under the ILtitle key.
        /// </summary>
        public override String getDisplayName()
        {
            string displayName = string.Empty;
            // fix for bug#35904
            if (Indexer.IsIndexed)
            {
                displayName = "{" + Indexer.Index + "} " + getName();
            }
            else
            {
                displayName = getName();
            }
            return displayName;
        }
        /// <summary>
        /// Both container-children checks return false for a publication; clone and
        /// SetPropertiesFromClone copy these results through the setters.
        /// </summary>
        protected override Boolean HasDeletedContainerChildrens()
        {
            return false;
        }
        protected override Boolean HasNotDeletedContainerChildrens()
        {
            return false;
        }
        /// <summary>
        /// Sums getSize over Children, so attachments of 10 and 25 give 35; with no attachments or
        /// a null list the result is 0. The value stored through setSize is not read here.
        /// </summary>
        public override long getSize()
        {
            // Fix For Bug#35639: size for a publication is the sum of all of its attachment siizes
            long size = 0;

            if (this.Children == null) return size;

            foreach (AbstractContent object_loopVariable in this.Children)
            {
                size = size + object_loopVariable.getSize();
            }

            return size;

        }
        public override String getDisplayType()
        {
            return TypeCollection.PUBLICATION_TYPE;
        }
        /// <summary>
        /// Rebuilds compareResults from the status flags when Id is set; with a null Id the list is
        /// returned as it stands. READONLY items, and items both Created and Deleted, give an empty
        /// list. Created gives one IsNew result; Deleted gives IsDeleted and, when also Moved, a
        /// second IsMoved result. Otherwise Moved gives IsMoved, and any of Updated, DCMChanged,
        /// Renamed, PermissionChanged or NOTIFICATION_CHANGED adds one IsChanged result, so a moved
        /// and renamed item yields two results. Exceptions are logged and thrown again.
        /// </summary>
        public override List<CompareResult> Compare()
        {
            try
            {
                if (Id != null)
                {
                    compareResults.Clear();
                    if (hasStatus(ChangeStatus.READONLY))
                    {
                        //Do not perform anything
                        return compareResults;
                    }
                    if (hasStatus(ChangeStatus.Created))
                    {
                        if (hasStatus(ChangeStatus.Deleted))
                        {
                            //Do not perform anything
                            return compareResults;
                        }
                        else
                        {
                            CompareResult result = new CompareResult(Id);
                            result.IsNew = true;
                            compareResults.Add(result);
                        }
                    }
                    else if (hasStatus(ChangeStatus.Deleted))
                    {
                        if (!hasStatus(ChangeStatus.Created))
                        {
                            CompareResult result = new CompareResult(Id);
                            result.IsDeleted = true;
                            compareResults.Add(result);

                            if (hasStatus(ChangeStatus.Moved))
                            {
                                CompareResult archiveCompareResult = new CompareResult(Id);
                                archiveCompareResult.IsMoved = true;
                                compareResults.Add(archiveCompareResult);
                            }
                        }
                    }
                    else
                    {
                        if (hasStatus(ChangeStatus.Moved))
                        {
                            CompareResult result = new CompareResult(Id);
                            result.IsMoved = true;
                            compareResults.Add(result);
                        }
                        // CheckIfIndexChanged runs before the status test below, so any status it
                        // sets is seen by that test.
                        CheckIfIndexChanged();
                        if (hasStatus(ChangeStatus.Updated) || hasStatus(ChangeStatus.DCMChanged) || hasStatus(ChangeStatus.Renamed) ||
                            hasStatus(ChangeStatus.Renamed) || hasStatus(ChangeStatus.PermissionChanged) || hasStatus(ChangeStatus.NOTIFICATION_CHANGED) ||
                            hasStatus(ChangeStatus.PermissionChanged))
                        {
                            CompareResult result = new CompareResult(Id);
                            result.IsChanged = true;
                            compareResults.Add(result);
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Framework);
                throw ex;
            }
            return compareResults;
        }
        /// <summary>
        /// Only X5Attachment children are accepted; anything else throws a plain Exception. The
        /// attachment is appended through addAttachment, and when this publication is not indexed
        /// the workspace's RemoveIndex is called on the new child.
        /// </summary>
        public override void addChild(AbstractContent child)
        {
            if (child is X5Attachment)
            {
                addAttachment((child as X5Attachment));
                (child as X5Attachment).setParent(this);
            }
            else
            {
                throw new Exception("trying to add an unsupported content to folder");
            }
            if (this.Indexer.IsIndexed == false)
            {
                Workspace.RemoveIndex(child);//Bug#37004-I have 2 subfolders named 'test' under tfolder. When I try to expland,it is causing the server to crash
            }
        }
        /// <summary>
        /// "Report" becomes "Copy of Report"; applying it twice gives "Copy of Copy of Report".
        /// </summary>
        public override void CopyPrefix()
        {
            this.Name = "Copy of " + this.Name;
        }

        /// <summary>
        /// Adds or replaces a "(number)" tail. Replacement happens only when a previous suffix is
        /// recorded, Name ends with ")", the last "(" comes after the first character and the text
        /// between them parses as an int: with suffix "(2)" and Name "Report(2)", number 3 gives
        /// "Report(3)". In other cases the tail is appended, so "Report" gives "Report(3)" and
        /// "Report(a)" gives "Report(a)(3)". The new tail is recorded in suffix for the next call.
        /// </summary>
        public override void appendSuffix(int number)
        {
            if (this.Name.EndsWith(")") && this.Name.LastIndexOf("(") > 0 && !string.IsNullOrEmpty(this.suffix))
            {
                // Takes the text between the last "(" and the last ")": for "Report(12)" these sit
                // at 6 and 9, giving start 7 and length 2, so "12".
                String strNumber = this.Name.Substring(this.Name.LastIndexOf("(") + 1, (this.Name.LastIndexOf(")") - (this.Name.LastIndexOf("(") + 1)));
                int result = 0;
                if (int.TryParse(strNumber, out result))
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
                this.Name = this.Name + "(" + number + ")";
            }
            this.suffix = "(" + number + ")";
        }
        ////////implementations that are not in abstract content 
        /// <summary>
        /// This function implements a method defined in the Various business object classes
        /// and returns the list of actions available on the current node.
        /// </summary>
        /// <param name="cont">Array of contents</param>
        /// <returns>
        /// List of <see cref="Lanvivio.Common.AvailableActions"/> on the Container.
        /// </returns>
        public override List<AvailableActions> getAvailableActions(IBusinessObject[] cont)
        {
            // The list is cleared on each call, and a frozen workspace index returns it empty
            // before any other check. Each check adds its action on its own; Delete, Undelete,
            // permission and Rename test for duplicates, while the effective date and
            // confidentiality pair and AddDocument are added directly into the list that starts
            // empty. Copy needs a non-empty selection that CanCopy does not reject.
            // getRedoUndoAvailableActions and getDownloadAvailableActions then append their
            // actions last.
            Boolean bShowSubWorkspace = true;
            this.availActionsList.Clear();
            if (this.Workspace.isFreezeIndex() == Response.Success)
            {
                return availActionsList;
            }
            this.resetAvailActionsListFlag = false;

            if (cont != null && cont.Length > 0)
            {
                AbstractContent absCon = (AbstractContent)ObjectRegistry.getInstance().find(cont[0].Id);
            }
            if (this.CanDelete(cont) == Response.Success && !availActionsList.Contains(AvailableActions.Delete))
            {
                availActionsList.Add(AvailableActions.Delete);
            }
            if (this.CanUndelete(cont) == Response.Success && !availActionsList.Contains(AvailableActions.Undelete))
            {
                availActionsList.Add(AvailableActions.Undelete);
            }
            if (this.canSetDCmSetting(cont) == Response.Success)
            {
                availActionsList.Add(AvailableActions.SET_EFFECTIVEDATE);
                availActionsList.Add(AvailableActions.SET_CONFIDENTIALITY);
            }
            if (this.CanPermission(cont) == Response.Success && !availActionsList.Contains(AvailableActions.SetPermissionToContent))
            {
                availActionsList.Add(AvailableActions.SetPermissionToContent);
            }
            if (this.Workspace.CanPermissionNewContent() == Response.Success && !availActionsList.Contains(AvailableActions.PermissionNewContents))
            {
                availActionsList.Add(AvailableActions.PermissionNewContents);
            }
            if (this.Workspace.CanCreateDocument(this).MainResponse == Response.Success)
            {
                availActionsList.Add(AvailableActions.AddDocument);
            }
            if (this.CanRename() == Response.Success && !availActionsList.Contains(AvailableActions.Rename))
            {
                availActionsList.Add(AvailableActions.Rename);
            }
            if (cont != null && cont.GetLength(0) > 0)
            {
                if (this.Workspace.CanCopy(cont) == Response.Failure)
                {
                    bShowSubWorkspace = false;
                }
                if (bShowSubWorkspace)
                {
                    availActionsList.Add(AvailableActions.Copy);
                }
            }

            getRedoUndoAvailableActions(availActionsList);
            getDownloadAvailableActions(availActionsList);
            return availActionsList;
        }

        /// <summary>
        /// The privacy flag and date go straight into the fields, so a null date clears
        /// ILEffectiveDate, unlike setEffectiveDate, which ignores null. DCMChanged status and
        /// effectiveDateHasChanged are set in either case and the item is marked dirty. A failure
        /// is logged and rethrown as DCMSettingsException with code IL_2_6_13.
        /// </summary>
        public override Response setDCMSettings(IBusinessObject[] items, DateTime? p_EffectiveDate, Boolean p_privateContent)
        {
            Response result=Response.Failure;
            ILCLogging.HandleLogging("Entered X5Publication setDCMSettings", LogMessageType.BusinessObject, LogMessagePriority.LOW);    
            try
            {
                privateContent = p_privateContent;
                iLEffectiveDate = p_EffectiveDate;
                // DCMChanged is one of the statuses Compare reports as an IsChanged result.
                base.setStatus(ChangeStatus.DCMChanged);
                effectiveDateHasChanged = true;
                base.MarkDirty(); 
                result = Response.Success;
            }
            catch (Exception e)
            {
                result = Response.Failure;
                ILCException.HandleException(e, LogMessageType.Framework);
                DCMSettingsException dcmSettingsException = new DCMSettingsException("UNABLE TO SET DCM", e);//Request#20121114-0002 Changed the Constructor.
                dcmSettingsException.ErrorCode = "IL_2_6_13";
                throw dcmSettingsException;
            }

            ILCLogging.HandleLogging("Exiting X5Publication setDCMSettings", LogMessageType.BusinessObject, LogMessagePriority.LOW);

            return result;
        }

        /// <summary>
        /// This function returns the value of the declaration for the current X5Publication object.
        /// </summary>
        /// <returns>The value of the declaration for the current X5Publication object.</returns>
        public override PubsDeclaration? GetDeclaration()
        {
            // Never returns null: a private publication reports Private and every other one
            // Public.
            if (PrivateContent) return PubsDeclaration.Private; else return PubsDeclaration.Public;
        }

        /// <summary>
        /// This function returns the effective date value of this publication.
        /// </summary>
        /// <returns>The effective date value of this X5Publication object.</returns>
        public override DateTime? GetEffectiveDate()
        {
            return this.ILEffectiveDate;
        }

        /// <summary>
        /// The as-cast turns any other content type into null, so such a child is not removed.
        /// </summary>
        public override void deleteChild(AbstractContent child)
        {
            this.attachments.Remove(child as X5Attachment);
        }
        /// <summary>
        /// An indexed publication keeps its attachment order, which reindexForFreshCopy numbers by.
        /// Unindexed publications sort with List.Sort's default comparer, which throws
        /// InvalidOperationException unless X5Attachment is comparable.
        /// </summary>
        public override void sortChildren()
        {
            // Bug#5X -40570- issue
            if (Indexer.IsIndexed)
            {
                return;
            }
            if (attachments != null)
            {
                this.Attachments.Sort();
            }
        }

        public override void sortChildrenByContentType()
        {
            // No operation on publication
        }
        public override int getOrderNumberRelativeToCollection()
        {
            return getOrderNumber();
        }
        /// <summary>
        /// Stores this publication's position among its parent's children as a string, then has
        /// each attachment compute its own. Children must not be null here.
        /// </summary>
        public override void setOrderNumber()
        {
            ILorderNumber = Convert.ToString(getOrderNumber());
            foreach (IContent x5Attach in Children)
            {
                (x5Attach as AbstractContent).setOrderNumber();
            }
        }
        /// <summary>
        /// Counts the parent's children until one whose Id.Index equals this one's, so being third
        /// gives 3. Without a parent the result is 1; if no child matches, the result is one more
        /// than the parent's child count.
        /// </summary>
        public override int getOrderNumber()
        {
            int orderNumber = 1;

            if (Parent != null)
            {
                foreach (IContent Child in Parent.Children)
                {
                    if ((Child as AbstractContent).Id.Index.Equals(Id.Index))
                    {
                        break;
                    }

                    orderNumber++;
                }
            }

            return orderNumber;
        }
        /// <summary>
        /// Does nothing unless abc is an X5Publication and this publication has a parent; only then
        /// is the parent's replaceChild called.
        /// </summary>
        public override void replaceThis(AbstractContent abc)
        {
            if (abc == null || parent == null || !(abc is X5Publication))
            {
                return;
            }
            // Fix for 50078: Adding x5attachment in 5.0 work space
            parent.replaceChild(this, abc);
        }

        /// <summary>
        /// Walks upward from targetcontent through Parent, casting each to AbstractFolder. The walk
        /// stops at an item whose Id is not != this publication's Id, leaving true, or runs past
        /// the top to null, leaving false. The answer travels back through the value field, not
        /// through the recursive call's return value.
        /// </summary>
        public override bool checkForTheParent(AbstractFolder targetcontent)
        {
            this.value = true;
            if (targetcontent != null)
            {
                if (targetcontent.Id != this.Id)
                {
                    checkForTheParent((AbstractFolder)targetcontent.Parent);
                }
                return this.value;
            }
            else
            {
                this.value = false;
                return this.value;
            }
        }

        /// <summary>
        /// createNew routes to SetNewContentStagedGroupPermissions; otherwise the one-argument
        /// overload handles the array.
        /// </summary>
        public override void SetStagedGroupPermissions(IGroupPermission[] groupPermission, bool createNew)
        {
            if (createNew)
            {
                SetNewContentStagedGroupPermissions(groupPermission);
                return;
            }
            SetStagedGroupPermissions(groupPermission);
        }

        /// <summary>
        /// Matches on both Id.Index and Id.WorkspaceId, so groups with the same index in different
        /// workspaces stay apart. Returns the first match, or null when none matches or no
        /// permissions exist.
        /// </summary>
        private IGroupPermission GetGroupPermissionForGroup(IWorkspaceUserGroup workspaceGroup)
        {
            IGroupPermission result = null;
            IGroupPermission[] allGroupPermissions = GetGroupPermissions();
            if (allGroupPermissions != null && allGroupPermissions.Length > 0)
            {
                foreach (IGroupPermission grpPermission in allGroupPermissions)
                {
                    if (grpPermission.WorkspaceUserGroup.Id.Index == workspaceGroup.Id.Index
                        && grpPermission.WorkspaceUserGroup.Id.WorkspaceId == workspaceGroup.Id.WorkspaceId)
                    {
                        result = grpPermission;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns a new GroupPermissionSet on each call, whatever group is passed.
        /// </summary>
        public override GroupPermissionSet GetPermissionApplied(IWorkspaceUserGroup workspaceGroup)
        {
            return new GroupPermissionSet();
        }

        #region implementation_of_serializable_and_serializableModel

        /// <summary>
        /// This function serializes all the attributes of the X5Publication and puts them in a SerializationInfo container.
        /// </summary>		
        /// <param name="info">A container that holds the serialized data for an X5Publication object.</param>		
        /// <param name="context">The source and the destination for a particular serialization stream.</param>		    
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Since the database has a specific set of attributes which should be stored for each Business Object, 
            // add if statements to only store the ones which are required.
            try
            {
                // Set all the common properties for the all the Business Objects.
                base.SetFolderSerializationProperties(info, context);

                // The base folder values are written first; each key here must match the one read
                // by the deserialization constructor.
                info.AddValue("Alert", this.Alert);
                info.AddValue("GroupId", this.GroupId);
                info.AddValue("PrivateContent", this.PrivateContent);
                // The title is stored in display form, so an indexed publication saves "{index}
                // name"; on loading, the constructor hands it to the ILtitle setter, which splits
                // it again through IndexExtractor.parse.
                info.AddValue("ILtitle", this.getDisplayName());
                info.AddValue("ILEffectiveDate", this.ILEffectiveDate);
                info.AddValue("EffectiveDateHasChanged", this.EffectiveDateHasChanged);
                // The attachment list is written as one value, so attachments are serialized with
                // the publication.
                info.AddValue("Attachments", this.attachments);
            }
            catch (Exception ex)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
                // A failure is logged and rethrown as SaveRetrievePersistedDataException.
                throw new SaveRetrievePersistedDataException("Error saving X5Publication", ex);
            }
        }
        /// <summary>
        /// Constructor for constructing a new X5Publication object.
        /// </summary>
        public X5Publication()
            : base()
        {
        }
        /// <summary>
        /// This function deserializes the attributes from the SerializationInfo and resets the original attribute values of the X5Publication object.
        /// </summary>		
        /// <param name="info">A container that holds the deserialized data for an X5Publication object.</param>		
        /// <param name="context">The source and the destination for a particular serialization stream.</param>        
        public X5Publication(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            try
            {
                // A missing boolean value defaults to false, here and for PrivateContent and
                // EffectiveDateHasChanged.
                bool? alert = PersistenceUtility.GetBoolPropertyValue(info, "Alert");
                if (!alert.HasValue) this.Alert = false;
                else this.Alert = alert.Value;

                GroupId = (String)PersistenceUtility.GetStringPropertyValue(info, "GroupId");

                bool? privateContent = PersistenceUtility.GetBoolPropertyValue(info, "PrivateContent");
                if (!privateContent.HasValue) this.PrivateContent = false;
                else this.PrivateContent = privateContent.Value;

                // An empty stored title falls back to Name from the base data. Assigning ILtitle
                // then rewrites Name and the index from it, so the stored title wins over the
                // stored name when both exist.
                String iLtitle = (String)PersistenceUtility.GetStringPropertyValue(info, "ILtitle");
                if (string.IsNullOrEmpty(iLtitle) && !string.IsNullOrEmpty(Name))
                    iLtitle = Name;
                ILtitle = iLtitle;

                ILEffectiveDate = (DateTime?)PersistenceUtility.GetDatePropertyValue(info, "ILEffectiveDate");

                bool? effectiveDateHasChanged = PersistenceUtility.GetBoolPropertyValue(info, "EffectiveDateHasChanged");
                if (!effectiveDateHasChanged.HasValue) this.EffectiveDateHasChanged = false;
                else this.EffectiveDateHasChanged = effectiveDateHasChanged.Value;

                attachments = (List<X5Attachment>)(PersistenceUtility.GetObjectPropertyValue(info, "Attachments", typeof(List<X5Attachment>)));
                // A missing attachment list becomes an empty one. Parent links of loaded
                // attachments are not set here; SetParentPubForAttachments does that.
                if (attachments == null) attachments = new List<X5Attachment>();
            }
            catch (Exception ex)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving X5Publication", ex);
            }
        }

        /// <summary>
        /// Points each attachment in the given list at this publication; it does not add them to
        /// the attachment list or change ParentID.
        /// </summary>
        public void SetParentPubForAttachments(List<X5Attachment> attachmentList)
        {
            if (attachmentList != null && attachmentList.Count > 0)
            {
                foreach (X5Attachment attachment in attachmentList)
                    attachment.setParent(this);
            }
        }
        #endregion


        /// <summary>
        /// Keeps only entries whose SeeAllowed is Full; others are dropped, so null or no visible
        /// entries hand an empty array to the base call. Placeholder values are resolved per group:
        /// SET_AS_36Publication protection and DEFAULT control take the existing permission's
        /// values for the same group, matched on Id.Index and WorkspaceId, or Do_Not_Protect and
        /// None when there is none. The three other flags are always None, and a null result from
        /// the generator drops the entry.
        /// </summary>
        public override void SetGroupPermissions(IGroupPermission[] groupPermission)
        {
            List<IGroupPermission> newGroupPermissions = new List<IGroupPermission>();
            if (groupPermission != null && groupPermission.Length > 0)
            {
                foreach (IGroupPermission groupPermObj in groupPermission)
                {
                    if (groupPermObj.SeeAllowed == PermissionApplied.Full)
                    {
                        if (GroupPermissionList != null && GroupPermissionList.Count > 0)
                        {
                            // Fix For Backward Compatibility Implemented the below items to support WSBridge(PermGroupCreateAllowed and PermGroupCreateFolderAllowed) - 5x
                            GroupPermission existingGroupPermission = GroupPermissionList.Find(grpPerm => (grpPerm.WorkspaceUserGroup.Id.Index == groupPermObj.WorkspaceUserGroup.Id.Index
                                                                        && grpPerm.WorkspaceUserGroup.Id.WorkspaceId == groupPermObj.WorkspaceUserGroup.Id.WorkspaceId));
                            if (existingGroupPermission != null)
                            {
                                ProtectionType protectionFlag = groupPermObj.ProtectionType;
                                if (protectionFlag == ProtectionType.SET_AS_36Publication)
                                    protectionFlag = existingGroupPermission.ProtectionType;

                                PermissionApplied controlAllowedFlag = groupPermObj.ControlAllowed;
                                if (controlAllowedFlag == PermissionApplied.DEFAULT)
                                    controlAllowedFlag = existingGroupPermission.ControlAllowed;

                                GroupPermission groupPerm = GroupPermissionGenerator.Instance.GenerateGroupPermission(
                                                                this.Workspace,
                                                                groupPermObj.WorkspaceUserGroup,
                                                                protectionFlag,
                                                                groupPermObj.SeeAllowed,
                                                                controlAllowedFlag,
                                                                PermissionApplied.None,
                                                                PermissionApplied.None,
                                                                PermissionApplied.None);
                                if (groupPerm != null)
                                    newGroupPermissions.Add(groupPerm);

                            }
                            else
                            {
                                ProtectionType protectionFlag = groupPermObj.ProtectionType;
                                if (protectionFlag == ProtectionType.SET_AS_36Publication)
                                    protectionFlag = ProtectionType.Do_Not_Protect;

                                PermissionApplied controlAllowedFlag = groupPermObj.ControlAllowed;
                                if (controlAllowedFlag == PermissionApplied.DEFAULT)
                                    controlAllowedFlag = PermissionApplied.None;

                                GroupPermission groupPerm = GroupPermissionGenerator.Instance.GenerateGroupPermission(
                                                            this.Workspace,
                                                            groupPermObj.WorkspaceUserGroup,
                                                            protectionFlag,
                                                            groupPermObj.SeeAllowed,
                                                            controlAllowedFlag,
                                                            PermissionApplied.None,
                                                            PermissionApplied.None,
                                                            PermissionApplied.None);
                                if (groupPerm != null)
                                    newGroupPermissions.Add(groupPerm);
                            }
                        }
                        else
                        {
                            // With no existing permission list, the values resolve as for a group
                            // that has no existing entry.
                            ProtectionType protectionFlag = groupPermObj.ProtectionType;
                            if (protectionFlag == ProtectionType.SET_AS_36Publication)
                                protectionFlag = ProtectionType.Do_Not_Protect;

                            PermissionApplied controlAllowedFlag = groupPermObj.ControlAllowed;
                            if (controlAllowedFlag == PermissionApplied.DEFAULT)
                                controlAllowedFlag = PermissionApplied.None;

                            GroupPermission groupPerm = GroupPermissionGenerator.Instance.GenerateGroupPermission(
                                                      this.Workspace,
                                                      groupPermObj.WorkspaceUserGroup,
                                                      protectionFlag,
                                                      groupPermObj.SeeAllowed,
                                                      controlAllowedFlag,
                                                      PermissionApplied.None,
                                                      PermissionApplied.None,
                                                      PermissionApplied.None);
                            if (groupPerm != null)
                                newGroupPermissions.Add(groupPerm);
                        }
                    }
                }
            }
            base.SetGroupPermissions(newGroupPermissions.ToArray());
        }

        /// <summary>
        /// Turns boolean permission objects into Full or None flags, skipping groups with neither
        /// see nor control rights. With replace set, each group from
        /// Workspace.GetWorkspaceGroups(true, false) that has no entry yet gets one with no rights
        /// and Do_Not_Protect. Status and dirty mark are set and Success returned in every case,
        /// including null input, which hands an empty array to the base.
        /// </summary>
        public override WSBResponse SetContentGroupPermissions(GroupPermissionObject[] groupPermissions, bool replace)
        {
            WSBResponse objWSBResponse = new WSBResponse();
            objWSBResponse.MainResponse = Response.Failure;

            List<IGroupPermission> lgroupPerms = new List<IGroupPermission>();
            if (groupPermissions != null && groupPermissions.Length > 0)
            {
                foreach (GroupPermissionObject groupPerm in groupPermissions)
                {
                    if (groupPerm.SeeAllowed || groupPerm.ControlAllowed)
                    {
                        // Each boolean maps to Full when true and None when false; protection is
                        // passed on as given.
                        GroupPermission obj = GroupPermissionGenerator.Instance.GenerateGroupPermission(
                                                                this.Workspace,
                                                                groupPerm.WorkspaceGroup,
                                                                groupPerm.Protection,
                                                                groupPerm.SeeAllowed == true ? PermissionApplied.Full : PermissionApplied.None,
                                                                groupPerm.ControlAllowed == true ? PermissionApplied.Full : PermissionApplied.None,
                                                                groupPerm.CreateAllowed == true ? PermissionApplied.Full : PermissionApplied.None,
                                                                groupPerm.FolderCreateAllowed == true ? PermissionApplied.Full : PermissionApplied.None,
                                                                groupPerm.FolderCFUpdateAllowed == true ? PermissionApplied.Full : PermissionApplied.None);
                        if (obj != null)
                        {
                            lgroupPerms.Add(obj);
                        }
                    }
                }
                if (replace)
                {
                    IWorkspaceUserGroup[] wsGroups = Workspace.GetWorkspaceGroups(true, false);
                    if (wsGroups != null && wsGroups.Length > 0)
                    {
                        foreach (IWorkspaceUserGroup wsGroup in wsGroups)
                        {
                            // Groups are matched on Id.Index plus Id.WorkspaceId, as elsewhere in
                            // this class.
                            if (lgroupPerms.Find(grpPermObj => (grpPermObj.WorkspaceUserGroup.Id.Index == wsGroup.Id.Index
                                                  && grpPermObj.WorkspaceUserGroup.Id.WorkspaceId == wsGroup.Id.WorkspaceId)) == null)
                            {
                                GroupPermission obj = GroupPermissionGenerator.Instance.GenerateGroupPermission(
                                                                    this.Workspace,
                                                                    wsGroup,
                                                                    ProtectionType.Do_Not_Protect,
                                                                    PermissionApplied.None,
                                                                    PermissionApplied.None,
                                                                    PermissionApplied.None,
                                                                    PermissionApplied.None,
                                                                PermissionApplied.None);
                                if (obj != null)
                                    lgroupPerms.Add(obj);
                            }
                        }
                    }
                }

            }
            // PermissionChanged is one of the statuses Compare reports as an IsChanged result.
            this.setStatus(ChangeStatus.PermissionChanged);
            this.MarkDirty();
            base.SetGroupPermissions(lgroupPerms.ToArray());

            objWSBResponse.MainResponse = Response.Success;
            return objWSBResponse;
        }

        /// <summary>
        /// Empties the attachment list, creating it when null, and refills it with the X5Attachment
        /// items from the input, skipping other types and nulls. Each added attachment takes this
        /// publication as parent, its CurrentID as ParentID and its indexed flag; its index becomes
        /// the publication's own index when indexed and an empty string otherwise.
        /// </summary>
        public override void PopulateChildContent(List<IBusinessObject> contentObjectList)
        {
            if (attachments == null)
                attachments = new List<X5Attachment>();
            else
                attachments.Clear();

            if ((contentObjectList != null) && (contentObjectList.Count > 0))
            {
                foreach (IBusinessObject childObj in contentObjectList)
                {
                    if (childObj is X5Attachment)
                    {
                        X5Attachment attachment = childObj as X5Attachment;
                        attachments.Add(attachment);
                        attachment.setParent(this);
                        attachment.ParentID = this.CurrentID;
                        attachment.Indexer.IsIndexed = this.Indexer.IsIndexed;
                        attachment.Indexer.Index = this.Indexer.IsIndexed ? this.Indexer.Index : String.Empty;
                    }
                }
            }
        }

        #region Length-Limit-Implementations

        /// <summary>
        /// The indexed display form "{index} name" is 3 characters longer than index plus name.
        /// With a limit of 50 and index "1.2", a 46-character name needs 52 and is cut to 44.
        /// Unindexed names are compared with the limit alone. Exceptions are logged and not
        /// rethrown.
        /// </summary>
        public override void adjustNameForMaxLimit()
        {
            try
            {
                Int64 nameLimit = GetMaxLimit();
                if (this.Indexer.IsIndexed == true)
                {
                    if (this.Indexer.Index.Length + this.Name.Length + 3 > nameLimit)
                        adjustNameOfIndexedContent();
                }
                else
                {
                    if (this.Name.Length > nameLimit)
                        adjustNameOfUnindexedContent();
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }

        private void adjustNameOfUnindexedContent()
        {
            try
            {
                Int64 nameLimit = GetMaxLimit();
                if (this.Name.Length > nameLimit)
                {
                    // Remove keeps the first nameLimit characters, so a 60-character name with a
                    // limit of 50 keeps characters 0 to 49. Clearing suffix makes a later
                    // appendSuffix append a new "(n)" rather than replace a tail that may have
                    // been cut.
                    this.Name = this.Name.Remove(Convert.ToInt32(nameLimit));
                    suffix = "";
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }

        }
        private void adjustNameOfIndexedContent()
        {
            try
            {
                Int64 nameLimit = GetMaxLimit();
                if (this.Indexer.Index.Length + this.Name.Length + 3 > nameLimit)
                {
                    // The name is cut so that index plus name plus 3 fits the limit. This branch
                    // is entered when index plus name plus 3 is longer than the limit.
                    this.Name = this.Name.Remove(Convert.ToInt32(nameLimit - (this.Indexer.Index.Length + 3)));
                    // Clearing suffix has the same effect on a later appendSuffix as for unindexed
                    // names.
                    suffix = "";
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }

        /// <summary>
        /// Each child adjusts its own name; the as-cast expects every child to be an X5Attachment,
        /// and Children must not be null.
        /// </summary>
        public override void adjustChildrenNamesForMaxLimit()
        {
            foreach (IContent attachment in this.Children)
            {
                (attachment as X5Attachment).adjustNameForMaxLimit();
            }
        }

        #endregion

        #region IX5ValidatinosAndLimitations

        /// <summary>
        /// Checks run in order and only the first failure is reported: empty after trailing
        /// whitespace is removed, too long, disallowed characters or strings, then a leading dot.
        /// Leading whitespace is kept and counted.
        /// </summary>
        public override NameValidationResponse validateRename(String newName)
        {
            newName = newName.TrimEnd();
            NameValidationResponse response = new NameValidationResponse();

            response.result = NameValidation.Success;
            response.ErrorCode = string.Empty;

            if (newName != null)
            {
                if (newName.Length == 0 || string.IsNullOrEmpty(newName))
                {
                    response.result = NameValidation.ShouldBeGTZero;
                    response.ErrorCode = "IL_2_6_19";
                }
                else
                {
                    long length = newName.Length;
                    if (this.Indexer.IsIndexed == true)
                    {
                        // Adds the index, two braces and one space, matching the display form: a
                        // 40-character name with index "12.3" counts as 40 + 4 + 3 = 47.
                        length = newName.Length + this.Indexer.Index.Length + 2 + 1;
                    }
                    // A too-long name also carries the limit in FolderNameLength.
                    if (length > Common.X5PublicationValidation.Length)
                    {
                        response.FolderNameLength = Common.X5PublicationValidation.Length;
                        response.result = NameValidation.TooLong;
                        response.ErrorCode = "IL_2_6_21";
                    }
                    else if (newName.IndexOfAny(Common.X5PublicationValidation.NotAllowedChars) >= 0 || newName.Contains(Common.X5PublicationValidation.NotAllowedStr1)
                             || newName.Contains(Common.X5PublicationValidation.NotAllowedStr2))//Fix for 32343: "-" can not be in publication name
                    {
                        response.result = NameValidation.InvalidCharacters;
                        response.ErrorCode = "IL_2_6_20";
                    }
                    //fix for 54692 - folder name should not start with "." 
                    else if (newName.Substring(0, 1).ToString() == ".")
                    {
                        response.ErrorCode = "IL_2_6_29";
                        response.result = NameValidation.InvalidCharacters;
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// Removes every disallowed character. If nothing is left, the original is split on those
        /// characters and the pieces joined with underscores, so a name made of two disallowed
        /// characters gives three empty pieces and becomes "__". A name with no disallowed
        /// character comes back unchanged.
        /// </summary>
        internal string ValidatePublicationName(string publicationName)//email parsing
        {
            if (publicationName.IndexOfAny(Common.X5PublicationValidation.NotAllowedChars) >= 0)
            {
                string strRenamedA = publicationName;
                string[] str = publicationName.Split(Common.X5PublicationValidation.NotAllowedChars); //split it by the seperated tokens;
                publicationName = string.Join(String.Empty, str);
                if (publicationName.Length == 0) //entire name was invalid
                {
                    str = strRenamedA.Split(Common.X5PublicationValidation.NotAllowedChars); //split it by the seperated token;
                    publicationName = string.Join("_", str);
                }
            }

            return publicationName;
        }

        public override IndexingErrorResponce validateIndexing(string newName)
        {
            // Returns NOT_SUPPORTED whatever name is passed.
            return new IndexingErrorResponce() { reasult = IndexValidation.NOT_SUPPORTED };
        }
        #endregion


    }
}
