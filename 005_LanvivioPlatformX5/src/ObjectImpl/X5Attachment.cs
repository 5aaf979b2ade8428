/*
 * Represents a file attachment that belongs to an X5 publication or comment. Names pass through
 * the ILname setter, which splits off an index prefix into Indexer and keeps the rest as the plain
 * name. Operations record ChangeStatus flags, and Compare later turns those flags into
 * CompareResult entries. clone and SetPropertiesFromClone copy the same set of fields. Insertion
 * and ordering work on the parent publication's Attachments list and match entries by Id. Naming
 * rules cover length limits, disallowed characters and numeric suffixes for duplicates; the
 * ownership members and the effective-date setters throw NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.WSBException;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform.X5.Utils;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Platform.X5.ObjectImpl
{
    /// <summary>
    /// Serialization depends on GetObjectData and the (SerializationInfo, StreamingContext)
    /// constructor using the same "ILname" key, so a rename of that key must change both places.
    /// </summary>
    [Serializable]
    public class X5Attachment : AbstractDocument, IComparable<X5Attachment>, ISerializable
    {
        /// <summary>
        /// Holds the publication or comment accepted by setParent and backs the Parent property;
        /// clone and SetPropertiesFromClone share this reference rather than copying the folder.
        /// </summary>
        private AbstractFolder parent;
        /// <summary>
        /// Holds the plain name after the index prefix has been split off. Rename writes it
        /// directly without parsing, and getExtension reads it.
        /// </summary>
        private String iLname;
        private Dictionary<string, string> customFieldsList;
        /// <summary>
        /// Only Name changes here, so iLname, and with it getExtension, keeps the earlier value.
        /// </summary>
        public void setName(String name)
        {
            Name = name;
        }
        /// <summary>
        /// Parent property for Document Info
        /// </summary>
        public override IFolder Parent
        {
            get { return parent; }
        }
        public String ILname
        {
            get { return iLname; }
            set
            {
                // Assigning null is ignored, so the previous name and index both stay in place.
                if (value != null)
                {
                    // The result is used as a pair: element 0 as the index text and element 1 as
                    // the remaining name.
                    string[] result = IndexExtractor.parse(value);
                    // An empty index part removes any existing index, so assigning a name that has
                    // no prefix unindexes the attachment.
                    if (!string.IsNullOrEmpty(result[0]))
                    {
                        Indexer.SetIndex(result[0]);
                    }
                    else
                    {
                        Indexer.RemoveIndex();
                    }
                    iLname = result[1];
                    // Name is kept equal to the parsed name so that both fields agree right after
                    // assignment.
                    Name = iLname;
                }
            }
        }

        public X5Attachment(AbstractWorkspace workspace)
            : base(workspace)
        {

        }

        public override String getName()
        {
            return Name;
        }

        public override String getMimeType()
        {
            return MimeType;
        }

        /// <summary>
        /// get the file extension
        /// </summary>
        /// <returns></returns>
        public override String getExtension()
        {
            // The extension is the text after the last dot: "report.v2.pdf" gives "pdf". A name
            // with no dot gives LastIndexOf -1, so the whole name comes back ("readme" gives
            // "readme"). A null iLname gives an empty string.
            if (iLname != null)
            {
                return iLname.Substring(iLname.LastIndexOf('.') + 1);
            }
            return "";
        }

        public override long getSize()
        {
            return Size;
        }

        public override Nullable<System.DateTime> getLastUpdatedDate()
        {
            return LastUpdatedDate;
        }

        public override String getDisplayName()
        {
            string displayName = string.Empty;

            // The index is shown in braces followed by a space; index "3" and name "a.pdf" give
            // "{3} a.pdf". That is three extra characters, and the length checks below also count
            // them.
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

        public override String getDisplayType()
        {
            // Based on getExtension, so the display type depends on iLname and not on the current
            // Name.
            return ExtensionToDisplayType.GetExtensionToDisplayType(getExtension());
        }

        public override bool IsIRMProtectedDocument()
        {
            return false;
        }

        /// <summary>
        /// Max Name Length
        /// </summary>
        public override long MaxNameLength
        {
            // This is the same limit that validateRename compares full names against.
            get { return X5AttachmentValidation.Length; }
        }

        /// <summary>
        /// Effective Date has been changed
        /// </summary>
        public override bool EffectiveDateHasChanged
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Document Ownership
        /// </summary>
        public override DocumentOwnershipType OwnershipType
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// OwningGroup
        /// </summary>
        public override IWorkspaceUserGroup OwningGroup
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// OwningUser
        /// </summary>
        public override IWorkspaceUser OwningUser
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Get Effective date
        /// </summary>
        /// <returns></returns>
        public override Nullable<System.DateTime> GetEffectiveDate()
        {
            // No effective date is stored, so this always returns null.
            return null;
        }

        /// <summary>
        /// Cannot assign a DCM date to a folder
        /// </summary>
        /// <param name="items"></param>
        /// <param name="p_EffectiveDate"></param>
        /// <param name="p_privateContent"></param>
        /// <returns></returns>
        public override Response setDCMSettings(IBusinessObject[] items, Nullable<System.DateTime> p_EffectiveDate, bool p_privateContent)
        {
            // Always throws with error code IL_2_6_11, whatever items or date are passed.
            throw new DCMSettingsException("CANNOT SET DCM TO FOLDER") { ErrorCode = "IL_2_6_11" };
        }

        /// <summary>
        /// Set effective date
        /// </summary>
        /// <param name="newEffectiveDate"></param>
        public override void setEffectiveDate(Nullable<System.DateTime> newEffectiveDate)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Copies another attachment's state into this one; a null or non-X5Attachment argument
        /// returns without any change. ILname is assigned first because its setter can set or
        /// remove the index. The Indexer fields copied further down then overwrite that result, so
        /// the final index state matches the clone.
        /// </summary>
        public override void SetPropertiesFromClone(AbstractBusinessObject objClone)
        {
            X5Attachment documentClone = objClone as X5Attachment;
            if (documentClone == null)
                return;
            ILname = documentClone.ILname;
            // Assigned after ILname because the setter made Name equal to the parsed name. The
            // clone's Name can differ from it, for example after a suffix was applied.
            Name = documentClone.Name;
            setDisplayName(documentClone.getDisplayName());
            setLastUpdatedDate(documentClone.getLastUpdatedDate());
            setDisplayName(documentClone.getDisplayName());
            setLastUpdatedDate(documentClone.getLastUpdatedDate());
            setHasDeletedContainerChildrens(documentClone.hasDeletedChildren());
            setHasNotDeletedContainerChildrens(documentClone.hasUnDeletedChildren());
            setDisplayType(documentClone.getDisplayType());
            ParentID = documentClone.ParentID;
            Id = documentClone.Id;
            Indexer.Index = documentClone.Indexer.Index;
            // Shares the clone's parent reference directly, without calling setParent, so ParentID
            // comes only from the copy above.
            parent = documentClone.parent;
            setSize(documentClone.Size);
            AggregateStatus = documentClone.AggregateStatus;
            setMimeType(documentClone.MimeType);
            Indexer.IsIndexed = documentClone.Indexer.IsIndexed;
            LocalSystemFilePath = documentClone.LocalSystemFilePath;
            SysFilePath = documentClone.SysFilePath;
            CurrentID = documentClone.CurrentID;
            Indexer.OriginalIndex = documentClone.Indexer.OriginalIndex;
            OriginalName = documentClone.OriginalName;
            ILorderNumber = documentClone.ILorderNumber;
        }

        public override AbstractBusinessObject clone()
        {
            // The cloning flag is raised while the new object's properties are copied and lowered
            // just before the copy is returned.
            cloning = true;
            // The initializer runs the ILname setter first, which parses an index into the new
            // object's Indexer. It then sets Name, which overwrites the parsed name.
            X5Attachment clonedAttachment = new X5Attachment((X5Workspace)Workspace) { ILname = this.ILname, Name = Name };
            clonedAttachment.setDisplayName(getDisplayName());
            clonedAttachment.setLastUpdatedDate(getLastUpdatedDate());
            clonedAttachment.setDisplayName(getDisplayName());
            clonedAttachment.setLastUpdatedDate(getLastUpdatedDate());
            clonedAttachment.setHasDeletedContainerChildrens(hasDeletedChildren());
            clonedAttachment.setHasNotDeletedContainerChildrens(hasUnDeletedChildren());
            clonedAttachment.setDisplayType(getDisplayType());
            clonedAttachment.ParentID = ParentID;
            clonedAttachment.Id = Id;
            // The index is copied explicitly after construction, so the source's index wins over
            // whatever the ILname parsing produced.
            clonedAttachment.Indexer.Index = Indexer.Index;
            clonedAttachment.parent = parent;
            clonedAttachment.setSize(Size);
            clonedAttachment.AggregateStatus = AggregateStatus;
            clonedAttachment.setMimeType(MimeType);
            clonedAttachment.Indexer.IsIndexed = Indexer.IsIndexed;
            clonedAttachment.LocalSystemFilePath = LocalSystemFilePath;
            clonedAttachment.SysFilePath = SysFilePath;
            clonedAttachment.CurrentID = CurrentID;
            clonedAttachment.Indexer.OriginalIndex = Indexer.OriginalIndex;
            clonedAttachment.OriginalName = OriginalName;
            clonedAttachment.ILorderNumber = ILorderNumber;
            cloning = false;
            return clonedAttachment;
        }
        /// <summary>
        /// Only X5Publication or X5Comment parents are accepted; any other folder leaves parent and
        /// ParentID unchanged. Every branch takes ParentID from pub.CurrentID.
        /// </summary>
        public override void setParent(AbstractFolder pub)
        {
            if (pub is X5Publication || pub is X5Comment)
            {
                parent = pub;
                ParentID = pub.CurrentID;
                if (pub.CurrentID != null && pub.CurrentID != string.Empty)
                {
                    ParentID = pub.CurrentID;
                }
                else
                {
                    ParentID = pub.CurrentID;
                }
            }
        }

        /// <summary>
        /// Rename a Content
        /// </summary>
        /// <param name="newName"></param>
        /// <returns></returns>
        public override Response Rename(String newName)
        {
            // Starts as Failure and becomes Success only when the name actually changes, so a
            // repeat rename to the same name returns Failure.
            Response result = Response.Failure;
            ILCLogging.HandleLogging("Entered X5Attachment Rename ", LogMessageType.TRACE);
            try
            {
                // The comparison with the current name happens before trimming. For example, "
                // a.pdf" against a current "a.pdf" still enters, trims to the same text, sets
                // Renamed and returns Success.
                if (newName != null && newName.Length > 0 && Name != newName)
                {
                    char[] charsToTrim = { ' ' };
                    newName = newName.Trim(charsToTrim);
                    Name = newName;
                    // iLname is written directly rather than through the ILname setter, so an
                    // index prefix inside newName is not parsed and the Indexer is left as it was.
                    iLname = newName;
                    setStatus(ChangeStatus.Renamed);
                    MarkDirty();
                    result = Response.Success;
                }
                // An unchanged name still marks the object dirty but sets no status. A null
                // newName makes Equals return false, so nothing happens.
                if (Name.Equals(newName))
                {
                    MarkDirty();
                }
            }
            catch (Exception e)
            {
                result = Response.Failure;
                ILCException.HandleException(e, LogMessageType.ERROR);
                // Any failure is logged and then surfaced as a RenameException with code
                // IL_2_6_26.
                throw new RenameException("Unable To Rename", e) { ErrorCode = "IL_2_6_26" };
            }
            ILCLogging.HandleLogging("Exited X5Attachment Rename ", LogMessageType.TRACE);
            return result;
        }

        /// <summary>
        /// Rebuilds compareResults from the status flags. A null Id skips the rebuild and returns
        /// the list as the previous call left it.
        /// </summary>
        public override List<CompareResult> Compare()
        {
            try
            {
                if (Id != null)
                {
                    compareResults.Clear();
                    // An attachment whose index was removed reports no changes at all.
                    if (hasStatus(ChangeStatus.IndexRemoved))
                    {
                        return compareResults;
                    }
                    // Created and then removed in the same session cancel out, so the list comes
                    // back empty.
                    if (hasStatus(ChangeStatus.Created) && hasStatus(ChangeStatus.Removed))
                    {
                        return compareResults;
                    }
                    else if (hasStatus(ChangeStatus.Created) && (!hasStatus(ChangeStatus.Removed)))
                    {
                        // Newly created: a single IsNew entry.
                        CompareResult compareRes = new CompareResult(Id) { IsNew = true };
                        compareResults.Add(compareRes);
                    }
                    else if (hasStatus(ChangeStatus.Removed) && (!hasStatus(ChangeStatus.Created)))
                    {
                        // Removed but not newly created: an IsDeleted entry, followed by a
                        // separate IsMoved entry if the attachment was also moved.
                        CompareResult compareRes = new CompareResult(Id) { IsDeleted = true };
                        compareResults.Add(compareRes);
                        if (hasStatus(ChangeStatus.Moved))
                        {
                            CompareResult compRes = new CompareResult(Id);
                            compRes.IsMoved = true;
                            compareResults.Add(compRes);
                        }
                    }
                    else
                    {
                        // Neither created nor removed: a move adds an IsMoved entry, and the
                        // change test below can add a second entry after it.
                        if (hasStatus(ChangeStatus.Moved))
                        {
                            CompareResult compareRes = new CompareResult(Id) { IsMoved = true };
                            compareResults.Add(compareRes);
                        }
                        // Runs before the status test below, so any status it sets is already
                        // visible there.
                        CheckIfIndexChanged();
                        // Renamed, Cloned, Updated or Indexed each produce one IsChanged entry.
                        // For example, Moved plus Renamed yields [IsMoved, IsChanged].
                        if (hasStatus(ChangeStatus.Renamed) || hasStatus(ChangeStatus.Cloned) || hasStatus(ChangeStatus.Updated)
                            || hasStatus(ChangeStatus.Updated) || hasStatus(ChangeStatus.Indexed))
                        {
                            CompareResult compareRes = new CompareResult(Id) { IsChanged = true };
                            compareResults.Add(compareRes);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.ERROR);
                // The exception is logged and then rethrown to the caller.
                throw ex;
            }
            return compareResults;
        }

        /// <summary>
        /// Attachments take no copy prefix; copies are told apart only by the suffixes below.
        /// </summary>
        public override void CopyPrefix()
        {
            return;
        }

        /// <summary>
        /// append a suffix in ()
        /// </summary>
        /// <returns></returns>
        public override void appendSuffix(int number)
        {
            // Worked example: "report(2).pdf" with number 5 gives stem "report(2)". The bracket
            // holds "2", which parses, so the stem becomes "report(5)" and then "report(5).pdf",
            // with suffix "(5)". A plain "notes" with number 1 becomes "notes(1)".
            String copyName = Name;
            bool isAttachment = false;
            // A dot at position 0 does not count as an extension separator, so ".env" with number
            // 1 becomes ".env(1)".
            if (Name.LastIndexOf(".") > 0)
            {
                copyName = Path.GetFileNameWithoutExtension(Name);
                isAttachment = true;
            }
            bool containsOpenRoundBracket = false;
            int existingSuffixNumber;
            // Only a trailing bracket with an integer inside, and with "(" after position 0,
            // counts as an existing suffix. "a(b)" or a name that is just "(3)" gets a new bracket
            // appended instead.
            if (copyName.EndsWith(")") && copyName.LastIndexOf("(") > 0 && Int32.TryParse(copyName.Substring(copyName.LastIndexOf("(") + 1, copyName.LastIndexOf(")") - copyName.LastIndexOf("(") - 1), out existingSuffixNumber))
            {
                containsOpenRoundBracket = true;
                // A suffix already recorded on the object is kept; otherwise the one found in the
                // name is remembered.
                if (string.IsNullOrEmpty(suffix))
                {
                    suffix = "(" + existingSuffixNumber + ")";
                }
            }
            if (containsOpenRoundBracket && !string.IsNullOrEmpty(suffix))
            {
                int numberValue = 0;
                string numberString = copyName.Substring(copyName.LastIndexOf("(") + 1, copyName.LastIndexOf(")") - (copyName.LastIndexOf("(") + 1));
                if (Int32.TryParse(numberString, out numberValue))
                {
                    // Replaces everything from the last "(" onward, so "x(2)" becomes "x(5)"
                    // rather than "x(2)(5)".
                    copyName = copyName.Substring(0, copyName.LastIndexOf("(")) + "(" + number + ")";
                }
                else
                {
                    copyName += "(" + number + ")";
                }
            }
            else
            {
                copyName += "(" + number + ")";
            }
            if (isAttachment)
            {
                copyName = copyName + Path.GetExtension(Name);
            }
            Name = copyName;
            // Records the suffix without a leading space. ApplySuffix records it with one, and the
            // trimming code matches the stem against whichever form was stored last.
            suffix = "(" + number + ")";
        }

        public override List<AvailableActions> getAvailableActions(IBusinessObject[] cont)
        {
            // The list is rebuilt on every call. When the workspace index is frozen the list stays
            // empty, so no action is offered.
            availActionsList.Clear();
            if (Workspace.isFreezeIndex() == Response.Success)
                return availActionsList;

            resetAvailActionsListFlag = false;
            if (CanDelete(cont) == Response.Success && !availActionsList.Contains(AvailableActions.Delete))
            {
                availActionsList.Add(AvailableActions.Delete);
            }
            if (CanUndelete(cont) == Response.Success && !availActionsList.Contains(AvailableActions.Undelete))
            {
                availActionsList.Add(AvailableActions.Undelete);
            }
            if (CanRename() == Response.Success && !availActionsList.Contains(AvailableActions.Rename))
            {
                availActionsList.Add(AvailableActions.Rename);
            }
            // Label editing depends only on the workspace permission for new content, not on this
            // attachment's own state.
            if (Workspace.CanPermissionNewContent() == Response.Success && !availActionsList.Contains(AvailableActions.EDIT_CONTENT_LABELS))
            {
                availActionsList.Add(AvailableActions.EDIT_CONTENT_LABELS);
            }
            // Redo/undo and download actions are appended by shared helpers into the same list
            // after the checks above.
            getRedoUndoAvailableActions(availActionsList);
            getDownloadAvailableActions(availActionsList);
            return availActionsList;
        }

        public override void setOrderNumber()
        {
            // Stores the 1-based position as text.
            ILorderNumber = Convert.ToString(getOrderNumber());

        }
        /// <summary>
        /// Counts 1-based until this attachment is found among the parent's children. Children are
        /// matched by Id.Index, or by Name when a child has no Id. Children [A, B, this] give 3. No
        /// match, or no parent, gives Children count + 1 or 1 respectively.
        /// </summary>
        public override int getOrderNumber()
        {
            int counter = 1;
            if (Parent != null)
            {
                foreach (var cont in Parent.Children)
                {
                    if (cont.Id != null)
                    {
                        if (cont.Id.Index.Equals(Id.Index))
                        { break; }
                        else
                        { counter++; }
                    }
                    else
                    {
                        if (cont.Name.Equals(Name))
                        { break; }
                        else
                        { counter++; }
                    }
                }
            }
            return counter;
        }
        public override void replaceThis(AbstractContent abc)
        {
            // A null argument, a non-X5Attachment argument or a missing parent makes this a no-op;
            // otherwise the parent swaps the child in place.
            if (abc == null || parent == null || !(abc is X5Attachment))
            {
                return;
            }
            parent.replaceChild(this, abc);
            return;
        }

        public override bool checkForTheParent(AbstractFolder content)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Any exception, including the ArgumentNullException for a null argument, is logged and
        /// reported as false instead of propagating.
        /// </summary>
        public override bool InsertBefore(AbstractContent newContent)
        {
            bool success = true;
            try
            {
                if (newContent == null)
                {
                    throw new ArgumentNullException("newContent", "Argument cannot be null");
                }
                // Content already in the parent's Attachments list is not added again. Inserting
                // at this attachment's own index pushes this attachment one place later.
                if (Parent != null && !((X5Publication)Parent).Attachments.Contains(newContent as X5Attachment))
                {
                    int index = ((X5Publication)Parent).Attachments.FindIndex(FindChildObject);
                    ((X5Publication)Parent).Attachments.Insert(index, newContent as X5Attachment);
                }
            }
            catch (Exception ex)
            {
                success = false;
                ILCException.HandleException(ex);
            }
            return success;
        }

        public override bool InsertAfter(AbstractContent newContent)
        {
            bool success = true;
            try
            {
                if (newContent == null)
                {
                    throw new ArgumentNullException("newContent", "Argument cannot be null");
                }
                if (Parent != null)
                {
                    // Inserts right after this attachment. If this attachment is not found in the
                    // list, nothing is inserted and the method still returns true.
                    int currentObjectIndex = ((X5Publication)Parent).Attachments.FindIndex(FindChildObject);
                    if (currentObjectIndex >= 0 && !((X5Publication)Parent).Attachments.Contains(newContent as X5Attachment))
                    {
                        ((X5Publication)Parent).Attachments.Insert(currentObjectIndex + 1, newContent as X5Attachment);
                    }
                }
            }
            catch (Exception ex)
            {
                success = false;
                ILCException.HandleException(ex);
            }
            return success;
        }

        /// <summary>
        /// Matches by workspace id and index rather than by reference, so a clone that carries the
        /// same Id is treated as the same entry.
        /// </summary>
        private bool FindChildObject(AbstractContent childContent)
        {
            if (childContent.Id.WorkspaceId == Id.WorkspaceId && childContent.Id.Index == Id.Index)
                return true;
            return false;
        }

        public override void RemoveIndexFromUnindexFolder(IndexErrorReport indexErrorReportCol)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public int CompareTo(X5Attachment other)
        {
            // Orders attachments by Name using String.CompareTo, which compares by the current
            // culture.
            return this.Name.CompareTo(other.Name);
        }

        public override GroupPermissionSet GetPermissionApplied(IWorkspaceUserGroup workspaceGroup)
        {
            // Attachments carry no group permissions of their own, so an empty set is always
            // returned.
            return new GroupPermissionSet();
        }

        /// <summary>
        /// Exposes the stored dictionary itself; callers that change it change this attachment's
        /// fields.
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

        public override void SetNote(string note, bool noteRequired)
        {
        }
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                SetDocumentSerializationInfo(info, context);
                // Stores DisplayName under the "ILname" key. The deserializing constructor feeds
                // it back through the ILname setter, so the stored text is parsed for an index
                // prefix again.
                info.AddValue("ILname", DisplayName);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                // Failures surface as SaveRetrievePersistedDataException after logging.
                throw new SaveRetrievePersistedDataException("Error saving X5Attachment", ex);
            }
        }

        /// <summary>
        /// Creates an attachment without a workspace; all fields keep their defaults.
        /// </summary>
        public X5Attachment()
        { }
        public X5Attachment(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            try
            {
                // Goes through the ILname setter, so the index and Name are rebuilt from the
                // stored string.
                ILname = PersistenceUtility.GetStringPropertyValue(info, "ILname");
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving X5Attachment", ex);
            }
        }

        public override void setParentStatus(ChangeStatus status)
        {
            throw new NotImplementedException();
        }

        public override int getOrderNumberRelativeToCollection()
        {
            throw new NotImplementedException();
        }

        public override DocumentOwnership GetDocumentOwnership()
        {
            throw new NotImplementedException();
        }

        public override WSBResponse SetOwnershipType(DocumentOwnershipType ownershipType)
        {
            throw new NotImplementedException();
        }

        public override WSBResponse SetOwningGroup(IWorkspaceUserGroup owningGroup)
        {
            throw new NotImplementedException();
        }

        public override WSBResponse SetOwningUser(IWorkspaceUser owningUser)
        {
            throw new NotImplementedException();
        }

        public override WSBResponse SetContentGroupPermissions(GroupPermissionObject[] groupPermissions, bool replace)
        {
            // Reports success without applying any permissions.
            return new WSBResponse { MainResponse = Response.Success };
        }

        public override bool IsProtectionNotSupported()
        {
            throw new NotImplementedException();
        }

        public override bool IsSuspiciousFileType()
        {
            return false;
        }

        public override string GetDocumentNameWithoutExtension()
        {
            // Only the last extension is removed: "a.b.pdf" gives "a.b".
            return Path.GetFileNameWithoutExtension(Name);
        }

        protected override void ApplySuffix(int suffixVal)
        {
            // Example: "plan.docx" with 2 gives "plan (2).docx", and the suffix is stored as "
            // (2)" with a leading space.
            Name = GetDocumentNameWithoutExtension() + " (" + suffixVal.ToString() + ")" + Path.GetExtension(Name);
            suffix = " (" + suffixVal.ToString() + ")";

            // Newly created attachments keep only Created, so Compare still reports them as new
            // rather than renamed.
            if (!hasStatus(ChangeStatus.Created))
            {
                setStatus(ChangeStatus.Renamed);
            }

        }

        public override void adjustNameForMaxLimit()
        {
            int maxLimit = GetMaxLimit();
            // For indexed content the index length counts toward the limit. With limit 50, index
            // "12" and a 49-character name, the total of 51 triggers trimming. This check does not
            // add the three display characters that adjustNameOfIndexedContent reserves.
            if (Indexer.IsIndexed)
            {
                if ((Indexer.Index.Length + Name.Length) > maxLimit)
                {
                    adjustNameOfIndexedContent();
                }
            }
            else
            {
                if (Name.Length > maxLimit)
                {
                    adjustNameOfUnindexedContent();
                }
            }
        }

        /// <summary>
        /// Shortens an unindexed name to GetMaxLimit. A name that already ends in the recorded
        /// suffix keeps that suffix; otherwise the stem is cut and duplicates are resolved.
        /// </summary>
        private void adjustNameOfUnindexedContent()
        {
            int maxLimit = GetMaxLimit();
            string documentNameWithoutExt = GetDocumentNameWithoutExtension();
            string extension = Path.GetExtension(Name);
            // Does nothing when the name already fits.
            if (Name.Length > maxLimit) // Trim the suffix if necessary 
            {
                if ((!string.IsNullOrEmpty(suffix)) && documentNameWithoutExt.EndsWith(suffix))
                {
                    // This keeps the first (maxLimit − extension length − suffix length) characters
                    // of the stem before the suffix. For example, a stem of "abcdefgh(1)" (length
                    // 11) with ".pdf" and a limit of 10 keeps "abc", which then gives "abc(1).pdf".
                    documentNameWithoutExt = documentNameWithoutExt.Remove(documentNameWithoutExt.Length - (suffix.Length + documentNameWithoutExt.Length + extension.Length - maxLimit));
                    // If the shortened stem plus suffix collides with an existing name, the suffix
                    // is dropped and EvaluateAndAdjustDuplicateNames(false) takes over the naming.
                    if (!EvaluateDuplicateNames(documentNameWithoutExt + suffix))
                    {
                        Name = documentNameWithoutExt + suffix;
                        Name = Name + Extension;
                    }
                    else
                    {
                        Name = documentNameWithoutExt + extension;
                        EvaluateAndAdjustDuplicateNames(false);
                    }
                    // Returning here keeps the suffix path from falling through into the
                    // plain-trim path below.
                    return;
                }
                // This keeps at most the first maxLimit characters of the stem. The extension
                // is then added on top, so the result can still be longer than maxLimit.
                documentNameWithoutExt = documentNameWithoutExt.Substring(0, Math.Min(maxLimit, documentNameWithoutExt.Length));
                // A collision after trimming hands the name to EvaluateAndAdjustDuplicateNames.
                // The method then calls itself so the possibly longer result is checked against
                // the limit again.
                if (EvaluateDuplicateNames(documentNameWithoutExt))
                {
                    Name = documentNameWithoutExt + extension;
                    EvaluateAndAdjustDuplicateNames(false);
                    adjustNameOfUnindexedContent();
                }
                else
                {
                    Name = documentNameWithoutExt + extension;
                }
            }
        }

        private void adjustNameOfIndexedContent()
        {
            string documentNameWithoutExt = null;
            int maxLimit = GetMaxLimit();
            // Reserves the index plus three characters, matching "{", "}" and the space that
            // getDisplayName adds. A limit of 100 with index "12" leaves 95 characters for the
            // name with its extension.
            maxLimit = maxLimit - (Indexer.Index.Length + 3);

            documentNameWithoutExt = GetDocumentNameWithoutExtension();
            string extension = Path.GetExtension(Name);
            if (Name.Length > maxLimit) // Trim the suffix if necessary 
            {
                if ((!string.IsNullOrEmpty(suffix)) && documentNameWithoutExt.EndsWith(suffix))
                {
                    // Uses the same cut as the unindexed case, but against the reduced limit, so
                    // stem plus suffix plus extension fits within it.
                    documentNameWithoutExt = documentNameWithoutExt.Remove(documentNameWithoutExt.Length - (suffix.Length + documentNameWithoutExt.Length + extension.Length - maxLimit));
                    if (!EvaluateDuplicateNames(documentNameWithoutExt + suffix))
                    {
                        Name = documentNameWithoutExt + suffix;
                        Name = Name + extension;
                    }
                    else
                    {
                        Name = documentNameWithoutExt + extension;
                        EvaluateAndAdjustDuplicateNames(false);
                    }
                    return;
                }
                documentNameWithoutExt = documentNameWithoutExt.Substring(0, Math.Min(maxLimit, documentNameWithoutExt.Length));
                if (EvaluateDuplicateNames(documentNameWithoutExt))
                {
                    Name = documentNameWithoutExt + extension;
                    EvaluateAndAdjustDuplicateNames(false);
                    // Repeats the check after duplicate adjustment, in case a suffix pushed the
                    // name over the reduced limit again.
                    adjustNameOfIndexedContent();
                }
                else
                {
                    Name = documentNameWithoutExt + extension;
                }
            }
        }

        /// <summary>
        /// Splits newName into stem and extension before checking it: "doc.pdf" gives stem "doc"
        /// and extension "pdf". "doc." has an empty extension and keeps the stem "doc." with its
        /// dot. Trailing spaces on the stem are then trimmed.
        /// </summary>
        public override NameValidationResponse validateRename(string newName)
        {
            string extension = string.Empty;
            if (newName.LastIndexOf(".") >= 0)
            {
                extension = newName.Substring(newName.LastIndexOf(".") + 1);
                if (extension != string.Empty)
                {
                    newName = newName.Substring(0, newName.LastIndexOf("."));
                }
                else
                {
                    newName = newName.Substring(0, newName.LastIndexOf(".") + 1);
                }
            }
            newName = newName.TrimEnd();
            NameValidationResponse response = new NameValidationResponse();
            response.result = NameValidation.Success;
            response.ErrorCode = string.Empty;
            if (newName != null)
            {
                long completeName;
                // A name that is only an extension, such as ".pdf", leaves an empty stem and fails
                // as ShouldBeGTZero.
                if (newName.Length == 0 || string.IsNullOrEmpty(newName))
                {
                    response.result = NameValidation.ShouldBeGTZero;
                    response.ErrorCode = "";
                }
                else
                {
                    if (extension != null && extension != string.Empty)
                    {
                        // Counts the stem, the dot and the extension: "doc" plus "pdf" gives 7.
                        completeName = (newName.Length + extension.Length) + 1;
                    }
                    else
                    {
                        completeName = newName.Length;
                    }
                    if (Indexer.IsIndexed)
                    {
                        // Indexed attachments add the index and three display characters. Index
                        // "12" turns 7 into 12, and that total is compared with
                        // X5AttachmentValidation.Length.
                        completeName = completeName + Indexer.Index.Length + 2 + 1;
                    }
                    // Checks run in a fixed order (length, characters, first character,
                    // duplicates), and the first one that fails decides the result.
                    if (completeName > X5AttachmentValidation.Length)
                    {
                        response.FolderNameLength = X5AttachmentValidation.Length;
                        response.result = NameValidation.TooLong;
                        response.ErrorCode = "";
                    }
                    else if ((newName.IndexOfAny(X5AttachmentValidation.NotAllowedChars)) >= 0 || newName.Contains(X5FolderValidation.NotAllowedStr2))
                    {
                        response.result = NameValidation.InvalidCharacters;
                        response.ErrorCode = "IL_2_6_27";
                    }
                    else if ((X5AttachmentValidation.NotAllowedStartingStr.Contains(newName.Substring(0, 1).ToString())))
                    {

                        response.ErrorCode = "IL_2_6_29"; ;
                        response.result = NameValidation.InvalidCharacters;
                    }
                    else if (!((IContent)Parent).Indexer.IsIndexed)
                    {
                        if (EvaluateDuplicateNames(newName))
                        {
                            response.result = NameValidation.DuplicateName;
                            response.ErrorCode = "";
                        }
                    }
                }
            }
            return response;
        }

        internal string ValidateAttachmentName(string attachmentName)
        {
            // Builds a single set of disallowed characters from NotAllowedChars plus every
            // character of NotAllowedStr2.
            char[] notAllowedCharsWithoutSpace = new char[X5AttachmentValidation.NotAllowedChars.Length + X5AttachmentValidation.NotAllowedStr2.Length];
            X5AttachmentValidation.NotAllowedChars.CopyTo(notAllowedCharsWithoutSpace, 0);
            X5AttachmentValidation.NotAllowedStr2.ToCharArray().CopyTo(notAllowedCharsWithoutSpace, X5AttachmentValidation.NotAllowedChars.Length);
            string copyAttachmentName = attachmentName;
            string[] tokens = attachmentName.Split(notAllowedCharsWithoutSpace);
            if ((attachmentName.IndexOfAny(notAllowedCharsWithoutSpace)) >= 0)
            {
                // Disallowed characters are simply removed. If that leaves nothing, the pieces are
                // joined with underscores instead, so a name made of two disallowed characters
                // becomes "__".
                attachmentName = string.Join(string.Empty, tokens);
                if (attachmentName.Length == 0)
                {
                    tokens = copyAttachmentName.Split(notAllowedCharsWithoutSpace);
                    attachmentName = string.Join("_", tokens);
                }
            }
            // An empty input makes Substring throw here. Leading characters found in
            // NotAllowedStartingStr are stripped one at a time, and a name stripped to nothing
            // becomes "_", which the loop then tests again.
            string firstChar = attachmentName.Substring(0, 1);
            while (X5AttachmentValidation.NotAllowedStartingStr.Contains(firstChar))
            {
                attachmentName = attachmentName.Remove(0, 1);
                if (attachmentName.Length == 0)
                {
                    attachmentName = "_";
                }
                firstChar = attachmentName.Substring(0, 1);
            }
            return attachmentName;
        }

        public override IndexingErrorResponce validateIndexing(string newName)
        {
            // No indexing other than standard indexing in N/A in X5Attachment
            IndexingErrorResponce idmErrorResponse = new IndexingErrorResponce { reasult = IndexValidation.NOT_SUPPORTED };
            return idmErrorResponse;
        }

        /// <summary>
        /// Staged group permissions are not kept for attachments, so this does nothing.
        /// </summary>
        public override void SetStagedGroupPermissions(IGroupPermission[] groupPermission, bool createNew)
        {

        }
    }
}
