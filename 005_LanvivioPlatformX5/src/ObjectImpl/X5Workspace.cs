using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.Preprocess;
using Lanvivio.Common.BusinessObject.Interface.Tags;
using Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Platform.X5.ObjectImpl
{
    /// <summary>
    /// Workspace of the X5 publication model. It holds top-level folders, which contain folders and
    /// publications, which in turn contain attachments; it also holds the workspace's users and
    /// groups. Serialization stores the base data plus an "Indexed" entry. Back-references in the
    /// restored objects are re-linked afterwards by ResetPersistedWSReferences or
    /// loadWrksFromLocally.
    /// </summary>
    [Serializable]
    public class X5Workspace : AbstractWorkspace, ISerializable
    {
        #region variables
        private int holdLevelCounter;
        private CompareResult compareResult = null;
        /// <summary>
        /// getAvailableActions clears and refills this list on every call. Every caller therefore
        /// gets the same list instance, and a later call changes a list that an earlier caller may
        /// still hold.
        /// </summary>
        private List<AvailableActions> availActionsList = null;
        private ICommunicator communicator;
        /// <summary>
        /// Serializes the lazy loads done by the getTopLevelFolders family of methods.
        /// </summary>
        private object thisLock = new Object();
        private SearchResult searchResult = new SearchResult();
        private string userName = string.Empty;
        private bool indexed;
        private bool hasAllParticipantPermissionDisabled;
        #endregion
        #region constructor
        /// <summary>
        /// Represents Workspace  object in the Publication model
        /// </summary>
        public X5Workspace()
            : base()
        {
            topFolders = new List<AbstractFolder>();
            // Only the context is null-guarded: with no context, userName is null, but a context
            // whose User is null still throws.
            userName = Context.currentContext?.User.Name;
            availActionsList = new List<AvailableActions>();
            IndexManager = new X5IndexManager();
        }
        #endregion

        #region properties

        public override AbstractFactory ObjectFactory
        {
            get
            {
                return new X5Factory();
            }
        }

        public override bool Indexed
        {
            get
            {
                // Always derived from the Indexunindex workspace preference, and false when no
                // preferences can be retrieved.
                WorkspacePreferences oWSPreferences = RetrieveWorkspaceOption();
                if (oWSPreferences != null)
                {
                    //Index/Unindex setting is a workspace setting which will allow turning the indexing functionality ON or OFF as appropriate.
                    if (oWSPreferences.Indexunindex == true)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }

            set
            {
                indexed = value;
            }
        }
        public bool HasAllParticipantPermissionDisabled
        {
            get { return hasAllParticipantPermissionDisabled; }
            set { hasAllParticipantPermissionDisabled = value; }
        }
        public override bool EffectiveDateEnabled
        {
            get
            {
                return effectiveDateEnabled;
            }

            set
            {
                effectiveDateEnabled = value;
            }
        }
        public bool PublicPrivateEnabled
        {
            get
            {
                return publicPrivateEnabled;
            }

            set
            {
                publicPrivateEnabled = value;
            }
        }

        #endregion

        /// <summary>
        /// This method will replace not supported characters with '_'
        /// </summary>
        /// <param name="publicationName">Publication Name</param>
        /// <returns>Valid publication name</returns>
        private string replacePublicationInvalidCharacters(string publicationName)
        {
            // Cleanup happens in two stages. First, disallowed characters are dropped. Only if
            // that leaves nothing is the original name taken again, with each disallowed character
            // turned into '_'. So a non-empty input never yields an empty name: a name made only
            // of three disallowed characters becomes "___". Truncation runs last, so underscores
            // count toward the limit. A null input throws here.
            if (publicationName.IndexOfAny(X5PublicationValidation.NotAllowedChars) >= 0)
            {
                string oldPublicationName = publicationName;
                foreach (char aChar in X5PublicationValidation.NotAllowedChars)
                {
                    publicationName = publicationName.Replace(Convert.ToString(aChar), "");
                }
                if (publicationName.Length == 0)
                {
                    publicationName = oldPublicationName;
                    foreach (char aChar in X5PublicationValidation.NotAllowedChars)
                    {
                        publicationName = publicationName.Replace(Convert.ToString(aChar), "_");
                    }
                }
            }
            // Remove(n) keeps the first n characters. For example, with a limit of 50, a
            // 60-character name keeps characters 0 to 49.
            if (publicationName.Length > X5PublicationValidation.Length)
            {
                publicationName = publicationName.Remove(Convert.ToInt32(X5PublicationValidation.Length));
            }
            return publicationName;
        }

        public override Lanvivio.Common.BusinessObject.Workspace.ExchangeStatisticsDetails GetStatistics()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This method will replace not supported characters with '_'
        /// </summary>
        /// <param name="folderName">Folder Name</param>
        /// <returns>Valid Folder name</returns>
        public override string replaceFolderInvalidCharacters(string folderName)
        {
            // Same rules as for publication names, but using X5FolderValidation's character set
            // and length.
            if (folderName.IndexOfAny(X5FolderValidation.NotAllowedChars) >= 0)
            {
                string oldFolderName = folderName;
                foreach (char aChar in X5FolderValidation.NotAllowedChars)
                {
                    folderName = folderName.Replace(Convert.ToString(aChar), "");
                }
                if (folderName.Length == 0)
                {
                    folderName = oldFolderName;
                    foreach (char aChar in X5FolderValidation.NotAllowedChars)
                    {
                        folderName = folderName.Replace(Convert.ToString(aChar), "_");
                    }
                }
            }
            if (folderName.Length > X5FolderValidation.Length)
            {
                folderName = folderName.Remove(Convert.ToInt32(X5FolderValidation.Length));
            }
            return folderName;
        }
        /// <summary>
        /// This method will replace not supported characters with '_'
        /// </summary>
        /// <param name="documentName">Document Name</param>
        /// <returns>Valid Document name</returns>
        public override string replaceDocumentInvalidCharacters(string documentName)
        {
            // Documents follow the publication name rules.
            return replacePublicationInvalidCharacters(documentName);
        }
        /// <summary>
        /// This method will replace not supported characters with '_'
        /// </summary>
        /// <param name="attachmentName">Attachement Name</param>
        /// <returns>Valid Attachment name</returns>
        private string replaceAttachmentInvalidCharacters(string attachmentName)
        {
            // Same rules, using X5AttachmentValidation. Attachment names carry their file
            // extension (IsAnyContentToProtect reads it from the name), and truncation keeps the
            // leading characters, so a name over the limit loses its end, extension included.
            if (attachmentName.IndexOfAny(X5AttachmentValidation.NotAllowedChars) >= 0)
            {
                string oldAttachmentName = attachmentName;
                foreach (char aChar in X5AttachmentValidation.NotAllowedChars)
                {
                    attachmentName = attachmentName.Replace(Convert.ToString(aChar), "");
                }
                if (attachmentName.Length == 0)
                {
                    attachmentName = oldAttachmentName;
                    foreach (char aChar in X5AttachmentValidation.NotAllowedChars)
                    {
                        attachmentName = attachmentName.Replace(Convert.ToString(aChar), "_");
                    }
                }
            }
            if (attachmentName.Length > X5AttachmentValidation.Length)
            {
                attachmentName = attachmentName.Remove(Convert.ToInt32(X5AttachmentValidation.Length));
            }
            return attachmentName;
        }

        /// <summary>
        /// Reverse the given string in paramater
        /// </summary>
        /// <param name="strParam">String to reverse</param>
        /// <returns>Reversed string</returns>
        public static string Reverse(string strParam)
        {
            // Recursive: each level removes the first character and appends it after the reversed
            // rest. For example, "abc" becomes Reverse("bc") + "a", which is "cb" + "a", giving
            // "cba". Empty and one-character strings are returned unchanged, and null throws. The
            // recursion depth equals the string's length.
            if (strParam.Length <= 1)
            {
                return strParam;
            }
            else
            {
                return Reverse(strParam.Substring(1)) + strParam.Substring(0, 1);
            }

        }

        /// <summary>
        /// Set the properties of the workspace from the clone workspace.
        /// </summary>
        /// <param name="objClone">Workspace cloned</param>
        public override void SetPropertiesFromClone(AbstractBusinessObject objClone)
        {
            // Copies scalar settings only; folders, users and groups are left as they are. Does
            // nothing when objClone is not an X5Workspace. HasAnyChangesToBeUploaded, which
            // clone() does copy, is not restored here.
            X5Workspace cloneWorkspace = objClone as X5Workspace;
            if (cloneWorkspace != null)
            {
                ArcEnabled = cloneWorkspace.ArcEnabled;
                setDisplayName(cloneWorkspace.DisplayName);
                Host = cloneWorkspace.Host;
                Id = cloneWorkspace.Id;
                ILArcEnabled = cloneWorkspace.ILArcEnabled;
                ILhost = cloneWorkspace.ILhost;
                ILLastUpdatedDate = cloneWorkspace.ILLastUpdatedDate;
                ILname = cloneWorkspace.ILname;
                ILuri = cloneWorkspace.ILuri;
                setLastUpdatedDate(cloneWorkspace.LastUpdatedDate);
                loaded = cloneWorkspace.loaded;
                freezeIndex = cloneWorkspace.freezeIndex;
                AggregateStatus = cloneWorkspace.AggregateStatus;
            }
        }

        public override AbstractBusinessObject clone()
        {
            cloning = true; //Cloning works to give the copy
            X5Workspace cloneWorkspace = new X5Workspace();//Setting all the properties
            cloneWorkspace.ArcEnabled = ArcEnabled;
            cloneWorkspace.setDisplayName(DisplayName);
            cloneWorkspace.Host = Host;
            cloneWorkspace.Id = Id;
            cloneWorkspace.ILArcEnabled = ILArcEnabled;
            cloneWorkspace.ILhost = ILhost;
            cloneWorkspace.ILLastUpdatedDate = ILLastUpdatedDate;
            cloneWorkspace.HasAnyChangesToBeUploaded = HasAnyChangesToBeUploaded;
            cloneWorkspace.ILname = ILname;
            cloneWorkspace.ILuri = ILuri;
            cloneWorkspace.setLastUpdatedDate(LastUpdatedDate);
            cloneWorkspace.loaded = loaded;
            cloneWorkspace.freezeIndex = freezeIndex;
            cloneWorkspace.AggregateStatus = AggregateStatus;
            cloneWorkspace.Indexed = this.Indexed;
            // Folders that are already DELETED are left out of the copy. Each folder clone is
            // pointed at the new workspace before being added, and addTopLevelFolder then clears
            // its parent. Users and groups are not copied.
            foreach (AbstractFolder folder in topFolders)
            {
                AbstractFolder aFolder = folder;
                if (!aFolder.hasStatus(ChangeStatus.Deleted))
                {
                    AbstractFolder aFolderClone = (AbstractFolder)aFolder.clone();
                    aFolderClone.SetWorkspace(cloneWorkspace);
                    cloneWorkspace.addTopLevelFolder(aFolderClone);
                }
            }
            cloning = false;
            return cloneWorkspace;
        }

        /// <summary>
        /// Sets the folders.
        /// </summary>
        /// <param name="folders">The folders.</param>
        public void setFolders(AbstractFolder[] folders)
        {
            // Works in two passes. The first maps every folder by CurrentID, so the second can
            // attach each child to its parent whatever their order in the array. Any earlier
            // folderMap is discarded. A folder whose ParentID is not a key in the map becomes
            // top-level. With duplicate CurrentIDs the last folder wins the map entry, though
            // every folder is still placed in the second pass. A null ParentID makes ContainsKey
            // throw.
            folderMap = new Dictionary<string, AbstractFolder>();
            foreach (AbstractFolder folder in folders)
            {
                folderMap[folder.CurrentID] = folder;
                Console.WriteLine("add folder {0}", folder.CurrentID);

            }
            foreach (AbstractFolder folder in folders)
            {
                Console.WriteLine("get folder {0}", folder.ParentID);
                if (folderMap.ContainsKey(folder.ParentID))
                {
                    folderMap[folder.ParentID].addChild(folder);
                }

                else
                {
                    addTopLevelFolder(folder);
                }
            }
        }

        /// <summary>
        /// Sets the publications.
        /// </summary>
        /// <param name="publications">The publications.</param>
        public void setPublications(X5Publication[] publications)
        {
            // Needs the folderMap built by setFolders. A publication whose ParentID is not a known
            // folder is skipped without notice. Paths are set only after the publication has been
            // attached to its folder.
            foreach (X5Publication publication in publications)
            {
                if (folderMap.ContainsKey(publication.ParentID))
                {
                    folderMap[publication.ParentID].addChild(publication);
                    SetDocumentPathsForPublication(publication);
                }
            }
        }

        /// <summary>
        /// Sets the comments.
        /// </summary>
        /// <param name="comments">The comments.</param>
        public void SetComments(X5Comment[] comments)
        {
            // Unlike setPublications, a null array is accepted here. The same parent rules apply.
            if (comments != null)
            {
                foreach (X5Comment comment in comments)
                {
                    if (folderMap.ContainsKey(comment.ParentID))
                    {
                        folderMap[comment.ParentID].addChild(comment);
                        SetDocumentPathsForPublication(comment);
                    }
                }
            }
        }
        /// <summary>
        /// Construct document path for all publications child to folder
        /// </summary>
        /// <param name="folderObject">AbstractFolder</param>
        private void SetDocumentPathsForPublication(AbstractFolder folderObject)
        {
            // Only direct children that are documents get a path; deeper levels are not visited.
            if (folderObject.Children != null && folderObject.Children.Length > 0)
            {
                foreach (IContent content in folderObject.Children)
                {
                    if (content is AbstractDocument)
                    {
                        (content as AbstractDocument).SetDocumentWorkspacePath();
                    }
                }
            }
        }

        /// <summary>
        /// Adds the top level folder.
        /// </summary>
        /// <param name="folder">The folder.</param>
        public override void addTopLevelFolder(AbstractFolder folder)
        {
            // A null parent and a ParentID set to empty are what mark a folder as top-level, so
            // callers do not need to clear them first.
            topFolders.Add(folder as X5Folder);
            folder.setParent(null);
            folder.ParentID = "";
        }

        /// <summary>
        /// Removes the top level folder.
        /// </summary>
        /// <param name="folder">The folder.</param>
        public override void removeTopLevelFolder(AbstractFolder folder)
        {
            topFolders.Remove(folder as X5Folder);
        }

        /// <summary>
        /// Rearranges the top level position of indexed folders
        /// Index = 10.0  First top level folder ; Index =20.0 Second top level folder. If some indexed folder is deleted then order will be in misplace. 
        /// To fix this problem we place indexed folder at proper levele by changing their index.
        /// </summary>
        /// <param name="indexErrorReportCol">Index Errors report collection</param>
        public override void RearrangeTopLevelFolders(IndexErrorReport indexErrorReportCol)
        {
            // A folder marked indexed whose index fails the 5.x check is treated as unindexed. It
            // goes after all indexed folders, its index is removed, and the problem is recorded in
            // indexErrorReportCol. The check receives the index wrapped in braces, e.g. "{2.0}".
            List<AbstractContent> unIndexedFolderList = new List<AbstractContent>();//List of unindexed folders
            List<AbstractFolder> indexedFolderList = new List<AbstractFolder>();//List of indexed folders
            foreach (X5Folder folder in topFolders)
            {
                //If folder is indexed then check validatity of its index. If not valid (error) then add it to unindex folder list
                //For valid Index folders add to indexed list else add to unindex list
                if (folder.Indexer.IsIndexed)
                {
                    if (!CommonUtilities.IsValidIndexFor5X("{" + folder.Indexer.Index + "}"))
                    {
                        unIndexedFolderList.Add(folder);
                    }
                    else
                    {
                        indexedFolderList.Add(folder);
                    }
                }
                else
                {
                    unIndexedFolderList.Add(folder);
                }
            }
            //Sort the final indexed List and unindexed list
            indexedFolderList.Sort(new SortIndexFolderByIndex());
            unIndexedFolderList.Sort(new SortUnIndexFolderByEffectiveDateOrBySortOrderOrByName());

            //Clear Top level folder list and add now rearranged folders in it
            topFolders.Clear();
            foreach (X5Folder folder in indexedFolderList)
            {
                folder.PutUnindexContentToEnd();
                topFolders.Add(folder);
            }
            //Add unindex folders to end and rectify invalid index of unindex folders
            foreach (X5Folder folder in unIndexedFolderList)
            {
                folder.RemoveIndexFromUnindexFolder(indexErrorReportCol);
                topFolders.Add(folder);
            }
        }

        /// <summary>
        /// Gets the top level folders.
        /// </summary>
        /// <returns>IFolder array</returns>
        public override IFolder[] getTopLevelFoldersForDownload()
        {
            // The bulk-download permission check runs only when the workspace is already loaded.
            // The call that performs the load does not apply it.
            lock (thisLock)
            {
                ILCLogging.HandleLogging("Entered X5Workspace getTopLevelFolders ", LogMessageType.Debug, LogMessagePriority.Logic);
                try
                {
                    if (isLoaded() && (!BulkDownloadEnabled))
                    {
                        DownloadWizardException ile = new DownloadWizardException("This workspace does not have Bulk Download Permissions.");
                        ile.ErrorCode = "IL_1_50_1";
                        throw ile;
                    }
                    if (!isLoaded())
                    {
                        // Cleared first so that loading starts from an empty list rather than
                        // adding to folders left from an earlier state.
                        if (topFolders != null)
                        {
                            topFolders.Clear();
                        }
                        LoadWorkspaceForDownload();
                        RemoveAndReAddBatchItems();
                    }
                }
                catch (ILCBaseApplicationException ibae)
                {
                    throw ibae;
                }
                catch (System.Exception theException)
                {
                    ILCException.HandleException(theException, LogMessageType.Error);
                    throw theException;
                }
                List<AbstractFolder> newTopLevelFolders = new List<AbstractFolder>();
                // A new array is built on each call. DELETED folders are left out of it but remain
                // in topFolders.
                foreach (var item in topFolders)
                {
                    if (!item.hasStatus(ChangeStatus.Deleted))
                        newTopLevelFolders.Add(item);
                }
                ILCLogging.HandleLogging("Exiting X5Workspace getToplevelFolders ", LogMessageType.Debug, LogMessagePriority.Logic);

                return newTopLevelFolders.ToArray();
            }
        }

        /// <summary>
        /// Gets the top level folders.
        /// </summary>
        /// <returns>IFolder array</returns>
        public override IFolder[] getTopLevelFolders()
        {
            // Lazy load under the lock. The first call made while unloaded fills topFolders; later
            // calls only filter it. Non-application exceptions are logged, and all exceptions are
            // rethrown.
            lock (thisLock)
            {
                ILCLogging.HandleLogging("Entered X5Workspace getTopLevelFolders ", LogMessageType.Debug, LogMessagePriority.Logic);
                try
                {
                    if (!isLoaded())
                    {
                        if (topFolders != null)
                        {
                            topFolders.Clear();
                        }
                        loadWorkspace();
                    }
                }
                catch (ILCBaseApplicationException ibae)
                {
                    throw ibae;
                }
                catch (System.Exception theException)
                {
                    ILCException.HandleException(theException, LogMessageType.Error);
                    throw theException;
                }
                List<AbstractFolder> newTopLevelFolders = new List<AbstractFolder>();
                foreach (var item in topFolders)
                {
                    if (!item.hasStatus(ChangeStatus.Deleted))
                        newTopLevelFolders.Add(item);
                }
                ILCLogging.HandleLogging("Exiting X5Workspace getToplevelFolders ", LogMessageType.Debug, LogMessagePriority.Logic);

                return newTopLevelFolders.ToArray();
            }
        }

        /// <summary>
        /// Gets folders in the workspace
        /// </summary>
        /// <param name="isLoadFoldersRequired">True if we need to Load Folders</param>
        /// <returns>Simple list of Top Level Folders with content as Children</returns>
        public override IFolder[] GetOnlyFolders(bool isLoadFoldersRequired = false)
        {
            lock (thisLock)
            {
                ILCLogging.HandleLogging("Entered X5Workspace GetTopLevelFoldersForFileSplit ", LogMessageType.Debug, LogMessagePriority.Logic);
                try
                {
                    // OnlyFoldersLoaded is a separate flag from isLoaded(). It is set only after
                    // LoadOnlyFolders returns, so a failed load is retried on the next call.
                    if (!OnlyFoldersLoaded)
                    {
                        if (topFolders != null)
                        {
                            topFolders.Clear();
                        }

                        LoadOnlyFolders();
                        OnlyFoldersLoaded = true;
                    }
                }
                catch (ILCBaseApplicationException ibae)
                {
                    throw ibae;
                }
                catch (System.Exception theException)
                {
                    ILCException.HandleException(theException, LogMessageType.Error);
                    throw theException;
                }
                List<AbstractFolder> newTopLevelFolders = new List<AbstractFolder>();
                foreach (var item in topFolders)
                {
                    if (!item.hasStatus(ChangeStatus.Deleted))
                        newTopLevelFolders.Add(item);
                }
                ILCLogging.HandleLogging("Exiting X5Workspace GetTopLevelFoldersForFileSplit ", LogMessageType.Debug, LogMessagePriority.Logic);

                return newTopLevelFolders.ToArray();
            }
        }

        /// <summary>
        /// Gets the folders in time bound workspace
        /// </summary>
        /// <returns>System Folder</returns>
        public override IFolder[] GetTopLevelFoldersForTimeBound()
        {
            lock (thisLock)
            {
                ILCLogging.HandleLogging("Entered X5Workspace GetTopLevelFoldersForTimeBound.", LogMessageType.Debug, LogMessagePriority.Logic);
                try
                {
                    // Same flow as getTopLevelFoldersForDownload, except that application
                    // exceptions are also logged before being rethrown.
                    if (isLoaded() && (!BulkDownloadEnabled))
                    {
                        DownloadWizardException ile = new DownloadWizardException("This workspace does not have Bulk Download Permissions.");
                        ile.ErrorCode = "IL_1_50_1";
                        throw ile;
                    }
                    if (!isLoaded())
                    {
                        if (topFolders != null)
                        {
                            topFolders.Clear();
                        }
                        LoadWorkspaceForDownload();
                        RemoveAndReAddBatchItems();
                    }
                }
                catch (ILCBaseApplicationException ibae)
                {
                    ILCException.HandleException(ibae, LogMessageType.Error);
                    throw ibae;
                }
                catch (System.Exception theException)
                {
                    ILCException.HandleException(theException, LogMessageType.Error);
                    throw theException;
                }
                List<AbstractFolder> newTopLevelFolders = new List<AbstractFolder>();
                foreach (var item in topFolders)
                {
                    if (!item.hasStatus(ChangeStatus.Deleted))
                        newTopLevelFolders.Add(item);
                }
                ILCLogging.HandleLogging("Exiting X5Workspace GetTopLevelFoldersForTimeBound.", LogMessageType.Debug, LogMessagePriority.Logic);

                return newTopLevelFolders.ToArray();
            }
        }




        /// <summary>
        /// Gets the communicator based on the transmission type.
        /// </summary>
        /// <returns>ICommunicator</returns>
        public override ICommunicator getCommunicator()
        {
            // Created on first use and kept for the lifetime of this instance. Creation does not
            // take thisLock.
            if (communicator == null)
            {
                communicator = new Lanvivio.Platform.X5.CommunicationManager.X5Communicator();
            }
            return communicator;
        }
        /// <summary>
        /// Gets the display name of the workspace
        /// </summary>
        /// <returns>Workspace name</returns>
        public override string getDisplayName()
        {
            //// Returning the name
            return getName();
        }

        /// <summary>
        /// Reindex folders and publications for fresh content upload
        /// </summary>
        /// <returns>Response</returns>
        public override Response reindexForFreshCopy()
        {
            // Renumbers the indexed top-level folders as 1.0, 2.0, ... and gives them sort orders
            // 100, 200, ... Unindexed folders are skipped and use up no number. The sort order is
            // written before the status check. A folder that is TO_BE_DELETED, DELETED or
            // TO_BE_REPLACED still gets ctrIndicies*100, but it does not advance the counter.
            // Example: indexed A, then B marked TO_BE_DELETED, then C. A gets 100 and "1.0", B
            // gets 200 with its index unchanged, and C gets 200 and "2.0".
            int ctrIndicies = 1;
            bool isFirstFolder = true;
            foreach (X5Folder folder in topFolders)
            {
                if (folder.Indexer.IsIndexed)
                {
                    long sortOrder = ctrIndicies * 100;
                    if (!folder.ILsortOrder.Equals(sortOrder))
                    {
                        folder.ILsortOrder = sortOrder;
                        // The folder is marked for update only when its sort order actually
                        // changes.
                        folder.setStatus(ChangeStatus.Updated);
                    }
                    //Do not process
                    //    -folders to be deleted
                    //    -deleted folders
                    //    -new publications folder placeholders
                    if (!(folder.hasStatus(ChangeStatus.Deleted) ||
                        folder.hasStatus(ChangeStatus.Deleted) ||
                        folder.hasStatus(ChangeStatus.Replaced)))
                    {
                        string strToplevelIndex = ctrIndicies.ToString() + ".0";
                        //Mark next toplevel folder index as default 1.0 and make indicies contiguous
                        if (isFirstFolder)
                        {
                            if (!strToplevelIndex.Equals(folder.Indexer.Index))
                            {
                                folder.SetIndexOneForTopLevelContent(strToplevelIndex, IndexErrorReportCol);
                            }
                            isFirstFolder = false;
                        }
                        else
                        {
                            //Make the index of the next indexed folder contiguous on the same level
                            if (!strToplevelIndex.Equals(folder.Indexer.Index))
                            {
                                folder.MakeIndexContigousOnSameLevel(strToplevelIndex, IndexErrorReportCol);
                            }
                        }
                        // Children are renumbered after the folder's own index is settled, and
                        // only for folders that passed the status check.
                        folder.reindexForFreshCopy(IndexErrorReportCol);
                        ctrIndicies++;
                    }
                }
            }
            return Response.Success;
        }
        /// <summary>
        /// This function is called for workspace compare
        /// </summary>
        /// <returns>Response</returns>
        public override CompareResult Compare()
        {
            try
            {
                // Each call builds a fresh CompareResult and stores it, replacing the previous
                // one.
                compareResult = new CompareResult(Id);
            }
            catch (System.Exception theException)
            {
                ILCException.HandleException(theException, LogMessageType.Error);
                throw theException;
            }
            return compareResult;
        }
        /// <summary>
        /// This function determines whether the effective date is enabled in the workspace or not
        /// </summary>
        /// <returns>Response</returns>
        public override Response IsEffectiveDateEnabled()
        {
            Response retResponse = Response.Failure;
            if (EffectiveDateEnabled)
            {
                retResponse = Response.Success;
            }
            else
            {
                retResponse = Response.Failure;
            }
            return retResponse;
        }
        /// <summary>
        /// This function determines whether the public/private option is enabled in the workspace or not
        /// </summary>
        /// <returns>Response</returns>
        public override Response IsPublicPrivateEnabled()
        {
            Response retResponse = Response.Failure;
            // For an unloaded workspace, the workspace agreement is accepted and the public data
            // fetched first, so this query can make server calls. If the communicator is not an
            // X5Communicator, the stored flag is read as it is.
            if (!isLoaded())
            {
                Lanvivio.Platform.X5.CommunicationManager.X5Communicator com = getCommunicator() as Lanvivio.Platform.X5.CommunicationManager.X5Communicator;
                if (com != null)
                {
                    com.acceptWorkspaceAgreement(ILuri);
                    com.PopulateWorkspacePublicDataForView(this);
                }
            }
            if (PublicPrivateEnabled)
            {
                retResponse = Response.Success;
            }
            else
            {
                retResponse = Response.Failure;
            }
            return retResponse;
        }

        /// <summary>
        /// Creates a new folder with the given name when the given folder has children
        /// </summary>
        /// <param name="fname">Folder name</param>
        /// <param name="Folder">Folder to check</param>
        /// <returns>AbstractFolder</returns>
        public override AbstractFolder DuplicateValidation(string fname, IFolder Folder)
        {
            // Returns a new, unattached folder named fname and marked dirty when Folder has at
            // least one child; otherwise returns null. The name is not compared with any existing
            // name here.
            X5Folder xFolder = new X5Folder(this);
            if (Folder.Children.Length > 0)
            {
                xFolder.setName(fname);
                xFolder.setMarkDirtyForFolder();
                return xFolder;
            }
            return null;
        }

        /// <summary>
        /// This method resets the web service references contained by the persisted AbstractWorkspace object.
        /// <remarks>The web service reference fields do not get serialized and hence this method needs to be invoked before transmit.</remarks>
        /// </summary>
        public override void ResetPersistedWSReferences()
        {
            // Re-links back-references after deserialization: folders and their content, users,
            // groups, and, for every publication, its attachments and group permissions. Null user
            // and group lists are replaced with empty ones. Unlike loadWrksFromLocally, nothing is
            // brought online or registered here.
            if (topFolders != null && topFolders.Count > 0)
            {
                foreach (AbstractFolder folder in topFolders)
                {
                    folder.SetWorkspace(this);
                    folder.SetParentForFolderContent(folder.ChildrenObjects);
                }
            }
            if (workspaceUsers == null)
            {
                workspaceUsers = new List<AbstractWorkspaceUser>();
            }
            foreach (AbstractWorkspaceUser wsUser in workspaceUsers)
            {
                wsUser.SetWorkspace(this);
            }
            if (workspaceGroups == null)
            {
                workspaceGroups = new List<WorkspaceUserGroup>();
            }
            foreach (WorkspaceUserGroup wsGroup in workspaceGroups)
            {
                wsGroup.SetWorkspace(this);
            }
            // TO_BE_DELETED publications, and publications under TO_BE_DELETED subfolders, are not
            // in this list, so their attachments and permissions are not re-linked here.
            IBusinessObject[] theObjects = GetFlatContentList(topFolders.ToArray());
            if (theObjects != null && theObjects.Length > 0)
            {
                foreach (IBusinessObject newobject in theObjects)
                {
                    X5Publication tempPub = newobject as X5Publication;
                    if (tempPub != null)
                    {
                        tempPub.SetParentPubForAttachments(tempPub.Attachments);
                        IGroupPermission[] groupPermissions = tempPub.GetGroupPermissions();
                        if (groupPermissions != null && groupPermissions.Length > 0)
                        {
                            foreach (IGroupPermission Gperm in groupPermissions)
                            {
                                (Gperm as GroupPermission).SetWorkspace(this);
                                Permission perm = (Gperm as GroupPermission).Permission as Permission;
                                if (perm != null)
                                {
                                    perm.SetWorkspace(this);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Loading a workspace which was persisted
        /// </summary>
        /// <param name="workspaceId">WorkspaceId to load</param>
        /// <returns>Response</returns>
        public override Response loadWrksFromLocally(string workspaceId)
        {
            #region Get Workspace object from local workspace file
            object oPersistenceObj = null;
            try
            {
                // Only application exceptions reset LoadFromLocally; any other exception leaves it
                // as it was.
                oPersistenceObj = PersistenceHelper.PersistenceHelper.retrievePersistedData(CommonUtilities.GetWorkspaceFileName(workspaceId, userName), userName, "");
            }
            catch (ILCBaseApplicationException ilc)
            {
                LoadFromLocally = false;
                throw ilc;
            }
            #endregion
            #region Deserialize all workspace data
            X5Workspace prsWorkspace = oPersistenceObj as X5Workspace;
            // The folder tree is taken over by reference, not copied. Each folder is then pointed
            // back at this instance.
            topFolders = prsWorkspace.topFolders;
            foreach (AbstractFolder folder in topFolders)
            {
                folder.SetWorkspace(this);
                folder.SetParentForFolderContent(folder.ChildrenObjects);
            }
            if (workspaceUsers == null)
            {
                workspaceUsers = new List<AbstractWorkspaceUser>();
            }
            workspaceUsers = prsWorkspace.workspaceUsers;
            // Users, groups and, below, group permissions are brought online and registered under
            // this instance's Id. This method never takes the Id from the file.
            foreach (AbstractWorkspaceUser wsUser in workspaceUsers)
            {
                AbstractBusinessObject absBzObj = wsUser as AbstractBusinessObject;
                absBzObj.SetWorkspace(this);
                absBzObj.online();
                absBzObj.register(Id.WorkspaceId);
            }

            if (workspaceGroups == null)
            {
                workspaceGroups = new List<WorkspaceUserGroup>();
            }
            workspaceGroups = prsWorkspace.workspaceGroups;
            foreach (WorkspaceUserGroup wsGrp in workspaceGroups)
            {
                AbstractBusinessObject absBzObj = wsGrp as AbstractBusinessObject;
                absBzObj.SetWorkspace(this);
                absBzObj.online();
                absBzObj.register(Id.WorkspaceId);
            }

            IBusinessObject[] theObjects = GetFlatContentList(topFolders.ToArray());
            if (theObjects != null && theObjects.Length > 0)
            {
                foreach (IBusinessObject newobject in theObjects)
                {
                    X5Publication tempPub = newobject as X5Publication;
                    if (tempPub != null)
                    {
                        tempPub.SetParentPubForAttachments(tempPub.Attachments);
                        IGroupPermission[] groupPermissions = tempPub.GetGroupPermissions();
                        if (groupPermissions != null && groupPermissions.Length > 0)
                        {
                            foreach (IGroupPermission Gperm in groupPermissions)
                            {
                                (Gperm as GroupPermission).SetWorkspace(this);
                                (Gperm as GroupPermission).online();
                                (Gperm as GroupPermission).register(Id.WorkspaceId);
                                Permission perm = (Gperm as GroupPermission).Permission as Permission;
                                if (perm != null)
                                {
                                    perm.SetWorkspace(this);
                                    perm.online();
                                    perm.register(Id.WorkspaceId);
                                }
                            }
                        }
                    }
                }
            }
            // Scalar settings are copied only after the object graph has been re-linked. Indexed
            // is not copied here, because its getter reads the workspace preferences.
            Host = prsWorkspace.Host;
            ILArcEnabled = prsWorkspace.ILArcEnabled;
            ILhost = prsWorkspace.ILhost;
            ILLastUpdatedDate = prsWorkspace.ILLastUpdatedDate;
            ILname = prsWorkspace.ILname;
            ILuri = prsWorkspace.ILuri;
            freezeIndex = prsWorkspace.freezeIndex;
            WasIndexFrozen = prsWorkspace.WasIndexFrozen;
            DisableForWork = prsWorkspace.DisableForWork;
            folderMap = prsWorkspace.folderMap;
            LocalWorkspace = prsWorkspace.LocalWorkspace;
            PhaseName = prsWorkspace.PhaseName;
            // From here on, the methods that lock on thisLock use the object read from the file,
            // not the one created in the constructor.
            thisLock = prsWorkspace.thisLock;
            WorkSpaceID = prsWorkspace.WorkSpaceID;
            workspaceRoles = prsWorkspace.workspaceRoles;
            PublicPrivateEnabled = prsWorkspace.PublicPrivateEnabled;
            EffectiveDateEnabled = prsWorkspace.EffectiveDateEnabled;
            IsContainChanged = prsWorkspace.IsContainChanged;

            #endregion
            return Response.Success;

        }

        /// <summary>
        /// Check for any name conflict occurs in 5.x
        /// </summary>
        /// <param name="contentName">Content Name</param>
        /// <returns>String</returns>
        public override string NameConflict(string contentName)
        {
            bool flag = false;
            // getTopLevelFolders loads the workspace if it is not yet loaded. For a top folder
            // with children, only its content is compared, never the folder's own name. A
            // childless top folder is compared itself, and only when it is indexed. The first
            // conflict ends the scan, and the name is then adjusted only against that top folder's
            // direct children.
            foreach (IFolder folder in getTopLevelFolders())
            {
                if (folder.Children.Length > 0)
                {
                    IContent[] conts = folder.Children;
                    flag = recursiveContentForNameConflict(conts, contentName);
                }
                else
                {
                    AbstractContent content = folder as AbstractContent;
                    if (content != null && content.Name != null && content.Indexer.IsIndexed)
                    {
                        flag = SearchNameInWorkspace(content, contentName);
                    }
                }
                if (flag)
                {
                    contentName = newDupliacateName(folder, contentName);
                    break;
                }
            }
            return contentName;
        }

        /// <summary>
        /// Check for document name conflict. Assign new name if duplicate document found and return name
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="number">Number</param>
        /// <returns>String</returns>
        private string appendSuffix(string name, int number)
        {
            // Everything from the first '(' onward is replaced by "(number)", but only when '(' is
            // not the first character. Examples: ("Report", 1) gives "Report(1)"; ("Report(1)", 2)
            // gives "Report(2)"; ("A(b)c", 3) gives "A(3)"; ("(x)", 1) gives "(x)(1)".
            if (name.IndexOf("(") > 0)
            {
                name = name.Substring(0, name.IndexOf("("))
                  + "("
                  + number
                  + ")";
            }
            else
            {
                name = name + "(" + number + ")";

            }
            return name;
        }

        /// <summary>
        /// Assign new document name if duplicate found
        /// </summary>
        /// <param name="IFolder">IFolder</param>
        /// <param name="contentName">contentName</param>
        /// <returns>String</returns>
        private string newDupliacateName(IFolder folder, string contentName)
        {
            // Each match increments count and re-suffixes the name. Later children are compared
            // against the name as updated so far, so the result depends on the order of the
            // children. Example: children "Doc" then "Doc(1)", with contentName "Doc". The first
            // child gives "Doc(1)", and the second then matches and gives "Doc(2)". The comparison
            // is trimmed and case-insensitive.
            int count = 0;
            foreach (IContent item in folder.Children)
            {
                if (((AbstractContent)item).Name.Trim().ToUpper().Equals(contentName.Trim().ToUpper()))
                {
                    count++;
                    contentName = appendSuffix(contentName, count);
                }
            }
            return contentName;
        }

        /// <summary>
        /// Check if duplicate conflict found for contents
        /// </summary>
        /// <param name="aContents">IContent</param>
        /// <param name="contentName">contentName</param>
        /// <returns>Boolean</returns>
        private bool recursiveContentForNameConflict(IContent[] aContents, string contentName)
        {
            // Unindexed content is never compared. The loop stops at the first match found in
            // aContents.
            bool flag = false;
            foreach (AbstractContent document in aContents)
            {
                if (document != null && document.Indexer.IsIndexed)
                {
                    flag = SearchNameInWorkspace(document, contentName);
                }
                if (flag)
                {
                    break;
                }
                else
                {
                    if (document is X5Folder)
                    {
                        X5Folder folder = document as X5Folder;
                        if (folder.Children.Length > 0)
                        {
                            recursiveContentForNameConflict(folder.Children, contentName);
                        }
                    }

                }
            }
            return flag;
        }

        /// <summary>
        /// Used to match content name for duplicate content in a particular workspace.
        /// </summary>
        /// <param name="aContent">Abstract content</param>
        /// <param name="contentName">Abstract content</param>
        /// <returns>Boolean</returns>
        private bool SearchNameInWorkspace(AbstractContent aContent, string contentName)
        {
            // The shared IndexAvailable and ContentTarget lists are cleared on every call, even
            // when an argument is null. Only folders and documents can match; a null argument
            // gives false.
            bool flag = false;
            //Reset all shared variables
            IndexAvailable = new List<string>();
            ContentTarget = new List<AbstractContent>();
            if ((contentName != null) && (aContent != null))
            {
                if (aContent is AbstractFolder)
                {

                    //Check in folder
                    //as sorting has been done on this step so
                    if (aContent.Name.Trim().ToUpper().Equals(contentName.Trim().ToUpper()))
                    {
                        flag = true;
                    }
                }
                else if (aContent is AbstractDocument)
                {
                    //Check in documents not in folders
                    if (aContent.Name.Trim().ToUpper().Equals(contentName.Trim().ToUpper()))
                    {
                        flag = true;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// This method is responsible for fetching the errors, while the indexed folder/document being uploaded 
        /// etc.
        /// </summary>
        /// <returns>The index error report collection of the workspace.</returns>
        public override IndexErrorReport GetIndexErrorReport()
        {
            // Called for its loading side effect; the folders it returns are not used. Any entry
            // in the report marks the workspace as changed, and this method never sets
            // IsContainChanged back to false.
            getTopLevelFolders();
            if (IndexErrorReportCol.Count > default(int))
                IsContainChanged = true;

            return IndexErrorReportCol;
        }

        /// <summary>
        /// This functiom fetches the pre-processing rules to be applied to the command child object
        /// </summary>
        /// <param name="tree">The stage root tree</param>
        /// <returns>The generic list of type PreProcessRule</returns>
        public override List<PreprocessRule> getPreprocessRules(StagedRoot tree)
        {
            // New rule instances are created on every call, always in this order: self-repair
            // filler, index validation, placeholder finalization, name validation.
            return new List<PreprocessRule>() { new RuleSelfRepairFiller(this, tree), new RuleIndexValidation(this, tree), new RuleFinalizePlaceHolder(this, tree), new RuleNameValidation(this, tree) };
        }

        /// <summary>
        /// At given state available action list from Enum
        /// </summary>
        /// <returns>Available action list</returns>
        public override List<AvailableActions> getAvailableActions(IBusinessObject[] cont)
        {
            // Save, Save_As, Exit, Cut, Copy and Paste are always offered. Retrieve is offered
            // unless DisableForWork is set. View is offered only when online, and Save_As_Template
            // only when online with at least one template.
            availActionsList.Clear();
            if (!DisableForWork)
            {
                availActionsList.Add(AvailableActions.Retrieve);
            }
            availActionsList.Add(AvailableActions.Save);
            availActionsList.Add(AvailableActions.SaveAsNew);
            availActionsList.Add(AvailableActions.Exit);
            if (Context.currentContext != null &&
                Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online)
            {
                availActionsList.Add(AvailableActions.View);
                Lanvivio.Common.BusinessObject.Interface.IWorkspaceTemplate[] templates = Context.currentContext.User.GetWorkspaceTemplates();
                if (templates != null && templates.Length > 0)
                {
                    availActionsList.Add(AvailableActions.Save_As_Template);
                }
            }
            availActionsList.Add(AvailableActions.Cut);
            availActionsList.Add(AvailableActions.Copy);
            availActionsList.Add(AvailableActions.Paste);
            if (isLoaded())
            {
                // When isFreezeIndex reports SUCCESS, the list ends with Freeze_Index and returns
                // early, so Unfreeze_Index, Publish, Permission and undo/redo are not offered.
                // Otherwise those are added, Permission only when CanPermissionNewContent
                // succeeds. An unloaded workspace gets nothing after Paste.
                if (isFreezeIndex() == Response.Success)
                {
                    availActionsList.Add(AvailableActions.Freeze_Index);
                    return availActionsList;
                }
                else
                {
                    availActionsList.Add(AvailableActions.Unfreeze_Index);
                    availActionsList.Add(AvailableActions.Publish);
                    if (CanPermissionNewContent() == Response.Success && !availActionsList.Contains(AvailableActions.PermissionNewContents))
                        availActionsList.Add(AvailableActions.PermissionNewContents);
                    getRedoUndoAvailableActions(availActionsList);
                }
            }
            return availActionsList;
        }
        /// <summary>
        /// add indexed top level folder
        /// </summary>
        /// <param name="folder">Folder</param>
        public override void addTopLevelIndexedFolder(AbstractFolder folder)
        {
            // Inserts the folder just before the first unindexed top folder, keeping indexed
            // folders ahead of unindexed ones. Examples: [indexed, indexed, unindexed] gives posit
            // 1 and inserts at 2; an empty list gives posit -1 and inserts at 0; three indexed
            // folders give posit 2 and insert at 3, the end. The folder's own index and status are
            // not touched.
            int posit = topFolders.Count - 1;
            for (int i = 0; i <= topFolders.Count - 1; i++)
            {
                if (topFolders[i].Indexer.IsIndexed == false)
                {
                    //If unindexted document found then go before it
                    posit = i - 1;
                    break;
                }
            }
            topFolders.Insert(posit + 1, folder as X5Folder);
        }
        /// <summary>
        /// sort top level folders
        /// </summary>
        public override void sortTopLevelFolders()
        {
            // Uses the same partition as RearrangeTopLevelFolders, but without validating indexes.
            // Unindexed folders are ordered by name only, not by effective date or sort order, and
            // no content inside them is moved.
            List<AbstractFolder> indexedDocuments = new List<AbstractFolder>();
            List<AbstractFolder> unindexedDocuments = new List<AbstractFolder>();
            foreach (AbstractFolder document in topFolders)
            {
                //If a top level folder is not indexed then get it in seprate list
                if (!document.Indexer.IsIndexed)
                {
                    unindexedDocuments.Add(document);
                }
                else
                {
                    indexedDocuments.Add(document);
                }
            }
            //Sort indexed top level folder , this is sorting of old code 
            indexedDocuments.Sort(new SortIndexFolderByIndex());
            //Sort un indexed top level folder
            unindexedDocuments.Sort(new SortUnIndexFolderByName());
            //Clear TopLevelFolder from existing items and the iterate the list
            //i.e. first put Indexed in document followed by unindexed
            topFolders.Clear();
            //Add to indexed document collection
            foreach (AbstractFolder document in indexedDocuments)
            {
                topFolders.Add(document);
            }
            //Add to unindexed document collection
            foreach (AbstractFolder document in unindexedDocuments)
            {
                topFolders.Add(document);
            }
        }
        /// <summary>
        /// Check for duplicate name validation
        /// </summary>
        /// <param name="abc">Abstract content</param>
        public override void checkNameForDupAndAdjustIfNeeded(AbstractContent abc)
        {
            // Only unindexed content that is not a publication has its name adjusted for
            // duplicates.
            if (abc.Indexer.IsIndexed)
                return;
            //No need for Publication as We Already Check If Publication Is Getting Replaced Or Not
            //So Check If The Object Is Publication And Not Folder
            if (abc is X5Publication)
                return;
            abc.EvaluateAndAdjustDuplicateNames(false);
        }

        /// <summary>
        /// Create new content
        /// </summary>
        /// <param name="contentName">Content Name</param>
        /// <param name="contentInfo">String</param>
        /// <param name="destinationObject">IBusinessObject</param>
        /// <param name="contentLocation">ContentLocation</param>
        /// <param name="applyCustomFieldValues">True if need to apply values for custom fields otherwise false</param>
        /// <returns>Response object</returns>
        public override Response CreateContent(string contentName, string[] contentInfo
         , IBusinessObject destinationObject, ContentLocation contentLocation, bool applyCustomFieldValues)
        {
            Response res = Response.Success;
            try
            {
                // Argument errors are thrown inside the try block, so callers see FAIL rather than
                // an exception. contentName may be null; the overloads below pass null.
                if (contentInfo == null || contentInfo.Length <= 0)
                {
                    throw new ArgumentNullException("contentInfo", "Argument cannot be null");
                }
                if (destinationObject == null)
                {
                    throw new ArgumentNullException("destinationObject", "Argument cannot be null");
                }
                GetParentFolder(destinationObject, contentLocation);
                WorkspacePreferences wp = RetrieveWorkspaceOption();
                X5FolderHelper helper = new X5FolderHelper();
                // One call can produce several contents, which are placed and wired one at a time.
                // If a later one fails, the earlier ones stay inserted and the response is still
                // FAIL.
                List<AbstractContent> aContents = helper.ConvertContentInfoToBusinessObjects(contentName, contentInfo,
                    destinationObject, contentLocation, this, wp);
                foreach (AbstractContent aContent in aContents)
                {
                    AbstractFolder parentFolder = null;
                    // Defaults to the workspace setting. For BEFORE or AFTER next to a top-level
                    // folder, it is taken from that neighbouring folder instead. This value is
                    // what the workspace wiring below receives.
                    bool isParentIndexed = Indexed;
                    switch (contentLocation)
                    {
                        case ContentLocation.Into://DEFAULT and INTO means same thing
                            if (destinationObject is AbstractFolder)
                            {
                                (destinationObject as AbstractFolder).InsertInto(aContent);
                                parentFolder = destinationObject as AbstractFolder;
                            }
                            else if (destinationObject is X5Workspace)
                            {
                                (destinationObject as X5Workspace).InsertInto(aContent as AbstractFolder);
                            }
                            break;
                        case ContentLocation.After:
                            if (destinationObject is AbstractFolder)
                            {
                                (destinationObject as AbstractFolder).InsertAfter(aContent);
                                parentFolder = (destinationObject as AbstractFolder).Parent as AbstractFolder;
                                if (parentFolder == null)
                                {
                                    //if parentfolder is null then content is inserted on top level
                                    //fix for (229440,229446)
                                    isParentIndexed = (destinationObject as AbstractFolder).Indexer.IsIndexed;
                                }
                            }
                            else if (destinationObject is AbstractDocument)
                            {
                                (destinationObject as AbstractDocument).InsertAfter(aContent);
                                parentFolder = (destinationObject as AbstractDocument).Parent as AbstractFolder;
                            }
                            break;
                        case ContentLocation.Before:
                            if (destinationObject is AbstractFolder)
                            {
                                (destinationObject as AbstractFolder).InsertBefore(aContent);
                                parentFolder = (destinationObject as AbstractFolder).Parent as AbstractFolder;
                                if (parentFolder == null)
                                {
                                    //if parentfolder is null then content is inserted on top level
                                    //fix for (229440,229446)
                                    isParentIndexed = (destinationObject as AbstractFolder).Indexer.IsIndexed;
                                }
                            }
                            else if (destinationObject is AbstractDocument)
                            {
                                (destinationObject as AbstractDocument).InsertBefore(aContent);
                                parentFolder = (destinationObject as AbstractDocument).Parent as AbstractFolder;
                            }
                            break;
                    }

                    #region wire up
                    //if parentFolder is null then content is inserted to top level
                    if (parentFolder != null)
                    {
                        helper.WireNewContentWithParent(parentFolder, aContent);
                    }
                    else
                    {
                        helper.WireNewFolderWithWorkspace(aContent as X5Folder, this, isParentIndexed);
                    }
                    if (!(aContent is X5Publication))
                    {
                        checkNameForDupAndAdjustIfNeeded(aContent);
                    }

                    #endregion
                    // The new content is marked dirty, along with its direct parent, or the
                    // workspace when the content is top-level.
                    aContent.MarkDirty();
                    if (parentFolder != null)
                    {
                        parentFolder.MarkDirty();
                    }
                    else
                    {
                        MarkDirty();
                    }
                }
                // Reindexing and re-sorting run once after all contents are placed, not once per
                // item.
                Reindex();
                sortTopLevelFolders();
            }
            catch (System.Exception theException)
            {
                res = Response.Failure;
                ILCException.HandleException(theException);
            }
            return res;
        }

        public override Response CreateContent(string[] contentInfo
    , IBusinessObject destinationObject, ContentLocation contentLocation, bool applyCustomFields, string[] guids
    , bool useCopyAPI, System.Collections.Generic.List<CopyDocumentReviewResultCF> copyDocCFs, DateTime? effectiveDate)
        {
            // On this path, trimIndexes and replaceContent are always false.
            return CreateContent(contentInfo, destinationObject, contentLocation, applyCustomFields, false, false);
        }

        public override Tuple<IBusinessObject[], bool, bool> CreateContentWithDragAndDrop(string[] contentInfo
    , IBusinessObject destinationObject, ContentLocation contentLocation, bool trimIndexes, bool replaceContent)
        {
            throw new NotImplementedException();
        }

        public override bool AssignCustomFieldsToDragAndDropContent(IBusinessObject[] contentList, bool applyCustomFieldValues)
        {
            throw new NotImplementedException();
        }

        public override Response CreateContent(string[] contentInfo
        , IBusinessObject destinationObject, ContentLocation contentLocation, bool applyCustomFieldValues, bool trimIndexes, bool replaceContent)
        {
            Response res = Response.Success;
            try
            {
                res = CreateContent(null, contentInfo, destinationObject, contentLocation, applyCustomFieldValues);
            }
            catch (System.Exception theException)
            {
                res = Response.Failure;
                ILCException.HandleException(theException);
            }
            return res;
        }

        /// <summary>
        /// Create new content
        /// </summary>
        /// <param name="contentName">Content name</param>
        /// <param name="contentType">CreateContentType</param>
        /// <param name="destinationObject">IBusinessObject</param>
        /// <param name="contentLocation">ContentLocation</param>
        /// <param name="isIndexed">True then indexed</param>
        /// <param name="applyCustomFieldValues">True if need to apply values for custom fields otherwise false</param>
        /// <returns>WSB resonse object</returns>
        public override WSBResponse CreateContent(string contentName, CreateContentType contentType,
        IBusinessObject destinationObject, ContentLocation contentLocation, bool isIndexed, bool applyCustomFieldValues)
        {
            WSBResponse retResponse = new WSBResponse() { MainResponse = Response.Success };
            try
            {
                // Empty names are rejected as well as null ones. All errors become FAIL instead of
                // propagating.
                if (String.IsNullOrEmpty(contentName))
                {
                    throw new ArgumentNullException("contentName", "Argument cannot be null");
                }
                if (destinationObject == null)
                {
                    throw new ArgumentNullException("destinationObject", "Argument cannot be null");
                }
                switch (contentType)
                {
                    case CreateContentType.Folder:
                        retResponse.MainResponse = CreateFolder(contentName, destinationObject
                            , contentLocation, isIndexed);
                        break;
                    case CreateContentType.Publication:
                        if (destinationObject is X5Folder)
                        {
                            retResponse.MainResponse =
                                (destinationObject as X5Folder).CreatePublication(contentName,
                                destinationObject, contentLocation);
                        }
                        else if (destinationObject is X5Publication)
                        {
                            // Next to a publication, the new publication is created through that
                            // publication's parent folder.
                            X5Folder parentFolder = (destinationObject as X5Publication).Parent as X5Folder;
                            retResponse.MainResponse =
                                (parentFolder).CreatePublication(contentName,
                                destinationObject, contentLocation);
                        }
                        break;
                }
            }
            catch (System.Exception theException)
            {
                retResponse.MainResponse = Response.Failure;
                ILCException.HandleException(theException);
            }
            return retResponse;
        }
        internal Response CreateFolder(string contentName, IBusinessObject destinationObject, ContentLocation contentLocation, bool isIndexed)
        {
            Response res = Response.Success;
            try
            {
                X5FolderHelper helper = new X5FolderHelper();
                GetParentFolder(destinationObject, contentLocation);
                X5Folder newFolder = helper.CreateFolder(contentName, this);
                X5Folder parentFolder = null;
                switch (contentLocation)
                {
                    case ContentLocation.Into://DEFAULT and INTO means same thing
                        if (destinationObject is X5Folder)
                        {
                            (destinationObject as X5Folder).InsertInto(newFolder);
                            parentFolder = destinationObject as X5Folder;
                        }
                        else if (destinationObject is X5Workspace)
                        {
                            InsertInto(newFolder);
                        }
                        break;
                    case ContentLocation.After:
                        if (destinationObject is X5Folder)
                        {
                            (destinationObject as X5Folder).InsertAfter(newFolder);
                            parentFolder = (destinationObject as X5Folder).Parent as X5Folder;
                        }
                        else if (destinationObject is X5Publication)
                        {
                            (destinationObject as X5Publication).InsertAfter(newFolder);
                            parentFolder = (destinationObject as X5Publication).Parent as X5Folder;
                        }
                        break;
                    case ContentLocation.Before:
                        if (destinationObject is X5Folder)
                        {
                            (destinationObject as X5Folder).InsertBefore(newFolder);
                            parentFolder = (destinationObject as X5Folder).Parent as X5Folder;
                        }
                        else if (destinationObject is X5Publication)
                        {
                            (destinationObject as X5Publication).InsertBefore(newFolder);
                            parentFolder = (destinationObject as X5Publication).Parent as X5Folder;
                        }
                        break;
                }
                //if parentFolder is null then content is inserted to top level
                if (parentFolder != null)
                {
                    helper.WireNewFolderWithParent(parentFolder, newFolder, isIndexed);
                }
                else
                {
                    helper.WireNewFolderWithWorkspace(newFolder, this, isIndexed);
                }
                checkNameForDupAndAdjustIfNeeded(newFolder);
                newFolder.MarkDirty();
                if (parentFolder != null)
                {
                    parentFolder.MarkDirty();
                }
                else
                {
                    MarkDirty();
                }
                Reindex();
                sortTopLevelFolders();
            }
            catch (System.Exception theException)
            {
                res = Response.Failure;
                ILCException.HandleException(theException);
            }
            return res;
        }

        /// <summary>
        /// This method determines whether the given content objects can be pasted at the destination or not
        /// </summary>
        /// <param name="selectedObjects">The array of business objects</param>
        /// <param name="destinationObject">The destination business object</param>
        /// <param name="contentLocation">The content location of typa ContentLocation</param>
        /// <returns>The response of either SUCCESS or FAIL</returns>
        public override Response CanPaste(IBusinessObject[] selectedObjects, IBusinessObject destinationObject, ContentLocation contentLocation)
        {
            Response retResponse = Response.Success;
            try
            {
                //Call Base Class; If Base Class Fails then Do Not Proceed
                retResponse = base.CanPaste(selectedObjects, destinationObject, contentLocation);
                if (retResponse == Response.Failure)
                {
                    return retResponse;
                }
                // Publications cannot be pasted at workspace level. Attachments are never a valid
                // target. A publication accepts only BEFORE or AFTER, not DEFAULT (into).
                if (destinationObject is X5Workspace)
                {
                    if (IsPublicationInList(selectedObjects))
                    {
                        retResponse = Response.Failure;
                        return retResponse;
                    }
                }
                else
                {
                    if (destinationObject is X5Attachment)
                    {
                        retResponse = Response.Failure;
                        return retResponse;
                    }
                    if (destinationObject is X5Publication && contentLocation == ContentLocation.Into)
                    {
                        retResponse = Response.Failure;
                        return retResponse;
                    }
                }
                //can not paste if dest parenthood chain contains any delete op item
                AbstractFolder destFolderTobeChecked = null;
                // Only the direct target folder is checked: the destination itself for DEFAULT,
                // its parent for BEFORE or AFTER. A top-level destination has no parent folder, so
                // it passes this check.
                if (contentLocation == ContentLocation.Into)
                {
                    if (destinationObject is AbstractFolder)
                    {
                        destFolderTobeChecked = destinationObject as AbstractFolder;
                    }
                }
                else
                {
                    if (destinationObject is AbstractFolder)
                    {
                        destFolderTobeChecked = (destinationObject as AbstractFolder).Parent as AbstractFolder;
                    }
                }
                if (destFolderTobeChecked != null && destFolderTobeChecked.hasStatus(ChangeStatus.Deleted))
                {
                    retResponse = Response.Failure;
                }
            }
            catch (System.Exception theException)
            {
                retResponse = Response.Failure;
                ILCException.HandleException(theException);
            }
            return retResponse;
        }

        /// <summary>
        /// This method determines whether any publication is present in the selected business objects or not
        /// </summary>
        /// <param name="selectedObjects">The array of business objects</param>
        /// <returns>Return true of publication is present; otherwise false</returns>
        private bool IsPublicationInList(IBusinessObject[] selectedObjects)
        {
            bool returnvalue = false;
            foreach (IBusinessObject bo in selectedObjects)
            {
                if (bo is X5Publication)
                {
                    returnvalue = true;
                    break;
                }
            }
            return returnvalue;
        }

        /// <summary>
        /// Determines if Indices need to be generated for top level folders
        /// Returns true if option is set as ON
        /// </summary>
        /// <returns>bool</returns>
        public override bool IsToMakeTopLevelFolderIndexed()
        {
            // Reads the same preference as the Indexed getter.
            return RetrieveWorkspaceOption().Indexunindex;
        }
        /// <summary>
        /// Determine if is it possible to create any place holder
        /// </summary>
        /// <param name="destinationObject">IBusinessObject</param>
        /// <returns>WSBResponse</returns>
        public override WSBResponse CanCreatePlaceholder(IBusinessObject destinationObject)
        {
            // Placeholders are never offered in X5.
            return new WSBResponse() { MainResponse = Response.Failure };
        }

        /// <summary>
        /// Determine if is it possible to create any publication
        /// </summary>
        /// <param name="destinationObject">IBusinessObject</param>
        /// <returns>WSBResponse</returns>
        public override WSBResponse CanCreatePublication(IBusinessObject destinationObject)
        {
            WSBResponse retResponse = new WSBResponse() { MainResponse = Response.Success };
            try
            {
                // The checks run in this order, so a frozen workspace reports its error code ahead
                // of any destination problem. A null destination passes the type checks, then
                // throws at hasStatus and ends as FAIL with no error code.
                if (isFreezeIndex() == Response.Success)
                {
                    return new WSBResponse() { MainResponse = Response.Failure, ErrorCode = "IL_2_4_120"/*Workspace is Freeze*/ };
                }
                if ((destinationObject is X5Workspace) || (destinationObject is X5Publication) || (destinationObject is X5Attachment))
                {
                    return new WSBResponse() { MainResponse = Response.Failure, ErrorCode = "IL_2_4_122"/*Not permitted to Create Publication on this Folder*/ };
                }
                if (destinationObject.hasStatus(ChangeStatus.Deleted))
                {
                    return new WSBResponse() { MainResponse = Response.Failure, ErrorCode = "IL_2_8_112"/*Adding publication is not allowed on deleted folder.*/ };
                }
            }
            catch (System.Exception theException)
            {
                retResponse.MainResponse = Response.Failure;
                ILCException.HandleException(theException);
            }
            return retResponse;
        }

        /// <summary>
        /// This function checks if an object/group of object is allowed to move from one location to another
        /// </summary>
        /// <param name="selectedObjects">The array of the source objects</param>
        /// <param name="destinationObject">The destination workspace of type IBusinessObject interface</param>
        /// <param name="contentLocation">The content location (DEFAULT/BEFORE/AFTER) of type ContentLocation</param>
        /// <returns>Response (Success or Fail)</returns>
        public override Response CanMove(IBusinessObject[] selectedObjects, IBusinessObject destinationObject, ContentLocation contentLocation)
        {
            Response response = base.CanMove(selectedObjects, destinationObject, contentLocation);
            if (response == Response.Failure)
                return response;
            AbstractFolder parentFolder = GetParentFolder(destinationObject, contentLocation);
            //Pub Cannot Be Directly Move in Workspace
            //Attachment Cannot Be Move In Workspace
            //Folder can be inside Workspace
            bool pubExist = IsObjectTypePresent(selectedObjects, X5ObjectTypes.X5Publication);
            bool attachExist = IsObjectTypePresent(selectedObjects, X5ObjectTypes.X5Attachment);
            bool folderExist = IsObjectTypePresent(selectedObjects, X5ObjectTypes.X5Folder);
            if (destinationObject is X5Workspace)
            {
                if (pubExist | attachExist)
                {
                    response = Response.Failure;
                    return response;
                }
            }
            else
            {
                //Folder are not possible inside Pub
                //Attachment are posssible inside Pub only
                if (parentFolder is X5Publication)
                {
                    if (folderExist | pubExist)
                    {
                        response = Response.Failure;
                        return response;
                    }
                }
            }
            //Get First Object's Parent
            AbstractFolder oneParentFolder = GetParentFolder(selectedObjects[0], ContentLocation.After);
            if (oneParentFolder != null && parentFolder != null && (!parentFolder.Indexer.IsIndexed) && oneParentFolder.Id.Index == parentFolder.Id.Index)
            {
                //unindex level folder move - consider invalid
                response = Response.Failure;
                return response;
            }
            //Null Destination Parent Folder Means that Destination is a Workspace
            if (parentFolder != null)
            {
                // Refuses to move a folder into its own subtree.
                foreach (IBusinessObject Object in selectedObjects)
                {
                    if (Object is AbstractFolder)
                    {
                        // Parent Folder being move inside child folder
                        //BackEnd :we need to check if destination is in source and source doesn't belong to destination
                        if (base.IsDestinationChildOfSource(parentFolder, Object as AbstractFolder))
                        {
                            response = Response.Failure;
                            break;
                        }
                    }
                }
            }
            return response;
        }
        /// <summary>
        /// This function determines if the array of business object contains the object type passed as parameter
        /// </summary>
        /// <param name="selectedObjects">The group of selected business objects</param>
        /// <param name="objectType">The object type being src/determined</param>
        /// <returns>Return true od the obect type is present; otherwise false</returns>
        private bool IsObjectTypePresent(IBusinessObject[] selectedObjects, X5ObjectTypes objectType)
        {
            bool returnValue = false;
            foreach (IBusinessObject bo in selectedObjects)
            {
                if (((objectType == X5ObjectTypes.X5Folder) && (bo is X5Folder)) ||
                    ((objectType == X5ObjectTypes.X5Publication) && (bo is X5Publication)) ||
                    ((objectType == X5ObjectTypes.X5Attachment) && (bo is X5Attachment)))
                {
                    returnValue = true;
                    break;
                }
            }
            return returnValue;
        }
        /// <summary>
        /// This function moves an object/group of object from one location to another
        /// </summary>
        /// <param name="selectedObjects">The array of the source objects</param>
        /// <param name="destinationObject">The destination workspace of type IBusinessObject interface</param>
        /// <param name="contentLocation">The content location (DEFAULT/BEFORE/AFTER) of type ContentLocation</param>
        /// <returns>Response (Success or Fail)</returns>
        public override Response Move(IBusinessObject[] selectedObjects, IBusinessObject destinationObject, ContentLocation contentLocation)
        {
            // base.Move performs the relocation. The bookkeeping below runs only when a
            // destination parent folder exists, and is skipped for moves to the workspace level.
            Response response = base.Move(selectedObjects, destinationObject, contentLocation);
            if (response == Response.Failure)
                return response;
            AbstractFolder parentFolder = GetParentFolder(destinationObject, contentLocation);
            if (parentFolder != null)
            {
                foreach (IBusinessObject Object in selectedObjects)
                {
                    // An item put back under the parent it was loaded with loses TO_BE_INSERTED.
                    // This only happens when OriginalParent was recorded and equals the
                    // destination's CurrentID; an empty OriginalParent leaves the status
                    // untouched.
                    AbstractContent AbsContent = Object as AbstractContent;
                    //If object coming from the same workspace, i.e, the Original Index matches that of new index
                    if (!string.IsNullOrEmpty(AbsContent.OriginalParent) && AbsContent.OriginalParent == parentFolder.CurrentID)
                    {
                        //Never mark existing object as a new record for DB updation;Thats an insert op
                        AbsContent.removeStatus(ChangeStatus.Added);
                        AbsContent.MarkDirty();
                    }
                    // The attachment's ParentID is brought in line with the publication that is
                    // now its Parent.
                    if (AbsContent is X5Attachment)
                    {
                        X5Publication newParent = (AbsContent as X5Attachment).Parent as X5Publication;
                        if (newParent != null && AbsContent.ParentID != newParent.CurrentID)
                        {
                            AbsContent.ParentID = newParent.CurrentID;
                        }
                    }
                    MarkMovedContentForUpdate(AbsContent);
                }
                parentFolder.MarkDirty();
            }
            return response;
        }
        /// <summary>
        /// Marks the children of moved publications for update when the move changes their indexed state
        /// </summary>
        /// <param name="movedContent">Moved content</param>
        private void MarkMovedContentForUpdate(AbstractContent movedContent)
        {
            // A publication's indexed state counts as changed in two cases. Either it is indexed
            // now but has no original index (moved into indexed content), or it is unindexed now
            // but has one (moved out). Only then are its children flagged, with
            // PUB_FOLDER_MOVED_INTO_INDEX or PUB_FOLDER_MOVED_OUT_OF_INDEX. Folders are searched
            // recursively for such publications; all other content is left alone.
            if (movedContent is X5Publication)
            {
                if ((movedContent.Indexer.IsIndexed && string.IsNullOrEmpty(movedContent.Indexer.OriginalIndex)) ||
                    (!movedContent.Indexer.IsIndexed && !string.IsNullOrEmpty(movedContent.Indexer.OriginalIndex)))
                {
                    X5Publication pub = movedContent as X5Publication;
                    if (pub.Children != null && pub.Children.Length > 0)
                    {
                        foreach (IContent child in pub.Children)
                        {
                            //Mark Publication Child For Updation
                            if (movedContent.Indexer.IsIndexed)
                            {
                                (child as AbstractContent).setStatus(ChangeStatus.Indexed);
                            }
                            else if (!movedContent.Indexer.IsIndexed)
                            {
                                (child as AbstractContent).setStatus(ChangeStatus.IndexRemoved);
                            }
                        }
                    }
                }
            }
            else if (movedContent is X5Folder)
            {
                X5Folder movedFolder = movedContent as X5Folder;
                if (movedFolder.Children != null && movedFolder.Children.Length > 0)
                {
                    foreach (IContent child in movedFolder.Children)
                    {
                        MarkMovedContentForUpdate(child as AbstractContent);
                    }
                }
            }
        }

        /// <summary>
        /// Used to create smart folders in workspace.
        /// </summary>
        public override void CreateSmartFolders()
        {
            // The three smart folders are appended after any existing top folders, with null IDs,
            // a null ParentID and no index. Each call appends another three.
            X5SmartFolder newSinceLastAccessFolder = new X5SmartFolder(this);
            newSinceLastAccessFolder.Name = Lanvivio.Common.ILResources.ILResources.GetString("DW_SF_NewSinceLastAccess");
            newSinceLastAccessFolder.OriginalName = newSinceLastAccessFolder.Name;
            newSinceLastAccessFolder.CurrentID = null;
            newSinceLastAccessFolder.ParentID = null;
            newSinceLastAccessFolder.Indexer.RemoveIndex();
            topFolders.Add(newSinceLastAccessFolder);
            smartFolderList.Add(newSinceLastAccessFolder);

            X5SmartFolder newSinceLastWeekFolder = new X5SmartFolder(this);
            newSinceLastWeekFolder.Name = Lanvivio.Common.ILResources.ILResources.GetString("DW_SF_NewSinceLastWeek");
            newSinceLastWeekFolder.OriginalName = newSinceLastWeekFolder.Name;
            newSinceLastWeekFolder.CurrentID = null;
            newSinceLastWeekFolder.ParentID = null;
            newSinceLastWeekFolder.Indexer.RemoveIndex();
            topFolders.Add(newSinceLastWeekFolder);
            smartFolderList.Add(newSinceLastWeekFolder);

            X5SmartFolder newSinceLastMonthFolder = new X5SmartFolder(this);
            newSinceLastMonthFolder.Name = Lanvivio.Common.ILResources.ILResources.GetString("DW_SF_NewSinceLastMonth");
            newSinceLastMonthFolder.OriginalName = newSinceLastMonthFolder.Name;
            newSinceLastMonthFolder.CurrentID = null;
            newSinceLastMonthFolder.ParentID = null;
            newSinceLastMonthFolder.Indexer.RemoveIndex();
            topFolders.Add(newSinceLastMonthFolder);
            smartFolderList.Add(newSinceLastMonthFolder);
        }

        /// <summary>
        /// Not supported in X5.
        /// </summary>
        public override void ResequenceContentByEffectiveDate()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Not supported in X5.
        /// </summary>
        /// <param name="documents">The list of AbstractDocument objects</param>
        public override void PopulateNoteForDocuments(List<AbstractDocument> documents)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Not supported in X5: both reading and setting throw.
        /// </summary>
        public override ContentSort ContentSortOrderBy { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }

        /// <summary>
        /// This method will insert new user(to be added) in workspace
        /// </summary>
        /// <param name="userDetails">Details of new user</param>
        /// <returns>Newly created workspace user</returns>
        public override IWorkspaceUser CreateWorkspaceUserWithoutAdd(WorkspaceUserDetails userDetails)
        {
            // The user is built, brought online and registered, but it is neither added to
            // workspaceUsers nor marked dirty. Errors are logged, not thrown; in that case the
            // return value is null or a partly set-up user.
            X5WorkspaceUser wsUser = null;
            ILCLogging.HandleLogging("Entered X5Workspace CreateWorkspaceUser ", LogMessageType.Debug, LogMessagePriority.Logic);
            try
            {
                wsUser = new X5WorkspaceUser(this);
                // The role test decides the status: PENDING when IsRoleValidForActiveStatus
                // returns true for the current phase, ACTIVE otherwise. The caller's userDetails
                // object is itself modified.
                userDetails.Status = (IsRoleValidForActiveStatus(userDetails.Role, this.PhaseName)) ? UserStatusType.PENDING : UserStatusType.ACTIVE;
                wsUser.UserDetails = userDetails;
                wsUser.online();
                wsUser.register(Id.WorkspaceId);
                wsUser.setStatus(ChangeStatus.Created);
            }
            catch (System.Exception ex)
            {
                ILCException.HandleException(ex);
                ILCLogging.HandleLogging("Exit X5Workspace CreateWorkspaceUser with Exception ", LogMessageType.Debug, LogMessagePriority.Logic);

            }
            ILCLogging.HandleLogging("Exit X5Workspace CreateWorkspaceUser ", LogMessageType.Debug, LogMessagePriority.Logic);
            return wsUser;
        }
        /// <summary>
        /// This method will insert new userGroup(to be added) in workspace
        /// </summary>
        /// <param name="groupDetails">Details of new user group</param>
        /// <returns>Newly created workspace user group</returns>
        public override IWorkspaceUserGroup CreateWorkspaceGroupWithoutAdd(WorkspaceGroupDetails groupDetails)
        {
            // Built, brought online and registered, but not added to workspaceGroups or marked
            // dirty. Errors are logged and the return value may be null.
            X5WorkspaceUserGroup wsGroup = null;
            ILCLogging.HandleLogging("Entered X5Workspace CreateWorkspaceGroupWithoutAdd ", LogMessageType.Debug, LogMessagePriority.Logic);
            try
            {
                wsGroup = new X5WorkspaceUserGroup(this);
                wsGroup.GroupDetails = groupDetails;
                wsGroup.online();
                wsGroup.register(Id.WorkspaceId);
                wsGroup.setStatus(ChangeStatus.Created);
            }
            catch (System.Exception ex)
            {
                ILCException.HandleException(ex);
                ILCLogging.HandleLogging("Exit X5Workspace CreateWorkspaceGroupWithoutAdd with Exception ", LogMessageType.Debug, LogMessagePriority.Logic);

            }
            ILCLogging.HandleLogging("Exit X5Workspace CreateWorkspaceGroupWithoutAdd ", LogMessageType.Debug, LogMessagePriority.Logic);
            return wsGroup;
        }
        /// <summary>
        /// This method will insert new userGroup(to be added) in workspace
        /// </summary>
        /// <param name="groupDetails">Details of new user group</param>
        /// <returns>Response object containing error code, if failing</returns>
        public override WSBResponse CreateWorkspaceGroup(WorkspaceGroupDetails groupDetails)
        {
            WSBResponse retResponse = new WSBResponse() { MainResponse = Response.Success };
            ILCLogging.HandleLogging("Entered X5Workspace CreateWorkspaceGroup ", LogMessageType.Debug, LogMessagePriority.Logic);
            try
            {
                // AddWorkspaceGroup logs and rethrows, so a failure is logged twice and then
                // reported as FAIL.
                AddWorkspaceGroup(groupDetails);
            }
            catch (System.Exception ex)
            {
                ILCException.HandleException(ex);
                ILCLogging.HandleLogging("Exit X5Workspace CreateWorkspaceGroup with Exception ", LogMessageType.Debug, LogMessagePriority.Logic);
                retResponse.MainResponse = Response.Failure;
            }
            ILCLogging.HandleLogging("Exit X5Workspace CreateWorkspaceGroup ", LogMessageType.Debug, LogMessagePriority.Logic);
            return retResponse;
        }

        /// <summary>
        /// This method is used for adding workspace group
        /// </summary>
        /// <param name="groupDetails">Group details</param>
        public override IWorkspaceUserGroup AddWorkspaceGroup(WorkspaceGroupDetails groupDetails)
        {
            IWorkspaceUserGroup newWsGrp = null;
            ILCLogging.HandleLogging("Entered X5Workspace CreateWorkspaceGroup ", LogMessageType.Debug, LogMessagePriority.Logic);
            try
            {
                X5WorkspaceUserGroup wsGroup = new X5WorkspaceUserGroup(this);
                wsGroup.GroupDetails = groupDetails;
                wsGroup.online();
                wsGroup.register(Id.WorkspaceId);
                wsGroup.setStatus(ChangeStatus.Created);
                // The group list is created on demand.
                if (workspaceGroups == null)
                {
                    workspaceGroups = new List<WorkspaceUserGroup>();
                }
                workspaceGroups.Add(wsGroup);
                wsGroup.MarkDirty();
                MarkDirty();
                newWsGrp = wsGroup;
            }
            catch (System.Exception ex)
            {
                ILCException.HandleException(ex);
                ILCLogging.HandleLogging("Exit X5Workspace CreateWorkspaceGroup with Exception ", LogMessageType.Debug, LogMessagePriority.Logic);
                throw ex;
            }
            ILCLogging.HandleLogging("Exit X5Workspace CreateWorkspaceGroup ", LogMessageType.Debug, LogMessagePriority.Logic);
            return newWsGrp;
        }

        /// <summary>
        /// This method will insert new user(to be added) in workspace
        /// </summary>
        /// <param name="userDetails">Details of new user</param>
        /// <returns>WSBResponse</returns>
        public override WSBResponse CreateWorkspaceUser(WorkspaceUserDetails userDetails)
        {
            // Uses the same status rule as CreateWorkspaceUserWithoutAdd. Here the user is also
            // added, and both the user and the workspace are marked dirty. Errors become FAIL.
            WSBResponse retResponse = new WSBResponse() { MainResponse = Response.Success };
            ILCLogging.HandleLogging("Entered X5Workspace CreateWorkspaceUser ", LogMessageType.Debug, LogMessagePriority.Logic);

            try
            {
                X5WorkspaceUser wsUser = new X5WorkspaceUser(this);
                userDetails.Status = (IsRoleValidForActiveStatus(userDetails.Role, this.PhaseName)) ? UserStatusType.PENDING : UserStatusType.ACTIVE;
                wsUser.UserDetails = userDetails;
                wsUser.online();
                wsUser.register(Id.WorkspaceId);
                wsUser.setStatus(ChangeStatus.Created);
                workspaceUsers.Add(wsUser);
                wsUser.MarkDirty();
                MarkDirty();
            }
            catch (System.Exception ex)
            {
                ILCException.HandleException(ex);
                ILCLogging.HandleLogging("Exit X5Workspace CreateWorkspaceUser with Exception ", LogMessageType.Debug, LogMessagePriority.Logic);
                retResponse.MainResponse = Response.Failure;

            }
            ILCLogging.HandleLogging("Exit X5Workspace CreateWorkspaceUser ", LogMessageType.Debug, LogMessagePriority.Logic);
            return retResponse;
        }
        #region publication file split
        /// <summary>
        /// Call to get yhe list of flatttened content. 
        /// </summary>
        /// <param name="contentObjects">businessObjects contained in the content file to be uploaded</param>
        /// <returns>Array of IBusinessObject</returns>
        public override IBusinessObject[] GetFlatContentList(IBusinessObject[] contentObjects)
        {
            // Only publications and folders in contentObjects are considered. A publication passed
            // in directly is kept unless it is TO_BE_DELETED. A folder passed in directly is
            // searched even when it is itself TO_BE_DELETED; only its TO_BE_DELETED subfolders are
            // skipped.
            List<AbstractContent> publications = new List<AbstractContent>();
            if (contentObjects != null && contentObjects.Length > 0)
            {
                foreach (IBusinessObject content in contentObjects)
                {
                    if (content is X5Publication)
                    {
                        if (!content.hasStatus(ChangeStatus.Deleted))
                        {
                            publications.Add(content as AbstractContent);
                        }
                    }
                    else if (content is X5Folder)
                    {
                        GetPublicationsInFolder(content as AbstractFolder, ref publications, false);
                    }
                }
            }
            return publications.ToArray();
        }

        /// <summary>
        /// Get the flat content from the workspace, including the contents of the top level folders
        /// </summary>
        /// <returns>IBusinessObject array</returns>
        public override IBusinessObject[] GetNewlyCreatedContentList()
        {
            List<AbstractContent> newPublications = GetNewlyCreatedPublications();
            return newPublications.ToArray();
        }

        /// <summary>
        /// Get the flat content from the workspace, including the contents of the top level folders
        /// </summary>
        /// <param name="contentObjects"></param>
        /// <returns></returns>
        public override IBusinessObject[] GetNewlyCreatedContentList(IBusinessObject[] contentObjects)
        {
            List<AbstractContent> newPublications = new List<AbstractContent>();
            if (contentObjects != null && contentObjects.Length > 0)
            {
                // An X5Workspace element replaces everything gathered so far with all new
                // publications of the workspace; elements after it add to that list. Entries are
                // not de-duplicated, so a publication reached twice appears twice.
                foreach (IBusinessObject content in contentObjects)
                {
                    if (content is X5Folder)
                    {
                        GetPublicationsInFolder(content as AbstractFolder, ref newPublications, true);
                    }
                    else if (content is X5Publication)
                    {
                        if (content.hasStatus(ChangeStatus.Created) &&
                            (!content.hasStatus(ChangeStatus.Deleted)))
                        {
                            newPublications.Add(content as AbstractContent);
                        }
                    }
                    else if (content is X5Workspace)
                    {
                        newPublications = GetNewlyCreatedPublications();
                    }
                }
            }
            return newPublications.ToArray();
        }

        /// <summary>
        /// Fetches the New/Unindexed/TO_BE_CREATED and not TO_BE_DELETED publications inside a workspace
        /// </summary>
        /// <returns>List of Abstract content with Publications</returns>
        private List<AbstractContent> GetNewlyCreatedPublications()
        {
            //Note: There is no possibilty of Existing Publication being Moved into New Folder
            //Possibility 1, Folder is Expanded with Delete in Front So No Backend Call for Folder to be loaded
            //Possibility 2, Folder is Never Expanded because Folder on Which it is dependent is Delted On Font and Backed for Processing Completed
            List<AbstractContent> publications = new List<AbstractContent>();
            // Errors are logged, and the publications found up to that point are returned.
            try
            {
                //Logic: To add  all new Publications
                //First Main Loop Traverses All Top Folders
                //Get Publication in Top Folders passing Boolean Flag as True Indicating to Get all new ccontent
                //Repeat om child folders by calling same function Recursively
                foreach (AbstractFolder folder in base.TopLevelFolders)
                {
                    GetPublicationsInFolder(folder, ref publications, true);
                }
            }
            catch (System.Exception ex)
            {
                ILCException.HandleException(ex);
            }
            return publications;
        }

        /// <summary>
        /// Gets the publications within a folder
        /// </summary>
        /// <param name="folderObject">Instance of folder object</param>
        /// <param name="documentList">List of publications</param>
        /// <param name="addOnlyNewDocuments">True, if the methods needs to add only TO_BE_CREATED documents in the folder</param>
        private void GetPublicationsInFolder(AbstractFolder folderObject, ref List<AbstractContent> documentList, bool addOnlyNewDocuments)
        {
            // Walks depth first in child order. Publications are tested before folders because
            // X5Publication is also an AbstractFolder and would otherwise be descended into. As a
            // result, attachments under publications are never collected. Nothing beneath a
            // TO_BE_DELETED folder is collected.
            if (folderObject != null && folderObject.ChildrenObjects != null)
            {
                foreach (AbstractContent child in folderObject.ChildrenObjects)
                {
                    if (child is X5Publication)
                    {
                        if (addOnlyNewDocuments)
                        {
                            //Add Only TO_BE_CREATED documents
                            //KB- 184515 Inconsistent 10000 issue
                            if (child.hasStatus(ChangeStatus.Created) &&
                                (!child.hasStatus(ChangeStatus.Deleted)))
                            {
                                documentList.Add(child);
                            }
                        }
                        else
                        {
                            //Add All Documents
                            if (!child.hasStatus(ChangeStatus.Deleted))
                            {
                                documentList.Add(child);
                            }
                        }
                    }
                    else if (child is AbstractFolder && !child.hasStatus(ChangeStatus.Deleted))
                    {
                        GetPublicationsInFolder(child as AbstractFolder, ref documentList, addOnlyNewDocuments);
                    }
                }
            }
        }

        /// <summary>
        /// Method to determine if any in the given list needs to be protected, based on file extension
        /// </summary>
        /// <param name="contentObjects"></param>
        /// <returns></returns>
        public override bool IsAnyContentToProtect(IBusinessObject[] contentObjects)
        {
            // Only publications passed in directly are examined, not those inside folders. The
            // first attachment whose extension qualifies ends the search.
            bool tobeProtected = false;
            if (contentObjects != null && contentObjects.Length > 0)
            {
                foreach (IBusinessObject content in contentObjects)
                {
                    if (content is X5Publication)
                    {
                        X5Publication containedPub = content as X5Publication;
                        if (containedPub != null)
                        {
                            if (containedPub.Children != null && containedPub.Children.Length > 0)
                            {
                                foreach (IContent pubAttach in containedPub.Children)
                                {
                                    if (pubAttach is X5Attachment)
                                    {
                                        if (CommonUtilities.IsValidProtectionDocument(Path.GetExtension((pubAttach as X5Attachment).getName()), false))
                                        {
                                            tobeProtected = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (tobeProtected)
                    {
                        break;
                    }
                }
            }
            return tobeProtected;
        }

        #endregion

        /// <summary>
        /// This method is used to get workspace custom fields definitions.
        /// </summary>
        /// <returns>Array of ICustomField</returns>
        public override ICustomField[] GetFieldDefinitions()
        {
            // X5 do not have custom fields
            return null;
        }

        /// <summary>
        /// This method will get active published custom fields
        /// </summary> 
        /// <returns>Array of ICustomField</returns>
        public override ICustomField[] GetActivePublishedCustomFields()
        {

            // X5 do not have custom fields
            return null;
        }

        /// <summary>
        /// This method will set default values to the custom fields attached with X5 documents of workspace
        /// </summary>
        /// <param name="cfields"></param>
        public override void SetDefaultValuesToCustomFields(ICustomField[] cfields)
        {
            //X5 do not have any implementation for this method hence blank implementation is done
        }

        /// <summary>
        /// This method is not required in PlatfirmX5.
        /// Incase of PlatformX6 it needs to be overrides as of now its blank.
        /// </summary>
        /// <param name="oneTimePassword"></param>
        /// <param name="challengeAnswer"></param>
        /// <param name="deliveryMethodValue"></param>
        /// <returns>WSB response as SUCCESS for X5</returns>
        public override WSBResponse GetMultiFactorEntry(string oneTimePassword
            , string challengeAnswer, string deliveryMethodValue)
        {
            return new WSBResponse() { MainResponse = Response.Success };
        }
        /// <summary>
        /// This method is no longer used and has no implementation in X5; Refer X6 or onwards implementation
        /// </summary>
        /// <param name="iBusinessObject">Business object</param>
        /// <returns>WSB response as SUCCESS for X5</returns>
        public override WSBResponse ApplyContentCustomFieldValues(IBusinessObject[] iBusinessObject)
        {
            //Not Supported in X5
            return new WSBResponse() { MainResponse = Response.Success };
        }
        /// <summary>
        /// This method is no longer used and has no implementation in X5; Refer X6 or onwards implementation
        /// </summary>
        /// <param name="iBusinessObject">Business object</param>
        /// <returns>WSB response as SUCCESS for X5</returns>
        public override WSBResponse ApplyContentCustomFieldValues(IBusinessObject[] iBusinessObject, CustomFieldType customFieldType)
        {
            //Not Supported in X5
            return new WSBResponse() { MainResponse = Response.Success };
        }
        /// <summary>
        /// This method is no longer used and has no implementation in X5; Refer X6 or onwards implementation
        /// </summary>
        /// <param name="iBusinessObject">Business object</param>
        /// <returns>WSB response as SUCCESS for X5</returns>
        public override WSBResponse ApplyGroupCustomFieldValues(IBusinessObject[] iBusinessObject)
        {
            //Not Supported in X5
            return new WSBResponse() { MainResponse = Response.Success };
        }
        /// <summary>
        /// Get the object data of the workspace
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                base.GetObjectData(info, context);
                // The value stored is the Indexed value derived from the preferences at save time.
                // Any failure is rethrown as SaveRetrievePersistedDataException.
                info.AddValue("Indexed", Indexed);
                
            }
            catch (System.Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error saving X5Workspace", ex);
            }
        }

        /// <summary>
        /// Initializes a new instance of the X5Workspace class.
        /// </summary>
        /// <param name="info">Serialization info object</param>
        /// <param name="context">Streaming context</param>
        public X5Workspace(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            try
            {
                // A stream without an "Indexed" entry yields false. topFolders (when absent), the
                // action list and the index manager are rebuilt here rather than read from the
                // stream. Unlike the default constructor, this one throws when there is no current
                // context, and that surfaces as SaveRetrievePersistedDataException.
                bool? isIndexed = PersistenceUtility.GetBoolPropertyValue(info, "Indexed");
                if (!isIndexed.HasValue)
                {
                    Indexed = false;
                }
                else
                {
                    Indexed = isIndexed.Value;
                }
                
                if (topFolders == null)
                {
                    topFolders = new List<AbstractFolder>();
                }
                userName = Context.currentContext.User.Name;
                availActionsList = new List<AvailableActions>();
                IndexManager = new X5IndexManager();
            }

            catch (System.Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving X5Workspace", ex);
            }
        }

        /// <summary>
        /// Restores the selected content to the last released state
        /// </summary>
        /// <param name="contents">List of ContentPartial objects</param>
        /// <returns>Dictionary of type ContentPartial and WSBResponse</returns>
        public override Dictionary<ContentPartial, WSBResponse> RollbackContent(List<ContentPartial> contents)
        {
            // Only folders (smart folders included) and documents are handled; items of any other
            // type get no entry in the result. A null contents list gives an empty result.
            Dictionary<ContentPartial, WSBResponse> rollbackResp = new Dictionary<ContentPartial, WSBResponse>();

            List<ContentPartial> folders = new List<ContentPartial>();
            List<AbstractBusinessObject> towsbelimbo = new List<AbstractBusinessObject>();
            List<AbstractBusinessObject> folderbelimbo = new List<AbstractBusinessObject>();
            List<ContentPartial> documents = new List<ContentPartial>();
            List<AbstractBusinessObject> docsbelimbo = new List<AbstractBusinessObject>();

            if (contents != null)
            {
                foreach (ContentPartial cp in contents)
                {
                    if (cp.ItemType == ItemType.Folder || cp.ItemType == ItemType.SmartFolder)
                        folders.Add(cp);
                    else if (cp.ItemType == ItemType.Document)
                        documents.Add(cp);
                }
                // A document whose name no longer matches (compared case-insensitively) is still
                // rolled back and reported as SUCCESS, with GARRORIX_NoMatchDocVersion attached as a
                // note. An unknown id is reported as FAIL with GARRORIX_NoMatchDocID, and nothing is
                // deleted for it.
                foreach (ContentPartial cp in documents)
                {
                    AbstractDocument adoc = GetContentAsBusinessObject(cp.Id) as AbstractDocument;
                    if (adoc == null)
                    {
                        WSBResponse wb = new WSBResponse();
                        wb.MainResponse = Response.Failure;
                        wb.ErrorCode = "GARRORIX_NoMatchDocID";
                        rollbackResp.Add(cp, wb);
                        continue;
                    }
                    //Test Case 10003-- Version Has Been Changed
                    if (!adoc.Name.ToLower().Equals(cp.Name.ToLower()))
                    {
                        WSBResponse wb = new WSBResponse();
                        wb.MainResponse = Response.Success;//We Do Not Want to Stop Fialure
                        wb.ErrorCode = "GARRORIX_NoMatchDocVersion";
                        docsbelimbo.Add(adoc);
                        rollbackResp.Add(cp, wb);
                        continue;
                    }
                    docsbelimbo.Add(adoc);
                    WSBResponse wb1 = new WSBResponse();
                    wb1.MainResponse = Response.Success;
                    rollbackResp.Add(cp, wb1);
                }
                foreach (ContentPartial cp in folders)
                {
                    AbstractFolder afol = GetContentAsBusinessObject(cp.Id) as AbstractFolder;
                    if (afol != null)
                        towsbelimbo.Add(afol);//FIRST DOCS THEN FOLDERS
                }
                // Documents are deleted before folders, so the HasNotDeletedChildrens check below
                // already counts them as deleted.
                if (docsbelimbo.Count > 0)
                    Delete(docsbelimbo.ToArray());
                // Every folder is marked in this one call, before any of them is checked. The
                // reversal that follows only changes the order of the checks and of the result
                // entries.
                if (towsbelimbo.Count > 0)
                    DeleteSingle(towsbelimbo.ToArray());
                //It should essentially do a bottom up deletion of folders, hence the following operations
                folders.Reverse();
                //Perform Contains Test
                foreach (ContentPartial cp in folders)
                {
                    AbstractFolder afol = GetContentAsBusinessObject(cp.Id) as AbstractFolder;
                    // A folder id that cannot be resolved is reported as FAIL with
                    // GARRORIX_NoMatchFolID.
                    if (afol == null)
                    {
                        WSBResponse wb = new WSBResponse();
                        wb.MainResponse = Response.Failure;
                        wb.ErrorCode = "GARRORIX_NoMatchFolID";
                        rollbackResp.Add(cp, wb);
                        continue;
                    }
                    // A folder that still has children that are not deleted is reported as FAIL
                    // with GARRORIX_CanNotDeleteFol. Its TO_BE_DELETED flag is turned back off after
                    // the loop.
                    if (afol.HasNotDeletedChildrens())
                    {
                        WSBResponse wb = new WSBResponse();
                        wb.MainResponse = Response.Failure;
                        wb.ErrorCode = "GARRORIX_CanNotDeleteFol";
                        folderbelimbo.Add(afol);
                        rollbackResp.Add(cp, wb);
                        continue;
                    }
                    WSBResponse wb1 = new WSBResponse();
                    wb1.MainResponse = Response.Success;
                    rollbackResp.Add(cp, wb1);
                }
                //Turn Back TO_BE_DELETED flag off
                foreach (AbstractFolder folder in folderbelimbo)
                {
                    folder.UndeleteSingle();
                }

            }
            return rollbackResp;
        }

        /// <summary>
        /// This method is used to get total number of contents present in a workspace
        /// </summary>
        /// <returns>Total number of contents present in a workspace</returns>
        public override long GetTotalNoOfContents()
        {
            throw new NotImplementedException("GetTotalNoOfContents() method needs to be implemented!");
        }

        public override ICustomField[] GetFieldDefinitions(CustomFieldType customFieldType)
        {
            // X5 do not have custom fields
            return null;
        }

        public override ITag[] GetTagDefinitions()
        {
            // X5 do not have tag fields
            return null;
        }

        public override DocumentOwnership GetDocumentOwnership(IBusinessObject[] businessObjects)
        {
            // X5 do not have Document Ownership retrieval method
            throw new NotImplementedException();
        }

        public override WSBResponse SetDocumentOwnershipType(IBusinessObject[] businessObjects, DocumentOwnershipType ownershipType)
        {
            // X5 do not have Document Ownership set method
            throw new NotImplementedException();
        }

        public override WSBResponse SetDocumentOwnershipGroup(IBusinessObject[] businessObjects, IWorkspaceUserGroup owningGroup)
        {
            // X5 do not have Document Ownership set method
            throw new NotImplementedException();
        }

        public override WSBResponse SetDocumentOwnershipUser(IBusinessObject[] businessObjects, IWorkspaceUser owningUser)
        {
            // X5 do not have Document Ownership method
            throw new NotImplementedException();
        }

        public override IWorkspaceUserGroup[] GetAvailableOwningGroups(IWorkspaceUser wsUser, DocumentOwnershipType ownershipType)
        {
            // X5 do not have Document Ownership retrieval method
            throw new NotImplementedException();
        }

        public override IWorkspaceUser[] GetAvailableOwningUsers(IWorkspaceUserGroup wsGroup, DocumentOwnershipType ownershipType)
        {
            // X5 do not have Document Ownership retrieval method
            throw new NotImplementedException();
        }

        public override void ProcessUploadComparisonReport(IBusinessObject startBusinessObject, string localSystemPath, bool onlyErrors)
        {
            //In X5 there is no detected error reports 
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets the group members roles
        /// </summary>
        /// <returns>Group member roles in string[]</returns>
        public override string[] GetWorkspaceGroupMemberRoles()
        {
            return null;
        }

        /// <summary>
        /// Gets the Protection Non Supported Documents
        /// </summary>
        /// <param name="onlyNew">bool</param>
        /// <returns>Protection Non Supported Documents in IBusinessObject array</returns>
        public override IBusinessObject[] GetProtectionNonSupportedDocuments(bool onlyNew)
        {
            return null;
        }

        public override IBusinessObject[] GetFlatContentList()
        {
            // Returns every publication in the workspace except TO_BE_DELETED ones and those under
            // TO_BE_DELETED subfolders.
            List<AbstractContent> publications = new List<AbstractContent>();
            if (TopLevelFolders != null && TopLevelFolders.Count > 0)
            {
                foreach (AbstractFolder folder in TopLevelFolders)
                {
                    GetPublicationsInFolder(folder, ref publications, false);
                }
            }
            return publications.ToArray();
        }

        public override IFolder[] LazyGetTopLevelFolders()
        {
            throw new NotImplementedException();
        }

        public override EnterWorkspaceFlags EnterWorkspace()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Not supported in X5.
        /// </summary>
        /// <param name="customFieldType">CustomFieldType</param>
        /// <param name="selectAllForEdit">True if all fields need to be selected for edit</param>
        /// <returns>Array of ICustomField objects</returns>
        public override Lanvivio.Common.BusinessObject.Interface.CustomFields.ICustomField[] GetActivePublishedCustomFieldsForEdit(CustomFieldType customFieldType, bool selectAllForEdit)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Not supported in X5.
        /// </summary>
        /// <returns>The web service response type</returns>
        public override WSBResponse LazyLoadCustomFieldDefinitions()
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Not supported in X5.
        /// </summary>
        /// <param name="dicUserDetails">Dictionary of User details</param>
        /// <returns>Returns the user/group comparison report</returns>
        public override global::UserComparisonReport GenerateUserComparisonReport(Dictionary<WorkspaceUserDetails, Dictionary<string, string>> dicUserDetails)
        {
            throw new NotImplementedException();
        }

        public override WSBResponse ExportDocumentMetaData(string filePath)
        {
            throw new NotImplementedException();
        }

        public override void ApplyCFValues(IBusinessObject businessObject, Lanvivio.Common.BusinessObject.Interface.CustomFields.ICustomFieldValue[] fieldValues, Lanvivio.Common.BusinessObject.Interface.CustomFields.ICustomField[] fieldDefinitions)
        {
            throw new NotImplementedException();
        }

        public override string ValidateLimits()
        {
            //Not required for X5
            return null;
        }
        
        public override bool SetCopyDocumentReviewResultCF(List<CopyDocumentReviewResultCF> uicustomFields)
        {
            throw new NotImplementedException();
        }

        public override CopyDocumentReviewResult GetCopyDocumentReviewResult(CopyDocumentReviewResult reviewResult)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Selector used by IsObjectTypePresent.
        /// </summary>
        private enum X5ObjectTypes
        {
            X5Folder = 0,
            X5Publication = 1,
            X5Attachment = 2
        }
    }
}
