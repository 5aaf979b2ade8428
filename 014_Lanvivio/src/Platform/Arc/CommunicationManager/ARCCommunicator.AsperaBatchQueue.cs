/*
 * Takes batches that the Aspera file transfer client reports as transferred and posts each one as
 * a create-document-completed request. It then marks the matching sync create-document commands as
 * succeeded, failed or cancelled, and gathers server reports. A worker thread runs
 * monitorCompletedBatchQueue, which polls the client queue and hands each batch to
 * processTransferCompletedBatch, which calls sendDocumentRequestsToCgl. The flags
 * monitorAsperaQueues and asperaFailedOver are shared across threads and changed under Lock, while
 * allServerReports is filled under sendDocLock. Two helpers split create-document commands into
 * those large enough to upload in chunks and the rest, sorted into three size bands.
 */
namespace Lanvivio.Platform.Arc.CommunicationManager
{
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using Lanvivio.Platform.ObjectImpl;
    using Lanvivio.Platform.SyncManager;
    using Lanvivio.Common.Localization;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.Common.Webservice.ARCXmls;
    using Lanvivio.Platform.Arc.Webservice.Response;
    using Lanvivio.Platform.Arc.CommunicationManager.Request;
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using HighSpeedFileTransfer;
    using System.Threading;
    using System.Configuration;
    using Lanvivio.Common.Utilities.QuotaManager;
    using System.Linq;
    using Lanvivio.Common.Utilities.IPAPI;
    using Lanvivio.Common.Utilities.ExpressUpload;
    using Lanvivio.Platform.Arc.SyncManager;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.Filter;
    using Lanvivio.Common.ResourceCounter;
    using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
    using Lanvivio.Platform.Arc.ObjectImpl;
    using Lanvivio.Platform.Arc.Webservice.CGI;
    using FileSystemCache = Lanvivio.Common.Utilities.ExpressUpload.FileSystemCache;
    using Lanvivio.Platform.Arc.GetManager;
    using Lanvivio.Common.Utilities.DBSPreference;
    using Lanvivio.CommonNative.Utilities.HolidayService;

    #endregion

    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Loops until monitorAsperaQueues is cleared, a "completed" marker batch arrives, or a
        /// batch fails; processingEvent lets a caller wait for that end.
        /// </summary>
        public void monitorCompletedBatchQueue(ManualResetEvent processingEvent)
        {
            ManualResetEvent taskFinishedEvent = processingEvent;
            // Copies the main thread's I18N context (session, user, proxy) into a new context
            // bound to this worker thread, so requests sent from here run under the same client
            // session; it is unbound when the loop exits.
            var mainThreadCtx = (FHPL.FXGlobalization.I18N.Context)FileTransferClient.getInstance().getCurrentContextObj();
            var childThreadCtx = new FHPL.FXGlobalization.I18N.Context(mainThreadCtx.ClientSession, mainThreadCtx.User, mainThreadCtx.Proxy);
            childThreadCtx.bind();
            // Reset so that any waiter blocks until this loop sets the event on exit or on the
            // first failure.
            taskFinishedEvent.Reset();

            while (monitorAsperaQueues)
            {
                // A null result means no batch is ready yet; the loop then just sleeps and polls
                // again.
                AsperaBatch completedBatch = (AsperaBatch)FileTransferClient.getInstance().getAsperaBatch();
                if (completedBatch != null)
                {
                    // A new batch may be queued, but it will be ignored. We're only waiting for the last batch request to complete.
                    if (asperaFailedOver)
                    {
                        return;
                    }

                    // A batch whose id is the literal "completed" is a marker, not real work: it
                    // ends monitoring normally and is never posted.
                    if (completedBatch.asperaUploadBatchId.Equals("completed"))
                    {
                        // Lock guards monitorAsperaQueues because other threads read and clear the
                        // same flag.
                        lock (Lock)
                        {
                            monitorAsperaQueues = false;
                        }
                        break;
                    }

                    // A false result covers a failed post, a cancelled transfer, an exception, or
                    // failover already being set.
                    if (!processTransferCompletedBatch(completedBatch))
                    {
                        lock (Lock)
                        {
                            // Checked again under Lock so that only the first failure sets
                            // failover, signals the event and stops the transfer; a later failure
                            // finds the flag set and does nothing.
                            if (!asperaFailedOver)
                            {
                                asperaFailedOver = true;
                                monitorAsperaQueues = false;
                                // The event is set before the transfer is stopped, so the waiting
                                // caller is released straight away rather than after cleanup.
                                taskFinishedEvent.Set();
                                //Stops Aspera transfer session before proceeding with cleanup for failed transfers
                                FileTransferClient.getInstance().stopTransfer();
                                //Waits for batch cleanup and stops this thread
                                FileTransferClient.getInstance().setEventForCglBatch();
                            }
                        }
                    }
                }

                // Polls the client queue every 100 ms while monitoring is active.
                Thread.Sleep(100);
            }
            // Reached on the "completed" marker, after a failure clears the flag, or when another
            // thread clears monitorAsperaQueues.
            taskFinishedEvent.Set();
            childThreadCtx.unbind();
        }

