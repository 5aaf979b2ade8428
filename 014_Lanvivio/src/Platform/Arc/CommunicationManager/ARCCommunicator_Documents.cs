/*
 * Uploads a list of document-create commands to the server as one batch and returns a per-document
 * result report. createDocumentNormal first asks createBatch for a batch id. It then queues one
 * CreateDocument worker per command on the thread pool, choosing a chunked or a plain upload by
 * file size, and waits on each worker's event before going on. Finally it turns each worker's
 * response into a ServerReport and sends alerts for the documents that were created. createBatch
 * and createBatchID both reuse and overwrite the instance's requestPro, and the create path also
 * fills and then clears the shared PDF document list.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Global;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.Arc.RenditionGenerator;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Common.ILResources;
using HighSpeedFileTransfer;

#endregion

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        #region ICommunicator Members

        /// <summary>
        ///     This method will create doument in a thread pool and does not report back errors if a thread fails.
        /// </summary>
        /// <param name="syncDocumentCmds"> This is the document command to create the doc </param>
        public List<ServerReport> createDocumentNormal(List<SyncCreateDocumentCommand> syncDocumentCmds)
        {
            // The returned list holds one ServerReport per entry of documentArray, in command
            // order. Application exceptions other than the ones rethrown below are only logged,
            // and their documents get a generic error report instead of stopping the call.
            logInfo("Communication Create Document - Start - Time -> ");
            string batchID = string.Empty;
            bool b;
            // Chunked upload is used only when this setting parses as true. A missing or
            // unparsable value leaves b false, so every document goes through the plain create
            // call.
            bool.TryParse(BusinessConfiguration.GetConfigurationValue("EnableDocUploadChunking"), out b);
            List<ServerReport> serverReportCollection = new List<ServerReport>();
            try
            {
                CommonUtilities.ValidateParameter("Create Document Method", syncDocumentCmds);

                int threadNumber = 1;
                // With threadNumber at 1 this allows 3 connections: one for the single worker plus
                // spare room, because each SOAP request opens an extra connection.
                ServicePointManager.DefaultConnectionLimit = threadNumber + 2;    // every thread with a SOAP request creates an aditional connection
                
                // Local copies of the size thresholds that decide when a file counts as large, so
                // the overrides below never change the instance values.
                long fileUploadMinFileSize = largeFileUploadMinFileSize;
                long dcnFileUploadMinFileSize = dcnLargeFileUploadMinFileSize;

                //check the phoenix create doc api failure flag from configuration
                string phoenixCreateDocAPIFailureBehavior = string.Empty;
                // The app setting is read only when the API-failure check is enabled. If it is
                // off, or the setting is empty, the business configuration value
                // "UploadChunkThreshold_Local" is used instead.
                if (CommonUtilities.EnableCreateDocAPIFailCheck)
                {
                    phoenixCreateDocAPIFailureBehavior = System.Configuration.ConfigurationManager.AppSettings["CreateDocAPIFailCheck_ChunkingThreshold"];
                }
                if (string.IsNullOrEmpty(phoenixCreateDocAPIFailureBehavior))
                {
                    phoenixCreateDocAPIFailureBehavior = BusinessConfiguration.GetConfigurationValue("UploadChunkThreshold_Local");  
                }
                //override the large file upload size when needed
                if (!string.IsNullOrEmpty(phoenixCreateDocAPIFailureBehavior))
                {
                    long failCreateDocAPIFileUploadMinFileSize = 0;
                    // An unparsable value leaves 0, and 0 or a negative value fails the check
                    // below, so the original thresholds stay in place.
                    long.TryParse(phoenixCreateDocAPIFailureBehavior, out failCreateDocAPIFileUploadMinFileSize);

                    if (failCreateDocAPIFileUploadMinFileSize > 0)
                    {
                        // One override replaces both the normal and the DCN threshold with the
                        // same byte count.
                        fileUploadMinFileSize = failCreateDocAPIFileUploadMinFileSize;
                        dcnFileUploadMinFileSize = failCreateDocAPIFileUploadMinFileSize;
                    }
                }
                
                // A threshold of zero or less would make every file count as large, so it falls
                // back to 2147483648 bytes (2 GiB).
                if (fileUploadMinFileSize <= 0)
                {
                    fileUploadMinFileSize = 2147483648L;
                }

                if (dcnFileUploadMinFileSize <= 0)
                {
                    dcnFileUploadMinFileSize = 2147483648L;
                }

                #region Get Batch ID

                // The request property is created lazily. createBatch repeats this check because
                // it can also be reached without this method.
                if (this.requestPro == null)
                {
                    this.requestPro = new RequestProperty();
                }

                // Collects the documents confirmed as created, which are the only ones passed to
                // SendAlert at the end.
                ThreadSafeList<MnADocument> successfulDocuments = new ThreadSafeList<MnADocument>();
                string           groupId        = string.Empty;
                string           groupName      = string.Empty;
                ArcWorkspace     currentWorkSpace              = null;
                bool             sendAlertForPermissioning     = false;
                bool             convertOfficeDocsToPDF        = false;
                bool             convertImagesToPDF            = false;
                string           workSpaceID                   = string.Empty;

                //the collection is guaranteed to have all the request with the same group, permissions and workspace
                if (syncDocumentCmds.Count > 0)
                {
                    sendAlertForPermissioning = syncDocumentCmds[0].SendAlertForPermissioning;
                    convertOfficeDocsToPDF    = syncDocumentCmds[0].ConvertOfficeDocsToPDF;
                    convertImagesToPDF        = syncDocumentCmds[0].ConvertImagesToPDF;
                    groupId                   = syncDocumentCmds[0].PermissionedWorkspaceGroup.Key;

                    // groupName is taken only when both the key and the value of the group pair
                    // are non-null. Otherwise it stays empty while groupId may still be set.
                    if (syncDocumentCmds[0].PermissionedWorkspaceGroup.Value != null && groupId != null)
                    {
                        groupName = syncDocumentCmds[0].PermissionedWorkspaceGroup.Value;
                    }
                    // The cast throws if the first document's workspace is not an ArcWorkspace.
                    // That exception reaches the outer general catch and is wrapped as a
                    // WSBCommunicationException.
                    currentWorkSpace = (ArcWorkspace)syncDocumentCmds[0].Document.Workspace;
                    workSpaceID = currentWorkSpace.getWorkSpaceID();
                }

                ARCResponse batchIDResponse = null;
                // batchID was set to empty at the top of the method, so a batch is always
                // requested here.
                if (batchID == "")
                {
                    try
                    {
                        batchIDResponse = createBatch(int.Parse(workSpaceID), syncDocumentCmds.Count);
                    }
                    catch (ILCBaseApplicationException ex)
                    {
                        //if any exception is caught, log it
                        ILCException.HandleException(ex, LogMessageType.Error);
                        // An expired session or a communication failure aborts the whole upload,
                        // and the outer catch rethrows it unchanged. Any other application error
                        // is logged, and the documents are still created with an empty batch id.
                        if (ex is SessionExpiredException || ex is WebServiceCommunicationException)
                        {
                            throw ex;
                        }
                        string errorCode = ex.ErrorCode;
                        string message   = ex.Message;
                    }
                    catch (ThreadAbortException ex)
                    {
                        ILCException.HandleException(ex);
                    }
                    catch (Exception ex)
                    {
                        ILCException.HandleException(ex, LogMessageType.Error);
                        string message = ex.Message;
                    }
                    // The as-cast gives null for a null response or a response of another type,
                    // and then batchID stays empty.
                    CreateBatchResponse currentResponse = batchIDResponse as CreateBatchResponse;
                    if (currentResponse != null && currentResponse.createBatchxmlResponse != null)
                    {
                        batchID = currentResponse.createBatchxmlResponse.BatchID;
                    }
                    //in core API, batchid is not serialized into xml in createBatch response, so we need to set it to the sync command
                    if (syncDocumentCmds.Count > 0)
                    {
                        // Only the first command receives the batch id, even though every worker
                        // gets it through its call parameter.
                        syncDocumentCmds[0].BatchID = batchID;
                    }
                }

                #endregion

                CreateDocument[] documentArray = new CreateDocument[syncDocumentCmds.Count];
                int              startIndex    = 0;
                for (int indexSyncCreateDocCmd = 0; indexSyncCreateDocCmd < syncDocumentCmds.Count; indexSyncCreateDocCmd++)
                {
                    try
                    {
                        // Each command gets its own Context built from the current session, user
                        // and proxy. Its Evt is the event this loop waits on to know the worker
                        // has finished.
                        Context perThreadContext = new Context(Context.currentContext.ClientSession,
                                                               Context.currentContext.User,
                                                               Context.currentContext.Proxy);
                        perThreadContext.bind();

                        documentArray[indexSyncCreateDocCmd] = new CreateDocument(perThreadContext);
                        // Bundles everything the worker needs into one object, because a
                        // thread-pool callback takes a single state argument.
                        CreateDocCallParam createDocumentCallParameterObject = new CreateDocCallParam()
                        {
                            syncCreateDoc = syncDocumentCmds[indexSyncCreateDocCmd],
                            permissionedWorkspaceGroup = syncDocumentCmds[indexSyncCreateDocCmd].PermissionedWorkspaceGroup,
                            permissions = syncDocumentCmds[indexSyncCreateDocCmd].Permissions,
                            batchID = batchID,
                            convertOfficeDocsToPDF = convertOfficeDocsToPDF,
                            convertImagesToPDF = convertImagesToPDF
                        };
                        // Documents in a DCN exchange workspace are measured against the DCN
                        // threshold. All others use the normal one.
                        var tmpFileUploadMinFileSize = fileUploadMinFileSize;
                        if (syncDocumentCmds[indexSyncCreateDocCmd] != null
                            && syncDocumentCmds[indexSyncCreateDocCmd].Document != null
                            && syncDocumentCmds[indexSyncCreateDocCmd].Document.Workspace != null
                            && syncDocumentCmds[indexSyncCreateDocCmd].Document.Workspace.IsDCNExchange())
                        {
                            tmpFileUploadMinFileSize = dcnFileUploadMinFileSize;
                        }
                        // The size must be strictly greater than the threshold. For example, with
                        // the 2147483648 fallback, a file of exactly 2147483648 bytes still goes
                        // through createDocumentCall.
                        if (b && syncDocumentCmds[indexSyncCreateDocCmd].UploadFileSize > tmpFileUploadMinFileSize)
                        {
                            ThreadPool.QueueUserWorkItem(new WaitCallback(documentArray[indexSyncCreateDocCmd].UploadChunkedDocCall), createDocumentCallParameterObject);
                        }
                        else
                        {
                            ThreadPool.QueueUserWorkItem(documentArray[indexSyncCreateDocCmd].createDocumentCall,
                                                         createDocumentCallParameterObject);
                        }
                        

                        // With threadNumber at 1 the loop blocks until this worker signals its
                        // event, so uploads run one after another even though each runs on a pool
                        // thread.
                        if (threadNumber == 1)
                        {
                            ManualResetEvent[] handle = new ManualResetEvent[threadNumber];
                            handle[0] = documentArray[indexSyncCreateDocCmd].Context.Evt;
                            WaitHandle.WaitAll(handle);
                            // An exception caught inside the worker is stored on it and rethrown
                            // here on the calling thread, where the catch blocks below decide
                            // whether it stops the batch.
                            if (documentArray[indexSyncCreateDocCmd].UnhandledException != null)
                            {
                                throw documentArray[indexSyncCreateDocCmd].UnhandledException;
                            }
                        }
                        else
                        {
                            // Waits after every full group of threadNumber workers. For example,
                            // with 3 it waits after indices 2, 5 and so on, collecting the last
                            // three events, and then moves startIndex past the group.
                            if ((indexSyncCreateDocCmd + 1) % threadNumber == 0) // each N threads
                            {
                                ManualResetEvent[] handle = new ManualResetEvent[threadNumber];
                                int                j      = 0;
                                for (int i = threadNumber - 1; i >= 0; i--)
                                {
                                    handle[j] = documentArray[indexSyncCreateDocCmd - i].Context.Evt;
                                    j++;
                                }

                                WaitHandle.WaitAll(handle);
                                for (int i = indexSyncCreateDocCmd; i >= indexSyncCreateDocCmd - (threadNumber - 1); i--)
                                {
                                    if (documentArray[i].UnhandledException != null)
                                    {
                                        throw documentArray[i].UnhandledException;
                                    }
                                }
                                startIndex = indexSyncCreateDocCmd + 1;
                            }
                            else if (indexSyncCreateDocCmd == syncDocumentCmds.Count - 1) // if it is the last element
                            {
                                // For the last command, if it did not close a full group, the wait
                                // covers only the leftover workers from startIndex to the end. For
                                // example, 7 commands in groups of 3 leave index 6 alone.
                                ManualResetEvent[] handle = new ManualResetEvent[syncDocumentCmds.Count - startIndex];
                                int                i      = startIndex;
                                int                j      = 0;
                                while (i < syncDocumentCmds.Count)
                                {
                                    handle[j] = documentArray[i].Context.Evt;
                                    i++;
                                    j++;
                                }
                                WaitHandle.WaitAll(handle);
                                for (int z = startIndex; z < syncDocumentCmds.Count; z++)
                                {
                                    if (documentArray[z].UnhandledException != null)
                                    {
                                        throw documentArray[z].UnhandledException;
                                    }
                                }
                            }
                        }
                    }
                    catch (FileAccessException ex)
                    {
                        // A file access problem is logged and the loop moves on to the next
                        // command, so that document ends up with an error report or whatever
                        // response its worker stored.
                        ILCException.HandleException(ex, LogMessageType.Error);
                        string errorCode = ex.ErrorCode;
                        string message = ex.Message;
                    }
                    catch (ILCBaseApplicationException ex)
                    {
                        ILCException.HandleException(ex, LogMessageType.Error);
                        // Only an expired session stops the loop here. Other application errors
                        // are logged and the remaining commands still run.
                        if (ex is SessionExpiredException)
                        {
                            throw ex;
                        }
                        string errorCode = ex.ErrorCode;
                        string message   = ex.Message;
                    }
                    catch (ThreadAbortException ex)
                    {
                        ILCException.HandleException(ex);
                        // On a thread abort, every worker thread that has been started and is not
                        // already aborted is aborted too, so no upload keeps running after this
                        // call is torn down.
                        if (documentArray != null)
                        {
                            foreach (CreateDocument createDoc in documentArray)
                            {
                                if (createDoc != null && createDoc.CreateDocumentThread != null && createDoc.CreateDocumentThread.ThreadState != ThreadState.Aborted)
                                {
                                    createDoc.CreateDocumentThread.Abort();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ILCException.HandleException(ex, LogMessageType.Error);
                        string message = ex.Message;
                    }
                }

                bool isError = false;
                ARCResponse response = null;

                // Gathers the PDF documents each worker reports as created, so the success check
                // below can match server ids against them.
                foreach (CreateDocument createDoc in documentArray)
                {
                    ListOfPDFDocUpdOrCreated.AddRange(createDoc.ListOfPDFDocCreated);
                }

                #region Prepare Report

                foreach (CreateDocument createDocument in documentArray)
                {
                    // isError is reset for each worker so one failed document does not mark the
                    // next as failed.
                    isError = false;
                    response = createDocument.DocumentResponse;
                    ServerReport serverReport = new ServerReport();
                    if (response != null)
                    {
                        CreateDocumentResponse currentResponse = response as CreateDocumentResponse;
                        // A create response without a DocumentPartial falls through to the
                        // failure-response check below.
                        if (currentResponse != null && currentResponse.documentCreateResponse != null && currentResponse.documentCreateResponse.DocumentPartial != null)
                        {
                            serverReport.Id = currentResponse.documentCreateResponse.DocumentPartial.id.ToString();
                            serverReport.IndexNumber = currentResponse.documentCreateResponse.DocumentPartial.indexNumber;
                            serverReport.Name = currentResponse.documentCreateResponse.DocumentPartial.name;
                            serverReport.OrderNumber = currentResponse.documentCreateResponse.DocumentPartial.orderNumber.ToString();
                            serverReport.Version = currentResponse.documentCreateResponse.DocumentPartial.version;
                            serverReport.ResponseString = currentResponse.ResponseXML;
                            //if we do not get Status Null pointer exception can come at server.
                            //It is a issue on Core server when file name having extension with ~ symbol.

                            if (currentResponse.documentCreateResponse.Status != null)
                            {
                                serverReport.Code = currentResponse.documentCreateResponse.Status.code;
                                serverReport.Message = currentResponse.documentCreateResponse.Status.message;
                                serverReport.SubCode = currentResponse.documentCreateResponse.Status.m_subcode;
                                serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(currentResponse.documentCreateResponse.Status.code, currentResponse.documentCreateResponse.Status.m_subcode, ErrorCodeDestination.LocalAPI);
                            }
                            //We need to check the code because in case of failed
                            //document we too get a documentPartial but with a diffrent code
                            //So we need to make sure we send the a new serverDocument object
                            //only if the document was correctly created.
                            if (currentResponse.documentCreateResponse.Status != null
                                && (int)HttpStatusCodeParser.ResponseStatus(int.Parse(currentResponse.documentCreateResponse.Status.code)) == 200)
                            {
                                ArcWorkspace workSpace = currentWorkSpace;
                                MnADocument currentDocument = new MnADocument(workSpace);
                                currentDocument.CurrentID = currentResponse.documentCreateResponse.DocumentPartial.id.ToString();
                                currentDocument.Name = currentResponse.documentCreateResponse.DocumentPartial.name.ToString();
                                // The alert flag is set on the document only when permissioning
                                // alerts were requested for the batch.
                                if (sendAlertForPermissioning)
                                {
                                    currentDocument.Alert = true;
                                }
                                currentDocument.GroupId = groupId;
                                currentDocument.GroupName = groupName;
                                if (createDocument.GroupPermissionList != null)
                                {
                                    currentDocument.SetContentGroupPermissions(createDocument.GroupPermissionList);
                                }
                                // A created document is added to successfulDocuments only when its
                                // server id matches an entry in the PDF document list. The inner
                                // scan skips ids already added, so each id is listed once.
                                if (listOfPDFDocUpdOrCreated != null && listOfPDFDocUpdOrCreated.Count > 0)
                                {
                                    foreach (MnADocument tempDoc in listOfPDFDocUpdOrCreated)
                                    {
                                        if (!string.IsNullOrEmpty(tempDoc.CurrentID))
                                        {
                                            if (tempDoc.CurrentID == currentResponse.documentCreateResponse.DocumentPartial.id.ToString())
                                            {
                                                bool docExistsInSuccDocsList = false;
                                                foreach (MnADocument tmpDoc in successfulDocuments)
                                                {
                                                    if (tmpDoc.CurrentID == currentResponse.documentCreateResponse.DocumentPartial.id.ToString())
                                                    {
                                                        docExistsInSuccDocsList = true;
                                                    }
                                                }
                                                if (docExistsInSuccDocsList)
                                                {
                                                    break;
                                                }
                                                successfulDocuments.Add(currentDocument);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (response != null && response.failureResponse != null && response.failureResponse.m_status != null)
                        {
                            // For an error response the server's status, including errorId, is
                            // copied into the report, and HandleARCError turns ARC-specific errors
                            // into local ones.
                            serverReport.Code = response.failureResponse.m_status.code;
                            serverReport.Message = response.failureResponse.m_status.message;
                            serverReport.ErrorCode = response.failureResponse.m_status.errorId;
                            serverReport.SubCode = response.failureResponse.m_status.subcode;
                            serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(response.failureResponse.m_status.code, response.failureResponse.m_status.subcode, ErrorCodeDestination.LocalAPI);

                            // if this was an ARC-specific error, translate into a local error
                            HandleARCError(response);
                        }
                        else
                        {
                            // Either no response at all or a response of neither known shape. Both
                            // get the generic error report below.
                            isError = true;
                        }
                    }
                    else
                    {
                        isError = true;
                    }

                    if (isError)
                    {
                        // The generic failure report uses code "400", the "IL_ARC_GEN_0000" codes
                        // and the localized contact-admin message, and it clears any response text
                        // already copied.
                        serverReport.Code = "400";
                        serverReport.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                        serverReport.ErrorCode = "IL_ARC_GEN_0000";
                        serverReport.SubCode = "IL_ARC_GEN_0000";
                        serverReport.ResponseString = "";
                        serverReport.WsbErrorCode = "IL_ARC_GEN_0000";
                    }
                    serverReportCollection.Add(serverReport);
                }

                #endregion

                // Alerts go out only when permissioning alerts were requested and at least one
                // document was confirmed as created. All alert options come from the first
                // command.
                if (sendAlertForPermissioning && successfulDocuments.Count > 0)    //If the document is published send alerts
                {
                    IWorkspaceUserGroup[] groupsToSendAlert = null;
                    string customAlertSubject = string.Empty;
                    string customAlertNote = string.Empty;
                    Dictionary<IBusinessObject, CustomAlertBody> wsGroupAlerts = new Dictionary<IBusinessObject, CustomAlertBody>();
                    bool forceAlert = false;
                    if (syncDocumentCmds.Count > 0)
                    {
                        groupsToSendAlert = syncDocumentCmds[0].GroupsToSendAlert;
                        customAlertSubject = syncDocumentCmds[0].CustomAlertSubject;
                        customAlertNote = syncDocumentCmds[0].CustomAlertNote;
                        wsGroupAlerts = syncDocumentCmds[0].WSGroupAlerts;
                        forceAlert = syncDocumentCmds[0].ForceImmediateAlert;
                    }
                    SendAlert(successfulDocuments, groupsToSendAlert, CREATE_ALERT_EVENT_TYPE, customAlertSubject, customAlertNote, wsGroupAlerts, forceAlert);
                }

                // Both lists are cleared after reporting so the next call does not match or alert
                // on documents from this batch.
                listOfPDFDocUpdOrCreated.Clear();
                successfulDocuments.Clear();

                logInfo("Communication Create Document - End - Time -> ");

            }
            catch (ILCBaseApplicationException ex)
            {
                // Application exceptions, such as the rethrown session or communication errors,
                // pass to the caller unchanged.
                throw ex;
            }
            catch (ThreadAbortException ex)
            {
                // A thread abort is only logged here, and the method then returns whatever reports
                // were built.
                ILCException.HandleException(ex);
            }
            catch (Exception ex)
            {
                // Any other exception is logged and wrapped, so callers only need to handle
                // application and communication exceptions.
                ILCException.HandleException(ex, LogMessageType.Error);
                throw new WSBCommunicationException(ex.Message, ex);
            }
            return serverReportCollection;
        }

        /// <summary>
        /// Creates an upload batch for the given workspace.
        /// </summary>
        private ARCResponse createBatch(int workspaceID, long batchSize)
        {
            // Batch creation overwrites the instance's shared requestPro, so a call between
            // building a request and sending it would change what is sent.
            CreateBatchRequest createBatchRequest = new CreateBatchRequest();

            if (this.requestPro == null)
            {
                this.requestPro = new RequestProperty();
            }
            else
            {
                // Old XML on a reused request property is cleared so it is not sent again with the
                // batch request.
                this.requestPro.Xml = "";
            }

            requestPro.WorkspaceId = workspaceID;
            // These values are sent as strings. The flag is "T" and the operation type is "Bulk
            // Upload", and batchSize is the number of documents in the batch.
            requestPro.IncludeAllDocuments = "T"; //String values
            requestPro.BatchSize = batchSize;
            requestPro.OperationType = "Bulk Upload";

            createBatchRequest.CreateBatchIDRequest(requestPro);
            // The request goes through the static communicator instance, which is shared by all
            // ARCCommunicator objects.
            return ARCCommunicator.m_communicator.Invoke(createBatchRequest);
        }

        /// <summary>
        /// Same batch request as createBatch, but it can start from template XML and returns the
        /// response already cast to CreateBatchResponse.
        /// </summary>
        private ARCResponse createBatchID(int workspaceID, long batchSize, string requestXmlString = null)
        {
            CreateBatchRequest createBatchRequest = new CreateBatchRequest();

            bool createFromTemplate = false;
            if (this.requestPro == null)
            {
                this.requestPro = new RequestProperty();
            }
            else
            {
                // Without a template the XML is cleared, so the request is built only from the
                // fields set below.
                this.requestPro.Xml = "";
            }

			// if a template was passed in then copy it over into the request property xml string
			if (requestXmlString != null)
			{
				// A template replaces the request XML, and createFromTemplate tells
				// CreateBatchIdRequest to build on it instead of building new XML.
				this.requestPro.Xml = requestXmlString;
				createFromTemplate = true;
			}
			
			// The workspace, flag, size and operation fields are set after the template is copied,
			// so they are set on every call, with or without a template.
			requestPro.WorkspaceId = workspaceID;
            requestPro.IncludeAllDocuments = "T"; //String values
            requestPro.BatchSize = batchSize;
            requestPro.OperationType = "Bulk Upload";

            CreateBatchIdRequest createBatch = new CreateBatchIdRequest(requestPro, createFromTemplate);
            // The as-cast returns null when the server reply is not a CreateBatchResponse, so
            // callers must check for null.
            return ARCCommunicator.m_communicator.Invoke(createBatch) as CreateBatchResponse;
        }
        #endregion
    }
}
