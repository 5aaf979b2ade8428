/*
 * Uploads the documents of create commands through Aspera high-speed transfer and falls back to
 * HTTP through createDocumentNormal when Aspera is off, unavailable or fails. createDocument opens
 * a server batch, asks the server for transfer credentials and hands the commands to
 * sendAllFilesAspera. That method groups file paths into transfer batches on the
 * FileTransferClient singleton, starts the job and waits while monitor threads poll completed
 * batches. Each completed batch goes through processTransferCompletedBatch and
 * sendDocumentRequestsToCgl, which match the server's file items to commands by position, build
 * ServerReports and set each command's status. The threads share the report lists and the failover
 * and cancel flags under Lock and sendDocLock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Threading;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;

using ObjectList = System.Collections.Specialized.ListDictionary;
using Newtonsoft.Json;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Aspera.Transfer;
using HighSpeedFileTransfer;


namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        #region ICommunicator Members

        /// <summary>
        /// Returns the reports gathered by the monitor threads, or the HTTP reports when a failover
        /// happened. The first command supplies the alert flag, so an empty list throws at the
        /// index. If no command has a file path, no transfer is set up and an empty report list is
        /// returned after the finally block.
        /// </summary>
        public List<ServerReport> sendAllFilesAspera(List<SyncCreateDocumentCommand> syncDocumentCmds, DocumentCreateResponseAspera documentCreateResponseAspera, string batchId)
        {
            // Set before the threads start, because each monitor loop exits as soon as it reads
            // this flag as false.
            monitorAsperaQueues = true;
            allServerReports = new List<ServerReport>();
            // The FileTransferClient singleton keeps counters and parameters between runs, so they
            // are reset here before any batch is queued.
            FileTransferClient.getInstance().setPMBatchLimitForAspera(GetCGLPMConfigValues());
            FileTransferClient.getInstance().clearCglCurrentCompletedCount();
            FileTransferClient.getInstance().clearCreateDocCallParam();
            // Monitor threads read this context back and bind a copy of it to themselves.
            FileTransferClient.getInstance().setCurrentContextObj(Context.currentContext);
            FileTransferClient_Config fileTransferClientConfig = new FileTransferClient_Config();
            // Only the first command decides whether alerts are sent for the whole run.
            FileTransferClient.getInstance().setIsSendAlerts(false);
            if (syncDocumentCmds[0].SendAlertForPermissioning)
            {
                FileTransferClient.getInstance().setIsSendAlerts(true);
            }

            // Each thread gets its own event, which it resets on start and sets when it leaves its
            // loop.
            queueMonitorEvents = new List<ManualResetEvent>();
            for (int i = 0; i < numAsperaMonitorThreads; i++)
            {
                ManualResetEvent mre = new ManualResetEvent(false);
                queueMonitorEvents.Add(mre);
                // mre is declared inside the loop body, so each lambda captures a distinct event
                // rather than one shared variable.
                Thread t = new Thread(() => monitorCompletedBatchQueue(mre));
                t.Start();
            }
            try
            {
                // Only the presence of a path matters here; the pathless commands are handled by
                // createDocument after this method returns.
                bool hasFilePath = false;
                foreach (SyncCreateDocumentCommand syncDocumentCmd in syncDocumentCmds)
                {
                    if (!string.IsNullOrEmpty(syncDocumentCmd.Document.SysFilePath))
                    {
                        hasFilePath = true;
                        break;
                    }
                }
                if (hasFilePath)
                {
                    FileTransferClient.getInstance().setBatchId(batchId);
                    string asperaTransferServerName = documentCreateResponseAspera.servername;
                    string asperaTransferUserName = documentCreateResponseAspera.username;
                    string asperaTransferPassword = documentCreateResponseAspera.password;
                    string asperaTransferTargetRateKbps = documentCreateResponseAspera.targetRateKbps;
                    // With no rate from the server, the transfer runs at the default of 20000
                    // kbps.
                    if (string.IsNullOrEmpty(asperaTransferTargetRateKbps))
                    {
                        asperaTransferTargetRateKbps = "20000";
                    }
                    // The transfer is configured only when the server name, user name and password
                    // are all present.
                    if (!string.IsNullOrEmpty(asperaTransferServerName) && !string.IsNullOrEmpty(asperaTransferUserName) && !string.IsNullOrEmpty(asperaTransferPassword))
                    {
                        fileTransferClientConfig.setAsperaServer(asperaTransferServerName);
                        fileTransferClientConfig.setAsperaUserName(asperaTransferUserName);
                        fileTransferClientConfig.setAsperaPassword(asperaTransferPassword);
                        XferParams transferParameters = new XferParams();
                        // A non-numeric rate throws FormatException here, which reaches
                        // createDocument's catch block and sends every command over HTTP.
                        transferParameters.targetRateKbps = Convert.ToInt32(asperaTransferTargetRateKbps);
                        transferParameters.overwritePolicy = OverwritePolicy.DIFFERENT;
                        transferParameters.createDirs = true;
                        transferParameters.persist = true;
                        fileTransferClientConfig.setXferParams(transferParameters);

                        // Number of files that share one batch id; the configuration value
                        // overrides the default of 10.
                        int fileBatchSize = 10;
                        string asperaFileBatchSize = BusinessConfiguration.GetConfigurationValue("asperaFileBatchSize");
                        if (!string.IsNullOrEmpty(asperaFileBatchSize))
                        {
                            fileBatchSize = Convert.ToInt32(asperaFileBatchSize);
                        }
                        string firstCurrentUserId = null;
                        string firstCurrentWorkspaceId = null;
                        fileTransferClientConfig.clearBatchFilePath();
                        FileTransferClient.getInstance().clearCreateDocCallParamDictionary();
                        Random createBatchRandom = new Random();
                        // Files added with the same id form one transfer batch.
                        // Random.Next(9999999) returns 0 to 9999998, so the id is at most seven
                        // digits.
                        string nextBatchRandomId = createBatchRandom.Next(9999999).ToString();
                        int fileTransferBatchSize = 0;
                        // Holds the paths already queued in this run, for the duplicate check
                        // below.
                        ArrayList filePathBatch = new ArrayList();
                        // Documents whose paths contain non-ASCII characters; they bypass Aspera
                        // and go through createDocumentNormal.
                        List<SyncCreateDocumentCommand> largePathDocs = new List<SyncCreateDocumentCommand>();

                        foreach (SyncCreateDocumentCommand syncDocumentCmd in syncDocumentCmds)
                        {
                            // A null or empty path is skipped here; such documents are sent over
                            // HTTP by createDocument afterwards.
                            if (!string.IsNullOrEmpty(syncDocumentCmd.Document.SysFilePath))
                            {
                                // The first command with a path sets the workspace and user id for
                                // the whole transfer; later commands' workspaces are not read.
                                if (firstCurrentWorkspaceId == null)
                                {
                                    firstCurrentWorkspaceId = ((ArcWorkspace)syncDocumentCmd.Document.Workspace).getWorkSpaceID();
                                    firstCurrentUserId = Context.currentContext.User.GetUserId();
                                    FileTransferClient.getInstance().setWorkspaceId(firstCurrentWorkspaceId);
                                    FileTransferClient.getInstance().setUserId(firstCurrentUserId);
                                }
                                CreateDocCallParam createDocCallParam = new CreateDocCallParam();
                                // The converted document replaces the command's document before
                                // its path is read below, so the path of the converted file is
                                // what gets batched.
                                if (this.convertOfficeDocsToPDF || this.convertImagesToPDF)
                                {
                                    syncDocumentCmd.Document = syncDocumentCmd.Document.Workspace.ConvertDocumentToPDF(syncDocumentCmd.Document, convertOfficeDocsToPDF, convertImagesToPDF);
                                }
                                createDocCallParam.syncCreateDoc = syncDocumentCmd;
                                createDocCallParam.permissionedWorkspaceGroup = syncDocumentCmd.PermissionedWorkspaceGroup;
                                createDocCallParam.permissions = syncDocumentCmd.Permissions;
                                createDocCallParam.batchID = FileTransferClient.getInstance().getBatchId();
                                createDocCallParam.convertOfficeDocsToPDF = this.convertOfficeDocsToPDF;
                                createDocCallParam.convertImagesToPDF = this.convertImagesToPDF;
                                // Every queued parameter starts in the "ready" state.
                                createDocCallParam.asperaTransferStatus = "ready";
                                // UTF-8 uses one byte only for ASCII characters, so a mismatch
                                // means the path has at least one non-ASCII character; for example
                                // "é" is one char but two bytes.
                                if (System.Text.Encoding.UTF8.GetByteCount(syncDocumentCmd.Document.SysFilePath) != syncDocumentCmd.Document.SysFilePath.Length)
                                {
                                    //If number of bytes differs from num of chars, there are special charaters or 4 byte unicode chars.
                                    //These files cannot be send in a batch for Aspera.
                                    //Send files with special characters via HTTP.
                                    largePathDocs.Add(syncDocumentCmd);
                                }
                                else
                                {
                                    // A path already queued draws a new batch id, so the repeated
                                    // path lands in a different batch from its earlier copy. The
                                    // counter is not reset: with a size of 10 and a repeat at the
                                    // 4th file, files 4 to 10 share the new id and the 11th gets
                                    // another.
                                    bool duplicateFilePath = false;
                                    foreach (Object filePath in filePathBatch)
                                    {
                                        if (((string)filePath).Equals(syncDocumentCmd.Document.SysFilePath))
                                        {
                                            nextBatchRandomId = createBatchRandom.Next(9999999).ToString();
                                            duplicateFilePath = true;
                                            break;
                                        }
                                    }
                                    if (!duplicateFilePath)
                                    {
                                        // The path is recorded once, but the command is still
                                        // queued below even when it repeats.
                                        filePathBatch.Add(syncDocumentCmd.Document.SysFilePath);
                                    }
                                    fileTransferClientConfig.addFilePathToBatch(createDocCallParam, syncDocumentCmd.Document.SysFilePath, documentCreateResponseAspera.filePath, syncDocumentCmd, nextBatchRandomId);
                                    FileTransferClient.getInstance().addCreateDocCallParam(syncDocumentCmd.Document.SysFilePath, createDocCallParam);

                                    // Counts files in the current batch; with a size of 10, files
                                    // 1 to 10 share one id and the 11th starts a new one.
                                    fileTransferBatchSize++;
                                    if (fileTransferBatchSize == fileBatchSize)
                                    {
                                        nextBatchRandomId = createBatchRandom.Next(9999999).ToString();
                                        fileTransferBatchSize = 0;
                                    }
                                }
                            }
                        }
                        // This object is passed as the callback, as the class implements
                        // FileTransferClient_Callback, and the call then blocks until the client's
                        // service threads finish.
                        FileTransferClient.getInstance().initTransferJob(this, fileTransferClientConfig);
                        FileTransferClient.getInstance().waitForAllCglServiceThreadsToComplete();
                        // Any monitor thread that failed a batch, or a failed transfer session,
                        // sends the command set held by the transfer config, and the non-ASCII
                        // path documents, through HTTP, and the reports collected so far are
                        // replaced by that result.
                        if (asperaFailedOver || FileTransferClient.getInstance().getLastSessionFailed())
                        {
                            logInfo("Aspera transfer failed (session error). Calling HTTP upload");
                            // The reports already collected in allServerReports are dropped; the
                            // command set held by the transfer config is sent again over HTTP.
                            List<ServerReport> failoverReports = createDocumentNormal(FileTransferClient.getInstance().getFileTransferClientConfig().getCurrentBatchSyncDocumentCmds());
                            if (largePathDocs.Count > 0)
                            {
                                failoverReports.AddRange(createDocumentNormal(largePathDocs));
                            }
                            // The early return still runs the finally block, which shuts the job
                            // down and clears the monitor flag.
                            return failoverReports;
                        }
                        else
                        {
                            // Clearing the flag lets the monitor threads leave their loops after
                            // their current sleep.
                            FileTransferClient.getInstance().stopTransfer();
                            monitorAsperaQueues = false;
                            if (largePathDocs.Count > 0)
                            {
                                // Non-ASCII path documents are sent only after the Aspera
                                // transfer, and their reports are appended to the Aspera reports.
                                foreach (ServerReport report in createDocumentNormal(largePathDocs))
                                {
                                    allServerReports.Add(report);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A user cancel aborts the job thread. Only that marks the run as cancelled, so
                // the caller skips its HTTP fallback and any late completion callbacks mark their
                // documents cancelled; after any other error the caller falls back to HTTP.
                if (ex is ThreadAbortException)
                {
                    cancelAsperaTransferWasSelected = true;
                }
                throw ex;
            }
            finally
            {
                // Runs on every exit path (success, failover return or rethrow), so the job is
                // always shut down and the monitor threads are told to stop.
                FileTransferClient.getInstance().shutdownJob();
                FileTransferClient.getInstance().stopTransfer();
                monitorAsperaQueues = false;
            }
            return allServerReports;
        }

        /// <summary>
        /// Runs on each monitor thread. It polls the client every 100 ms for a completed batch,
        /// processes each one, and stops on the "completed" sentinel batch or on the first batch
        /// that fails. Only the first thread to see a failure performs the failover steps.
        /// </summary>
        public void monitorCompletedBatchQueue(ManualResetEvent processingEvent)
        {
            ManualResetEvent done = processingEvent;
            // Bind the context from the main thread to this thread. Each created thread must do this.
            Context rootContext = (Context)FileTransferClient.getInstance().getCurrentContextObj();
            // A fresh context is built from the root's session, user and proxy, so each thread
            // binds its own instance.
            Context newContext = new Context(rootContext.ClientSession, rootContext.User, rootContext.Proxy);
            newContext.bind();
            // Reset before the loop so the event stays unsignalled while this thread is still
            // polling.
            done.Reset();
            while (monitorAsperaQueues)
            { 
              // Returns null when no batch is ready, in which case the thread only sleeps and
              // polls again.
              AsperaBatch asperaBatch = (AsperaBatch)FileTransferClient.getInstance().getAsperaBatch();
              if (asperaBatch != null)
              {
                    // After another thread has failed over, this thread drops the batch it just
                    // took and returns at once.
                    if (asperaFailedOver) return;
                    // The sentinel batch marks the end of the transfer; clearing the flag stops
                    // the other monitor loops too.
                    if (asperaBatch.asperaUploadBatchId.Equals("completed"))
                    {
                       lock (Lock)
                       {
                          monitorAsperaQueues = false;        
                       }                     
                       break;    
                    }
                    // A false result means the whole batch failed or the run was cancelled.
                    if (!processTransferCompletedBatch(asperaBatch))
                    {
                        lock (Lock)
                        {
                            // Checked again inside the lock so that only one thread stops the
                            // transfer and signals the client, even when several batches fail
                            // together.
                            if (!asperaFailedOver)
                            {
                                asperaFailedOver = true;
                                monitorAsperaQueues = false;
                                done.Set();
                                FileTransferClient.getInstance().stopTransfer();
                                // Signals the client so that waitForAllCglServiceThreadsToComplete
                                // in sendAllFilesAspera can return and the HTTP failover can run.
                                FileTransferClient.getInstance().setEventForCglBatch();
                            }
                        }                    
                    }
              }
              // The thread also sleeps after processing a batch, so each thread handles at most
              // one batch per 100 ms.
              Thread.Sleep(100);
            }
            done.Set();
            newContext.unbind();
        }
         
        /// <summary>
        /// Returns false when a failover is already under way or when the completion request for
        /// this batch fails; the monitor thread then starts the failover. On success it moves the
        /// batch's reports into allServerReports and counts the batch as completed.
        /// </summary>
        public bool processTransferCompletedBatch(Object obj)
        {
            if (asperaFailedOver) return false;
            AsperaBatch asperaBatch = (AsperaBatch)obj;
            bool continueProcessing = true;
            RequestProperty requestPro = createDocumentAsperaSetAllValues(asperaBatch);
            CreateDocumentAsperaCompletedRequest createDocumentAsperaCompletedRequest = new CreateDocumentAsperaCompletedRequest();
            // The user id stored on the client as a string is converted to int, so a non-numeric
            // id throws here.
            createDocumentAsperaCompletedRequest.createDocumentRequestCompletedAspera(requestPro, Convert.ToInt32(FileTransferClient.getInstance().getUserId()));
            // The order of this list matters, because sendDocumentRequestsToCgl pairs the i-th
            // file item in the response with the i-th entry here.
            List<Object> uploadFilesMappingByIndex = new List<Object>();

            foreach (CreateDocCallParam createDocCallParam in asperaBatch.createDocCallParamList)
            {
                uploadFilesMappingByIndex.Add(createDocCallParam);
            }
            if (!sendDocumentRequestsToCgl(requestPro, createDocumentAsperaCompletedRequest, uploadFilesMappingByIndex))
            {
                //All docs in this batch failed
                continueProcessing = false;
            }
            else
            {
                lock (sendDocLock)
                {
                    // The reports list is shared by every batch, so it is emptied once its
                    // reports have been moved into allServerReports.
                    foreach (ServerReport report in FileTransferClient.getInstance().getFileTransferClientConfig().getServerReports())
                    {
                        allServerReports.Add(report);
                    }
                    FileTransferClient.getInstance().getFileTransferClientConfig().getServerReports().Clear();
                }
                // Only batches that succeed are counted.
                FileTransferClient.getInstance().incrementCglBatchCompletedCount();
            }
            return continueProcessing;
        }

        /// <summary>
        /// Sends one completion request for a batch and applies the result to its commands. It
        /// returns false when the response is missing or has no body, when the run was cancelled,
        /// or when any exception occurs. It returns true even when individual files were rejected;
        /// those commands get Error status.
        /// </summary>
        public bool sendDocumentRequestsToCgl(RequestProperty requestPro, CreateDocumentAsperaCompletedRequest createDocumentAsperaCompletedRequest, List<Object> _createDocCallParamList )
        {   
            bool result = true;
            try
            {
                CreateDocumentAsperaCompletedResponse createDocumentCompletedResponse = null;

                createDocumentCompletedResponse = (m_communicator.Invoke(createDocumentAsperaCompletedRequest)) as CreateDocumentAsperaCompletedResponse;
                // Checked after the server call, so a batch that finishes after a cancel is still
                // confirmed but its commands end as Cancel at 100 percent. The false result makes
                // the monitor thread stop the transfer.
                if (cancelAsperaTransferWasSelected)
                {
                    foreach (Object obj in _createDocCallParamList)
                    {
                        AbstractSyncCommand syncCreateDoc = ((CreateDocCallParam)obj).syncCreateDoc;
                        syncCreateDoc.EndDateTime = DateTime.Now;
                        syncCreateDoc.setStatus(SyncCommandStatus.Cancel);
                        syncCreateDoc.Progress = 100;
                    }
                    return false;
                }
                if (createDocumentCompletedResponse != null && createDocumentCompletedResponse.documentCreateCompletedResponseAspera != null)
                {
                    List<CreateDocCallParam> uploadFilesMappingByIndex = new List<CreateDocCallParam>();

                    foreach (Object obj in _createDocCallParamList)
                    {
                        uploadFilesMappingByIndex.Add((CreateDocCallParam)obj);
                    }
                    // Index into the parameters in batch order. If the response lists more items
                    // than the batch sent, the lookup throws IndexOutOfRangeException, which the
                    // catch turns into false.
                    int i = 0;
                    foreach (fileItem _currentFile in createDocumentCompletedResponse.documentCreateCompletedResponseAspera.FileItems.AsperaDocumentList)
                    {
                        SyncCreateDocumentCommand syncCreateDoc;
                        // Example: the first file item maps to parameter 0, the second to
                        // parameter 1. The document gets the server's id before the report is
                        // built.
                        syncCreateDoc = uploadFilesMappingByIndex.ToArray()[i++].syncCreateDoc;
                        syncCreateDoc.Document.CurrentID = _currentFile.DocumentId;

                        ServerReport report = new ServerReport();
                        report.Id = _currentFile.DocumentId;
                        report.Version = _currentFile.Version;
                        report.ResponseString = createDocumentCompletedResponse.ResponseXML;
                        // Without a status, the report keeps only its id, version and raw
                        // response.
                        if (createDocumentCompletedResponse.documentCreateCompletedResponseAspera.Status != null)
                        {
                            report.Code = createDocumentCompletedResponse.documentCreateCompletedResponseAspera.Status.code;
                            report.Message = createDocumentCompletedResponse.documentCreateCompletedResponseAspera.Status.message;
                            report.SubCode = createDocumentCompletedResponse.documentCreateCompletedResponseAspera.Status.m_subcode;
                            report.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(
                                createDocumentCompletedResponse.documentCreateCompletedResponseAspera.Status.code,
                                createDocumentCompletedResponse.documentCreateCompletedResponseAspera.Status.m_subcode,
                                ErrorCodeDestination.PLATFORM);
                        }
                        // A reply without a status counts as success for its file items.
                        if (createDocumentCompletedResponse.documentCreateCompletedResponseAspera.Status == null
                            || HttpStatusCodeParser.ResponseStatus(int.Parse(createDocumentCompletedResponse.documentCreateCompletedResponseAspera.Status.code)) == ILHttpStatusCode.Ok)
                        {
                            // A separate document object carries the id, alert flag and group for
                            // the alert list; the command's own document is not added.
                            MnADocument mnadocument = new MnADocument(wSpace);
                            mnadocument.CurrentID = _currentFile.DocumentId;
                            if (FileTransferClient.getInstance().getIsSendAlerts())
                            {
                                mnadocument.Alert = true;
                            }
                            mnadocument.GroupId = groupId;
                            mnadocument.GroupName = groupName;
                            // Only ids found in the PDF list are added to successfulyCompletd, and
                            // the inner check skips ids already there, so each id appears once.
                            if (listOfPDFDocUpdOrCreated != null && listOfPDFDocUpdOrCreated.Count > 0)
                            {
                                foreach (MnADocument pdfDocument in listOfPDFDocUpdOrCreated)
                                {
                                    if (!string.IsNullOrEmpty(pdfDocument.CurrentID) && pdfDocument.CurrentID == _currentFile.DocumentId)
                                    {
                                        // successfulyCompletd is shared by all monitor threads, so
                                        // the duplicate check and the add happen under one lock.
                                        lock (sendDocLock)
                                        {
                                            bool alreadyCompleted = false;
                                            foreach (MnADocument completedDocument in successfulyCompletd)
                                            {
                                                if (completedDocument.CurrentID == _currentFile.DocumentId)
                                                {
                                                    alreadyCompleted = true;
                                                }
                                            }
                                            if (!alreadyCompleted)
                                            {
                                                successfulyCompletd.Add(mnadocument);
                                            }
                                        }
                                        break;
                                    }
                                }
                            }
                            // The same lock guards processTransferCompletedBatch while it drains
                            // this list, so a report cannot be added in the middle of a drain.
                            lock (sendDocLock)
                            {
                                FileTransferClient.getInstance().getFileTransferClientConfig().getServerReports().Add(report);
                            }
                            // Each successful file triggers SendAlert with the whole accumulated
                            // successfulyCompletd list, using the alert settings of that file's
                            // command.
                            if (sendAlert)
                            {
                                IWorkspaceUserGroup[] groupsToSendAlert = null;
                                string customAlertSubject = string.Empty;
                                string customAlertNote = string.Empty;
                                Dictionary<IBusinessObject, CustomAlertBody> WSbodyGroupAlerts = new Dictionary<IBusinessObject, CustomAlertBody>();
                                bool forceImmediateAlert = false;
                                groupsToSendAlert = syncCreateDoc.GroupsToSendAlert;
                                customAlertSubject = syncCreateDoc.CustomAlertSubject;
                                customAlertNote = syncCreateDoc.CustomAlertNote;
                                WSbodyGroupAlerts = syncCreateDoc.WSGroupAlerts;
                                forceImmediateAlert = syncCreateDoc.ForceImmediateAlert;
                                SendAlert(successfulyCompletd, groupsToSendAlert, CREATE_ALERT_EVENT_TYPE, customAlertSubject, customAlertNote, WSbodyGroupAlerts, forceImmediateAlert);
                            }
                            // Successful files end as Complete at 100 percent.
                            syncCreateDoc.EndDateTime = DateTime.Now;
                            syncCreateDoc.setStatus(SyncCommandStatus.Complete);
                            syncCreateDoc.Progress = 100;
                        }
                        else
                        {
                            // Files whose status code is not Ok end as Error at 100 percent, and
                            // no report is kept for them in the shared list.
                            syncCreateDoc.EndDateTime = DateTime.Now;
                            syncCreateDoc.setStatus(SyncCommandStatus.Error);
                            syncCreateDoc.Progress = 100;
                        }
                    }
                }
                else
                    result = false;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and reported as a failed batch instead of being thrown to
                // the monitor thread.
                ILCException.HandleException(ex, LogMessageType.EXCEPTION);
                return false;
            }
   
            return result;
        }

            #region Create Document

            /// <summary>
            /// Creates documents in the upload account (normal http transfer via CGL).
            /// See Connect WS API doc for details.
            /// </summary>
            /// <param name="syncDocumentCmds"></param>
            /// <returns></returns>
        public List<ServerReport> createDocumentBulkUpload(List<SyncCreateDocumentCommand> syncDocumentCmds)
        {
            // Uses the Aspera-capable path only when the setting is exactly "true"; the comparison
            // is case-sensitive, so "True" selects the bulk HTTP path.
            List<ServerReport> serverReports = new List<ServerReport>();

            string isAsperaEnabled = BusinessConfiguration.GetConfigurationValue("IsAsperaEnabled");
            if (!string.IsNullOrEmpty(isAsperaEnabled) && isAsperaEnabled.Equals("true"))
            {
                serverReports = createDocument(syncDocumentCmds);
            }
            else
            {
                serverReports = createDocumentNormalForBulkUpload(syncDocumentCmds);
            }
            return serverReports;
        }
            /// <summary>
            /// Creates documents either via ASpera or standard HTTP via CGL.
            /// See Connect WS API doc for details.
            /// </summary>
            /// <param name="syncDocumentCmds"></param>
            /// <returns></returns>
        public List<ServerReport> createDocument(List<SyncCreateDocumentCommand> syncDocumentCmds)
        {
            List<ServerReport> serverReports = new List<ServerReport>();
            
            // The same exact, case-sensitive "true" check as in createDocumentBulkUpload decides
            // between Aspera and plain HTTP.
            string isAsperaEnabled = BusinessConfiguration.GetConfigurationValue("IsAsperaEnabled");
            if (!string.IsNullOrEmpty(isAsperaEnabled) && isAsperaEnabled.Equals("true"))
            {
                // The PDF conversion flags come from the first command and are applied to every
                // document in the list; an empty list throws here.
                convertOfficeDocsToPDF = syncDocumentCmds[0].ConvertOfficeDocsToPDF;
                convertImagesToPDF = syncDocumentCmds[0].ConvertImagesToPDF;
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    // The refresh-session GUID is kept on the client so it can be stopped on each
                    // exit branch below.
                    FileTransferClient.getInstance().setAsperaGUID(Context.currentContext.User.StartRefreshSession());
                }
                string batchId = string.Empty;
                SyncCreateDocumentCommand syncCreateDoc = syncDocumentCmds[0];
                // The workspace of the first command is used for the batch, and its id is parsed
                // as an int for createBatch.
                wSpace = (ArcWorkspace)syncCreateDoc.Document.Workspace;
                workspaceID = wSpace.getWorkSpaceID();

                ARCResponse createResponse = null;

                try
                {
                    // Errors other than an expired session or a web service fault are logged and
                    // swallowed, leaving batchId empty for the request below.
                    createResponse = createBatch(Int32.Parse(workspaceID), syncDocumentCmds.Count);
                }
                catch (ILCBaseApplicationException ex)
                {
                    ILCException.HandleException(ex, LogMessageType.EXCEPTION);
                    if (ex is SessionExpiredException || ex is WebServiceCommunicationException)
                    {
                        throw ex;
                    }
                }
                catch (ThreadAbortException ex)
                {
                    ILCException.HandleException(ex);
                }
                catch (Exception ex)
                {
                    ILCException.HandleException(ex, LogMessageType.EXCEPTION);
                }

                // The as cast gives null for any other response type, which also leaves batchId
                // empty.
                CreateBatchResponse batchResponse = (createResponse) as CreateBatchResponse;
                if (batchResponse != null && batchResponse.createBatchxmlResponse != null)
                {
                    batchId = batchResponse.createBatchxmlResponse.BatchID;
                }
                bool continueWithSendingFileToCgl = false;
                CreateDocumentRequestAspera createDocRequestAspera = new CreateDocumentRequestAspera();
                RequestProperty requestPro = new RequestProperty();
                requestPro.BatchID = batchId;
                wSpace = (ArcWorkspace)syncCreateDoc.Document.Workspace;
                workspaceID = wSpace.getWorkSpaceID();
                requestPro.WorkspaceId = Convert.ToInt32(workspaceID);
                createDocRequestAspera.createDocumentRequestAspera(requestPro, false);

                CreateDocumentAsperaResponse createDocResponseAspera = (m_communicator.Invoke(createDocRequestAspera)) as CreateDocumentAsperaResponse;
                bool exceptionThrown = false;
                // Aspera is used only when the server returns a server name; otherwise every
                // command goes over HTTP.
                if (createDocResponseAspera.documentCreateResponseAspera != null && !string.IsNullOrEmpty(createDocResponseAspera.documentCreateResponseAspera.servername))
                {
                    continueWithSendingFileToCgl = true;
                    logInfo("CGL Aspera transfer request succeeded. Submitting Aspera transfer");
                    try
                    {
                        string asperaThreadCount = BusinessConfiguration.GetConfigurationValue("asperaCglThreadCount");
                        // Number of monitor threads that sendAllFilesAspera starts; the default of
                        // 4 can be overridden by configuration.
                        numAsperaMonitorThreads = 4;
                        if (!string.IsNullOrEmpty(asperaThreadCount))
                        {
                            numAsperaMonitorThreads = Convert.ToInt32(asperaThreadCount);
                        }
                        serverReports = sendAllFilesAspera(syncDocumentCmds, createDocResponseAspera.documentCreateResponseAspera, batchId);
                        // Collects the commands without a path, which sendAllFilesAspera skips,
                        // and sends them over HTTP afterwards.
                        List<SyncCreateDocumentCommand> smallPathFiles = new List<SyncCreateDocumentCommand>();
                        //After Aspera transfer, send documents without a file path via HTTP
                        foreach (SyncCreateDocumentCommand syncDocumentCmd in syncDocumentCmds)
                        {
                            if (string.IsNullOrEmpty(syncDocumentCmd.Document.SysFilePath))
                            {
                                smallPathFiles.Add(syncDocumentCmd);
                            }
                        }
                        if (smallPathFiles.Count > 0)
                        {
                            foreach (ServerReport report in createDocumentNormal(smallPathFiles))
                            {
                                serverReports.Add(report);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Any exception from the Aspera path, including a rethrown cancel, ends
                        // here. Without a cancel, all commands are sent again over HTTP and their
                        // reports are appended to serverReports. serverReports is still empty if
                        // sendAllFilesAspera threw, but it keeps the Aspera reports if only the
                        // later HTTP send failed.
                        exceptionThrown = true;
                        monitorAsperaQueues = false;
                        Context.currentContext.User.StopRefreshSession
                        (FileTransferClient.getInstance().getAsperaGUID());
                        logInfo("Aspera processing exception: " + e.Message);
                        if (!cancelAsperaTransferWasSelected)
                        {
                            foreach (ServerReport report in createDocumentNormal(syncDocumentCmds))
                            {
                                serverReports.Add(report);
                            }
                        }
                    }
                }
                else
                {
                    // The server offered no Aspera transfer, so the refresh session is stopped and
                    // all commands go over HTTP.
                    Context.currentContext.User.StopRefreshSession(FileTransferClient.getInstance().getAsperaGUID());
                    logInfo("CGL Aspera transfer request failed. Submitting HTTP transfer");
                    foreach (ServerReport report in createDocumentNormal(syncDocumentCmds))
                    {
                        serverReports.Add(report);
                    }
                 }
                 // Only a clean Aspera run stops the session here, since the other branches
                 // already stopped it. It also clears the PDF and completed lists so the next run
                 // starts empty.
                 if (continueWithSendingFileToCgl && !exceptionThrown)
                 {
                    Context.currentContext.User.StopRefreshSession(FileTransferClient.getInstance().getAsperaGUID());
                    listOfPDFDocUpdOrCreated.Clear();
                    successfulyCompletd.Clear();
                 }

            }
            else
            {
                // With Aspera disabled, everything goes through createDocumentNormal.
                foreach (ServerReport report in createDocumentNormal(syncDocumentCmds))
                {
                    serverReports.Add(report);
                }
            }

            return serverReports;
            }

        /// <summary>
        /// Cuts the list into consecutive chunks of at most nSize. For 120 commands with nSize 50,
        /// the ranges are 0 to 49, 50 to 99 and 100 to 119. An empty list gives an empty result.
        /// </summary>
        private List<List<SyncCreateDocumentCommand>> SplitCreateCmdList(List<SyncCreateDocumentCommand> commandList, int nSize=50)
        {
            List<List<SyncCreateDocumentCommand>> list = new List<List<SyncCreateDocumentCommand>>();

            for (int i = 0; i < commandList.Count; i += nSize)
            {
                list.Add(commandList.GetRange(i, Math.Min(nSize, commandList.Count - i)));
            }

            return list;
        }
        #endregion


        #endregion
    }

}
