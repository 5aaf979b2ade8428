/*
 * Adds the exchange-related operations of a workspace and ties each one to an action type in
 * addExchangeHandlers. A caller sends an action object, and the matching private handler reads its
 * fields and calls the public method. The sync fields hold state only in memory:
 * SetWorkspaceSyncProcessing writes them and the two getters read them back. Settings saves,
 * content deletes and file-size checks rely on the current Context, SynchronizationManager and the
 * user, while both access-report methods use GetReportDocuments to turn a selection into documents
 * before loading notes. Termination and archive orders answer Failure here and are left to
 * overriding types.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Platform.ObjectImpl
{
    public abstract partial class AbstractWorkspace : AbstractBusinessObject, IWorkspace
    {
        /// <summary>
        /// Both fields start cleared, and SetWorkspaceSyncProcessing keeps them in step, so
        /// syncOperationType is non-empty only while syncProcessingStarted is true.
        /// </summary>
        private bool syncProcessingStarted;
        private string syncOperationType = string.Empty;

        /// <summary>
        /// Set when the workspace holds more content permissions than the limits allow.
        /// </summary>
        public bool ContentPermissionsOverLimit { get; protected set; }

        /// <summary>
        /// Every handler returns object, so bool, string and array results come back boxed, and the
        /// caller must cast them to the type the public method returns.
        /// </summary>
        private void addExchangeHandlers()
        {
            addHandler(typeof(WorkspaceActionSetSyncProcessingStatus), new ActionHandler(handleSetSyncProcessingStatus));
            addHandler(typeof(WorkspaceActionGetSyncOperationType), new ActionHandler(handleGetSyncOperationType));
            addHandler(typeof(WorkspaceActionGetSyncProcessingStatus), new ActionHandler(handleGetSyncProcessingStatus));
            addHandler(typeof(WorkspaceActionOrderShippingArchive), new ActionHandler(handleOrderShippingArchive));
            addHandler(typeof(WorkspaceActionOrderDownloadableArchive), new ActionHandler(handleOrderDownloadableArchive));
            addHandler(typeof(WSActionContentPermissionOverLimit), new ActionHandler(handleGetContentPermissionsOverLimit));
            addHandler(typeof(WorkspaceActionValidateExchangeTermination), new ActionHandler(handleValidateExchangeTermination));
            addHandler(typeof(WorkspaceActionExchangeTermination), new ActionHandler(handleExchangeTermination));
            addHandler(typeof(WSActionSaveSettings), new ActionHandler(handleWSActionSaveSettings));
            addHandler(typeof(WSActionIsWelcomeAlertForCloningSuppressed), new ActionHandler(handleWSActionIsWelcomeAlertForCloningSuppressed));
            addHandler(typeof(WSActionUpdateWelcomeAlert), new ActionHandler(handleWSActionUpdateWelcomeAlert));
            addHandler(typeof(WSActionIsDCNExchange), new ActionHandler(handleWSActionIsDCNExchange));
            addHandler(typeof(WorkspaceActionCheckFilesExceedsMaxLimit), new ActionHandler(handleWSActionCheckFilesExceedsMaxLimit));
            addHandler(typeof(WorkspaceActionDeleteWithoutDirty), new ActionHandler(handleDeleteWithoutDirty));
            addHandler(typeof(WorkspaceActionGetDocAccessReportPerDoc), new ActionHandler(handleGetDocAccessReportPerDoc));
            addHandler(typeof(WorkspaceActionGetDocsForDocAccessReport), new ActionHandler(handleGetDocsForDocAccessReport));
        }

        #region Sync processing

        /// <summary>
        /// Records that a sync operation of the given type started or ended on this workspace.
        /// </summary>
        public bool SetWorkspaceSyncProcessing(string operationType, bool syncProcessingStarted)
        {
            // Ending a sync drops the operation type. For example, ("Upload", true) stores
            // "Upload" and ("Upload", false) then stores an empty string, so GetSyncOperationType
            // names an operation only while one is running. The method always returns true.
            this.syncProcessingStarted = syncProcessingStarted;
            this.syncOperationType = syncProcessingStarted ? operationType : string.Empty;
            return true;
        }

        public bool GetSyncProcessingStatus()
        {
            return syncProcessingStarted;
        }

        public string GetSyncOperationType()
        {
            return syncOperationType;
        }

        #endregion

        #region Exchange termination and archives

        /// <summary>
        /// Closing an exchange is a server operation of the kinds of workspace that offer it; the
        /// base refuses.
        /// </summary>
        public virtual WSBResponse ValidateExchangeTermination()
        {
            return new WSBResponse { MainResponse = Response.Failure };
        }

        public virtual WSBResponse ExchangeTermination(DealComplete dealComplete, DealCurrency dealCurrency, DealCompleteRange dealCompleteRange, DateTime dealClosingDate)
        {
            return new WSBResponse { MainResponse = Response.Failure };
        }

        /// <summary>
        /// Archives are ordered from the server by the kinds of workspace that offer them; the
        /// base refuses.
        /// </summary>
        public virtual WSBResponse OrderDownloadableArchive(bool includeAuditInfo, string viewpointUser, ArchiveType archiveType, ArchiveDeliveryFormat archiveDeliveryFormat, string recipientEmail, string countryId)
        {
            return new WSBResponse { MainResponse = Response.Failure };
        }

        public virtual WSBResponse OrderShippingArchive(bool includeAuditInfo, string viewpointUser, ArchiveType archiveType, ArchiveDeliveryFormat archiveDeliveryFormat, string recipientEmail,
            int shippedUSBQuantity, string shippingFirstName, string shippingLastName, string shippingCompany,
            string shippingAddress1, string shippingAddress2, string shippingCity, string shippingState, string shippingPostalCode, string shippingCountryId, string shippingPhone)
        {
            return new WSBResponse { MainResponse = Response.Failure };
        }

        #endregion

        #region Settings and welcome alert

        /// <summary>
        /// Saves the changed workspace settings at once; true when nothing failed.
        /// </summary>
        public bool SaveWorkspaceSettings()
        {
            // Looks for the first changed setting; with a null list or no changed setting nothing
            // is sent and the call counts as success.
            bool hasSettingValueChanged = false;
            if (this.workspaceSettingsData != null)
            {
                foreach (WorkspaceSetting wsSetting in this.workspaceSettingsData)
                {
                    if (wsSetting.IsSettingValueChanged())
                    {
                        hasSettingValueChanged = true;
                        break;
                    }
                }
            }
            if (!hasSettingValueChanged)
            {
                return true;
            }
            // All settings go to the server in one call. On failure the cached list and the loaded
            // flag are kept as they were.
            WSBResponse wsbResponse = SynchronizationManager.Instance.UpdateWorkspaceSettingData(this);
            if (wsbResponse.MainResponse != Response.Success)
            {
                return false;
            }
            // After a successful save the local list is emptied and the metadata is marked as not
            // loaded.
            this.workspaceSettingsData = new List<WorkspaceSetting>();
            this.IsWorkSpaceMetaDataLoaded = false;
            return true;
        }

        public bool IsWelcomeAlertForCloningSuppressed()
        {
            return SuppressWelcomeAlert;
        }

        /// <summary>
        /// Whether the users of this workspace get the welcome alert when it is created.
        /// </summary>
        public bool UpdateWelcomeAlertForUsers(bool sendAlert)
        {
            // The stored flag is the inverse of the argument: sendAlert true clears suppression
            // and false sets it, and IsWelcomeAlertForCloningSuppressed reads the same flag back.
            SetSuppressWelcomeAlert(!sendAlert);
            return true;
        }

        #endregion

        #region Content

        /// <summary>
        /// The files of the list, and of the folders in it, that are larger than the user may
        /// upload to this workspace.
        /// </summary>
        public string[] CheckFilesExceedsMaxLimit(string[] contentInfo)
        {
            List<string> files = new List<string>();
            if (contentInfo != null)
            {
                foreach (string item in contentInfo)
                {
                    // A directory entry is replaced by every file beneath it, recursively. Any
                    // other entry, including a path that does not exist or an empty one, is passed
                    // on unchanged. For example, a folder holding three files plus one file path
                    // gives four paths.
                    if (!string.IsNullOrEmpty(item) && Directory.Exists(item))
                    {
                        files.AddRange(Directory.GetFiles(item, "*", System.IO.SearchOption.AllDirectories));
                    }
                    else
                    {
                        files.Add(item);
                    }
                }
            }
            // The limit check itself belongs to the current user; the result of IsDCNExchange is
            // passed along with the expanded list.
            return Context.currentContext.User.CheckFilesExceedsMaxLimit(files.ToArray(), IsDCNExchange());
        }

        /// <summary>
        /// Deletes the selected content and hands back, instead of sending them as changed, the
        /// objects the deletes changed together with the parents of the selection.
        /// </summary>
        public virtual IBusinessObject[] DeleteWithoutDirtyObjects(IBusinessObject[] selectedObjects)
        {
            // Null input returns an empty array rather than null.
            List<AbstractBusinessObject> newDirtyObjects = new List<AbstractBusinessObject>();
            if (selectedObjects == null)
            {
                return newDirtyObjects.ToArray();
            }
            List<AbstractBusinessObject> parentList = new List<AbstractBusinessObject>();
            // Without a current context a new empty list is used, so there is no shared dirty list
            // to take entries from.
            List<AbstractBusinessObject> dirtyObjects = (Context.currentContext != null) ? Context.currentContext.DirtyObjects : new List<AbstractBusinessObject>();
            foreach (IBusinessObject source in selectedObjects)
            {
                AbstractBusinessObject parentObject = null;
                // Only documents and folders are deleted; any other object in the selection is
                // skipped.
                if (source is AbstractDocument)
                {
                    parentObject = (source as AbstractDocument).Parent as AbstractBusinessObject;
                }
                else if (source is AbstractFolder)
                {
                    parentObject = (source as AbstractFolder).Parent as AbstractBusinessObject;
                }
                else
                {
                    continue;
                }
                // Whatever Delete appends to the dirty list is taken back out of it. For example,
                // with 5 entries before and 7 after, indices 5 and 6 are copied once each and
                // RemoveRange(5, 2) shrinks the list back to 5, so those objects are returned to
                // the caller instead of staying in the context.
                int dirtyCount = dirtyObjects.Count;
                (source as AbstractBusinessObject).Delete();
                for (int i = dirtyCount; i < dirtyObjects.Count; i++)
                {
                    if (!newDirtyObjects.Contains(dirtyObjects[i]))
                    {
                        newDirtyObjects.Add(dirtyObjects[i]);
                    }
                }
                dirtyObjects.RemoveRange(dirtyCount, dirtyObjects.Count - dirtyCount);
                // Each parent is listed once, even when several selected items share it.
                if (parentObject != null && !parentList.Contains(parentObject))
                {
                    parentList.Add(parentObject);
                }
            }
            // Parents are added, and reindexing and the changed flag happen, only when some delete
            // produced dirty objects; otherwise the result is empty and no reindex runs.
            if (newDirtyObjects.Count > 0)
            {
                foreach (AbstractBusinessObject parentObj in parentList)
                {
                    if (!newDirtyObjects.Contains(parentObj))
                    {
                        newDirtyObjects.Add(parentObj);
                    }
                }
                // Reindex runs once after all the deletes, not once per item.
                Reindex();
                IsContainChanged = true;
            }
            return newDirtyObjects.ToArray();
        }

        #endregion

        #region Document access report

        /// <summary>
        /// The documents of the given workspace, folders and documents, with their notes loaded.
        /// </summary>
        public IBusinessObject[] GetDocumentsForDocAccessReport(IBusinessObject[] downObjs)
        {
            // Null input gives null, not an empty array.
            if (downObjs == null)
            {
                return null;
            }
            List<AbstractDocument> documents = GetReportDocuments(downObjs);
            // Only documents with an empty Note are passed to PopulateNoteForDocuments, so notes
            // already present are not loaded again.
            List<AbstractDocument> withoutNotes = documents.FindAll(doc => string.IsNullOrEmpty(doc.Note));
            if (withoutNotes.Count > 0)
            {
                PopulateNoteForDocuments(withoutNotes);
            }
            return documents.ToArray();
        }

        /// <summary>
        /// Writes one access report per document under a new folder in path and returns
        /// "True,file" or "False,file,message" for each. With onlyFailedAlerts only documents with a
        /// failed alert are written.
        /// </summary>
        public string[] GetDocAccessReport(IBusinessObject[] downObjs, IBusinessObject[] groupsUsers, string path, bool onlyFailedAlerts)
        {
            // Null input returns null, while a selection with no documents returns an empty array
            // and creates no folder.
            if (downObjs == null)
            {
                return null;
            }
            List<AbstractDocument> documents = GetReportDocuments(downObjs);
            List<string> result = new List<string>();
            if (documents.Count > 0)
            {
                // The folder is path\<workspace id> <name>\Access Reports <timestamp>. For
                // example, path C:\R, id 12 and name Deal give C:\R\12 Deal\Access Reports
                // followed by the local time. The hh format is the 12-hour clock with no AM/PM
                // marker.
                string reportFolder = string.Format("{0}\\{1} {2}\\Access Reports {3}", path, getWorkSpaceID(), getName(), DateTime.Now.ToString("yyyy.MM.dd hh.mm.ss"));
                if (!new DirectoryInfo(reportFolder).Exists)
                {
                    Directory.CreateDirectory(reportFolder);
                }
                // Notes are loaded in one call for all documents that lack them, before any report
                // is written.
                List<AbstractDocument> withoutNotes = documents.FindAll(doc => string.IsNullOrEmpty(doc.Note));
                if (withoutNotes.Count > 0)
                {
                    PopulateNoteForDocuments(withoutNotes);
                }
                foreach (AbstractDocument document in documents)
                {
                    string report = GetDocAccessReport(document, groupsUsers, reportFolder, onlyFailedAlerts);
                    // A document left out by onlyFailedAlerts returns an empty string and is
                    // dropped, so the result can be shorter than the document list.
                    if (!string.IsNullOrEmpty(report))
                    {
                        result.Add(report);
                    }
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Writes the access report of one document into path as "id name.xml"; empty when the
        /// report is left out because no alert failed.
        /// </summary>
        public string GetDocAccessReport(IBusinessObject downObj, IBusinessObject[] groupsUsers, string path, bool onlyFailedAlerts)
        {
            // Anything other than a document gives an empty string, the same value used for a
            // report that is left out.
            string result = string.Empty;
            AbstractDocument document = downObj as AbstractDocument;
            if (document == null)
            {
                return result;
            }
            ExchangeAccess exchangeAccess = workspaceHelper.BuildDocumentAccessReport(document, groupsUsers);
            // With onlyFailedAlerts false every document is written; with true only those where
            // HasFailedAlert finds a user whose last alert failed.
            if (onlyFailedAlerts && !HasFailedAlert(exchangeAccess.DocumentAccess))
            {
                return result;
            }
            // The file name comes from the report's own Id and Name, for example "345
            // Contract.xml" inside the given folder.
            string filePath = string.Format("{0}\\{1} {2}.xml", path, exchangeAccess.DocumentAccess.Id, exchangeAccess.DocumentAccess.Name);
            try
            {
                XmlSerializer serializer = new XmlSerializer(exchangeAccess.GetType());
                // Append is false, so an existing file of that name is overwritten;
                // UTF8Encoding(false) writes UTF-8 without a byte order mark.
                using (System.IO.StreamWriter writer = File.CreateStreamWriter(filePath, false, new UTF8Encoding(false)))
                {
                    serializer.Serialize(writer, exchangeAccess);
                }
                // A bool formats as True or False, so success reads "True,<path>". A serialization
                // or file error is passed to ILCException and reported as "False,<path>,<message>"
                // instead of leaving the method.
                result = string.Format("{0},{1}", true, filePath);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                result = string.Format("{0},{1},{2}", false, filePath, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// A document counts as failed when any user in a group, among the inactive users or among
        /// the non-group users has LastAlertFailure equal to 1. The sets are checked in that order
        /// and the first hit returns; null access or null lists count as no failure.
        /// </summary>
        private static bool HasFailedAlert(DocumentAccess access)
        {
            if (access == null)
            {
                return false;
            }
            if (access.GroupUserAccess != null)
            {
                foreach (GroupUserAccess groupAccess in access.GroupUserAccess)
                {
                    if (groupAccess != null && groupAccess.UserAccess != null && Array.Exists(groupAccess.UserAccess, x => x.LastAlertFailure == 1))
                    {
                        return true;
                    }
                }
            }
            if (access.InactiveUserAccess != null && access.InactiveUserAccess.UserAccess != null && Array.Exists(access.InactiveUserAccess.UserAccess, x => x.LastAlertFailure == 1))
            {
                return true;
            }
            return access.NonGroupUserAccess != null && access.NonGroupUserAccess.UserAccess != null && Array.Exists(access.NonGroupUserAccess.UserAccess, x => x.LastAlertFailure == 1);
        }

        /// <summary>
        /// Turns the selection into documents. Any workspace object stands for all documents under
        /// this workspace's topFolders, a folder gives its documents through workspaceHelper, a
        /// document gives itself, and other types are ignored. Duplicates are kept, so a document
        /// selected directly and also inside a selected folder appears twice.
        /// </summary>
        private List<AbstractDocument> GetReportDocuments(IBusinessObject[] downObjs)
        {
            List<AbstractDocument> documents = new List<AbstractDocument>();
            foreach (IBusinessObject downObj in downObjs)
            {
                if (downObj is AbstractWorkspace)
                {
                    foreach (IFolder topFolder in topFolders)
                    {
                        documents.AddRange(workspaceHelper.GetFolderDocuments(topFolder));
                    }
                }
                else if (downObj is AbstractFolder)
                {
                    documents.AddRange(workspaceHelper.GetFolderDocuments(downObj as IFolder));
                }
                else if (downObj is AbstractDocument)
                {
                    documents.Add(downObj as AbstractDocument);
                }
            }
            return documents;
        }

        #endregion

        #region Handlers

        /// <summary>
        /// Each handler casts with as and reads members at once, so it expects the action type it
        /// was registered for in addExchangeHandlers.
        /// </summary>
        private object handleSetSyncProcessingStatus(AbstractAction baseAction)
        {
            WorkspaceActionSetSyncProcessingStatus action = baseAction as WorkspaceActionSetSyncProcessingStatus;
            return SetWorkspaceSyncProcessing(action.OperationType, action.SyncProcessingStarted);
        }

        private object handleGetSyncOperationType(AbstractAction baseAction)
        {
            return GetSyncOperationType();
        }

        private object handleGetSyncProcessingStatus(AbstractAction baseAction)
        {
            return GetSyncProcessingStatus();
        }

        private object handleOrderShippingArchive(AbstractAction baseAction)
        {
            WorkspaceActionOrderShippingArchive action = baseAction as WorkspaceActionOrderShippingArchive;
            return OrderShippingArchive(action.IncludeAuditInfo, action.ViewpointUser, action.ArchiveType, action.ArchiveDeliveryFormat, action.RecipientEmail,
                action.ShippedUSBQuantity, action.ShippingFirstName, action.ShippingLastName, action.ShippingCompany, action.ShippingAddress1, action.ShippingAddress2,
                action.ShippingCity, action.ShippingState, action.ShippingPostalCode, action.ShippingCountryId, action.ShippingPhone);
        }

        private object handleOrderDownloadableArchive(AbstractAction baseAction)
        {
            WorkspaceActionOrderDownloadableArchive action = baseAction as WorkspaceActionOrderDownloadableArchive;
            return OrderDownloadableArchive(action.IncludeAuditInfo, action.ViewpointUser, action.ArchiveType, action.ArchiveDeliveryFormat, action.RecipientEmail, action.CountryId);
        }

        private object handleGetContentPermissionsOverLimit(AbstractAction baseAction)
        {
            return ContentPermissionsOverLimit;
        }

        private object handleValidateExchangeTermination(AbstractAction baseAction)
        {
            return ValidateExchangeTermination();
        }

        private object handleExchangeTermination(AbstractAction baseAction)
        {
            WorkspaceActionExchangeTermination action = baseAction as WorkspaceActionExchangeTermination;
            return ExchangeTermination(action.DealComplete, action.DealCurrency, action.DealCompleteRange, action.DealClosingDate);
        }

        private object handleWSActionSaveSettings(AbstractAction baseAction)
        {
            return SaveWorkspaceSettings();
        }

        private object handleWSActionIsWelcomeAlertForCloningSuppressed(AbstractAction baseAction)
        {
            return IsWelcomeAlertForCloningSuppressed();
        }

        private object handleWSActionUpdateWelcomeAlert(AbstractAction baseAction)
        {
            return UpdateWelcomeAlertForUsers((baseAction as WSActionUpdateWelcomeAlert).SendAlert);
        }

        private object handleWSActionIsDCNExchange(AbstractAction baseAction)
        {
            return IsDCNExchange();
        }

        private object handleWSActionCheckFilesExceedsMaxLimit(AbstractAction baseAction)
        {
            return CheckFilesExceedsMaxLimit((baseAction as WorkspaceActionCheckFilesExceedsMaxLimit).ContentInfo);
        }

        private object handleDeleteWithoutDirty(AbstractAction baseAction)
        {
            return DeleteWithoutDirtyObjects((baseAction as WorkspaceActionDeleteWithoutDirty).BusinessObjects);
        }

        private object handleGetDocAccessReportPerDoc(AbstractAction baseAction)
        {
            WorkspaceActionGetDocAccessReportPerDoc action = baseAction as WorkspaceActionGetDocAccessReportPerDoc;
            return GetDocAccessReport(action.DocObj, action.GroupsUsers, action.Path, action.OnlyFailedAlerts);
        }

        private object handleGetDocsForDocAccessReport(AbstractAction baseAction)
        {
            return GetDocumentsForDocAccessReport((baseAction as WorkspaceActionGetDocsForDocAccessReport).ReportObjs);
        }

        #endregion

        /// <summary>
        /// Answers the proxy's IsEffectiveDateEnabled with the workspace's own (overridable) answer.
        /// </summary>
        private object handleEffectiveDateEnabled(AbstractAction baseAction)
        {
            // An action of another type gets Response.Failure instead of a bool, so callers must
            // check the type of the result.
            if (baseAction is WorkspaceActionIsEffectiveDateEnabled)
            {
                return IsEffectiveDateEnabled();
            }
            return Response.Failure;
        }

        /// <summary>
        /// Answers the proxy's IsPublicPrivateEnabled with the workspace's own (overridable) answer.
        /// </summary>
        private object handlePublicPrivateEnabled(AbstractAction baseAction)
        {
            // Same pattern as handleEffectiveDateEnabled: a mismatched action gets
            // Response.Failure rather than a bool.
            if (baseAction is WorkspaceActionIsPublicPrivateEnabled)
            {
                return IsPublicPrivateEnabled();
            }
            return Response.Failure;
        }

        /// <summary>
        /// Whether the workspace's content permissions may be downloaded. Only a workspace whose
        /// permission count is over the supported limit (ContentPermissionsOverLimit, set by the
        /// Arc limit check) skips them; others always fetch.
        /// </summary>
        public virtual bool CanFetchContentPermissions()
        {
            // The base decides on this flag alone; the method is virtual, so a workspace type can
            // add its own conditions.
            return !ContentPermissionsOverLimit;
        }
    }
}
