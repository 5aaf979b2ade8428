/*
 * Implements the workspace side of the 5.x communicator: cloning workspaces from templates,
 * updating workspace settings and data, building publication version history, downloading archived
 * attachments and loading publication or comment body text. Each server-facing method builds a new
 * ilContext from the current client session and wraps it in a new FiveXCommunicator, which makes
 * the actual service call. The batch methods take sync command lists and record start and end
 * times, status, error code and reason on each command. Session-expiry and communication failures
 * are rethrown rather than recorded. DownloadContentVersion works on PublicationVersion objects of
 * the kind PopulateContentVersionInfo builds, and SetPublicationVersionStatus rolls their
 * attachment statuses up to the version.
 */
namespace Lanvivio.Platform.X5.CommunicationManager
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Web.Services.Protocols;
    using System.Text.RegularExpressions;
    using Lanvivio.Platform.ObjectImpl;
    using Lanvivio.Platform.ObjectImpl.BusinessProcesses;
    using Lanvivio.Platform.ObjectImpl.Tags;
    using Lanvivio.Platform.ObjectImpl.WorkingSet;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.Common.Utilities.Logging;
    using Lanvivio.Platform.X5;
    using Lanvivio.Platform.X5.ObjectImpl;
    using Lanvivio.Platform.X5.PlatformX5WebProxies.CommentService;
    using Lanvivio.Platform.X5.PlatformX5WebProxies.FolderService;
    using Lanvivio.Platform.X5.PlatformX5WebProxies.PublicationService;
    using Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService;
    using ilContext = Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService.ilContext;
    using apiAttachmentPartial = Lanvivio.Platform.X5.PlatformX5WebProxies.PublicationService.apiAttachmentPartial;
    using Lanvivio.Platform.SyncManager;

    /// <summary>
    /// Class to provide 5.x functionalities (CommunicationInterface for 5.x)
    /// </summary>
    public partial class X5Communicator : ICommunicator
    {
        /// <summary>
        /// Method to clone the exchange using 5.x way
        /// </summary>
        public void CloneExchange(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCreateWorkspaceCommand> createWorksapceCommands)
        {
            // A null list does nothing and reports nothing; an empty list simply runs no
            // iterations.
            if (createWorksapceCommands != null)
            {
                foreach (Lanvivio.Platform.SyncManager.SyncCreateWorkspaceCommand createWorkspaceCommand in createWorksapceCommands)
                {
                    // The try is per command, so a recorded failure on one command still lets the
                    // following commands be cloned.
                    try
                    {
                        ILCLogging.HandleLogging("X5Communicator.CloneExchange - Start Create Exchange from 5.x Server", LogMessageType.Debug, LogMessagePriority.Medium);
                        // The start time and InProgress status are set before the server call, so
                        // a command that fails below still carries its start time.
                        createWorkspaceCommand.StartDateTime = DateTime.Now;
                        createWorkspaceCommand.setStatus(SyncCommandStatus.InProgress);
                        // The URI returned by CreateWorkspace becomes the workspace's ILuri; the
                        // template id may be bare or already a URN.
                        createWorkspaceCommand.Workspace.ILuri = CreateWorkspace(createWorkspaceCommand.Workspace.CloneWorkspaceTemplateId, createWorkspaceCommand.Workspace.ILname, createWorkspaceCommand.Workspace.ILhost);
                        // This is read only after the new ILuri has been stored on the workspace.
                        createWorkspaceCommand.Workspace.ClonedWorkspaceId = createWorkspaceCommand.Workspace.getWorkSpaceID();
                        createWorkspaceCommand.EndDateTime = DateTime.Now;
                        createWorkspaceCommand.setStatus(SyncCommandStatus.Complete);
                        // On success the command gets the code that ConvertWSBErrorCode produces
                        // for "201" with the GUI destination.
                        createWorkspaceCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode("201", "201", ErrorCodeDestination.GUI);
                        ILCLogging.HandleLogging("X5Communicator.CloneExchange - End Create Exchange from 5.x Server", LogMessageType.Debug, LogMessagePriority.Medium);
                    }
                    catch (Exception exc)
                    {
                        if (exc is ILCBaseApplicationException)
                        {
                            // Rethrowing leaves the loop: the current command stays InProgress
                            // with no end time, and later commands in the list are not attempted.
                            if (exc is SessionExpiredException || exc is WebServiceCommunicationException)
                            {
                                throw exc;
                            }
                            else
                            {
                                // Other application exceptions are recorded on the command with
                                // their own error code and message, and the loop moves on to the
                                // next command.
                                ILCBaseApplicationException ilcServiceException = (ILCBaseApplicationException)exc;
                                createWorkspaceCommand.EndDateTime = DateTime.Now;
                                createWorkspaceCommand.setStatus(SyncCommandStatus.Error);
                                createWorkspaceCommand.WSBErrorCode = ilcServiceException.ErrorCode;
                                createWorkspaceCommand.ErrorReason = ilcServiceException.Message;
                            }
                        }
                        else if (exc is System.Threading.ThreadAbortException)
                        {
                            // The runtime raises ThreadAbortException again at the end of this
                            // catch block, so the loop stops and the command keeps its InProgress
                            // status.
                            ILCException.HandleException(exc);
                        }
                        else
                        {
                            // Any other exception is logged as an error and marks the command
                            // Error with its message, but no WSBErrorCode is assigned here, so the
                            // command keeps whatever code it already had.
                            ILCException.HandleException(exc, LogMessageType.Error);
                            createWorkspaceCommand.EndDateTime = DateTime.Now;
                            createWorkspaceCommand.setStatus(SyncCommandStatus.Error);
                            createWorkspaceCommand.ErrorReason = exc.Message;
                            ILCLogging.HandleLogging("X5Communicator.CloneExchange - Failed Create Exchange from 5.x Server", LogMessageType.Debug, LogMessagePriority.Medium);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method to create a new exchange for 5.x using templateId, workspaceName, hostName
        /// </summary>
        public string CreateWorkspace(string templateId, string workspaceName, string hostName)
        {
            // The call context is built from the current client session: global session id,
            // session id, auth token and connect sid.
            Context conext = Context.currentContext;
            ilContext context = new ilContext();
            context.globalSessionID = conext.ClientSession.getGlobalSessionID();
            context.sessionID = conext.ClientSession.getSessionID();
            // The IAM access token is used when it is non-empty; otherwise the auth token falls
            // back to the plain IAM token.
            context.authToken = string.IsNullOrEmpty(conext.ClientSession.getIAMAccessToken()) ? conext.ClientSession.getIAMToken() : conext.ClientSession.getIAMAccessToken();
            context.connectSid = conext.ClientSession.getConnectSid();
            // A new FiveXCommunicator is created on every call, bound to the context built just
            // above.
            FiveXCommunicator fiveXCommunicator = new FiveXCommunicator(context);
            ILCLogging.HandleLogging("X5Communicator.CreateWorkspace - Start Create Workspace from 5.x Server", LogMessageType.Debug, LogMessagePriority.Medium);
            // A bare template id is turned into a template URN. For example, "42" becomes
            // "urn:Lanvivio:TEMPLATE.42". An id that already starts with "urn" is sent unchanged.
            // A null templateId throws here.
            if(!templateId.StartsWith("urn"))
            {
                templateId = "urn:Lanvivio:TEMPLATE." + templateId;
            }
            // The id returned by the 5.x server is passed back unchanged; CloneExchange stores it
            // as the workspace ILuri.
            string workspaceId = fiveXCommunicator.CreateWorkspace(context, templateId, workspaceName, hostName);
            ILCLogging.HandleLogging("X5Communicator.CreateWorkspace - End Create Workspace from 5.x Server", LogMessageType.Debug, LogMessagePriority.Medium);
            return workspaceId;
        }

        /// <summary>
        /// Method to update the workspace settings (extended settings) for 5.x using Workspace object
        /// </summary>
        public bool UpdateWorkspaceSettings(AbstractWorkspace workspace)
        {
            // The session context is built the same way as in CreateWorkspace.
            Context conext = Context.currentContext;
            ilContext context = new ilContext();
            context.globalSessionID = conext.ClientSession.getGlobalSessionID();
            context.sessionID = conext.ClientSession.getSessionID();
            context.authToken = string.IsNullOrEmpty(conext.ClientSession.getIAMAccessToken()) ? conext.ClientSession.getIAMToken() : conext.ClientSession.getIAMAccessToken();
            context.connectSid = conext.ClientSession.getConnectSid();
            FiveXCommunicator fiveXCommunicator = new FiveXCommunicator(context);
            ILCLogging.HandleLogging("X5Communicator.UpdateWorkspaceSettings - Start Update Workspace Settings from 5.x Server", LogMessageType.Debug, LogMessagePriority.Medium);
            // The boolean from the 5.x call is returned as is; this method adds only logging
            // around it.
            bool flag = fiveXCommunicator.UpdateWorkspaceSettings(context, workspace);
            ILCLogging.HandleLogging("X5Communicator.UpdateWorkspaceSettings - End Update Workspace Settings from 5.x Server", LogMessageType.Debug, LogMessagePriority.Medium);
            return flag;
        }

        /// <summary>
        /// Method Not being used for 5.x, it is there to allow polymorphysm
        /// </summary>
        /// <param name="workspace">Workspace, whose Custom Field Definitions need to be updated on the Server</param>
        public ServerReport UpdateCustomFieldDefinitions(AbstractWorkspace workspace)
        {
            // Callers of these stubs receive null rather than a ServerReport and must allow for
            // that.
            return null;                     
        }

        /// <summary>
        /// Method Not being used for 5.x, it is there to allow polymorphysm
        /// </summary>
        /// <param name="workspace">Workspace, whose Custom Field Definitions need to be deleted on the Server</param>
        public ServerReport DeleteAllCustomFieldDefinitions(AbstractWorkspace workspace)
        {
            return null;
        }
        
        /// <summary>
        /// Method Not being used for 5.x, it is there to allow polymorphysm
        /// </summary>
        /// <param name="workspace">Workspace, whose Custom Field Definitions need to be created on the Server</param>
        public ServerReport CreateCustomFieldDefinitions(AbstractWorkspace workspace)
        {
            return null;
        }
        /// <summary>
        /// Method Not being used for 5.x, it is there to allow polymorphysm
        /// </summary>
        /// <param name="workspace">Workspace, whose Custom Field Definitions need to be deleted on the Server</param>
        public ServerReport DeleteCustomFieldDefinitions(AbstractWorkspace workspace)
        {
            return null;
        }
        /// <summary>
        /// Method Not being used for 5.x, it is there to allow polymorphysm
        /// </summary>
        /// <param name="workspace">Workspace, whose Custom Field Status need to be get from Server</param>
        public void GetCustomFieldStatus(AbstractWorkspace workspace)
        {

        } 
        /// <summary>
        /// Method Not being used for 5.x, it is there to allow polymorphysm
        /// </summary>
        /// <param name="workspace">Workspace, whose Custom Field Status need to be updated on the Server</param>
        public ServerReport UpdateCustomFieldStatus(AbstractWorkspace workspace)
        {
            return null;
        }

        /// <summary>
        /// Method Not being used for 5.x, it is there to allow polymorphysm
        /// </summary>
        /// <param name="workspace">Workspace, whose deleted documents would be populated</param>
        public System.Collections.Generic.List<AbstractDocument> PopulateDeletedDocuments(AbstractWorkspace workspace)
        {
            // An empty list rather than null, so callers can iterate the result without a null
            // check.
            return new List<AbstractDocument>(); // Not implemented in 5.x          
        }


        /// <summary>
        /// Method to populate versioning related fields
        /// </summary>
        /// <param name="contentObject">ContentObject</param>
        public void PopulateContentVersionInfo(AbstractContent contentObject)
        {
            // Content that is not an X5Publication is left untouched, and SetContentVersions is
            // not called for it.
            if (contentObject is X5Publication)
            {
                Context conext = Context.currentContext;
                ilContext context = new ilContext();
                context.globalSessionID = conext.ClientSession.getGlobalSessionID();
                context.sessionID = conext.ClientSession.getSessionID();
                context.authToken = string.IsNullOrEmpty(conext.ClientSession.getIAMAccessToken()) ? conext.ClientSession.getIAMToken() : conext.ClientSession.getIAMAccessToken();
                context.connectSid = conext.ClientSession.getConnectSid();
                FiveXCommunicator fiveXCommunicator = new FiveXCommunicator(context);
                List<ContentVersion> contentVersionList = new List<ContentVersion>();
                X5Publication pub = contentObject as X5Publication;
                // The archived versions are requested by the publication's CurrentID.
                apiArchivedPublicationPartial[] archivedVersions = fiveXCommunicator.GetPublicationVersions(pub.CurrentID);

                if (archivedVersions != null && archivedVersions.Length > 0)
                {
                    // Version numbers follow the order of the server's array, starting at 1; three
                    // archived entries become versions 1, 2 and 3.
                    int i = 0;
                    foreach (apiArchivedPublicationPartial archivedPub in archivedVersions)
                    {
                        // The total is reset for each archived version, so Size covers only that
                        // version's attachments.
                        long pubTotalSize = 0; // Capture total size of attachments
                        PublicationVersion pubVersion = new PublicationVersion();
                        pubVersion.ContentName = pub.getDisplayName();
                        pubVersion.UpdatedBy = archivedPub.changedBy;
                        pubVersion.UpdatedOn = archivedPub.changedDate.ToString();
                        // ParentContent is the back-reference DownloadContentVersion later uses to
                        // reach the publication's workspace.
                        pubVersion.ParentContent = pub;
                        pubVersion.VersionedPublicationUri = archivedPub.URI;
                        pubVersion.VersionNumber = ++i;

                        List<AttachmentInfo> attachmentVersions = new List<AttachmentInfo>();
                        if (archivedPub.attachments != null && archivedPub.attachments.Length > 0)
                        {
                            foreach (apiAttachmentPartial attachments in archivedPub.attachments)
                            {
                                // Each attachment keeps a link to its version, so later status
                                // updates can be traced back to the version.
                                AttachmentInfo attachInfo = new AttachmentInfo();
                                attachInfo.AttachmentName = attachments.name;
                                attachInfo.AttachmentUri = attachments.URI;
                                attachInfo.Size = attachments.fileSize;
                                attachInfo.ParentPublicationVersion = pubVersion;
                                attachmentVersions.Add(attachInfo);

                                // Get Total size of attachments
                                pubTotalSize += attachments.fileSize;
                            }
                        }
                        pubVersion.AttachmentVersions = attachmentVersions;
                        // Size is the sum of the attachment file sizes; attachments of 100 and 250
                        // give 350, and a version with no attachments gets 0.
                        pubVersion.Size = pubTotalSize;
                        contentVersionList.Add(pubVersion);
                    }
                }

                // Called even when the server returned no versions, in which case an empty list is
                // passed.
                pub.SetContentVersions(contentVersionList);
            }
        }

        /// <summary>
        /// Method to download content version
        /// </summary>
        /// <param name="contentVersion">ContentVersion</param>
        public bool DownloadContentVersion(ContentVersion contentVersion, IBulkJobDocumentEntry documentEntry)
        {
            // The result stays false when the argument is not a PublicationVersion or has no
            // attachment versions.
            bool bContentVersionDownloadSuccess = false;
            PublicationVersion pubVersion = contentVersion as PublicationVersion;
            try
            {
                if (pubVersion != null)
                {
                    if (pubVersion.AttachmentVersions != null && pubVersion.AttachmentVersions.Count > 0)
                    {
                        foreach (AttachmentInfo attItem in pubVersion.AttachmentVersions)
                        {
                            // The publication is reached through ParentContent, which
                            // PopulateContentVersionInfo sets; the workspace id comes from it for
                            // each download.
                            X5Publication pub = pubVersion.ParentContent as X5Publication;

                            (SynchronizationManager.Instance.BulkOperationJob as BulkOperationJob).AttachmentVersionInfo = attItem;

                            // The flag is overwritten on each pass, so the returned value reflects
                            // only the last attachment's download. Before each call the shared
                            // bulk job's AttachmentVersionInfo is set to the attachment being
                            // downloaded.
                            bContentVersionDownloadSuccess = this.CoreDownloadDocument(pub.Workspace.getWorkSpaceID(), attItem.AttachmentUri);
                        }
                    }

                    // Once the downloads have run, the attachment statuses are rolled up into the
                    // version's DownloadStatus.
                    SetPublicationVersionStatus(pubVersion);
                }
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
                // The rollup also runs after a failure, so attachments handled before the
                // exception still count; the return value is whatever the last completed download
                // set.
                SetPublicationVersionStatus(pubVersion);
            }

            return bContentVersionDownloadSuccess;
        }

        private void SetPublicationVersionStatus(PublicationVersion publicationVersion)
        {
            if (publicationVersion != null)
            {
                // Completed is the starting value and remains the result when there are no
                // attachment versions.
                publicationVersion.DownloadStatus = BulkOperationStatus.Completed;
                if (publicationVersion.AttachmentVersions != null && publicationVersion.AttachmentVersions.Count > 0)
                {
                    int iSuccess = 0, iFailed = 0, iCount = 0;
                    iCount = publicationVersion.AttachmentVersions.Count;
                    foreach (AttachmentInfo item in publicationVersion.AttachmentVersions)
                    {
                        if (item.DownloadStatus == BulkOperationStatus.Completed)
                            iSuccess++;
                        else if (item.DownloadStatus == BulkOperationStatus.Failed)
                            iFailed++;
                    }

                    // With three attachments: three Completed gives Completed, three Failed gives
                    // Failed, and two Completed with one Failed gives PartiallyCompleted.
                    if (iSuccess == iCount)
                        publicationVersion.DownloadStatus = BulkOperationStatus.Completed;
                    else if (iFailed == iCount)
                        publicationVersion.DownloadStatus = BulkOperationStatus.Failed;
                    else if (iSuccess > 0 && iSuccess < iCount)
                        publicationVersion.DownloadStatus = BulkOperationStatus.PartiallyCompleted;
                }
            }
        }

        /// <summary>
        /// Get folder detail
        /// </summary>
        public Response GetFolderDetails(IFolder folderObject)
        {
            // Failure is returned for a null object, a type other than X5Publication or X5Comment,
            // null data from the server, or any exception.
            Response retValue = Response.Failure;
            try
            {
                if (folderObject != null && folderObject is X5Publication)
                {
                    Context conext = Context.currentContext;
                    ilContext context = new ilContext();
                    context.globalSessionID = conext.ClientSession.getGlobalSessionID();
                    context.sessionID = conext.ClientSession.getSessionID();
                    context.authToken = string.IsNullOrEmpty(conext.ClientSession.getIAMAccessToken()) ? conext.ClientSession.getIAMToken() : conext.ClientSession.getIAMAccessToken();
                    context.connectSid = conext.ClientSession.getConnectSid();
                    FiveXCommunicator fiveXCommunicator = new FiveXCommunicator(context);
                    // Publication body text comes from the view data fetched by CurrentID.
                    apiPublicationData pubData = fiveXCommunicator.getPublicationForView(folderObject.CurrentID);
                    if (pubData != null)
                    {
                        (folderObject as X5Publication).BodyText = pubData.bodyText;
                        retValue = Response.Success;
                    }
                }
                else if (folderObject != null && folderObject is X5Comment)
                {
                    Context conext = Context.currentContext;
                    ilContext context = new ilContext();
                    context.globalSessionID = conext.ClientSession.getGlobalSessionID();
                    context.sessionID = conext.ClientSession.getSessionID();
                    context.authToken = string.IsNullOrEmpty(conext.ClientSession.getIAMAccessToken()) ? conext.ClientSession.getIAMToken() : conext.ClientSession.getIAMAccessToken();
                    context.connectSid = conext.ClientSession.getConnectSid();
                    FiveXCommunicator fiveXCommunicator = new FiveXCommunicator(context);
                    // Comment body text is fetched by CurrentID in the same way, through the
                    // comment service.
                    apiCommentData commentData = fiveXCommunicator.getCommentData(folderObject.CurrentID);
                    if (commentData != null)
                    {
                        (folderObject as X5Comment).BodyText = commentData.bodyText;
                        retValue = Response.Success;
                    }
                }
            }
            catch (Exception e)
            {          
                // The exception is handled here and not rethrown; the caller sees only Failure.
                ILCException.HandleException(e);
                retValue = Response.Failure;
            }
            return retValue;
        }

        /// <summary>
        /// Gets all the working set he has updated permission.
        /// </summary>
        public AbstractWorkingSet[] GetAllWorkingSetsWhereCanUpdate(IUser user)
        {
            // Returns null rather than an empty array.
            return null;
        }

        /// <summary>
        /// This method is added for supporting link update using  5.x / x5 sync platform 
        /// </summary>
        /// <param name="workspace">workspace</param>
        public void UpdateWorkspaceData(AbstractWorkspace workspace)
        {
            Context conext = Context.currentContext;
            ilContext context = new ilContext();
            context.globalSessionID = conext.ClientSession.getGlobalSessionID();
            context.sessionID = conext.ClientSession.getSessionID();
            context.authToken = string.IsNullOrEmpty(conext.ClientSession.getIAMAccessToken()) ? conext.ClientSession.getIAMToken() : conext.ClientSession.getIAMAccessToken();
            context.connectSid = conext.ClientSession.getConnectSid();
            FiveXCommunicator fiveXCommunicator = new FiveXCommunicator(context);
           
            // Name, phase and host default to empty strings, while description and CUSIP default
            // to null.
            string ilName = string.Empty;
            string phase = string.Empty;
            string host = string.Empty;
            // A null description or CUSIP means the property was not in the updated data; an empty
            // string is what is sent for a cleared description.
            string description = null;
            string cusip = null;

            ILCLogging.HandleLogging("X5Communicator.UpdateWorkspaceData - Start Update Workspace data from 5.x Server", LogMessageType.Debug, LogMessagePriority.Medium);

            try
            {
                foreach (WorkspaceData wsData in workspace.getUpdatedWorkspaceData())
                {
                    // Names are matched exactly and case-sensitively. Unknown names are ignored,
                    // and if a name appears twice the later value wins.
                    switch (wsData.PropertyName)
                    {
                        case "WorkspaceName":
                            ilName = wsData.PropertyValue;
                            break;
                        case "WorkSpaceDescription":
                            description = wsData.PropertyValue;
                            // A description that is present but null is sent as an empty string,
                            // unlike a description that was never updated, which stays null.
                            if (description == null)
                            {
                                description = string.Empty;
                            }
                            break;
                        case "WorkSpacePhase":
                            phase = wsData.PropertyValue;
                            break;
                        case "WorkSpaceHost":
                            host = wsData.PropertyValue;
                            break;
                        case "CUSIP":
                            cusip = wsData.PropertyValue;
                            break;
                    }
                }

                // One server call carries all the collected values for the workspace identified by
                // its ILuri.
                fiveXCommunicator.UpdateWorkspaceData(workspace.ILuri, description, host, ilName, phase, cusip);
            }
            catch(Exception e)
            {
                ILCException.HandleException(e, LogMessageType.Error);
                // The exception is logged and rethrown, so the end log entry below is written only
                // when the update succeeds.
                throw e;
            }
            
            ILCLogging.HandleLogging("X5Communicator.UpdateWorkspaceData - End Update Workspace data from 5.x Server", LogMessageType.Debug, LogMessagePriority.Medium);
        }

        /// <summary>
        /// This method is added for supporting link update using  5.x / x5 sync platform 
        /// </summary>
        /// <param name="syncUpdateWSDataCommands">commands</param>
        public void UpdateWorkspaceData(List<SyncUpdateWorkspaceDataCommand> syncUpdateWSDataCommands)
        {
            Context conext = Context.currentContext;
            ilContext context = new ilContext();
            context.globalSessionID = conext.ClientSession.getGlobalSessionID();
            context.sessionID = conext.ClientSession.getSessionID();
            context.authToken = string.IsNullOrEmpty(conext.ClientSession.getIAMAccessToken()) ? conext.ClientSession.getIAMToken() : conext.ClientSession.getIAMAccessToken();
            context.connectSid = conext.ClientSession.getConnectSid();
            FiveXCommunicator fiveXCommunicator = new FiveXCommunicator(context);

            // The error code and message are shared by the whole batch; one failure is reported on
            // every command.
            string errCode = string.Empty;
            string errMessage = string.Empty;
            bool status = false;
            string ilName = string.Empty;
            string phase = string.Empty;
            string host = string.Empty;
            string description = string.Empty;
            string cusip = string.Empty;

            ILCLogging.HandleLogging("X5Communicator.UpdateWorkspaceData - Start Update Workspace data from 5.x Server", LogMessageType.Debug, LogMessagePriority.Medium);

            try
            {
                // The status stays true only while every command sent so far has been updated.
                status = syncUpdateWSDataCommands.Count > 0;
                // Each command is marked InProgress only when the loop reaches it; commands after
                // an exception never get a start time.
                foreach (SyncUpdateWorkspaceDataCommand cmd in syncUpdateWSDataCommands)
                {
                    cmd.StartDateTime = DateTime.Now;
                    cmd.setStatus(SyncCommandStatus.InProgress); 
                    // Each command starts from the values that leave its properties unchanged, as
                    // in the single-workspace update above.
                    ilName = phase = host = string.Empty;
                    // Resetting these for each command keeps values from the previous command's
                    // data from leaking into the next update.
                    description = cusip = null;

                    // The same exact-name matching as in the single-workspace overload applies
                    // here, per command.
                    foreach (WorkspaceData wsData in cmd.Workspace.getUpdatedWorkspaceData())
                    {
                        switch (wsData.PropertyName)
                        {
                            case "WorkspaceName":
                                ilName = wsData.PropertyValue;
                                break;
                            case "WorkSpaceDescription":
                                description = wsData.PropertyValue;
                                // As above, a cleared description is sent as an empty string.
                                if (description == null)
                                {
                                    description = string.Empty;
                                }
                                break;
                            case "WorkSpacePhase":
                                phase = wsData.PropertyValue;
                                break;
                            case "WorkSpaceHost":
                                host = wsData.PropertyValue;
                                break;
                            case "CUSIP":
                                cusip = wsData.PropertyValue;
                                break;
                        }
                    }
                    // The non-short-circuit &= still sends every command's update after one
                    // returns false; the batch succeeds only if all calls return true.
                    status &= fiveXCommunicator.UpdateWorkspaceData(cmd.Workspace.ILuri, description, host, ilName, phase, cusip);
                }
            }
            catch (ILCBaseApplicationException ilcEx)
            {
                ILCException.HandleException(ilcEx, LogMessageType.Error);
                // These three exception types are rethrown after logging, leaving commands
                // InProgress without end times, error reasons or codes.
                if (ilcEx is SessionExpiredException || ilcEx is PermissionException || ilcEx is WebServiceCommunicationException)
                    throw ilcEx;
                else
                {
                    // Any other application exception fails the whole batch with its own error
                    // code and message.
                    status = false;
                    errCode = ilcEx.ErrorCode;
                    errMessage = ilcEx.Message;
                }
            }
            catch (System.Threading.ThreadAbortException ThreadAbortEx)
            {
                // The runtime raises ThreadAbortException again at the end of this catch block, so
                // the status marking below is not reached.
                ILCException.HandleException(ThreadAbortEx);
            }
            catch (Exception e)
            {
                // A general exception supplies only a message; errCode stays empty, so the default
                // error code is used below.
                ILCException.HandleException(e, LogMessageType.Error);
                status = false;
                errMessage = e.Message;
            }

            // The outcome is all or nothing: either every command is marked Complete or every
            // command is marked Error.
            if (status)
            {
                foreach (SyncUpdateWorkspaceDataCommand cmd in syncUpdateWSDataCommands)
                {
                    cmd.EndDateTime = DateTime.Now;
                    cmd.setStatus(SyncCommandStatus.Complete); 
                    cmd.Progress = 100;
                }
            }
            else
            {
                // The error marking covers every command in the list, including those the loop
                // never reached because of an exception.
                for (int cmdCount = 0; cmdCount <= syncUpdateWSDataCommands.Count - 1; cmdCount++)
                {
                    syncUpdateWSDataCommands[cmdCount].setStatus(SyncCommandStatus.Error);
                    // With no exception message, for example when a server call simply returned
                    // false, the localized "SyncRpt_ContactAdmin" text is used.
                    if (errMessage == string.Empty)
                    {
                        syncUpdateWSDataCommands[cmdCount].ErrorReason = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_ContactAdmin");
                    }
                    else
                    {
                        syncUpdateWSDataCommands[cmdCount].ErrorReason = errMessage;
                    }
                    // Without an error code from an application exception, the code that
                    // ConvertWSBErrorCode builds from "400" and "GEN_0000" for the TE destination
                    // is used.
                    if (string.IsNullOrEmpty(errCode))
                    {
                        syncUpdateWSDataCommands[cmdCount].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode("400", "GEN_0000", ErrorCodeDestination.TE);
                    }
                    else
                    {
                        syncUpdateWSDataCommands[cmdCount].WSBErrorCode = errCode;
                    }
                    // Failed commands are also set to 100 percent progress, so they read as
                    // finished rather than still running.
                    syncUpdateWSDataCommands[cmdCount].Progress = 100;
                    syncUpdateWSDataCommands[cmdCount].EndDateTime = DateTime.Now;
                }
            }
            ILCLogging.HandleLogging("X5Communicator.UpdateWorkspaceData - End Update Workspace data from 5.x Server", LogMessageType.Debug, LogMessagePriority.Medium);
        }
    }
}