        /// <summary>
        /// This method processes a queued completed batch by posting its documents to create_document_asperacmpl.
        /// This method will return false if asperaFailedOver is already set or the request fails.
        /// This indicates to the while loop of monitorCompletedBatchQueue that it should stop processing these requests.
        /// </summary>
        public bool processTransferCompletedBatch(object ab)
        {
            if (asperaFailedOver)
                return false;

            // Stays true unless the post to the server reports failure.
            bool status = true;
            AsperaBatch asperaBatch = (AsperaBatch)ab;
            // Builds the request properties from the batch; the same properties go with the
            // request to sendDocumentRequestsToCgl.
            RequestProperty requestPropAsp = createDocumentAsperaSetAllValues(asperaBatch);
            CreateDocumentAsperaCompletedRequest docCompletedRequest = new CreateDocumentAsperaCompletedRequest();

            docCompletedRequest.createDocumentRequestCompletedAspera(requestPropAsp,
                                                Convert.ToInt32(FileTransferClient.getInstance().getUserId()));

            // Copied into a List<object> because sendDocumentRequestsToCgl takes untyped items and
            // casts each back to CreateDocCallParam.
            List<object> createDocCallParamList = new List<object>();
            foreach (CreateDocCallParam cParam in asperaBatch.createDocCallParamList)
            {
                createDocCallParamList.Add(cParam);
            }

            // On success, the whole server-report list held by the transfer client, which
            // sendDocumentRequestsToCgl has just added to, is appended to allServerReports.
            if (sendDocumentRequestsToCgl(requestPropAsp, docCompletedRequest, createDocCallParamList))
            {
                // Use lock (sendDocLock) during shared variable ServerReports modification to avoid parallel modification
                lock (sendDocLock)
                {
                    foreach (ServerReport sReport in FileTransferClient.getInstance().getFileTransferClientConfig().getServerReports())
                    {
                        allServerReports.Add(sReport);
                    }
                }

                // Only batches that posted successfully are counted as completed.
                FileTransferClient.getInstance().incrementCglBatchCompletedCount();
            }
            else
            {
                status = false;
            }

            return status;
        }

