/*
 * Uploads one document in chunks for a sync create command and records the outcome on that
 * command. The chunk size and the number of parallel uploads start from fields. App settings and
 * business configuration can override them, and a given or measured network bandwidth rate can
 * tune the parallel count. The calls run in a fixed order: StartChunking returns a request id,
 * then SetupUploadChunking runs, then UploadChunk sends each chunk, then EndChunking closes the
 * request, and GetEndFileChunkingStatus is polled until it reports an outcome. On completion the
 * new document id and version are written back and the saved permissions are applied. Failure
 * paths set error status, Progress 100 and an error code, while a SessionExpiredException is
 * rethrown to the caller.
 */
using Lanvivio.Platform.Arc.ObjectImpl;
using System;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Communicator.ARC;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using System.Collections.Generic;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId;
using System.Threading;
using System.Threading.Tasks;
using System.Configuration;


namespace Lanvivio.Platform.Arc.CommunicationManager
{
	public partial class ARCCommunicator
	{
        /// <summary>
        /// Blocks the calling thread until the upload, including the status polling, has finished
        /// or failed, and reports only through the command's fields. useNetworkBandwidth and
        /// bandwidthRate affect only the parallel chunk count, and only when fail-check mode is
        /// off, concurrent uploads are enabled and the count is above 1.
        /// </summary>
        private void CreateChunkedDocumentImplementation(SyncCreateDocumentCommand syncCreateDocument, Context context, bool useNetworkBandwidth = false, NetworkBandwidthRate bandwidthRate = NetworkBandwidthRate.Unknown)
		{
		    // A null command is ignored: nothing is uploaded, logged or recorded.
		    if (syncCreateDocument != null)
		    {
                // The permissions and permissioned group are captured here and used only after a
                // successful finalization, in UpdateDocumentPostChunking.
                var permissionedWorkspaceGroup = syncCreateDocument.PermissionedWorkspaceGroup;
                var permissions = syncCreateDocument.Permissions;
                var batchId = syncCreateDocument.BatchID;
                var convertOfficeDocsToPDF = syncCreateDocument.ConvertOfficeDocsToPDF;
                var convertImagesToPDF = syncCreateDocument.ConvertImagesToPDF;
                var sendAlertForPermissioning = syncCreateDocument.SendAlertForPermissioning;

                // Chunk size is chosen by precedence: the general field, replaced by the DCN field
                // when the document's workspace reports IsDCNExchange, then replaced again by any
                // positive configured value.
                long chunkSize = largeFileUploadChunkSize;
                if (syncCreateDocument != null && syncCreateDocument.Document != null && syncCreateDocument.Document.Workspace != null && syncCreateDocument.Document.Workspace.IsDCNExchange())
                {
                    chunkSize = dcnLargeFileUploadChunkSize;
                }

                string tempChunkSize = string.Empty;
                // In fail-check mode the app setting CreateDocAPIFailCheck_ChunkSize is tried
                // first; if it is missing or empty, the business configuration value
                // UploadChunkSize_Local is read instead.
                if (CommonUtilities.EnableCreateDocAPIFailCheck)
                {
                    tempChunkSize = System.Configuration.ConfigurationManager.AppSettings["CreateDocAPIFailCheck_ChunkSize"];
                }

                if (string.IsNullOrEmpty(tempChunkSize))
                {
                    tempChunkSize = BusinessConfiguration.GetConfigurationValue("UploadChunkSize_Local");
                }
                
                // A value that does not parse, or parses to zero or less, leaves the field-based
                // size in place; for example UploadChunkSize_Local set to "abc" gives 0 from
                // TryParse, so chunkSize keeps its field value.
                if (!string.IsNullOrEmpty(tempChunkSize))
                {
                    long tempChunkSizeValue = 0;
                    long.TryParse(tempChunkSize, out tempChunkSizeValue);
                    if (tempChunkSizeValue > 0)
                    {
                        chunkSize = tempChunkSizeValue;
                    }
                }

                // Final guard so that WrapFile never receives a non-positive size; this fixed
                // default applies only when the fields and the configuration all yielded nothing
                // positive.
                if (chunkSize <= 0)
                {
                    chunkSize = 10485760;
                }

                // ilcError and message collect the error code and text on the failure paths.
                string message = string.Empty;
                string exceptionMessage = string.Empty;
                string ilcError = string.Empty;
                string processLog = string.Empty;

                ARCResponse arcResponse = null;
				
				try
				{
					context.bind();
                    (syncCreateDocument as SyncCreateDocumentCommand).StartDateTime = DateTime.Now;
					// Status moves to inProgress with a start time before any file or network
					// work; each caught outcome below then replaces it with completed or error.
					syncCreateDocument.setStatus(SyncCommandStatus.inProgress);
                    AbstractDocument document = syncCreateDocument.Document;
					string originalFilePath = string.Empty;
                    string tempFilePath = string.Empty;
					RequestProperty requestProperty = new RequestProperty();
                    SerializedRequestObject.documentCreate documentCreate = new SerializedRequestObject.documentCreate();
                    document document_ = new document();
                    // Conversion replaces the document object with the one the workspace returns,
                    // and Extension is re-derived from the new name; for example a name "plan.pdf"
                    // gives ".pdf", since Path.GetExtension keeps the leading dot.
                    if (convertOfficeDocsToPDF || convertImagesToPDF)
					{
                        document = document.Workspace.ConvertDocumentToPDF(document, convertOfficeDocsToPDF , convertImagesToPDF );
                        if (!string.IsNullOrEmpty(document.Name))
                        {
                            document.Extension = Path.GetExtension(document.Name);
                        }
					}

                    // Everything after this point reads the document through its MnADocument view;
                    // the Alert flag is raised only when sendAlert is set.
                    MnADocument mnaDocument = document as MnADocument;
                    if (mnaDocument != null && sendAlert)
                    {
                        mnaDocument.Alert = true;
                    }

                    // The destination is the parent folder, given by the document's ParentID as a
                    // folder entity.
                    destination destination = new destination();
                    entityId entityId = new entityId();
                    entityId.Type = EntityType.folder;
                    entityId.Id = mnaDocument.ParentID;
                    destination.m_entityId = entityId;
                    
                    // Placeholder-type documents keep their full name in document_.m_name,
                    // compared after trimming DisplayType; others lose the extension, so
                    // "plan.docx" becomes "plan". StartChunking below is given mnaDocument.Name,
                    // not this value.
                    document_.m_indexNumber = mnaDocument.Indexer.Index;
                    if (mnaDocument.DisplayType.Trim() == TypeCollection.PLACEHOLDER_TYPE)
                    {
                        document_.m_name = mnaDocument.Name;
                    }
                    else
                    {
                        document_.m_name = Path.GetFileNameWithoutExtension(mnaDocument.Name);
                    }
                    document_.m_parentId = mnaDocument.ParentID;
                    // The order number is filled only when concurrent uploads are disabled; with
                    // concurrent uploads it stays unset.
                    if (!enableConcurrentDocUploads)
                    {
                        document_.m_orderNumber = mnaDocument.getOrderNumber().ToString();
                    }
                    document_.m_mimeType = mnaDocument.MimeType;

                    requestProperty.FilePath = mnaDocument.SysFilePath;
                    requestProperty.BatchID = batchId;
                    // long.Parse throws on a non-numeric workspace id; that exception reaches the
                    // outer generic catch, which fails the command with the generic code.
                    requestProperty.WorkspaceId = long.Parse(mnaDocument.Workspace.getWorkSpaceID());

                    // Declared outside the try so the finally block can close the stream on every
                    // exit, including the early return after a failed StartChunking.
                    FileWrapperDetail fileWrapperDetail = null;
                    System.IO.Stream fileStream = null;
                    
                    try
                    {
                        #region Upload Chunks
                        // chunkedFileId holds the request id from StartChunking that every later
                        // setup, chunk, end and status call is tied to.
                        string chunkedFileId = string.Empty;
                        List<string> chunkFileIDs = null;
                        bool chunkInitiated = false;
                        
                        // Set file
                        FileInfo fileinfo = new FileInfo(requestProperty.FilePath);

                        // reading file from stream
                        fileStream = fileinfo.OpenRead();
                        // The wrapper and fileStream hold the same open stream; WrapFile then
                        // splits the file into Chunks using the chosen size.
                        fileWrapperDetail = new FileWrapperDetail(fileStream);
                        fileWrapperDetail.File = fileStream;
                        fileWrapperDetail.FileData = fileinfo;

                        // Wrap the file into chunks
                        fileWrapperDetail.WrapFile((int)chunkSize); 
                        chunkFileIDs = new List<string>();

                        // WrapFile must run before this, since StartChunking is given
                        // fileWrapperDetail.TotalChunks. In effect the body runs at most once: a
                        // response with a body sets chunkInitiated, and any failure, including a
                        // missing body, marks the command as an error with the GEN_0000 code and
                        // returns, which still runs the finally that closes the stream.
                        while (!chunkInitiated)
                        {
                            try
                            {
                                // Call the start document chunking API
                                ILPStartDocChunkingResponse ilpStartDocChunkingResponse = StartChunking(mnaDocument.Workspace.getWorkSpaceID(), mnaDocument.Name, mnaDocument.Extension, document_.m_parentId, fileWrapperDetail.TotalChunks, mnaDocument.Size, "", "", mnaDocument);
                                if (ilpStartDocChunkingResponse != null && ilpStartDocChunkingResponse.startChunkingSerializedResponse != null)
                                {
                                    chunkedFileId = ilpStartDocChunkingResponse.startChunkingSerializedResponse.ChunkRequestId;
                                    chunkFileIDs.Add(chunkedFileId);
                                    chunkInitiated = true;
                                }
                                else
                                {
                                    throw new Exception("Start document chunking returned no response body - " + mnaDocument.Name);
                                }
                            }
                            catch (Exception ex)
                            {
                                ILCException.HandleException(ex, LogMessageType.Error);
                                syncCreateDocument.setStatus(SyncCommandStatus.error);
                                syncCreateDocument.Progress = 100;
                                syncCreateDocument.ErrorReason = ILResources.GetString("SyncRpt_ContactAdmin");
                                syncCreateDocument.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode("400", "GEN_0000", ErrorCodeDestination.DotNet);
                                return;
                            }
                        }

                        // Runs once the request id is known and before any chunk is sent.
                        SetupUploadChunking(chunkedFileId, mnaDocument.Workspace.getWorkSpaceID(), mnaDocument.Name);

                        // A positive ParallelChunkCount_Local value overwrites both count fields,
                        // so the override stays in them for later calls; counts that are still
                        // zero or less are then raised to 1.
                        string tempCount = BusinessConfiguration.GetConfigurationValue("ParallelChunkCount_Local");
                        if (!string.IsNullOrEmpty(tempCount))
                        {
                            int tempCountValue = 0;
                            int.TryParse(tempCount, out tempCountValue);
                            if (tempCountValue > 0)
                            {
                                dcnLargeFileUploadParallelChunkCount = tempCountValue;
                                largeFileUploadParallelChunkCount = tempCountValue;
                            }
                        }

                        if (dcnLargeFileUploadParallelChunkCount <= 0)
                        {
                            dcnLargeFileUploadParallelChunkCount = 1;
                        }
                        
                        if (largeFileUploadParallelChunkCount <= 0)
                        {
                            largeFileUploadParallelChunkCount = 1;
                        }

                        // totalChunkCount comes from the wrapped chunk list; startIndex stays 0
                        // unless a probe chunk is sent below.
                        int totalChunkCount = fileWrapperDetail.Chunks.Count;
                        int startIndex = 0;
                        int parallelUploadChunkCount = largeFileUploadParallelChunkCount;
                        // Start from the general count, or the DCN count when the workspace
                        // reports IsDCNExchange, then apply the mode rules below in order.
                        if (syncCreateDocument != null && syncCreateDocument.Document != null && syncCreateDocument.Document.Workspace != null && syncCreateDocument.Document.Workspace.IsDCNExchange())
                        {
                            parallelUploadChunkCount = dcnLargeFileUploadParallelChunkCount;
                        }

                        // Fail-check mode takes precedence. When the EnableConcurrentUploads app
                        // setting is true, a positive CreateDocAPIFailCheck_ParallelChunkCount
                        // replaces the count, and otherwise the count from above is kept. When the
                        // setting is false or does not parse, chunks are sent one at a time.
                        if (CommonUtilities.EnableCreateDocAPIFailCheck)
                        {
                            bool concurrentDocUploadsConfiguration = false;
                            bool.TryParse(ConfigurationManager.AppSettings["EnableConcurrentUploads"], out concurrentDocUploadsConfiguration);
                            if (concurrentDocUploadsConfiguration)
                            {
                                string tempMaxDegreeOfParallelism = ConfigurationManager.AppSettings["CreateDocAPIFailCheck_ParallelChunkCount"];
                                int maxDegreeOfParallelism = 0;
                                if (!string.IsNullOrEmpty(tempMaxDegreeOfParallelism))
                                {
                                    int.TryParse(tempMaxDegreeOfParallelism, out maxDegreeOfParallelism);
                                }

                                if (maxDegreeOfParallelism <= 0)
                                {
                                    maxDegreeOfParallelism = parallelUploadChunkCount;
                                }

                                parallelUploadChunkCount = maxDegreeOfParallelism;
                            }
                            else
                            {
                                parallelUploadChunkCount = 1;
                            }
                        }
                        else if (!enableConcurrentDocUploads)
                        {
                            // Outside fail-check mode, disabled concurrent uploads force
                            // sequential sending.
                            parallelUploadChunkCount = 1;
                        }
                        else if (enableConcurrentDocUploads && parallelUploadChunkCount > 1)
                        {
                            // A known rate adjusts the count directly: Speedy adds 2, Slow
                            // subtracts 3 and Normal leaves it alone. For example a count of 4
                            // becomes 6 when Speedy and 1 when Slow, while a count of 2 when Slow
                            // gives -1, which is raised to 1.
                            if (useNetworkBandwidth && bandwidthRate != NetworkBandwidthRate.Unknown)
                            {
                                if (bandwidthRate == NetworkBandwidthRate.Speedy)
                                {
                                    parallelUploadChunkCount = parallelUploadChunkCount + 2;
                                }
                                else if (bandwidthRate == NetworkBandwidthRate.Slow)
                                {
                                    parallelUploadChunkCount = parallelUploadChunkCount - 3;
                                }

                                if (parallelUploadChunkCount <= 0)
                                {
                                    parallelUploadChunkCount = 1;
                                }
                            }
                            else if (useNetworkBandwidth && bandwidthRate == NetworkBandwidthRate.Unknown)
                            {
                                // With an unknown rate the first chunk is uploaded alone as a
                                // probe and timed, and its result drives the same adjustment as
                                // above.
                                FileChunkDetail chunk = fileWrapperDetail.Chunks[startIndex];
                                ILPUploadDocChunkRespose chunkUploadResponse = UploadChunk(chunkedFileId, chunk, mnaDocument.Workspace.getWorkSpaceID(), mnaDocument.Name, mnaDocument.SysFilePath, context, true);
                                if (chunkUploadResponse != null && chunkUploadResponse.uploadDocChunkSerializedResponse != null && chunkUploadResponse.uploadDocChunkSerializedResponse.Status != null)
                                {
                                    // Speed is measured only when the probe took a positive time
                                    // and its status code maps to SUCCESS; otherwise the rate
                                    // stays Unknown and the count is unchanged.
                                    if (chunkUploadResponse.TimeElapsed.TotalSeconds > 0 && HttpStatusCodeParser.ResponseStatus(int.Parse(chunkUploadResponse.uploadDocChunkSerializedResponse.Status.code)) == ResponseStatusType.SUCCESS)
                                    {
                                        // The speed treats ChunkSize as bytes, as the Mbps label
                                        // implies. A 5,242,880-byte chunk in 2 seconds gives
                                        // 2,621,440 per second, then 2.5 after both divisions by
                                        // 1024 and 20 after multiplying by 8, so the rate is
                                        // Normal and the count is unchanged.
                                        double chunkUploadSpeed = chunk.ChunkSize / chunkUploadResponse.TimeElapsed.TotalSeconds;
                                        if (chunkUploadSpeed > 0)
                                        {
                                            double chunkUploadSpeedInMBPS = ((chunkUploadSpeed / 1024) / 1024) * 8;   // Mbps
                                            // At least 50 is Speedy, from 10 up to below 50 is
                                            // Normal, and below 10 is Slow.
                                            if (chunkUploadSpeedInMBPS >= 50d)
                                            {
                                                bandwidthRate = NetworkBandwidthRate.Speedy;
                                            }
                                            else if (chunkUploadSpeedInMBPS >= 10d && chunkUploadSpeedInMBPS < 50d)
                                            {
                                                bandwidthRate = NetworkBandwidthRate.Normal;
                                            }
                                            else if (chunkUploadSpeedInMBPS < 10d)
                                            {
                                                bandwidthRate = NetworkBandwidthRate.Slow;
                                            }

                                            if (bandwidthRate == NetworkBandwidthRate.Speedy)
                                            {
                                                parallelUploadChunkCount = parallelUploadChunkCount + 2;
                                            }
                                            else if (bandwidthRate == NetworkBandwidthRate.Slow)
                                            {
                                                parallelUploadChunkCount = parallelUploadChunkCount - 3;
                                            }

                                            if (parallelUploadChunkCount <= 0)
                                            {
                                                parallelUploadChunkCount = 1;
                                            }
                                        }
                                    }
                                }
                                // The probe chunk counts as sent whatever its outcome, so the
                                // upload loops below start at index 1.
                                startIndex = startIndex + 1;
                            }

                            // Runs for every case in this branch, including when
                            // useNetworkBandwidth is false and no adjustment was made, and records
                            // the rate and count through the exception handler.
                            ILCException.HandleException(new Exception("For chunking network bandwidth speed = " + bandwidthRate.ToString() + " - parallel thread counts set to - " + parallelUploadChunkCount));
                        }
                        

                        if (parallelUploadChunkCount > 1)
                        {
                            // Each lambda captures its own chunk variable, declared inside the
                            // loop body, so every action uploads a different chunk.
                            List<Action> tasks = new List<Action>();
                            for (int index = startIndex; index < totalChunkCount; index++)
                            {
                                FileChunkDetail chunk = fileWrapperDetail.Chunks[index];
                                tasks.Add(() => UploadChunk(chunkedFileId, chunk, mnaDocument.Workspace.getWorkSpaceID(), mnaDocument.Name, mnaDocument.SysFilePath, context));
                            }

                            Action[] actions = null;
                            // With no chunks left, for example a one-chunk file whose only chunk
                            // was the probe, actions stays null and nothing is invoked.
                            if (tasks.Count > 0)
                            {
                                actions = tasks.ToArray();
                            }

                            if (actions != null && actions.Length > 0)
                            {
                                // Parallel.Invoke runs at most parallelUploadChunkCount actions at
                                // once and returns only after all have finished. Any thrown
                                // exceptions are wrapped in an AggregateException, which reaches
                                // the generic catch below.
                                Parallel.Invoke(
                                               new ParallelOptions()
                                               {
                                                   MaxDegreeOfParallelism = parallelUploadChunkCount,
                                               }, actions);
                            }
                        }
                        else
                        {
                            // The sequential path fills a chunk's missing File reference with the
                            // wrapper before sending it, and calls UploadChunk without the context
                            // argument.
                            for (int index = startIndex; index < totalChunkCount; index++)
                            {
                                FileChunkDetail chunk = fileWrapperDetail.Chunks[index];
                                if (chunk.File == null)
                                {
                                    chunk.File = fileWrapperDetail;
                                }
                                UploadChunk(chunkedFileId, chunk, mnaDocument.Workspace.getWorkSpaceID(), mnaDocument.Name, mnaDocument.SysFilePath);
                            }
                        }
                        

                        // After all the chunks have been uploaded we need to call the API to finalize the chunking
                        ILPEndDocChunkingResponse ilpEndDocChunkingResponse = EndChunking(chunkedFileId, mnaDocument.Workspace.getWorkSpaceID());
                        // EndChunking runs only after every chunk call has returned, since both
                        // upload paths finish before this point; the start of finalization is then
                        // recorded through the exception handler.
                        ILCException.HandleException(new SystemException("Starting Finalization For - " + mnaDocument.SysFilePath));
                        string documentId = string.Empty;
                        string version = string.Empty;
                        // Status is polled only when EndChunking returned a body and no failure.
                        // Otherwise the command is marked as an error.
                        if (ilpEndDocChunkingResponse != null && ilpEndDocChunkingResponse.endChunkingSerializedResponse != null && ilpEndDocChunkingResponse.failureResponse == null)
                        {
                            // Waits 2 seconds before the first status poll. The loop has no retry
                            // limit: it ends only at one of the breaks below or through an
                            // exception.
                            Thread.Sleep(2000);
                            while (true)
                            {
                                ILPGetDocChunkingStatusResponse ilpGetDocChunkingStatusResponse = GetEndFileChunkingStatus(mnaDocument.Workspace.getWorkSpaceID(), chunkedFileId);
                                if (ilpGetDocChunkingStatusResponse != null && ilpGetDocChunkingStatusResponse.geDocChunkingStatusSerializedResponse != null)
                                {
                                    // Status "C" completes the command. The document id comes from
                                    // the status response and the version from GetDocumentEntity,
                                    // and the version stays empty if that entity response lacks a
                                    // document.
                                    if (string.Compare(ilpGetDocChunkingStatusResponse.geDocChunkingStatusSerializedResponse.RequestStatus, "C", true) == 0)
                                    {
                                        documentId = ilpGetDocChunkingStatusResponse.geDocChunkingStatusSerializedResponse.DocumentId;
                                        GetDocumentEntityResponse getDocumentEntityResponse = GetDocumentEntity(mnaDocument.Workspace.getWorkSpaceID(), documentId);
                                        if (getDocumentEntityResponse != null && getDocumentEntityResponse.getDocumentResponse != null && getDocumentEntityResponse.getDocumentResponse.entityDocument != null)
                                        {
                                            version = getDocumentEntityResponse.getDocumentResponse.entityDocument.Version;
                                        }
                                        
                                        // The command's document gets its new id and version and
                                        // the success code is set; only then are the captured
                                        // permissions applied through UpdateDocumentPostChunking.
                                        syncCreateDocument.Document.CurrentID = documentId;
                                        (syncCreateDocument.Document as MnADocument).Version = version;
                                        (syncCreateDocument as SyncCreateDocumentCommand).EndDateTime = DateTime.Now;
                                        syncCreateDocument.WSBErrorCode = "IL_ARC_200_200";
                                        syncCreateDocument.setStatus(SyncCommandStatus.completed);
                                        syncCreateDocument.Progress = 100;
                                        syncCreateDocument.NewItemName = syncCreateDocument.Document.Name;
                                        syncCreateDocument.Document.Version = version;
                                        UpdateDocumentPostChunking(syncCreateDocument.Document, permissionedWorkspaceGroup, permissions);
                                        break;
                                    }
                                    else if (string.Compare(ilpGetDocChunkingStatusResponse.geDocChunkingStatusSerializedResponse.RequestStatus, "F", true) == 0)
                                    {
                                        // Status "F" is an error in all three sub-cases, which
                                        // differ in where the code comes from. The first uses the
                                        // failure response's code and subcode, the second passes
                                        // the response's own ErrorCode as both arguments, and the
                                        // third uses the generic IL_ARC_400_0_0_0 code. Only the
                                        // last two also fill Message and ErrorReason with the
                                        // resource text for that code.
                                        if (ilpGetDocChunkingStatusResponse.failureResponse != null)
                                        {
                                            // This path takes the error code from the failure
                                            // response.
                                            (syncCreateDocument as SyncCreateDocumentCommand).EndDateTime = DateTime.Now;
                                            syncCreateDocument.Progress = 100;
                                            syncCreateDocument.NewItemName = syncCreateDocument.Document.Name;
                                            syncCreateDocument.setStatus(SyncCommandStatus.error);
                                            ilcError = syncCreateDocument.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(ilpGetDocChunkingStatusResponse.failureResponse.m_status.code, ilpGetDocChunkingStatusResponse.failureResponse.m_status.subcode, ErrorCodeDestination.DotNet);
                                            break;
                                        }
                                        else if (!string.IsNullOrEmpty(ilpGetDocChunkingStatusResponse.geDocChunkingStatusSerializedResponse.ErrorMessage) && !string.IsNullOrEmpty(ilpGetDocChunkingStatusResponse.geDocChunkingStatusSerializedResponse.ErrorCode))
                                        {
                                            (syncCreateDocument as SyncCreateDocumentCommand).EndDateTime = DateTime.Now;
                                            syncCreateDocument.Progress = 100;
                                            syncCreateDocument.NewItemName = syncCreateDocument.Document.Name;
                                            syncCreateDocument.setStatus(SyncCommandStatus.error);
                                            ilcError = syncCreateDocument.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(ilpGetDocChunkingStatusResponse.geDocChunkingStatusSerializedResponse.ErrorCode, ilpGetDocChunkingStatusResponse.geDocChunkingStatusSerializedResponse.ErrorCode, ErrorCodeDestination.DotNet);
                                            syncCreateDocument.Message = ILResources.GetString(syncCreateDocument.WSBErrorCode);
                                            syncCreateDocument.ErrorReason = ILResources.GetString(syncCreateDocument.WSBErrorCode);
                                            break;
                                        }
                                        else
                                        {
                                            (syncCreateDocument as SyncCreateDocumentCommand).EndDateTime = DateTime.Now;
                                            syncCreateDocument.Progress = 100;
                                            syncCreateDocument.NewItemName = syncCreateDocument.Document.Name;
                                            syncCreateDocument.setStatus(SyncCommandStatus.error);
                                            ilcError = syncCreateDocument.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode("IL_ARC_400_0_0_0", "IL_ARC_400_0_0_0", ErrorCodeDestination.DotNet);
                                            syncCreateDocument.Message = ILResources.GetString(syncCreateDocument.WSBErrorCode);
                                            syncCreateDocument.ErrorReason = ILResources.GetString(syncCreateDocument.WSBErrorCode);
                                            break;
                                        }
                                    }
                                }
                                else if (ilpGetDocChunkingStatusResponse!=null && ilpGetDocChunkingStatusResponse.failureResponse!=null && ilpGetDocChunkingStatusResponse.failureResponse.errors!=null && ilpGetDocChunkingStatusResponse.failureResponse.errors.Length > 0)
                                {
                                    // A status response without a body but with failure errors
                                    // ends polling only when it carries m_status. Its message then
                                    // becomes Message and ErrorReason, and the code is converted
                                    // only when non-empty; without m_status, polling continues.
                                    ILCLogging.HandleLogging("End file chunking failed - "+ syncCreateDocument.Document.Name,LogMessageType.Error,LogMessagePriority.High);
                                    if (ilpGetDocChunkingStatusResponse.failureResponse.m_status != null)
                                    {
                                        syncCreateDocument.EndDateTime = DateTime.Now;
                                        syncCreateDocument.Message = ilpGetDocChunkingStatusResponse.failureResponse.m_status.message;
                                        syncCreateDocument.ErrorReason = ilpGetDocChunkingStatusResponse.failureResponse.m_status.message;
                                        syncCreateDocument.setStatus(SyncCommandStatus.error);
                                        if (!string.IsNullOrEmpty(ilpGetDocChunkingStatusResponse.failureResponse.m_status.code))
                                        {
                                            syncCreateDocument.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(ilpGetDocChunkingStatusResponse.failureResponse.m_status.code, ilpGetDocChunkingStatusResponse.failureResponse.m_status.subcode, ErrorCodeDestination.DotNet);
                                        }
                                        syncCreateDocument.Progress = 100;
                                        syncCreateDocument.NewItemName = syncCreateDocument.Document.Name;
                                        break;
                                    }
                                }
                                // Any other status, or a null response, leads to another poll
                                // after 15 seconds.
                                Thread.Sleep(15000);
                            }
                        }
                        else
                        {
                            (syncCreateDocument as SyncCreateDocumentCommand).EndDateTime = DateTime.Now;
                            // Reached when EndChunking returned nothing, no body or a failure
                            // response; the command fails with the generic code and no status is
                            // polled.
                            syncCreateDocument.Progress = 100;
                            syncCreateDocument.NewItemName = syncCreateDocument.Document.Name;
                            syncCreateDocument.setStatus(SyncCommandStatus.error);
                            ilcError = syncCreateDocument.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode("IL_ARC_400_0_0_0", "IL_ARC_400_0_0_0", ErrorCodeDestination.DotNet);
                            syncCreateDocument.Message = ILResources.GetString(syncCreateDocument.WSBErrorCode);
                            syncCreateDocument.ErrorReason = ILResources.GetString(syncCreateDocument.WSBErrorCode);
                        }

                        // Recorded after every finalization outcome that did not throw, success
                        // and error alike.
                        ILCException.HandleException(new SystemException("Completed Finalization For - " + mnaDocument.SysFilePath));
                        #endregion upload chunks
                    }
					catch (Common.Utilities.WSBException.CustomException.FileAccessException ex)
					{
                        // The inner catches record errors from opening the file, chunking,
                        // uploading and finalizing; here the exception's own error code replaces
                        // WSBErrorCode only when non-empty.
                        ILCException.HandleException(ex, LogMessageType.Error);
                        ilcError = ex.ErrorCode;
                        message = ex.Message;
                        (syncCreateDocument as SyncCreateDocumentCommand).EndDateTime = DateTime.Now;
						syncCreateDocument.Message = message;
                        syncCreateDocument.ErrorReason = message;
                        syncCreateDocument.setStatus(SyncCommandStatus.error);
                        if (!string.IsNullOrEmpty(ilcError))
                        {
						    syncCreateDocument.WSBErrorCode = ilcError;
                        }
						syncCreateDocument.Progress = 100;
                        syncCreateDocument.NewItemName = syncCreateDocument.Document.Name;
					}
					catch (ILCBaseApplicationException ex)
					{
                        ILCException.HandleException(ex, LogMessageType.Error);
                        // SessionExpiredException is rethrown, and after the finally closes the
                        // stream, the outer catch of the same base type rethrows it again to the
                        // caller.
                        if (ex is SessionExpiredException)
                        {
                            throw ex;
                        }

                        ilcError = ex.ErrorCode;
                        message = ex.Message;
                        if (syncCreateDocument != null)
                        {
                            (syncCreateDocument as SyncCreateDocumentCommand).EndDateTime = DateTime.Now;
                            syncCreateDocument.Message = message;
                            syncCreateDocument.ErrorReason = message;
                            syncCreateDocument.setStatus(SyncCommandStatus.error);
                            if (!string.IsNullOrEmpty(ex.ErrorCode))
                            {
                                syncCreateDocument.WSBErrorCode = ex.ErrorCode;
                            }
                            syncCreateDocument.Progress = 100;
                            syncCreateDocument.NewItemName = syncCreateDocument.Document.Name;
                        }
					}
					catch (Exception ex)
					{
                        // Any other exception, including an AggregateException from the parallel
                        // uploads, fails the command with its message and the generic code.
                        ILCException.HandleException(ex, LogMessageType.Error);
                        message = ex.Message;
                        (syncCreateDocument as SyncCreateDocumentCommand).EndDateTime = DateTime.Now;
						syncCreateDocument.Message = message;
                        syncCreateDocument.ErrorReason = message;
                        syncCreateDocument.setStatus(SyncCommandStatus.error);
						syncCreateDocument.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode("IL_ARC_400_0_0_0", "IL_ARC_400_0_0_0", ErrorCodeDestination.DotNet);
						syncCreateDocument.Progress = 100;
                        syncCreateDocument.NewItemName = syncCreateDocument.Document.Name;
					}
                    finally
                    {
                        // fileWrapperDetail.File was set to the same stream as fileStream, so the
                        // second block may close an already closed stream, which Stream.Close and
                        // Dispose allow. The fileStream block also covers a failure after OpenRead
                        // but before the wrapper was built.
                        if (fileWrapperDetail != null && fileWrapperDetail.File != null)
                        {
                            fileWrapperDetail.File.Close();
                            fileWrapperDetail.File.Dispose();
                            fileWrapperDetail.File = null;
                        }

                        if (fileStream != null)
                        {
                            fileStream.Close();
                            fileStream.Dispose();
                            fileStream = null;
                        }
                    }
				}
				catch (ILCBaseApplicationException ex)
				{
                    // The outer catches cover the steps before the inner try, such as
                    // context.bind, PDF conversion and building the request, plus anything the
                    // inner catches rethrow; here the handler is called without a message type.
                    ILCException.HandleException(ex);

                    // A SessionExpiredException is passed on to the caller without updating the
                    // command.
                    if (ex is SessionExpiredException)
                    {
                        throw ex;
                    }
                    ilcError = ex.ErrorCode;
                    message = ex.Message;
                    if (syncCreateDocument != null)
                    {
                        (syncCreateDocument as SyncCreateDocumentCommand).EndDateTime = DateTime.Now;
                        syncCreateDocument.Message = message;
                        syncCreateDocument.ErrorReason = message;
                        syncCreateDocument.setStatus(SyncCommandStatus.error);
                        if (!string.IsNullOrEmpty(ex.ErrorCode))
                        {
                            syncCreateDocument.WSBErrorCode = ex.ErrorCode;
                        }
                        syncCreateDocument.Progress = 100;
                        syncCreateDocument.NewItemName = syncCreateDocument.Document.Name;
                    }
				}
				catch (Exception ex)
				{
                    // Records the failure the same way as the inner generic catch, with the
                    // generic IL_ARC_400_0_0_0 code.
                    ILCException.HandleException(ex);
                    message = ex.Message;
                    (syncCreateDocument as SyncCreateDocumentCommand).EndDateTime = DateTime.Now;
					syncCreateDocument.Message = message;
                    syncCreateDocument.ErrorReason = message;
                    syncCreateDocument.setStatus(SyncCommandStatus.error);
					syncCreateDocument.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode("IL_ARC_400_0_0_0", "IL_ARC_400_0_0_0", ErrorCodeDestination.DotNet);
					syncCreateDocument.Progress = 100;
                    syncCreateDocument.NewItemName = syncCreateDocument.Document.Name;
				}
		    }
		}
	}
}
