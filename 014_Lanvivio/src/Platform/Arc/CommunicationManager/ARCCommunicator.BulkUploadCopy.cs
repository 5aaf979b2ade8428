/*
 * Uploads a batch of document-create commands to the ARC server and returns one ServerReport per
 * resulting document or failure. Commands are processed in order as individual create calls,
 * chunked or not depending on a configured size threshold, until one qualifies for bulk upload;
 * from that point on, all remaining commands are sent as batched copy calls that copy from a
 * reference document, with a per-document copy fallback when a batch fails. Every call object is
 * then turned into reports, and the created document ids are registered as one batch. Create
 * alerts go out only for documents that match the shared PDF list. The shared PDF list, the user's
 * bulk-upload reference and the current Context are reset before the method returns.
 */
using HighSpeedFileTransfer;
using Lanvivio.Communicator.ARC.ObjectImpl;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObjectBuilder;
using Lanvivio.Common.BusinessObjectBuilder.Constructor.WSBInterop;
using Lanvivio.Common.BusinessObject.Interface.Person;
using Lanvivio.Common.BusinessObject.Interface.Person.Setting;
using Lanvivio.Common.BusinessObject.Setting;
using Lanvivio.Common.Communicator;
using ExcelCommunication.ObjectImpl;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Interface;
using Lanvivio.Common.Object;
using Lanvivio.Common.ObjectBuilder.XmlConverter.InterOp;
using Lanvivio.Common.ObjectImpl;
using Lanvivio.Common.ObjectImpl.Person;
using Lanvivio.Common.ObjectImpl.Person.Setting;
using Lanvivio.Common.ObjectInterface.Person;
using Lanvivio.Common.ObjectInterface.Person.Setting;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Data;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Interface;
using Lanvivio.Common.Utilities.Preferences;
using Lanvivio.Common.Utilities.Request;
using Lanvivio.Common.Utilities.Security;
using Lanvivio.Common.Utilities.SessionState;
using Lanvivio.Communicator.ARC.BusinessObject;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC.SerializedClass.AddMnaUserResponseClass;
using Lanvivio.Communicator.ARC.SerializedClass.BaseMnAUserResponseClass;
using Lanvivio.Communicator.ARC.SerializedClass.ChangeEmailResponseClass;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId;
using Lanvivio.Communicator.ARC.SerializedClass.GetContentPermissions;
using Lanvivio.Communicator.ARC.SerializedClass.GetLogoRequestClass;
using Lanvivio.Communicator.ARC.SerializedClass.GetWorkspaceGroupsResponseClass;
using Lanvivio.Communicator.ARC.SerializedClass.GetWorkspaceGroupsUsersResponseClass;
using Lanvivio.Communicator.ARC.SerializedClass.GetWorkspaceResponseClass;
using Lanvivio.Communicator.ARC.SerializedClass.GetWorkspacesResponseClass;
using Lanvivio.Communicator.ARC.SerializedClass.ObtainWorkspaceFolderReply;
using Lanvivio.Communicator.ARC.SerializedClass.ObtainWorkspaceFolderReply.ObtainViewFolder;
using Lanvivio.Communicator.ARC.SerializedClass.RemoveContentGroupReplyClass;
using Lanvivio.Communicator.ARC.SerializedClass.SecuritySetting;
using Lanvivio.Communicator.ARC.SerializedClass.SecuritySettingResponseClass;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.UploadFile;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.ViewContent;
using Lanvivio.Communicator.ARC.SerializedClass.UpdateUserRequestClass;
using Lanvivio.Communicator.ARC.SerializedClass.WorkspacePermissionRequest;
using Lanvivio.Communicator.ARC.SerializedClass.WorkspacePermissionRequest.GetContainers;
using Lanvivio.Communicator.ARC.SerializedClass.WorkspacePermissionResponse;
using Lanvivio.Communicator.ARC.SerializedClass.WorkspacePermissionResponse.GetContainersResponse;
using Lanvivio.Communicator.ARC.SerializedClass.WorkspaceUsersRequestClass;
using Lanvivio.Communicator.ARC.SerializedClass.WorkspaceUsersResponseClass;
using Lanvivio.Communicator.ARC.SerializedClass.WorkspaceUsersResponseClass.cloneMemberFromLocalUserResponse;
using Lanvivio.Communicator.ARC.SerializedClass.serializedCreateFolderRequest;
using Lanvivio.Communicator.ARC.SerializedClass.serializedCreateFolderRequest.newFolder;
using Lanvivio.Communicator.ARC.SerializedClass.serializedCreateFolderRequest.parent;
using Lanvivio.Communicator.ARC.SerializedClass.serializedCreateFolderRequest.permissions;
using Lanvivio.Communicator.ARC.SerializedClass.serializedCreateFolderRequest.permissions.group;
using Lanvivio.Communicator.ARC.SerializedClass.serializedCreateFolderRequest.serializedCreateFolderRequestResponse;
using Lanvivio.Communicator.ARC.SerializedClass.serializedCreateFolderRequest.serializedCreateFolderRequestResponse.status;
using Lanvivio.Communicator.ARC.SerializedClass.serializedCreateWorkspaceRequest;
using Lanvivio.Communicator.ARC.SerializedClass.serializedCreateWorkspaceRequest.adminGroup;
using Lanvivio.Communicator.ARC.SerializedClass.serializedCreateWorkspaceRequest.parent;
using Lanvivio.Communicator.ARC.SerializedClass.serializedCreateWorkspaceRequest.security;
using Lanvivio.Communicator.ARC.SerializedClass.serializedCreateWorkspaceRequest.serializedCreateWorkspaceResponse;
using Lanvivio.Communicator.ARC.SerializedClass.serializedCreateWorkspaceRequest.serializedCreateWorkspaceResponse.status;
using Lanvivio.Communicator.ARC.SerializedClass.serializedCreateWorkspaceRequest.serializedCreateWorkspaceResponse.workspaceResponse;
using Lanvivio.Communicator.ARC.SerializedClass.serializedCreateWorkspaceRequest.user;
using Lanvivio.Communicator.ARC.SerializedClass.status;
using Lanvivio.Communicator.ARC.SerializedClass.UpdateDocument;
using Lanvivio.Communicator.ARC.SerializedClass.UpdateDocument.UpdateFile;
using Lanvivio.Communicator.ARC.SerializedClass.UpdateFileServerResponse;
using Lanvivio.Communicator.ARC.SerializedClass.Setting;
using Lanvivio.Communicator.ARC.SerializedClass.Setting.Setting;
using Lanvivio.Communicator.ARC.StandardInputOutput;
using Lanvivio.Communicator.ARC.StandardInputOutput.Properties;
using Lanvivio.Communicator.ARC.SyncError;
using Lanvivio.Communicator.ARC.Utilities;
using Lanvivio.Communicator.ARC.Web;
using Lanvivio.Communicator.ARC.BusinessObjectColl;
using Lanvivio.Communicator.ARC.CommunicationManager.FileTransferDelegates;
using Lanvivio.Communicator.ARC.CommunicationManager.Parser.Response;
using Lanvivio.Communicator.ARC.CommunicationManager.Request;
using Lanvivio.Communicator.ARC.CommunicationManager.Response;
using Lanvivio.Platform.DataLoad;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.BusinessObject;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.BusinessObjectColl;
using Lanvivio.Platform.BusinessObjectColl.Manager;
using Lanvivio.Platform.Communicator;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.StandardInputOutput.Response.Binary;
using Lanvivio.Platform.StandardInputOutput;
using Lanvivio.Platform.SystemManagement.ObjectImpl;
using Lanvivio.Platform.Utilities.Settings;
using Lanvivio.Platform.Utilities.SyncManagerShared.Interface;
using Lanvivio.Platform.Utilities;
using Lanvivio.Platform.Utilities.Http;

