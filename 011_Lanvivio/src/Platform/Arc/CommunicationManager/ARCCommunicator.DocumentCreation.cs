/*
 * Uploads a list of create-document commands as one server batch and returns one ServerReport per
 * command. First it reads thread-count and chunking settings and creates a batch, because each
 * command's call parameters carry the batch ID. It then queues each command on the thread pool
 * with its own bound Context. It waits on the workers' events in groups of threadLimit, then turns
 * each worker's response into a report and sends alerts for documents that received permissions.
 * The private helpers build batch and create-document requests on the shared requestPro
 * RequestProperty, resetting or overwriting its Xml, FilePath and BatchID for every call, and send
 * them through m_communicator.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Platform.Arc;
using HighSpeedFileTransfer;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using System.Threading;
using System.Net;
using System.IO;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        #region Create Document

        /// <summary>
        /// This method create new document, new folder & replace document
        /// </summary>
        /// <param name="syncDocumentCmds"> It is list of sync commands</param>
        /// <returns></returns>
        public List<ServerReport> createDocumentNormal(List<SyncCreateDocumentCommand> syncDocumentCmds)
        {
            logInfo("Communication Create Document - Start - Time -> ");

            string batchID = string.Empty;

            string ResponseString = string.Empty;
            string SessionID = string.Empty;

            string FactiVaProxyID = string.Empty;
            string FactiVaProxyPassword = string.Empty;

             //File Chunking Setup OS-5710
            
            bool convertToChunkedDocApi = false;
            // Chunked uploads are off unless the setting parses as a boolean; bool.TryParse leaves
            // the flag false on a missing or malformed value.
            bool.TryParse(BusinessConfiguration.GetConfigurationValue("EnableDocUploadChunking"), out convertToChunkedDocApi);

            //OS-5710 Argument End

            List<ServerReport> arrayServerReports = new List<ServerReport>();
            try
            {
                // Runs before anything else, so a bad command list fails before any setting or
                // network call changes state.
                Lanvivio.Common.Utilities.CommonUtilities.ValidateParameter("Create Document Method", syncDocumentCmds);

                //FLR Changes Start
                //Get The Configured value of MultiThreadLimit from server.ini, set minimum connection limit as 6 and thread limit as 4.
                int threadLimit = 0;
                

                // SYNC clients take the thread count from the optimal-config lookup, and other
                // clients read the plain setting. Both fall back to 4 when the value is missing,
                // zero or negative.
                if (this.ClientType == ClientType.SYNC)
                {
                    int.TryParse(BusinessConfiguration.GetComparedOptimalConfigValue("FileSplitMultiThreadLimit"), out threadLimit);
                    threadLimit = threadLimit > 0 ? threadLimit : 4;
                    // The process-wide HTTP connection limit is set two above the worker count.
                    // With the default of 4 threads that allows 6 connections, so every worker in
                    // a group can have a connection plus spare ones.
                    System.Net.ServicePointManager.DefaultConnectionLimit = threadLimit + 2;
                }
                else
                {
                    int.TryParse(BusinessConfiguration.GetConfigurationValue("MultiThreadLimit"), out threadLimit);
                    threadLimit = threadLimit > 0 ? threadLimit : 4;
                    System.Net.ServicePointManager.DefaultConnectionLimit = threadLimit + 2;
                }

                
                //Temporary, for error case
                long uploadChunkedDocThreshold = 0;
                //Unit - MB
                try
                {
                    // The setting is in megabytes and defaults to 100 when missing or not
                    // positive. It is then converted to bytes: 100 gives 104857600, and 250 gives
                    // 262144000. The catch uses the same byte value as the default.
                    long.TryParse(BusinessConfiguration.GetConfigurationValue("UploadChunkThreshold"), out uploadChunkedDocThreshold);
                    if (uploadChunkedDocThreshold <= 0)
                    {
                        uploadChunkedDocThreshold = 100;
                    }
                    //Unit - Bytes
                    uploadChunkedDocThreshold = uploadChunkedDocThreshold * 1024 * 1024;
                }
                catch (Exception)
                {
                    //Unit - Bytes
                    uploadChunkedDocThreshold = 104857600;
                }
                //Set the default value for upload chunk threshold.

                if (requestPro == null)
                {
                    // Created here so createBatch and the per-document calls always have a request
                    // property to fill.
                    this.requestPro = new RequestProperty();
                }


                // Collects the created documents that need an alert after the whole batch is done.
                // Alerts are sent once, not per worker.
                List<MnADocument> sendAlertDocs = new List<MnADocument>();

                string groupID = string.Empty;
                string groupName = string.Empty;
                ArcWorkspace workspace = null;

                bool enableAlertMode = false;
                bool convertOfficeDocsToPDF = false;
                bool convertImagesToPDF = false;
                string workspaceID = string.Empty;

                //Starting change for 35648 - 07 Aug 2012
                if (syncDocumentCmds.Count > 0)
                {
                    // Alert mode, PDF conversion, the permissioned group and the workspace are
                    // batch-wide, so they are taken from the first command only and applied to
                    // every document.
                    enableAlertMode = syncDocumentCmds[0].SendAlertForPermissioning;
                    convertOfficeDocsToPDF = syncDocumentCmds[0].ConvertOfficeDocsToPDF;
                    convertImagesToPDF = syncDocumentCmds[0].ConvertImagesToPDF;

                    groupID = syncDocumentCmds[0].PermissionedWorkspaceGroup.Key;
                    // groupName stays empty unless both the group's key and value are set, so a
                    // group with no ID is never labelled by name.
                    if (syncDocumentCmds[0].PermissionedWorkspaceGroup.Value != null && groupID != null)
                    {
                        groupName = syncDocumentCmds[0].PermissionedWorkspaceGroup.Value;
                    }

                    // The workspace is later passed to each alert document. The cast assumes ARC
                    // workspaces.
                    workspace = (ArcWorkspace)syncDocumentCmds[0].Document.Workspace;

                    workspaceID = workspace.getWorkSpaceID();
                }
                //In Background We use dummy object of all the Sync commands
                //We use the command at Index 0 and abstract command level object to get the methods in ADocument and AFolder 
                ARCResponse aResponse = null;
                // batchID starts empty, so a new batch is requested on every call to this method.
                if (batchID == "")
                {
                    try
                    {
                        // The batch is sized to the number of commands. With an empty list,
                        // workspaceID is still empty, so int.Parse throws, the generic catch below
                        // logs it, and batchID stays empty.
                        aResponse = createBatch(int.Parse(workspaceID), syncDocumentCmds.Count);
                    }
                    catch (ILCBaseApplicationException exp)
                    {
                        ILCException.HandleException(exp, LogMessageType.WS_FAULT_ERROR);
                        // Session expiry and communication failures abort the whole upload. Any
                        // other application error is only logged, and the upload continues without
                        // a batch ID.
                        if (exp is SessionExpiredException || exp is WebServiceCommunicationException)
                        {
                            throw exp;
                        }
                        else
                        {
                            string errorCode = exp.ErrorCode;
                            string errorMsg = exp.Message;
                        }
                    }
                    catch (System.Threading.ThreadAbortException tae)
                    {
                        // This exception is raised when thread operation is aborted.
                        ILCException.HandleException(tae);
                    }
                    catch (Exception exp)
                    {
                        ILCException.HandleException(exp, LogMessageType.WS_FAULT_ERROR);
                        string errorMsg = exp.Message;
                    }

                    // The as-cast yields null when the batch call failed or returned another
                    // response type, leaving batchID empty.
                    Lanvivio.Platform.Arc.CommunicationManager.Response.CreateBatchResponse response = aResponse as Lanvivio.Platform.Arc.CommunicationManager.Response.CreateBatchResponse;
                    if (response != null && response.createBatchxmlResponse != null)
                    {
                        batchID = response.createBatchxmlResponse.BatchID;
                    }
                    if (syncDocumentCmds.Count > 0)
                    {
                        // Stores the batch ID on the first command, the one used as the
                        // batch-level carrier.
                        syncDocumentCmds[0].BatchID = batchID;
                    }
                }

                // Indexed like syncDocumentCmds, so report i below always belongs to command i.
                CreateDocument[] arrCreateDocuments = new CreateDocument[syncDocumentCmds.Count];
                int preThreadIndex = 0;
                string remoteContextToken = "";

                // Start OA-51585
                // Start refresh session
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    // Keeps the user session alive while the uploads run. The token is needed to
                    // stop the refresh after the loop.
                    remoteContextToken = Context.currentContext.User.StartRefreshSession();
                }
                //End OA-51585
                for (int index = 0; index < syncDocumentCmds.Count; index++)
                {
                    try
                    {
                        // when call to thread pool, the event is shared, so can't directly dispose the event.
                        Context tempContext = new Context(Context.currentContext.ClientSession, Context.currentContext.User, Context.currentContext.Proxy);
                        tempContext.bind();
                        
                        arrCreateDocuments[index] = new CreateDocument(tempContext);
                        CreateDocCallParam callParam = new CreateDocCallParam();
                        callParam.syncCreateDoc = syncDocumentCmds[index];
                        callParam.permissionedWorkspaceGroup = syncDocumentCmds[index].PermissionedWorkspaceGroup;
                        callParam.permissions = syncDocumentCmds[index].Permissions;
                        callParam.batchID = batchID;
                        callParam.convertOfficeDocsToPDF = convertOfficeDocsToPDF;
                        callParam.convertImagesToPDF = convertImagesToPDF;
                        //File Chunking
                        if (convertToChunkedDocApi && syncDocumentCmds[index].UploadFileSize > uploadChunkedDocThreshold)
                        {
                            // Files above the byte threshold go through the chunked upload call,
                            // but only when chunking is enabled. Everything else uses the normal
                            // create call.
                            ThreadPool.QueueUserWorkItem(new WaitCallback(arrCreateDocuments[index].UploadChunkedDocCall), callParam);
                        }
                        else
                        {
                            ThreadPool.QueueUserWorkItem(new WaitCallback(arrCreateDocuments[index].createDocumentCall), callParam);
                        }
                        //File Chunking - End
                        if (threadLimit == 1)
                        {
                            // With one thread the loop waits for each document before queuing the
                            // next, which makes the uploads sequential.
                            ManualResetEvent[] arrEvents = new ManualResetEvent[threadLimit];
                            arrEvents[0] = arrCreateDocuments[index].Context.Evt;
                            WaitHandle.WaitAll(arrEvents);

                            // A worker's stored exception is rethrown here so the catch blocks
                            // below decide whether to skip the document or abort the batch.
                            if (arrCreateDocuments[index].UnhandledException != null)
                            {
                                throw arrCreateDocuments[index].UnhandledException;
                            }
                        }
                        else if ((index + 1) % threadLimit == 0)
                        {
                            // After every threadLimit queued documents, the loop waits for that
                            // whole group. With threadLimit 4 and 10 commands, index 3 waits on
                            // 0–3 and index 7 waits on 4–7.
                            ManualResetEvent[] arrEvents = new ManualResetEvent[threadLimit];
                            int preIndex = 0;
                            for (int subIndex = threadLimit - 1; subIndex >= 0; subIndex--)
                            {
                                arrEvents[preIndex] = arrCreateDocuments[index - subIndex].Context.Evt;
                                preIndex++;
                            }
                            WaitHandle.WaitAll(arrEvents);

                            for (int e = index; e >= index - (threadLimit - 1); e--)
                            {
                                if (arrCreateDocuments[e].UnhandledException != null)
                                {
                                    throw arrCreateDocuments[e].UnhandledException;
                                }
                            }

                            // Marks where the next unfinished group starts, so the tail wait
                            // covers only documents not yet waited on.
                            preThreadIndex = index + 1;
                        }
                        else if (index == syncDocumentCmds.Count - 1)
                        {
                            // The last index waits for any leftover partial group. In the
                            // 10-command example, index 9 waits on 8 and 9 with preThreadIndex 8.
                            // When the count is a multiple of threadLimit, the group branch has
                            // already handled the final index.
                            ManualResetEvent[] arrEvents = new ManualResetEvent[syncDocumentCmds.Count - preThreadIndex];
                            int j = preThreadIndex;
                            int k = 0;
                            while (j < syncDocumentCmds.Count)
                            {
                                arrEvents[k] = arrCreateDocuments[j].Context.Evt;
                                j++;
                                k++;
                            }
                            WaitHandle.WaitAll(arrEvents);
                            for (int e = preThreadIndex; e < syncDocumentCmds.Count; e++)
                            {
                                if (arrCreateDocuments[e].UnhandledException != null)
                                {
                                    throw arrCreateDocuments[e].UnhandledException;
                                }
                            }
                        }
                    }
                    catch (FileAccessException fileAccessExp)
                    {
                        // A file that cannot be read only skips its own command; the rest of the
                        // batch continues.
                        ILCException.HandleException(fileAccessExp, LogMessageType.WS_FAULT_ERROR);
                        string errorCode = fileAccessExp.ErrorCode;
                        string errorMsg = fileAccessExp.Message;
                        continue;
                    }
                    catch (ILCBaseApplicationException exp)
                    {
                        ILCException.HandleException(exp, LogMessageType.WS_FAULT_ERROR);
                        // Session expiry leaves the loop and reaches the outer catch, which
                        // rethrows it. Other application errors skip the current command.
                        if (exp is SessionExpiredException)
                        {
                            throw exp;
                        }
                        else
                        {
                            string errorCode = exp.ErrorCode;
                            string errorMsg = exp.Message;
                            continue;
                        }
                    }
                    catch (System.Threading.ThreadAbortException tae)
                    {
                        // This exception is raised when thread operation is aborted.
                        ILCException.HandleException(tae);
                        // Clears the thread operation as because By default, calling Abort raises ThreadAbortException in the target thread and causes it to terminate. 
                        // When the ThreadAbortException is caught in the target thread, the runtime tries to terminate the thread but does not abort it. 
                        // A call to the Thread.Join method blocks the calling thread until the target thread actually terminates.
                        if (arrCreateDocuments != null)
                        {
                            foreach (CreateDocument createDoc in arrCreateDocuments)
                            {
                                // When the calling thread is aborted, every worker thread that is
                                // not already aborted is aborted too, so no upload keeps running.
                                if ((createDoc != null) && (createDoc.CreateDocumentThread != null) && (createDoc.CreateDocumentThread.ThreadState != System.Threading.ThreadState.Aborted))
                                {
                                    createDoc.CreateDocumentThread.Abort();
                                }
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        // Unexpected errors are logged and the loop moves on to the next command.
                        ILCException.HandleException(exp, LogMessageType.WS_FAULT_ERROR);
                        string errorMsg = exp.Message;
                        continue;
                    }
                }

                //  stop session refresh
                if (!string.IsNullOrEmpty(remoteContextToken) && Context.currentContext != null && Context.currentContext.User != null)
                {
                    // Stops the refresh only if one was started, using the token obtained before
                    // the loop.
                    Context.currentContext.User.StopRefreshSession(remoteContextToken);
                }

                bool isException = false;
                ARCResponse createResponse = null;

                foreach (CreateDocument createDoc in arrCreateDocuments)
                {
                    // Gathers the PDF documents each worker created so they can be matched by ID
                    // against the responses below.
                    ListOfPDFDocUpdOrCreated.AddRange(createDoc.ListOfPDFDocCreated);
                }

                foreach (CreateDocument createDoc in arrCreateDocuments)
                {
                    isException = false;
                    // Reads each worker's response in input order and builds one report per
                    // command, success or not.
                    createResponse = createDoc.DocumentResponse;
                    ServerReport serverResponse = new ServerReport();
                    if (createResponse != null)
                    {
                        CreateDocumentResponse createDocResponse = createResponse as CreateDocumentResponse;
                        if (createDocResponse != null && createDocResponse.documentCreateResponse != null && createDocResponse.documentCreateResponse.DocumentPartial != null)
                        {
                            // A response counts as a created document only if it has a
                            // DocumentPartial. The ID, index, name, order, version and raw XML are
                            // copied into the report.
                            serverResponse.Id = createDocResponse.documentCreateResponse.DocumentPartial.id.ToString();
                            serverResponse.IndexNumber = createDocResponse.documentCreateResponse.DocumentPartial.indexNumber;
                            serverResponse.Name = createDocResponse.documentCreateResponse.DocumentPartial.name;
                            serverResponse.OrderNumber = createDocResponse.documentCreateResponse.DocumentPartial.orderNumber.ToString();
                            serverResponse.Version = createDocResponse.documentCreateResponse.DocumentPartial.version;
                            serverResponse.ResponseString = createDocResponse.ResponseXML;
                            if (createDocResponse.documentCreateResponse.Status != null)
                            {
                                serverResponse.Code = createDocResponse.documentCreateResponse.Status.code;
                                serverResponse.Message = createDocResponse.documentCreateResponse.Status.message;
                                serverResponse.SubCode = createDocResponse.documentCreateResponse.Status.m_subcode;
                                serverResponse.WsbErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(createDocResponse.documentCreateResponse.Status.code, createDocResponse.documentCreateResponse.Status.m_subcode, ErrorCodeDestination.WEBAPP);
                            }
                            //This Condition Added For Getting those Documents for Which Permissions are Also Set
                            if (HttpStatusCodeParser.ResponseStatus(int.Parse(createDocResponse.documentCreateResponse.Status.code)) == ILHttpStatusCode.Ok)
                            {
                                MnADocument inBoxDocument = new MnADocument(workspace);

                                inBoxDocument.CurrentID = createDocResponse.documentCreateResponse.DocumentPartial.id.ToString();
                                inBoxDocument.Name = createDocResponse.documentCreateResponse.DocumentPartial.name.ToString();
                                if (enableAlertMode)
                                {
                                    inBoxDocument.Alert = true;
                                }
                                inBoxDocument.GroupId = groupID;
                                inBoxDocument.GroupName = groupName;

                                if (createDoc.GroupPermissionList != null)
                                {
                                    inBoxDocument.SetContentGroupPermissions(createDoc.GroupPermissionList);
                                }

                                // The document is alerted only if its new ID appears in the list
                                // of documents that received permissions. A document created
                                // without group or explicit permissions is not alerted.
                                if (listOfPDFDocUpdOrCreated != null && listOfPDFDocUpdOrCreated.Count > 0)
                                {
                                    foreach (MnADocument retDoc in listOfPDFDocUpdOrCreated)
                                    {
                                        if (!string.IsNullOrEmpty(retDoc.CurrentID) && retDoc.CurrentID == createDocResponse.documentCreateResponse.DocumentPartial.id.ToString())
                                        {
                                            bool chkIdExistinSndAlrtList = false;

                                            // Prevents the same document ID from being added
                                            // twice, for example when a converted PDF and its
                                            // source resolve to the same ID.
                                            foreach (MnADocument doc in sendAlertDocs)
                                            {
                                                if (doc.CurrentID == createDocResponse.documentCreateResponse.DocumentPartial.id.ToString())
                                                {
                                                    chkIdExistinSndAlrtList = true;
                                                }
                                            }

                                            //Check if the current uploaded Office doc.../Image already exists as a converted pdf or not... if not add 
                                            if (chkIdExistinSndAlrtList)
                                            {
                                                break; //Breaks out of the ListOfPDFDocUpdOrCreated - foreach loop 
                                            }

                                            // Adds the alert document and stops scanning, because
                                            // the ID has been matched.
                                            sendAlertDocs.Add(inBoxDocument);

                                            break; //Breaks out of the ListOfPDFDocUpdOrCreated - foreach loop 
                                        }
                                    }
                                }
                            }
                        }
                        else if (createResponse != null && createResponse.failureResponse != null && createResponse.failureResponse.m_status != null)
                        {
                            // A failure response fills the report with the server's code, message,
                            // error ID and subcode, plus the mapped WSB code, and is then handed
                            // to HandleARCError.
                            serverResponse.Code = createResponse.failureResponse.m_status.code;
                            serverResponse.Message = createResponse.failureResponse.m_status.message;
                            serverResponse.ErrorCode = createResponse.failureResponse.m_status.errorId;
                            serverResponse.SubCode = createResponse.failureResponse.m_status.subcode;
                            serverResponse.WsbErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(createResponse.failureResponse.m_status.code, createResponse.failureResponse.m_status.subcode, ErrorCodeDestination.WEBAPP);

                            // Runs for each failed document. The loop continues afterwards, so one
                            // failure does not stop the other reports.
                            HandleARCError(createResponse);
                        }
                        else
                        {
                            isException = true;
                        }

                    }
                    else
                    {
                        isException = true;
                    }
                    if (isException)
                    {
                        // A missing response or one without usable content gets a generic report:
                        // code 400, the contact-administrator message and the fixed code
                        // IL_ARC_GEN_0000.
                        serverResponse.Code = "400";
                        serverResponse.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                        serverResponse.ErrorCode = "IL_ARC_GEN_0000";
                        serverResponse.SubCode = "IL_ARC_GEN_0000";
                        serverResponse.ResponseString = "";
                        serverResponse.WsbErrorCode = "IL_ARC_GEN_0000";
                    }
                    // One report per command is added, so the returned list matches
                    // syncDocumentCmds in length and order.
                    arrayServerReports.Add(serverResponse);
                }

                if (enableAlertMode && sendAlertDocs.Count > 0)
                {
                    IWorkspaceUserGroup[] sendAlertGroups = null;
                    string customSubject = string.Empty;
                    string customNote = string.Empty;
                    Dictionary<IBusinessObject, CustomAlertBody> wsGroupAlerts = new Dictionary<IBusinessObject, CustomAlertBody>();
                    bool forceImmediateAlert = false;
                    if (syncDocumentCmds.Count > 0)
                    {
                        // The alert recipients, custom text and forced-immediate flag are
                        // batch-wide and are taken from the first command.
                        sendAlertGroups = syncDocumentCmds[0].GroupsToSendAlert;
                        customSubject = syncDocumentCmds[0].CustomAlertSubject;
                        customNote = syncDocumentCmds[0].CustomAlertNote;
                        wsGroupAlerts = syncDocumentCmds[0].WSGroupAlerts;
                        forceImmediateAlert = syncDocumentCmds[0].ForceImmediateAlert;
                    }
                    // Sends a single create alert for all matched documents, only when alert mode
                    // is on and at least one document matched.
                    SendAlert(sendAlertDocs, sendAlertGroups, CREATE_ALERT_EVENT_TYPE, customSubject, customNote, wsGroupAlerts, forceImmediateAlert);
                }

                // Empties the collected lists so a later call does not match IDs left over from
                // this batch.
                listOfPDFDocUpdOrCreated.Clear();
                sendAlertDocs.Clear();


                //FLR Changes - End

                logInfo("Communication Create Document - End - Time -> ");
            }
            catch (ILCBaseApplicationException exp)
            {
                // Application exceptions, including session expiry rethrown from the loop, pass to
                // the caller unchanged.
                throw exp;
            }
            catch (System.Threading.ThreadAbortException tae)
            {
                // This exception is raised when thread operation is aborted.
                ILCException.HandleException(tae);
                // Clears the thread operation as because By default, calling Abort raises ThreadAbortException in the target thread and causes it to terminate. 
                // When the ThreadAbortException is caught in the target thread, the runtime tries to terminate the thread but does not abort it. 
                // A call to the Thread.Join method blocks the calling thread until the target thread actually terminates.
            }
            catch (Exception exp)
            {
                // Any other failure is logged and wrapped as a WSBCommunicationException, keeping
                // the original as the inner exception.
                ILCException.HandleException(exp, LogMessageType.WS_FAULT_ERROR);
                throw new WSBCommunicationException(exp.Message, exp);
            }
            return arrayServerReports;
        }

        #region Create non blocking calls to ARC
        /// <summary>
        /// This method is used for creating batch id 
        /// </summary>
        /// <param name="workspaceID"></param>
        /// <param name="batchSize"></param>
        /// <returns></returns>
        private ARCResponse createBatch(int workspaceID, long batchSize)
        {
            // Builds a bulk-upload batch request for the workspace, sized to batchSize, and
            // returns the raw server response.
            CreateBatchRequest request = new CreateBatchRequest();
            if (requestPro == null)
            {
                this.requestPro = new RequestProperty();
            }
            else
            {
                // Clears the XML left by the previous request, so the batch request does not carry
                // an old body.
                this.requestPro.Xml = "";
            }
            requestPro.WorkspaceId = workspaceID;
            requestPro.IncludeAllDocuments = "T";
            requestPro.BatchSize = batchSize;
            requestPro.OperationType = "Bulk Upload";
            request.CreateBatchIDRequest(requestPro);
            // Exceptions from the invoke propagate to the caller; createDocumentNormal decides
            // which ones abort the upload.
            return m_communicator.Invoke(request);
        }

        /// <summary>
        /// This method create new batch Id.. 
        /// </summary>
        /// <param name="workspaceID"></param>
        /// <param name="batchSize"></param>
        /// <param name="requestXmlString"></param>
        /// <returns></returns>
        private ARCResponse createBatchID(int workspaceID, long batchSize, string requestXmlString = null)
        {
            CreateBatchRequest request = new CreateBatchRequest();
            // The flag is passed to CreateBatchIdRequest and is set only when the caller supplies
            // its own request XML.
            bool isMofidyIncludeAllDocuments = false;
            if (requestPro == null)
            {
                this.requestPro = new RequestProperty();
            }
            else
            {
                this.requestPro.Xml = "";
            }

            if (requestXmlString != null)
            {
                // A supplied XML string replaces the cleared body; with no string, the body stays
                // empty.
                this.requestPro.Xml = requestXmlString;
                isMofidyIncludeAllDocuments = true;
            }
            requestPro.WorkspaceId = workspaceID;
            requestPro.IncludeAllDocuments = "T";
            requestPro.BatchSize = batchSize;
            requestPro.OperationType = "Bulk Upload";

            Lanvivio.Platform.Arc.CommunicationManager.Request.CreateBatchIdRequest batchIDRequest = new Lanvivio.Platform.Arc.CommunicationManager.Request.CreateBatchIdRequest(requestPro, isMofidyIncludeAllDocuments);
            // The as-cast returns null if the server response is not a CreateBatchResponse.
            return m_communicator.Invoke(batchIDRequest) as Lanvivio.Platform.Arc.CommunicationManager.Response.CreateBatchResponse;
        }

        /// <summary>
        /// This method creates new document. (in non-blocking mode)
        /// </summary>
        /// <param name="aDocument"></param>
        /// <param name="permissionedWorkspaceGroup"></param>
        /// <param name="permissions"></param>
        /// <param name="batchID"></param>
        /// <param name="convertOfficeDocsToPDF"></param> 
        /// <param name="convertImagesToPDF"></param>
        /// <returns></returns>
        //Starting change for 35648 - 07 Aug 2012
        private ARCResponse createDocument(AbstractDocument aDocument, KeyValuePair<string, string> permissionedWorkspaceGroup, List<Permissions> permissions, string batchID, bool convertOfficeDocsToPDF, bool convertImagesToPDF)
        {
            // Builds the create-document XML for one document, sets its permissions, records
            // permissioned documents for alerts, and sends the request on the shared requestPro.
            Lanvivio.Common.Utilities.CommonUtilities.ValidateParameter("Create Document Method - Abstract", aDocument);

            bool includeWorkSpaceGroupPermission = false;
            string groupID = string.Empty;
            string groupName = string.Empty;

            bool hasAttachment = false;
            
            if (requestPro == null)
            {
                this.requestPro = new RequestProperty();
            }

            Lanvivio.Platform.Arc.CommunicationManager.Request.CreateDocumentRequest request = new Lanvivio.Platform.Arc.CommunicationManager.Request.CreateDocumentRequest();
            Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.DocumentCreateRequest createDocReq = new global::Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.DocumentCreateRequest();
            Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.documentCreate docCreate = new global::Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.documentCreate();
            Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document serialDoc = new global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document();

            // Convert Office doc to PDF doc
            if (convertOfficeDocsToPDF | convertImagesToPDF)
            {
                // When either PDF flag is set, the workspace's converted document replaces the
                // input, and everything below describes the converted document.
                aDocument = aDocument.Workspace.ConvertDocumentToPDF(aDocument, convertOfficeDocsToPDF, convertImagesToPDF);

            }

            // The rest of the method reads MnADocument members through this cast.
            MnADocument document = aDocument as MnADocument;
            // Populate Data to Server object.
            Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.destination destination = new global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.destination();
            Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId entityId = new global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId();
            entityId.Type = EntityType.WORKSPACE_FOLDER;
            // The destination is the parent workspace folder, identified by the document's
            // ParentID.
            entityId.Id = document.ParentID;
            destination.m_entityId = entityId;
            serialDoc.m_indexNumber = document.Indexer.Index;
            //Change For Placeholders 
            if (document.DisplayType.Trim() == TypeCollection.PLACEHOLDER_TYPE)
            {
                // Check while removing the Extension
                serialDoc.m_name = document.Name;
            }
            else
            {
                // Check while removing the Extension
                serialDoc.m_name = Lanvivio.Common.Utilities.LongPaths.Path.GetFileNameWithoutExtension(document.Name);
            }
            // Placeholders keep their full name, while other documents lose their extension. For
            // example, "Report.docx" is sent as "Report".
            serialDoc.m_parentId = document.ParentID;
            serialDoc.m_orderNumber = document.getOrderNumber().ToString();
            serialDoc.m_mimeType = document.MimeType;

            // An effective date is sent only when the workspace enables effective dates and the
            // document has one set.
            if (((ArcWorkspace)document.Workspace).EffectiveDateEnabled)
            {
                if (document.EffectiveDate.HasValue)
                {
                    Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.effectiveDate effectiveDate = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.effectiveDate();
                    // The date is sent as Java-style milliseconds in string form.
                    effectiveDate.Milliseconds = System.Convert.ToString(effectiveDate.ConvertDateTimeToJavaMiliSecond(document.EffectiveDate.Value));
                    serialDoc.m_effectiveDate = effectiveDate;
                }
            }
            serialDoc.m_note = document.Note;
            serialDoc.m_updateReason = document.UpdateReason;
            requestPro.FilePath = document.SysFilePath;
            requestPro.BatchID = batchID;

            // A non-empty SysFilePath means there is file content, which selects the
            // with-attachment request below.
            if (document.SysFilePath != "" && document.SysFilePath != null)
            {
                hasAttachment = true;
            }

            bool isMofidyIncludeAllDocuments = true;
            // The batch flag passed to the request is true only when a batch ID exists. Without a
            // batch, documents are created outside any batch.
            if (string.IsNullOrEmpty(requestPro.BatchID))
            {
                isMofidyIncludeAllDocuments = false;
            }

            // long.Parse throws if the workspace ID is not numeric.
            requestPro.WorkspaceId = long.Parse(document.Workspace.getWorkSpaceID());
            // Default permissions come from the document itself. They are replaced below when a
            // workspace group is given.
            docCreate.Permission = CommunicatorUtility.CreateDocumentPermission(document);

            // A group is used only if its name is non-blank. The key is then taken as its ID.
            if (permissionedWorkspaceGroup.Value != null && permissionedWorkspaceGroup.Value.Trim() != string.Empty)
            {
                groupID = permissionedWorkspaceGroup.Key;
                groupName = permissionedWorkspaceGroup.Value;
                includeWorkSpaceGroupPermission = true;
            }

            //OA-7260 
            if (includeWorkSpaceGroupPermission)
            {
                string DRM = string.Empty;

                // The DRM value comes from the supplied permissions only when some exist, the
                // workspace has DRM enabled, and the MIME type supports protection under the
                // workspace's IRM setting. A DRM workspace otherwise gets DRM_NONE, and a non-DRM
                // workspace keeps an empty string.
                if (permissions!=null && permissions.Count > 0 && document.Workspace.IsDRMEnabled && Lanvivio.Common.Utilities.CommonUtilities.IsValidProtectionDocument(document.MimeType, document.Workspace.IsIRMEnabled))
                {
                    DRM = GetPermission(permissions);
                }
                else if(document.Workspace.IsDRMEnabled)
                {

                    DRM = DRM_NONE;
                }


                Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.GranteeInfo GranteeInfo = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.GranteeInfo();
                // Convert.ToInt64 throws if the group key is not numeric.
                GranteeInfo.GranteeId = Convert.ToInt64(groupID);
                GranteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;

                Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.permissionInfo permissionInfo = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.permissionInfo();
                permissionInfo.GranteeInfo = GranteeInfo;
                permissionInfo.Permission = PERMISSION;
                permissionInfo.Drm = DRM;

                Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.permission permission = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.permission();
                permission.PermissionInfo = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.permissionInfo[1];
                permission.PermissionInfo[0] = permissionInfo;
                // The group permission replaces the document's default permissions entirely,
                // leaving a single grantee entry.
                docCreate.Permission = permission;

                // This block adds the create document object to a list for which we will be sharing the document after the operation is complete.
                ListOfPDFDocUpdOrCreated.Add(document);
            }
            else if (docCreate.Permission != null && docCreate.Permission.PermissionInfo != null && docCreate.Permission.PermissionInfo.Length > 0)
            {
                // This block adds the create document object to a list for which we will be sharing the document after the operation is complete.
                ListOfPDFDocUpdOrCreated.Add(document);
            }
            else if (document.Workspace.IsUserLimitedPublisher())
            {
                // This block adds the create document object to a list for which we will be sharing the document after the operation is complete.
                ListOfPDFDocUpdOrCreated.Add(document);
            }

            // The document is recorded for alerts when it got a group permission, explicit
            // permissions, or the user is a limited publisher. createDocumentNormal matches
            // against this list by ID.
            docCreate.document = serialDoc;

            createDocReq.m_documentCreate = docCreate;
            // The serialized XML is trimmed and becomes the request body. It is also logged in
            // full.
            string requestXmlString = SerializeToXml(createDocReq, typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.DocumentCreateRequest));
            requestPro.Xml = requestXmlString.Trim();
            logInfo("Communication - Create Document Request XML-> " + requestXmlString);
            ARCResponse createResponse = null;
            if (hasAttachment)
            {
                // Both request variants take the same property and batch flag. Only the attachment
                // variant is used when a file path is present.
                request.createDocumentWithAttRequest(requestPro, isMofidyIncludeAllDocuments);
            }
            else
            {
                request.createDocumentRequest(requestPro, isMofidyIncludeAllDocuments);
            }

            try
            {
                // Any exception other than session expiry is logged and swallowed, and this method
                // then returns null.
                createResponse = m_communicator.Invoke(request);
            }
            catch (Exception exp)
            {
                ILCException.HandleException(exp);
                if (exp is SessionExpiredException)
                {
                    throw exp;
                }
            }
            return createResponse;
        }


        /// <summary>
        /// This method creates new document. (non blocking)
        /// List<ServerReport>
        /// </summary>
        public List<ServerReport> createDocument(List<SyncCreateDocumentCommand> syncDocumentCmds, Lanvivio.Common.Utilities.RequestProperty requestP)
        {
            // Replaces the shared request property, which the batch and document helpers then
            // reuse and overwrite, before delegating to the single-argument overload.
            this.requestPro = requestP;
            return createDocument(syncDocumentCmds);
        }

       
        #endregion
        #endregion
    }
}