        public bool sendDocumentRequestsToCgl(RequestProperty requestPro, CreateDocumentAsperaCompletedRequest createDocumentAsperaCompletedRequest, List<object> _createDocCallParamList)
        {
            bool success = true;

            try
            {
                CreateDocumentAsperaCompletedResponse docCompletedResponse = null;
                // The cast with "as" gives null if the reply is of another type, which then falls
                // to the else branch and returns false.
                docCompletedResponse = m_communicator.Invoke(createDocumentAsperaCompletedRequest) as CreateDocumentAsperaCompletedResponse;
                // Checked after the request returns: if the user cancelled, every command in the
                // batch is marked Cancel whatever the server answered, and false makes the monitor
                // treat this as a failure.
                if (cancelAsperaTransferWasSelected)
                {
                    foreach (var docCreateParam in _createDocCallParamList)
                    {
                        SyncCreateDocumentCommand syncCreateDoc = ((CreateDocCallParam)docCreateParam).syncCreateDoc;
                        syncCreateDoc.EndDateTime = DateTime.Now;
                        syncCreateDoc.setStatus(SyncCommandStatus.Cancel);
                        syncCreateDoc.Progress = 100;
                    }
                    return false;
                }
                if (docCompletedResponse != null && docCompletedResponse.documentCreateCompletedResponseAspera != null)
                {
                    // Cast back to the typed list so each entry can be picked by position.
                    List<CreateDocCallParam> createDocCallParamList = new List<CreateDocCallParam>();
                    foreach (object _createDocCallParam in _createDocCallParamList)
                    {
                        createDocCallParamList.Add((CreateDocCallParam)_createDocCallParam);
                    }

                    // Response file items are matched to commands by position: the first item goes
                    // to the first command, the second to the second, and so on. This relies on
                    // the server returning documents in request order.
                    int currentIndex = 0;
                    foreach (Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.fileItem fileItem in docCompletedResponse.documentCreateCompletedResponseAspera.FileItems.AsperaDocumentList)
                    {
                        SyncCreateDocumentCommand syncCreateDoc = createDocCallParamList.ToArray()[currentIndex++].syncCreateDoc;

                        // Gives the local document the id the server assigned, so later operations
                        // refer to the created document.
                        syncCreateDoc.Document.CurrentID = fileItem.DocumentId;

                        // One report per file item; every report in the batch carries the same
                        // full response XML.
                        ServerReport serverReport = new ServerReport();
                        serverReport.Id = fileItem.DocumentId;
                        serverReport.Version = fileItem.Version;
                        serverReport.ResponseString = docCompletedResponse.ResponseXML;

                        // Code, message, subcode and the mapped WSB error code are filled only
                        // when the response has a status; otherwise they keep their defaults.
                        if (docCompletedResponse.documentCreateCompletedResponseAspera.Status != null)
                        {
                            serverReport.Code = docCompletedResponse.documentCreateCompletedResponseAspera.Status.code;
                            serverReport.Message = docCompletedResponse.documentCreateCompletedResponseAspera.Status.message;
                            serverReport.SubCode = docCompletedResponse.documentCreateCompletedResponseAspera.Status.m_subcode;
                            serverReport.WsbErrorCode = docCompletedResponse.documentCreateCompletedResponseAspera.Status.code.ConvertWSBErrorCode(docCompletedResponse.documentCreateCompletedResponseAspera.Status.m_subcode, ErrorCodeDestination.ServerReport);
                        }

                        // A missing status, or a status code that maps to HTTP 200, counts as
                        // success. Any other code marks this one command Failed, while the rest
                        // of the batch carries on.
                        if (docCompletedResponse.documentCreateCompletedResponseAspera.Status == null
                            || (int)HttpStatusCodeParser.ResponseStatus(int.Parse(docCompletedResponse.documentCreateCompletedResponseAspera.Status.code)) == 200)
                        {
                            // Only successful items get an MnADocument, which carries the server
                            // id, the alert flag and the current group for alerting.
                            Lanvivio.Platform.Arc.ObjectImpl.MnADocument aMnADocument = new Lanvivio.Platform.Arc.ObjectImpl.MnADocument(wSpace);
                            aMnADocument.CurrentID = fileItem.DocumentId;

                            if (FileTransferClient.getInstance().getIsSendAlerts())
                            {
                                aMnADocument.Alert = true;
                            }

                            aMnADocument.GroupId = groupId;
                            aMnADocument.GroupName = groupName;

                            // If a PDF file was updated or created, record the uploaded document once as successfully completed.
                            if (listOfPDFDocUpdOrCreated != null && listOfPDFDocUpdOrCreated.Count > 0)
                            {
                                foreach (Lanvivio.Platform.Arc.ObjectImpl.MnADocument doc in listOfPDFDocUpdOrCreated)
                                {
                                    if (!string.IsNullOrEmpty(doc.CurrentID) && doc.CurrentID == fileItem.DocumentId)
                                    {
                                        // Scans successfulyCompletd for the same id, so a document
                                        // that came back twice is recorded once; for example, a
                                        // second item with id D1 finds D1 already present and
                                        // breaks without adding.
                                        bool alreadyAdded = false;
                                        foreach (Lanvivio.Platform.Arc.ObjectImpl.MnADocument existingMnADoc in successfulyCompletd)
                                        {
                                            if (existingMnADoc.CurrentID == fileItem.DocumentId)
                                            {
                                                alreadyAdded = true;
                                            }
                                        }

                                        if (alreadyAdded)
                                        {
                                            break;
                                        }

                                        successfulyCompletd.Add(aMnADocument);
                                        break;
                                    }
                                }
                            }

                            // Only successful items add a report to the client's list;
                            // processTransferCompletedBatch copies that list into allServerReports
                            // afterwards.
                            FileTransferClient.getInstance().getFileTransferClientConfig().getServerReports().Add(serverReport);

                            IWorkspaceUserGroup[] arrMailedUserGroups = null;
                            string alertSubject = string.Empty;
                            string alertCustomeNote = string.Empty;
                            // These defaults stay unused unless sendAlert is set, in which case
                            // they are replaced by the command's own alert settings.
                            Dictionary<Lanvivio.Common.BusinessObject.Interface.IBusinessObject, Lanvivio.Common.BusinessObject.CustomAlertBody> userCustomAlerts = new Dictionary<Lanvivio.Common.BusinessObject.Interface.IBusinessObject, Lanvivio.Common.BusinessObject.CustomAlertBody>();
                            bool forceImmediateAlert = false;

                            if (sendAlert)
                            {
                                arrMailedUserGroups = syncCreateDoc.GroupsToSendAlert;
                                alertSubject = syncCreateDoc.CustomAlertSubject;
                                alertCustomeNote = syncCreateDoc.CustomAlertNote;
                                userCustomAlerts = syncCreateDoc.WSGroupAlerts;
                                forceImmediateAlert = syncCreateDoc.ForceImmediateAlert;
                                // SendAlert receives the whole successfulyCompletd list gathered
                                // so far, not just this item's document.
                                SendAlert(this.successfulyCompletd, arrMailedUserGroups, CREATE_ALERT_EVENT_TYPE, alertSubject, alertCustomeNote, userCustomAlerts, forceImmediateAlert);
                            }

                            // Success sets the end time, status and full progress together, so the
                            // command shows as finished.
                            syncCreateDoc.EndDateTime = DateTime.Now;
                            syncCreateDoc.setStatus(SyncCommandStatus.Success);
                            syncCreateDoc.Progress = 100;
                        }
                        else
                        {
                            // A non-200 status fails only this command; the loop goes on to the
                            // next file item.
                            syncCreateDoc.EndDateTime = DateTime.Now;
                            syncCreateDoc.setStatus(SyncCommandStatus.Failed);
                            syncCreateDoc.Progress = 100;
                        }

                    }
                }
                else
                {
                    // No response or no completed-response body returns false without changing any
                    // command status.
                    success = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception here is logged and yields false, including a status code that
                // int.Parse cannot read and a bad cast of a parameter.
                ILCException.HandleException(ex, LogMessageType.Error);
                return false;
            }

            return success;
        }
        // Returns the create-document commands above the chunking threshold, to be sent in chunks
        private List<SyncCreateDocumentCommand> GetCreateDocCommandsWithChunking(List<SyncCreateDocumentCommand> syncCreateDocuments,
                                                                                 AbstractWorkspace workspace)
        {
            // Stays empty when either argument is null or chunking is switched off, meaning no
            // document is chunked.
            List<SyncCreateDocumentCommand> filteredCreateDocCommands = new List<SyncCreateDocumentCommand>();

            if (syncCreateDocuments != null && workspace != null)
            {
                bool enableDocUploadChunking = false;
                // TryParse leaves the flag false when the setting is missing or not a boolean, so
                // chunking is off by default.
                bool.TryParse(BusinessConfiguration.GetConfigurationValue("EnableDocUploadChunking"), out enableDocUploadChunking);

                if (enableDocUploadChunking)
                {
                    // Static defaults are used unless a positive configured value overrides them.
                    long uploadChunkThreshold = ARCCommunicator.largeFileUploadMinFileSize;
                    long dcnUploadChunkThreshold = ARCCommunicator.dcnLargeFileUploadMinFileSize;
                    string strUploadChunkThreshold = string.Empty;
                    // When the create-document API fail check is on, its app setting takes
                    // precedence; if it is empty, the business setting is used instead.
                    if (CommonUtilities.EnableCreateDocAPIFailCheck)
                    {
                        strUploadChunkThreshold = ConfigurationManager.AppSettings["CreateDocAPIFailCheck_ChunkingThreshold"];
                    }

                    if (string.IsNullOrEmpty(strUploadChunkThreshold))
                    {
                        strUploadChunkThreshold = BusinessConfiguration.GetConfigurationValue("UploadChunkThreshold_Local");
                    }

                    if (!string.IsNullOrEmpty(strUploadChunkThreshold))
                    {
                        long tmpUploadChunkThreshold = 0;
                        // A positive value replaces both thresholds; for example, "104857600" sets
                        // both LRX and DCN to 104857600, while "0" or "abc" parses to zero or
                        // fails and keeps the defaults.
                        long.TryParse(strUploadChunkThreshold, out tmpUploadChunkThreshold);
                        if (tmpUploadChunkThreshold > 0)
                        {
                            uploadChunkThreshold = tmpUploadChunkThreshold;
                            dcnUploadChunkThreshold = tmpUploadChunkThreshold;
                        }
                    }
                    //if threshold is not set, default it to 2 GB for both lrx and dcn
                    if (uploadChunkThreshold <= 0)
                        uploadChunkThreshold = 2147483648L;

                    if (dcnUploadChunkThreshold <= 0)
                        dcnUploadChunkThreshold = 2147483648L;
                    // LRX workspaces use the general threshold and DCN workspaces use the DCN
                    // threshold.
                    long tmpUploadChunkThreshold1 = uploadChunkThreshold;
                    //if LRX, use uploadChunkThreshold
                    //if DCN, use dcnUploadChunkThreshold
                    if (workspace.IsDCNExchange())
                    {
                        tmpUploadChunkThreshold1 = dcnUploadChunkThreshold;
                    }

                    // The comparison is strict: with a threshold of 100, a 100-byte document is
                    // not chunked and a 101-byte one is.
                    filteredCreateDocCommands = syncCreateDocuments.FindAll(x => x.Document.Size > tmpUploadChunkThreshold1);
                    if (filteredCreateDocCommands == null)
                    {
                        filteredCreateDocCommands = new List<SyncCreateDocumentCommand>();
                    }
                }
            }

            return filteredCreateDocCommands;
        }


        /// <summary>
        /// Sorts the commands into three bands using the upper bounds from GetMaxFileSizeForBatch:
        /// at most the 0–5MB bound, above it up to the 5–20MB bound, and above that. Documents
        /// whose id is in chunkingDocIds are left out, so a chunked upload is not also sent in a
        /// batch.
        /// </summary>
        private List<SyncCreateDocumentCommand> GetCreateDocCommandsByBatchSize(List<SyncCreateDocumentCommand> syncCreateDocuments,
                                                                                UploadFileSizeBatch batchSize, List<ObjectId> chunkingDocIds)
        {
            List<SyncCreateDocumentCommand> filteredCreateDocCommands = new List<SyncCreateDocumentCommand>();

            if (syncCreateDocuments != null && syncCreateDocuments.Count > 0)
            {
                // A null exclusion list is treated as empty, so nothing is excluded.
                if (chunkingDocIds == null)
                {
                    chunkingDocIds = new List<ObjectId>();
                }

                if (batchSize == UploadFileSizeBatch.Batch_0To5MB)
                {
                    long batch_0To5MB_MaxSize = GetMaxFileSizeForBatch(UploadFileSizeBatch.Batch_0To5MB);
                    // Each band re-reads its bound from GetMaxFileSizeForBatch, so the bands stay
                    // contiguous and never overlap.
                    var foundCreateDocs = syncCreateDocuments.FindAll(x => x.Document.Size <= batch_0To5MB_MaxSize);
                    if (foundCreateDocs != null && foundCreateDocs.Count > 0)
                    {
                        foreach (var item in foundCreateDocs)
                        {
                            // A document is excluded only when both WorkspaceId and Index match an
                            // entry in chunkingDocIds; commands with a null document or id are
                            // skipped.
                            if (item != null && item.Document != null && item.Document.Id != null
                                && !chunkingDocIds.Any(x => x != null && x.WorkspaceId == item.Document.Id.WorkspaceId
                                && x.Index == item.Document.Id.Index))
                            {
                                filteredCreateDocCommands.Add(item);
                            }
                        }
                    }
                }
                else if (batchSize == UploadFileSizeBatch.Batch_5To20MB)
                {
                    long batch_0To5MB_MaxSize = GetMaxFileSizeForBatch(UploadFileSizeBatch.Batch_0To5MB);
                    long batch_5To20MB_MaxSize = GetMaxFileSizeForBatch(UploadFileSizeBatch.Batch_5To20MB);
                    // Lower bound exclusive, upper bound inclusive: a size equal to the 0–5MB
                    // bound belongs to the first band, not this one.
                    var foundCreateDocs = syncCreateDocuments.FindAll(x => x.Document.Size > batch_0To5MB_MaxSize
                                                                    && x.Document.Size <= batch_5To20MB_MaxSize);

                    if (foundCreateDocs != null && foundCreateDocs.Count > 0)
                    {
                        foreach (var item in foundCreateDocs)
                        {
                            if (item != null && item.Document != null && item.Document.Id != null
                                && !chunkingDocIds.Any(x => x != null && x.WorkspaceId == item.Document.Id.WorkspaceId
                                && x.Index == item.Document.Id.Index))
                            {
                                filteredCreateDocCommands.Add(item);
                            }
                        }
                    }
                }
                else if (batchSize == UploadFileSizeBatch.Batch_20MBOrMore)
                {
                    long batch_5To20MB_MaxSize = GetMaxFileSizeForBatch(UploadFileSizeBatch.Batch_5To20MB);
                    // The top band has no upper limit, so any document above the 5–20MB bound
                    // lands here unless it is being chunked.
                    var foundCreateDocs = syncCreateDocuments.FindAll(x => x.Document.Size > batch_5To20MB_MaxSize);
                    if (foundCreateDocs != null && foundCreateDocs.Count > 0)
                    {
                        foreach (var item in foundCreateDocs)
                        {
                            if (item != null && item.Document != null && item.Document.Id != null
                                && !chunkingDocIds.Any(x => x != null && x.WorkspaceId == item.Document.Id.WorkspaceId
                                && x.Index == item.Document.Id.Index))
                            {
                                filteredCreateDocCommands.Add(item);
                            }
                        }
                    }
                }
            }

            // Empty for null or empty input, or for any batchSize value other than the three bands
            // handled above.
            return filteredCreateDocCommands;
        }
    }
}