using ExcelHelper;

using FaspManager;

using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Threading;
using System.Web;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Runs three phases in order: issue create or copy calls and keep each call object in
        /// createDocCallList, turn each call's DocumentResponse into ServerReport entries and
        /// entity ids, then register those ids with createBatchID and send alerts. The input list
        /// must pass ValidateParameter. A null entry produces no call and no report. Application
        /// exceptions, except a few session and communication types, are logged per command or per
        /// batch so the remaining commands still run.
        /// </summary>
        private List<ServerReport> createDocumentNormalForBulkUpload(List<SyncCreateDocumentCommand> syncDocumentCmds)
        {
            logInfo("Communication Create Document - Start - Time -> ");

            #region DocumentSync Chunked Upload
            // bool.TryParse leaves this false when the setting is missing or not a valid boolean,
            // so chunked upload is off unless it is configured as "true".
            bool IschunkInfoPresent = false;

            bool.TryParse(BusinessConfiguration.GetConfigurationValue("EnableDocUploadChunking"), out IschunkInfoPresent);

            #endregion

            List<ServerReport> _listOfOutPutDocuments = new List<ServerReport>();

            // Captured once because each call below builds and binds its own Context from these
            // three values, and the finally block uses them to rebuild the current context
            // afterwards.
            User _user = null;
            ISession _session = null;
            WProxy _proxy = null;

            if (Context.currentContext != null && Context.currentContext.User != null)
            {
                _user = Context.currentContext.User;
            }

            if (Context.currentContext != null && Context.currentContext.ClientSession != null)
            {
                _session = Context.currentContext.ClientSession;
            }

            if (Context.currentContext != null && Context.currentContext.Proxy != null)
            {
                _proxy = Context.currentContext.Proxy;
            }

            try
            {
                CommonUtilities.ValidateParameter("Create Document Method", syncDocumentCmds);

                // Two size thresholds, one for ordinary workspaces and one for DCN exchange
                // workspaces. They start from the class-level minimum sizes and can be overridden
                // by configuration below.
                long uploadFileAPIMaxFileSize = largeFileUploadMinFileSize;

                long dcnUploadFileAPIMaxFileSize = dcnLargeFileUploadMinFileSize;

                string createDocAPIFailCheckThresholdValue = string.Empty;

                // When the create-doc fail check is enabled, the chunking threshold comes from the
                // application settings first. If that is unset or disabled, the business
                // configuration value "UploadChunkThreshold_Local" is used instead.
                if (CommonUtilities.EnableCreateDocAPIFailCheck)
                {
                    createDocAPIFailCheckThresholdValue = ConfigurationManager.AppSettings["CreateDocAPIFailCheck_ChunkingThreshold"];
                }

                if (string.IsNullOrEmpty(createDocAPIFailCheckThresholdValue))
                {
                    createDocAPIFailCheckThresholdValue = BusinessConfiguration.GetConfigurationValue("UploadChunkThreshold_Local");
                }

                if (!string.IsNullOrEmpty(createDocAPIFailCheckThresholdValue))
                {
                    long _configuredThresholdValue = 0;

                    long.TryParse(createDocAPIFailCheckThresholdValue, out _configuredThresholdValue);

                    // Only a value that parses to a positive number overrides, and it replaces
                    // both thresholds. For example, "1048576" sets both to 1048576, while "0",
                    // "-5" or "abc" parse to 0 or fail and leave the class-level values in place.
                    if (_configuredThresholdValue > 0)
                    {
                        uploadFileAPIMaxFileSize = _configuredThresholdValue;
                        dcnUploadFileAPIMaxFileSize = _configuredThresholdValue;
                    }
                }

                // A non-positive threshold falls back to 2147483648. Without this, a zero
                // threshold would send every non-empty file down the chunked path whenever
                // chunking is enabled.
                if (uploadFileAPIMaxFileSize <= 0)
                {
                    uploadFileAPIMaxFileSize = 2147483648;
                }

                if (dcnUploadFileAPIMaxFileSize <= 0)
                {
                    dcnUploadFileAPIMaxFileSize = 2147483648;
                }

                #region PDF_Creation

                // Collects only the successfully created or copied documents whose ids also appear
                // in the shared PDF list. This list is the set passed to SendAlert at the end.
                ThreadSafeList<MnADocument> docListWithPDFConversion = new ThreadSafeList<MnADocument>();

                string groupId = string.Empty;

                string groupName = string.Empty;

                ArcWorkspace _createdDocumentArcWs = null;

                bool alert = false;

                bool convertOffice2PDF = false;

                bool convertImages2PDF = false;

                string _createdDocumentWorkspaceId = string.Empty;

                // Alert, PDF-conversion, group and workspace settings come only from the first
                // command and apply to the whole batch, so values on later commands are ignored.
                // With an empty list they keep their defaults, and the workspace stays null.
                if (syncDocumentCmds.Count > 0)
                {
                    alert = syncDocumentCmds[0].SendAlertForPermissioning;

                    convertOffice2PDF = syncDocumentCmds[0].ConvertOfficeDocsToPDF;

                    convertImages2PDF = syncDocumentCmds[0].ConvertImagesToPDF;

                    groupId = syncDocumentCmds[0].PermissionedWorkspaceGroup.Key;

                    // The group name is copied only when both the key and the value are non-null,
                    // so groupName stays empty for a group without a key.
                    if (syncDocumentCmds[0].PermissionedWorkspaceGroup.Value != null && groupId != null)
                    {
                        groupName = syncDocumentCmds[0].PermissionedWorkspaceGroup.Value;
                    }

                    // The cast requires the first command's workspace to be an ArcWorkspace. Its
                    // id is later parsed as an int for createBatchID, and the same workspace
                    // becomes the owner of every MnADocument built from the responses.
                    _createdDocumentArcWs = (ArcWorkspace)syncDocumentCmds[0].Document.Workspace;

                    _createdDocumentWorkspaceId = _createdDocumentArcWs.getWorkSpaceID();
                }

                #endregion

                #region NormalUploadCreateCommands

                // Every call object that should produce reports goes here, including calls that
                // later fail, because report building walks this list rather than the input
                // commands.
                List<ARCCommunicator.CreateDocument> createDocCallList = new List<ARCCommunicator.CreateDocument>();

                bool isBulkCopyCandidateidPresent = false;
                // Index of the first command that qualified for bulk copy, or -1 if none. It marks
                // where the first loop stops and where the copy range starts.
                int bulkCopyCandidateIndex = -1;

                #region FirstLoopCreateCallWithoutCopy
                string DstWorkSpaceId = "";
                // First pass: creates documents one at a time. It stops at the first bulk-upload
                // candidate and leaves that command and all later ones to the copy pass.
                for (int commandCounter = 0; commandCounter < syncDocumentCmds.Count; commandCounter++)
                {
                    // Null commands are skipped silently, so they yield neither a call nor a
                    // report.
                    if (syncDocumentCmds[commandCounter] != null)
                    {
                        try
                        {
                            // Each command gets a fresh Context built from the captured session,
                            // user and proxy, and bound before the call is made.
                            Context currentContext = new Context(_session, _user, _proxy);

                            currentContext.bind();
                            bool IsBulkUploadCandidate = false;

                            // A command qualifies only if its document is flagged as a bulk
                            // candidate, its workspace is marked for bulk upload, and the user
                            // already holds a bulk-upload reference with a non-empty CurrentID.
                            // That reference is normally set by an earlier successful create in
                            // this same loop.
                            if (syncDocumentCmds[commandCounter].Document.BulkDocumentUploadCandidate && syncDocumentCmds[commandCounter].Document.Workspace != null && syncDocumentCmds[commandCounter].Document.Workspace.MarkForBulkDocumentUpload && currentContext != null && currentContext.User != null && currentContext.User.BulkDocumentUploadReference != null && !string.IsNullOrEmpty(currentContext.User.BulkDocumentUploadReference.CurrentID))
                            {
                                DstWorkSpaceId = syncDocumentCmds[commandCounter].Document.Workspace.getWorkSpaceID();

                                IsBulkUploadCandidate = true;
                            }
                            
                            // Breaking here means the rest of the list is never created
                            // individually. For example, with commands 0..9 where command 3 is the
                            // first candidate, commands 0..2 are created and 3..9 go to the copy
                            // pass.
                            if (IsBulkUploadCandidate)
                            {
                                isBulkCopyCandidateidPresent = true;
                                bulkCopyCandidateIndex = commandCounter;
                                break;
                            }
                            
                            if (!IsBulkUploadCandidate)
                            {
                                // The call is added to the list before it runs, so an exception
                                // thrown during the call still leaves it in the list. Its missing
                                // response then produces the generic failure report.
                                ARCCommunicator.CreateDocument createDocCall = new ARCCommunicator.CreateDocument(currentContext);

                                createDocCallList.Add(createDocCall);

                                CreateDocCallParam createDocumentCallParam = new CreateDocCallParam();

                                createDocumentCallParam.syncCreateDoc = syncDocumentCmds[commandCounter];

                                createDocumentCallParam.permissionedWorkspaceGroup = syncDocumentCmds[commandCounter].PermissionedWorkspaceGroup;

                                createDocumentCallParam.permissions = syncDocumentCmds[commandCounter].Permissions;

                                createDocumentCallParam.convertOfficeDocsToPDF = convertOffice2PDF;

                                createDocumentCallParam.convertImagesToPDF = convertImages2PDF;
                                
                                #region DocumentSync CreateDoc Chunking
                                // DCN exchange workspaces use their own threshold. With both
                                // thresholds configured to the same value, the choice makes no
                                // difference.
                                long chunkingThreshold = uploadFileAPIMaxFileSize;
                                if (syncDocumentCmds[commandCounter] != null && syncDocumentCmds[commandCounter].Document != null && syncDocumentCmds[commandCounter].Document.Workspace != null && syncDocumentCmds[commandCounter].Document.Workspace.IsDCNExchange())
                                {
                                    chunkingThreshold = dcnUploadFileAPIMaxFileSize;
                                }

                                // A file is chunked only when chunking is enabled and its size is
                                // strictly greater than the threshold. A file exactly at the
                                // threshold uses the normal call.
                                if (IschunkInfoPresent && syncDocumentCmds[commandCounter].UploadFileSize > chunkingThreshold)
                                {
                                    createDocCall.UploadChunkedDocCall(createDocumentCallParam);
                                }
                                else
                                {
                                    createDocCall.createDocumentCall(createDocumentCallParam);
                                }

                                #endregion

                                CreateDocumentResponse _createDocRes = createDocCall.DocumentResponse as CreateDocumentResponse;

                                // The first successful create in a workspace marked for bulk
                                // upload becomes the user's bulk-upload reference, but only while
                                // no reference is set yet. Later candidate commands are copied
                                // from this document instead of being uploaded. For example, if A,
                                // B and C are in a marked workspace, A is created and becomes the
                                // reference. Then B qualifies, provided the reference's CurrentID
                                // is non-empty, and B and C are copied.
                                if (_createDocRes != null && _createDocRes.documentCreateResponse != null && _createDocRes.documentCreateResponse.DocumentPartial != null && currentContext.User.BulkDocumentUploadReference == null && syncDocumentCmds[commandCounter].Document.Workspace.MarkForBulkDocumentUpload)
                                {
                                    currentContext.User.BulkDocumentUploadReference = syncDocumentCmds[commandCounter].Document;
                                }
                            }
                        }
                        catch (ILCBaseApplicationException appException)
                        {
                            // Application exceptions are logged and the loop moves on to the next
                            // command. A session expiry is rethrown, which ends the whole method
                            // through the outer catch and the finally block.
                            ILCException.HandleException(appException, LogMessageType.ERROR);

                            if (appException is SessionExpiredException) throw appException;
                        }
                        catch (Exception exception)
                        {
                            // Any other exception is only logged, so one failing command does not
                            // stop the others.
                            ILCException.HandleException(exception, LogMessageType.ERROR);
                        }
                    }
                }
                #endregion

                #region SecondLoopBulkCopy
                // The copy pass runs only when the first loop broke on a candidate and captured a
                // destination workspace id.
                if (isBulkCopyCandidateidPresent && bulkCopyCandidateIndex != -1 && !string.IsNullOrEmpty(DstWorkSpaceId))
                {
                    // Takes everything from the candidate index to the end. For example, 10
                    // commands with index 3 gives GetRange(3, 7), which is commands 3 through 9.
                    // Null entries in this range are not filtered out here.
                    List<SyncCreateDocumentCommand> syncDocumentCmdsForCopy = syncDocumentCmds.GetRange(bulkCopyCandidateIndex, (syncDocumentCmds.Count - bulkCopyCandidateIndex));

                    if (syncDocumentCmdsForCopy != null && syncDocumentCmdsForCopy.Count > 0)
                    {
                        int bulkCopyMaxSyncDocumentsPerBatch = 0;
                        // The batch size comes from configuration. A missing, unparseable or
                        // non-positive value becomes 50.
                        int.TryParse(BusinessConfiguration.GetConfigurationValue("BulkDocumentUpload_CopyAPIBatchSize"), out bulkCopyMaxSyncDocumentsPerBatch);
                        if (bulkCopyMaxSyncDocumentsPerBatch <= 0)
                        {
                            bulkCopyMaxSyncDocumentsPerBatch = 50;
                        }

                        // The copy range and the batch size are handed to SplitCreateCmdList. Each
                        // list it returns is sent as one copy request.
                        List<List<SyncCreateDocumentCommand>> syncCreateDocumentListForCopy = SplitCreateCmdList(syncDocumentCmdsForCopy, bulkCopyMaxSyncDocumentsPerBatch);

                        if (syncCreateDocumentListForCopy != null && syncCreateDocumentListForCopy.Count > 0)
                        {
                            foreach (var cmdList in syncCreateDocumentListForCopy)
                            {
                                if (cmdList != null)
                                {
                                    try
                                    {
                                        // Each batch gets its own freshly bound Context, as in the
                                        // first loop.
                                        Context currentContext = new Context(_session, _user, _proxy);

                                        currentContext.bind();

                                        ARCCommunicator.CreateDocument createDocCall = new ARCCommunicator.CreateDocument(currentContext);

                                        // These flags let the reporting phase recognise this call
                                        // as a batch and emit one generic report per command in it
                                        // when its response is unusable.
                                        createDocCall.IsBulkCopy = true;
                                        createDocCall.BulkCopyCommands = cmdList;

                                        // Added before the copy request so that an exception
                                        // during the request still leaves the batch in the list to
                                        // be reported.
                                        createDocCallList.Add(createDocCall);

                                        // Copies the user's reference document into the
                                        // destination workspace for every command in the batch
                                        // with one request.
                                        CopyDocumentResponse _copyDocRes = createDocCall.CopyDocumentBulk(cmdList, currentContext.User.BulkDocumentUploadReference, DstWorkSpaceId);//Call Copy API and copy it to bulk doc upload workspace

                                        // If the batch copy returns a failure status, the batch
                                        // call is dropped from the list so no report is made for
                                        // it. Each command is then retried with its own copy call,
                                        // and those calls report individually.
                                        if (_copyDocRes != null && _copyDocRes.failureResponse != null && _copyDocRes.failureResponse.m_status != null)
                                        {
                                            createDocCallList.Remove(createDocCall);

                                            if (cmdList != null && cmdList.Count > 0)
                                            {
                                                foreach (var cmd in cmdList)
                                                {
                                                    // The per-command fallback reuses the batch's
                                                    // Context and the batch-wide conversion flags. The
                                                    // group and permissions come from the individual
                                                    // command.
                                                    ARCCommunicator.CreateDocument createDocCallSingle = new ARCCommunicator.CreateDocument(currentContext);

                                                    createDocCallList.Add(createDocCallSingle);

                                                    CreateDocCallParam createDocumentCallParam = new CreateDocCallParam();

                                                    createDocumentCallParam.syncCreateDoc = cmd;

                                                    createDocumentCallParam.permissionedWorkspaceGroup = cmd.PermissionedWorkspaceGroup;

                                                    createDocumentCallParam.permissions = cmd.Permissions;

                                                    createDocumentCallParam.convertOfficeDocsToPDF = convertOffice2PDF;

                                                    createDocumentCallParam.convertImagesToPDF = convertImages2PDF;

                                                    // Each fallback call copies from the same
                                                    // bulk-upload reference that the failed batch used.
                                                    createDocCallSingle.CopyDocumentCall(createDocumentCallParam, currentContext.User.BulkDocumentUploadReference);
                                                }
                                            }
                                        }
                                    }
                                    catch (ILCBaseApplicationException appException)
                                    {
                                        // Unlike the first loop, a web-service communication
                                        // failure is also rethrown here, along with session
                                        // expiry. This aborts the remaining batches and the
                                        // reporting phase.
                                        ILCException.HandleException(appException, LogMessageType.ERROR);

                                        if (appException is SessionExpiredException || appException is WebServiceCommunicationException) throw appException;
                                    }
                                    catch (Exception exception)
                                    {
                                        ILCException.HandleException(exception, LogMessageType.ERROR);
                                    }
                                }

                            }
                        }
                    }

                }
                #endregion

                #endregion

                bool isEntityIdPresent = false;

                ARCResponse createDocumentResponse = null;

                // Collects the ids of every document that the server returned in a create or copy
                // response. These ids are sent together to createBatchID.
                List<entityId> entityIdList = new List<entityId>();

                if (createDocCallList != null && createDocCallList.Count > 0)
                {
                    foreach(ARCCommunicator.CreateDocument createDocCall in createDocCallList)
                    {
                        // All calls' PDF results are merged into the shared list before any report
                        // is built, so the PDF match below can see documents produced by any call
                        // in this run.
                        ListOfPDFDocUpdOrCreated.AddRange(createDocCall.ListOfPDFDocCreated);
                    }

                    foreach (ARCCommunicator.CreateDocument createDocCall in createDocCallList)
                    {
                        createDocumentResponse = createDocCall.DocumentResponse;

                        // Reset for each call. In the branches below, true means this call had no
                        // usable response and gets the generic failure report.
                        isEntityIdPresent = false;

                        ServerReport serverReport = new ServerReport();

                        if (createDocumentResponse != null)
                        {
                            CopyDocumentResponse copyDocRes = null;
                            CreateDocumentResponse createDocRes = null;

                            // The response is either a create response from an individual create
                            // or a copy response from a batch or fallback copy. Anything else
                            // leaves both variables null and falls through to the failure or
                            // generic branches.
                            if (createDocumentResponse is CreateDocumentResponse)
                            {
                                createDocRes = createDocumentResponse as CreateDocumentResponse;
                            }
                            else if (createDocumentResponse is CopyDocumentResponse)
                            {
                                copyDocRes = createDocumentResponse as CopyDocumentResponse;
                            }

                            // A copy response can describe many documents. Each returned partial
                            // becomes its own report and entity id.
                            if (copyDocRes != null && copyDocRes.documentCopyResponse != null && copyDocRes.documentCopyResponse.DocumentPartial != null && copyDocRes.documentCopyResponse.DocumentPartial.Length > 0)
                            {
                                foreach (var documentPartial in copyDocRes.documentCopyResponse.DocumentPartial)
                                {
                                    #region ProcessCopyResponse

                                    // A separate report is built for each copied document. The
                                    // outer serverReport for a bulk-copy call is not added unless
                                    // that call ends up in the generic case.
                                    ServerReport serverReportInternal = new ServerReport();

                                    entityId entityId = new entityId();

                                    entityId.Id = documentPartial.id.ToString();

                                    entityId.Type = EntityType.DOCUMENT;

                                    serverReportInternal.Id = documentPartial.id.ToString();

                                    serverReportInternal.IndexNumber = documentPartial.indexNumber;

                                    serverReportInternal.Name = documentPartial.name;

                                    serverReportInternal.OrderNumber = documentPartial.orderNumber.ToString();

                                    serverReportInternal.Version = documentPartial.version;

                                    serverReportInternal.ResponseString = copyDocRes.ResponseXML;

                                    // When a status is present, its code, message and subcode are
                                    // copied, and the code is also translated into an IL error
                                    // code through ConvertWSBErrorCode.
                                    if (copyDocRes.documentCopyResponse.Status != null)
                                    {
                                        serverReportInternal.Code = copyDocRes.documentCopyResponse.Status.code;
                                        serverReportInternal.Message = copyDocRes.documentCopyResponse.Status.message;
                                        serverReportInternal.SubCode = copyDocRes.documentCopyResponse.Status.m_subcode;
                                        serverReportInternal.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(copyDocRes.documentCopyResponse.Status.code, copyDocRes.documentCopyResponse.Status.m_subcode, ErrorCodeDestination.IL);
                                    }

                                    // Only a status code that HttpStatusCodeParser classes as
                                    // SUCCESS produces an MnADocument that can be alerted on.
                                    if (HttpStatusCodeParser.ResponseStatus(int.Parse(copyDocRes.documentCopyResponse.Status.code)) == HttpStatusCodeParser.responseStatus.SUCCESS)
                                    {
                                        MnADocument doc = new MnADocument(_createdDocumentArcWs);

                                        doc.CurrentID = documentPartial.id.ToString();

                                        doc.Name = documentPartial.name.ToString();
                                        if (alert)
                                        {
                                            doc.Alert = true;
                                        }
                                        doc.GroupId = groupId;
                                        doc.GroupName = groupName;

                                        // Group permissions recorded on the call object are
                                        // applied to every document it produced. For a bulk copy,
                                        // that is every document in the batch.
                                        if (createDocCall.GroupPermissionList != null)
                                        {
                                            doc.SetContentGroupPermissions(createDocCall.GroupPermissionList);
                                        }

                                        // The document joins the alert list only if its id appears
                                        // in the shared PDF list and no document with the same id
                                        // is already there. The inner scan checks for duplicates
                                        // so an id is added at most once.
                                        if (listOfPDFDocUpdOrCreated != null && listOfPDFDocUpdOrCreated.Count > 0)
                                        {
                                            foreach (MnADocument pdfDocCreated in listOfPDFDocUpdOrCreated)
                                            {
                                                if (!string.IsNullOrEmpty(pdfDocCreated.CurrentID) && pdfDocCreated.CurrentID == documentPartial.id.ToString())
                                                {
                                                    bool isPresent = false;

                                                    foreach (MnADocument existingDoc in docListWithPDFConversion)
                                                    {
                                                        if (existingDoc.CurrentID == documentPartial.id.ToString())
                                                        {
                                                            isPresent = true;
                                                        }
                                                    }
                                                    if (isPresent)
                                                    {
                                                        break;
                                                    }

                                                    docListWithPDFConversion.Add(doc);
                                                    break;
                                                }
                                            }
                                        }

                                    }

                                    // The entity id and the report are added whatever the status,
                                    // so documents that the server returned with a non-success
                                    // code are still included in the batch registration.
                                    entityIdList.Add(entityId);

                                    _listOfOutPutDocuments.Add(serverReportInternal);

                                    #endregion
                                }

                            }

                            else if (createDocRes != null && createDocRes.documentCreateResponse != null && createDocRes.documentCreateResponse.DocumentPartial != null)
                            {
                                #region ProcessCreateResponse

                                // A create response describes a single document, which fills the
                                // call's one serverReport.
                                entityId entityId = new entityId();

                                entityId.Id = createDocRes.documentCreateResponse.DocumentPartial.id.ToString();

                                entityId.Type = EntityType.DOCUMENT;

                                serverReport.Id = createDocRes.documentCreateResponse.DocumentPartial.id.ToString();

                                serverReport.IndexNumber = createDocRes.documentCreateResponse.DocumentPartial.indexNumber;

                                serverReport.Name = createDocRes.documentCreateResponse.DocumentPartial.name;

                                serverReport.OrderNumber = createDocRes.documentCreateResponse.DocumentPartial.orderNumber.ToString();

                                serverReport.Version = createDocRes.documentCreateResponse.DocumentPartial.version;

                                serverReport.ResponseString = createDocRes.ResponseXML;

                                if (createDocRes.documentCreateResponse.Status != null)
                                {
                                    serverReport.Code = createDocRes.documentCreateResponse.Status.code;
                                    serverReport.Message = createDocRes.documentCreateResponse.Status.message;
                                    serverReport.SubCode = createDocRes.documentCreateResponse.Status.m_subcode;
                                    serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(createDocRes.documentCreateResponse.Status.code, createDocRes.documentCreateResponse.Status.m_subcode, ErrorCodeDestination.IL);
                                }

                                // The success check and the alert-list matching follow the same
                                // rules as the copy branch, applied to the single created
                                // document.
                                if (HttpStatusCodeParser.ResponseStatus(int.Parse(createDocRes.documentCreateResponse.Status.code)) == HttpStatusCodeParser.responseStatus.SUCCESS)
                                {
                                    MnADocument doc = new MnADocument(_createdDocumentArcWs);

                                    doc.CurrentID = createDocRes.documentCreateResponse.DocumentPartial.id.ToString();

                                    doc.Name = createDocRes.documentCreateResponse.DocumentPartial.name.ToString();
                                    if (alert)
                                    {
                                        doc.Alert = true;
                                    }
                                    doc.GroupId = groupId;
                                    doc.GroupName = groupName;

                                    if (createDocCall.GroupPermissionList != null)
                                    {
                                        doc.SetContentGroupPermissions(createDocCall.GroupPermissionList);
                                    }

                                    if (listOfPDFDocUpdOrCreated != null && listOfPDFDocUpdOrCreated.Count > 0)
                                    {
                                        foreach (MnADocument pdfDocCreated in listOfPDFDocUpdOrCreated)
                                        {
                                            if (!string.IsNullOrEmpty(pdfDocCreated.CurrentID) && pdfDocCreated.CurrentID == createDocRes.documentCreateResponse.DocumentPartial.id.ToString())
                                            {
                                                bool isPresent = false;

                                                foreach (MnADocument existingDoc in docListWithPDFConversion)
                                                {
                                                    if (existingDoc.CurrentID == createDocRes.documentCreateResponse.DocumentPartial.id.ToString())
                                                    {
                                                        isPresent = true;
                                                    }
                                                }
                                                if (isPresent)
                                                {
                                                    break;
                                                }

                                                docListWithPDFConversion.Add(doc);
                                                break;
                                            }
                                        }
                                    }

                                }
                                // The entity id is recorded regardless of the status code, as in
                                // the copy branch.
                                entityIdList.Add(entityId);

                                #endregion
                            }

                            #region ProcessFailureResponse

                            else if (createDocumentResponse != null && createDocumentResponse.failureResponse != null && createDocumentResponse.failureResponse.m_status != null)
                            {
                                // An explicit failure response keeps the server's code, message,
                                // error id and subcode in the report. No entity id is added, so
                                // this document is not part of the batch registration.
                                serverReport.Code = createDocumentResponse.failureResponse.m_status.code;

                                serverReport.Message = createDocumentResponse.failureResponse.m_status.message;

                                serverReport.ErrorCode = createDocumentResponse.failureResponse.m_status.errorId;

                                serverReport.SubCode = createDocumentResponse.failureResponse.m_status.subcode;
                                serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(createDocumentResponse.failureResponse.m_status.code, createDocumentResponse.failureResponse.m_status.subcode, ErrorCodeDestination.IL);

                                // The failure response is also passed on to the shared ARC error
                                // handling after its details are copied into the report.
                                HandleARCError(createDocumentResponse);

                            }

                            #endregion

                            #region GenericFailure

                            else
                            {
                                // This flag is reset for each call, so only a call with no usable
                                // response gets the generic error.
                                isEntityIdPresent = true;
                            }

                            #endregion
                        }
                        else
                        {
                            // A call that never received a response, for example because it threw
                            // before one arrived, also gets the generic failure report.
                            isEntityIdPresent = true;
                        }

                        if (isEntityIdPresent)
                        {
                            // The generic failure uses code "400", a localized contact-admin
                            // message and the IL_ARC_GEN_0000 code for the error, sub and WSB
                            // codes, with an empty response string.
                            serverReport.Code = "400";
                            serverReport.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                            serverReport.ErrorCode = ("IL_ARC_GEN_0000");
                            serverReport.SubCode = ("IL_ARC_GEN_0000");
                            serverReport.ResponseString = "";
                            serverReport.WsbErrorCode = ("IL_ARC_GEN_0000");
                        }

                        // Individual create or copy calls always add their one serverReport.
                        // Bulk-copy calls add nothing here when their copy response was usable,
                        // because their per-document reports were already added above.
                        if (!createDocCall.IsBulkCopy)
                        {
                            _listOfOutPutDocuments.Add(serverReport);
                        }
                        else if (isEntityIdPresent && createDocCall.BulkCopyCommands != null)
                        {
                            // A bulk call without a usable response gets one generic report per
                            // document in its batch.
                            foreach (var bulkCmd in createDocCall.BulkCopyCommands)
                            {
                                ServerReport bulkFailureReport = new ServerReport();
                                bulkFailureReport.Code = serverReport.Code;
                                bulkFailureReport.Message = serverReport.Message;
                                bulkFailureReport.ErrorCode = serverReport.ErrorCode;
                                bulkFailureReport.SubCode = serverReport.SubCode;
                                bulkFailureReport.ResponseString = serverReport.ResponseString;
                                bulkFailureReport.WsbErrorCode = serverReport.WsbErrorCode;
                                _listOfOutPutDocuments.Add(bulkFailureReport);
                            }
                        }
                    }

                    // Batch registration runs under its own freshly bound Context.
                    Context createBatchContext = new Context(_session, _user, _proxy);

                    createBatchContext.bind();

                    BatchItemRequest request = new BatchItemRequest();

                    request.ContentId = new ContentId();

                    // All collected entity ids are wrapped in a BatchItemRequest and serialized to
                    // XML for createBatchID. The list may be empty if every call failed.
                    request.ContentId.EntityId = entityIdList.ToArray();

                    var sreializedXmlRequest = SerializeToXml(request, typeof(BatchItemRequest));

                    try
                    {

                        // The workspace id from the first command is parsed as an int. The count
                        // passed is the number of input commands, including any that were skipped
                        // or failed, not the number of entity ids.
                        createBatchID(int.Parse(_createdDocumentWorkspaceId), syncDocumentCmds.Count, sreializedXmlRequest);
                    }
                    catch (ILCBaseApplicationException appException)
                    {
                        ILCException.HandleException(appException, LogMessageType.ERROR);

                        // As in the copy pass, session expiry and web-service communication
                        // failures are rethrown. Other failures to register the batch are only
                        // logged, and the reports are still returned.
                        if (appException is SessionExpiredException || appException is WebServiceCommunicationException) throw appException;
                    }

                    catch (ThreadAbortException appException)
                    {
                        // A ThreadAbortException is logged here. The runtime raises it again at
                        // the end of the catch block unless the abort is reset.
                        ILCException.HandleException(appException);
                    }

                    catch (Exception exception)
                    {
                        ILCException.HandleException(exception, LogMessageType.ERROR);
                    }
                }
                // Alerts go only to documents in docListWithPDFConversion, meaning successful
                // documents that matched the PDF list, and only when the first command asked for
                // an alert.
                if (alert && docListWithPDFConversion.Count > 0)
                {

                    IWorkspaceUserGroup[] wsGroupsToSendAlert = null;

                    string alertSubject = string.Empty;

                    string alertNote = string.Empty;

                    Dictionary<IBusinessObject, CustomAlertBody> wsGroupAlerts = new Dictionary<IBusinessObject, CustomAlertBody>();

                    bool forceImmediateAlert = false;

                    // As with the other batch-wide settings, the alert groups, subject, note,
                    // per-group bodies and immediacy flag are read only from the first command.
                    if (syncDocumentCmds.Count > 0)
                    {
                        wsGroupsToSendAlert = syncDocumentCmds[0].GroupsToSendAlert;

                        alertSubject = syncDocumentCmds[0].CustomAlertSubject;

                        alertNote = syncDocumentCmds[0].CustomAlertNote;

                        wsGroupAlerts = syncDocumentCmds[0].WSGroupAlerts;

                        forceImmediateAlert = syncDocumentCmds[0].ForceImmediateAlert;
                    }
                    SendAlert(docListWithPDFConversion, wsGroupsToSendAlert, CREATE_ALERT_EVENT_TYPE, alertSubject, alertNote, wsGroupAlerts, forceImmediateAlert);
                }

                // The shared PDF list is cleared so its entries do not carry over into the next
                // upload. This clear is skipped when an exception leaves the try block early.
                listOfPDFDocUpdOrCreated.Clear();

                docListWithPDFConversion.Clear();

                logInfo("Communication Create Document - End - Time -> ");
            }

            catch (ILCBaseApplicationException appException)
            {
                // Application exceptions, including those rethrown from the loops, reach the
                // caller unchanged.
                throw appException;
            }
            catch (ThreadAbortException appException)
            {
                // Logged only. The runtime raises the abort again after this block, so the return
                // statement is not reached on this path.
                ILCException.HandleException(appException);
            }
            catch (Exception exception)
            {
                ILCException.HandleException(exception, LogMessageType.ERROR);
                // Any other unexpected exception is logged and then wrapped in a
                // WSBCommunicationException, so callers see a single communication failure type.
                throw new WSBCommunicationException(exception.Message, exception);
            }
            finally
            {
                // The bulk-upload reference is cleared on every exit path, so the next run starts
                // by creating a new reference document instead of copying from this run's
                // reference.
                if (_user != null)
                    _user.BulkDocumentUploadReference = null;

                // Each step above bound its own Context. This rebuilds and binds the current
                // context from the values captured at the start, but only when all three are
                // non-null.
                if (_user != null && _session != null && _proxy != null)
                {
                    Context.currentContext = new Context(_session, _user, _proxy);
                    Context.currentContext.bind();
                }
            }
            // The result holds one report per processed document or failed call. Documents from a
            // successful bulk copy each have their own report.
            return _listOfOutPutDocuments;
        }
    }
}
