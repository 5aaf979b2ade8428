/*
 * Runs a batched upload through the Aspera FaspManager as one shared instance. initTransferJob
 * resets the per-job state, builds a JobOrder from the config's server login and transfer
 * parameters, and starts the job with this object as its listener. fileSessionEvent receives every
 * event: once both a session start and a running server have been seen, startUpload adds the first
 * batch's files. Each TRANSFER_DONE or TRANSFER_ERR counts one file, and a full batch triggers the
 * next one until the config's batch total is reached. Cancels and errors stop the job, flag the
 * failure and release the wait events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Aspera.Transfer;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Communicator.ARC;

namespace HighSpeedFileTransfer
{
    public class FileTransferClient : FileTransferListener
    {
        /// <summary>
        /// Created on the first call to getInstance; the constructor is protected, so outside code
        /// obtains the client only through getInstance.
        /// </summary>
        private static FileTransferClient _instance = null;
        /// <summary>
        /// doneEvent is reset by initTransferJob and set either when all completed batches have
        /// been counted (setEventForCglBatch) or on failure (unblockWaitingThread);
        /// waitForAllCglServiceThreadsToComplete blocks on it.
        /// </summary>
        private ManualResetEvent doneEvent = new ManualResetEvent(false);
        /// <summary>
        /// batchDoneEvent is reset at the start of each job and of each batch, and set when the
        /// last batch finishes or the session fails.
        /// </summary>
        private ManualResetEvent batchDoneEvent = new ManualResetEvent(false);
        private CurrentTransferState currentState;
        private bool isCompleted;
        private FaspManager faspManager;
        private FileTransferClient_Config fileTransferClient_Config;
        private FileTransferClient_Callback callback;
        private String jobId;
        private JobOrder uploadOrder;
        private object Lock = new Object();
        private string asperaGUID;
        private object currentContextObj;
        private bool isSendAlerts;
        /// <summary>
        /// These four flags are set from events and by initTransferJob: the upload starts only once
        /// sessionHasStarted and asperaServerIsRunning are both true while uploadHasStarted is
        /// still false.
        /// </summary>
        private bool lastSessionFailed;
        private bool asperaServerIsRunning;
        private bool sessionHasStarted;
        private bool uploadHasStarted;
        private string batchId;
        /// <summary>
        /// Batch progress counters: filesInBatchCnt is the size of the current batch,
        /// filesInBatchCompletedCnt counts its finished files, and completedBatchCnt counts whole
        /// batches.
        /// </summary>
        private int completedBatchCnt;
        private int filesInBatchCnt;
        private int filesInBatchCompletedCnt;
        private bool batchJobsCompleted;
        private int fileCount;
        private int succeededCnt;
        private int failedCount;
        private string workspaceId;
        private string userId;
        private object transferListLock = new object();
        private object batchJobsLock = new object();

        /// <summary>
        /// Maps a key to every value added under it, in insertion order; the dictionary is created
        /// lazily and is not reset by initTransferJob.
        /// </summary>
        private Dictionary<string, List<object>> createDocCallParamDictionary;

        private List<object> completedTransfers;
        public enum CurrentTransferState
        {
            READY,
            CONNECTING,
            TRANSFERRING,
            COMPLETED,
            ERROR
        };

        private int PMBatchLimitForAspera;
        /// <summary>
        /// Static, so every FileTransferClient shares this one lock for the batch queue.
        /// </summary>
        private static object queueLock = new object();
        private int cglCurrentCompletedCount;
        private int totalAsperaCount;
        private int currentBatchCnt;

        /// <summary>
        /// Created by initTransferJob and replaced with an empty queue once all batch completions
        /// have been counted.
        /// </summary>
        private Queue<object> cglRequestBlockingQueue;
        // Constructor.
        protected FileTransferClient()
        {
            // Fetches the shared FaspManager once, when the client is constructed; every later
            // transfer call goes through this reference or through FaspManager.getInstance().
            if (faspManager == null)
            {
                faspManager = FaspManager.getInstance();
            }
        }

        private void setIsCompleted(Boolean status)
        {
            isCompleted = status;
        }

        public Boolean getIsCompleted()
        {
            return isCompleted;
        }

        public String getJobId()
        {
            return jobId;
        }

        public JobOrder getJobOrder()
        {
            return uploadOrder;
        }

        /// <summary>
        /// Takes the same Lock that incrementCglBatchCompletedCount already holds when it calls
        /// this method; C# locks are re-entrant, so that nested call does not deadlock.
        /// </summary>
        public void setEventForCglBatch()
        {
            lock (Lock)
            {
                doneEvent.Set();
            }

        }

        /// <summary>
        /// Returns after doneEvent is set, whether by success or by failure, and then records
        /// COMPLETED over any ERROR state; getLastSessionFailed is what tells the two outcomes
        /// apart.
        /// </summary>
        public void waitForAllCglServiceThreadsToComplete()
        {
            doneEvent.WaitOne();
            logInfo("Aspera : waitForAllCglServiceThreadsToComplete unblocked");
            currentState = CurrentTransferState.COMPLETED;
        }

        /// <summary>
        /// Sets both events, so threads waiting on either one are released when the session fails.
        /// </summary>
        private void unblockWaitingThread()
        {
            doneEvent.Set();
            batchDoneEvent.Set();
        }

        void FileTransferListener.fileSessionEvent(TransferEvent asperaEvent, SessionStats sessionStats, FileStats fileStats)
        {
            // sessionStats and fileStats can be null for some events, so the detailed log line is
            // written only when both are present.
            if (null != sessionStats && null != fileStats)
            {
                logInfo("Aspera Event: " + asperaEvent + " Session State: " + sessionStats.State + " file: " + fileStats.name);
            }
            else
            {
                logInfo("Aspera Event: " + asperaEvent);
            }
            // A cancel or a file transfer error is treated as a failure of the whole session: the
            // job is stopped, the state becomes ERROR and any waiters are released. A TRANSFER_ERR
            // is still counted per file further down.
            if ((asperaEvent == TransferEvent.SESSION_CANCEL) || (asperaEvent == TransferEvent.TRANSFER_ERR))
            {
                lastSessionFailed = true;
                stopTransfer();
                currentState = CurrentTransferState.ERROR;
                unblockWaitingThread();
            }
            else if ((null != sessionStats && sessionStats.State == SessionState.Running) || asperaEvent == TransferEvent.SERVER_START)
            {
                asperaServerIsRunning = true;
            }
            else if (asperaEvent == TransferEvent.SESSION_START)
            {
                sessionHasStarted = true;
            }

            // The upload starts exactly once, on the first event after both flags are true. For
            // example, a SESSION_START event arriving without stats, followed by SERVER_START,
            // starts the upload while the second event is handled.
            if (!uploadHasStarted && sessionHasStarted && asperaServerIsRunning)
            {
                startUpload();
                uploadHasStarted = true;
            }

            //track succeeded or failed files
            if (asperaEvent == TransferEvent.TRANSFER_ERR || asperaEvent == TransferEvent.TRANSFER_DONE)
            {
                // filesInBatchCnt was set by uploadNextBatch. For a 3-file batch, the third DONE
                // or ERR event makes the counts equal, completedBatchCnt goes from 0 to 1, and the
                // callback receives batch index 0.
                filesInBatchCompletedCnt++;
                if (asperaEvent == TransferEvent.TRANSFER_ERR)
                {
                    failedCount++;
                }
                else if (asperaEvent == TransferEvent.TRANSFER_DONE)
                {
                    succeededCnt++;
                }
                if (filesInBatchCompletedCnt == filesInBatchCnt)
                {
                    completedBatchCnt++;
                    callback.asperaBatchCompleted(completedBatchCnt - 1);
                    // With a total of 2 batches, the first completion (1 < 2) adds the next batch
                    // to the same running job, and the second (2 == 2) marks all batch jobs
                    // completed and sets batchDoneEvent.
                    if (completedBatchCnt == fileTransferClient_Config.getTotalBatchCount())
                    {
                        batchJobsCompleted = true;
                        batchDoneEvent.Set();
                    }
                    else if (completedBatchCnt < fileTransferClient_Config.getTotalBatchCount())
                    {
                        uploadNextBatch();
                    }
                }
            }
            // Every event is forwarded to the callback after the internal bookkeeping above,
            // including events that caused a failure or started a batch.
            callback.processTransferEvent(asperaEvent, sessionStats, fileStats);


        }

        /// <summary>
        /// Returns the one shared client, creating it on the first call.
        /// </summary>
        public static FileTransferClient getInstance()
        {
            if (_instance == null)
            {
                _instance = new FileTransferClient();
            }
            return _instance;
        }

        public FileTransferClient_Config getFileTransferClientConfig()
        {
            return fileTransferClient_Config;
        }


        /// <summary>
        /// Must run before any event arrives, because fileSessionEvent and uploadNextBatch use the
        /// callback and config stored here. It resets the flags, counters, queue, completed list
        /// and both events, but leaves fileCount, the create-doc parameters and the ids set through
        /// setters as they are.
        /// </summary>
        public String initTransferJob(FileTransferClient_Callback callback,
            FileTransferClient_Config config)
        {
            logInfo("Aspera : initTransferJob");
            this.callback = callback;
            this.fileTransferClient_Config = config;
            lastSessionFailed = false;
            currentState = CurrentTransferState.READY;
            asperaServerIsRunning = false;
            sessionHasStarted = false;
            uploadHasStarted = false;
            cglCurrentCompletedCount = 0;
            doneEvent.Reset();
            cglRequestBlockingQueue = new Queue<object>();

            completedTransfers = new List<object>();

            currentBatchCnt = 0;
            completedBatchCnt = 0;
            batchJobsCompleted = false;
            batchDoneEvent.Reset();

            // The destination takes the server address and login from the config; source files are
            // not given here but are added per batch later through addSource.
            RemoteFileLocation destinationLocation = new RemoteFileLocation(config.getAsperaServer(), //serverName
                    config.getAsperaUserName(), //serverUserName
                    config.getAsperaPassword()); //serverUserPSWD

            LocalFileLocation sourceLocation = new LocalFileLocation();

            // The per-file success and failure counts restart with each job. The JobOrder built
            // next combines the empty local source, the remote destination and the config's
            // XferParams.
            this.succeededCnt = 0;
            this.failedCount = 0;
            // Create job order
                uploadOrder = new JobOrder(
                        sourceLocation,      // Local file source(s)
                        destinationLocation, // Remote file destination
                        config.getXferParams()
                        );

                        // Run job
                jobId = faspManager.startTransfer(uploadOrder, this);

                // startUpload, uploadNextBatch and stopTransfer all pass this job id to
                // FaspManager; because this object was registered as the listener, the job's
                // events arrive in fileSessionEvent.
                return jobId;
        }

        /// <summary>
        /// Only detaches this listener from FaspManager; it does not stop a transfer that is
        /// running.
        /// </summary>
        public void shutdownJob()
        {
            faspManager.removeListener(this);
        }

        /// <summary>
        /// If FaspManager reports the session as Failed, no files are added: the failure is
        /// flagged, the state becomes ERROR and waiters are released. The job id is returned in
        /// either case.
        /// </summary>
        public String startUpload()
        {
            if (FaspManager.getInstance().getSessionStats(jobId).State != SessionState.Failed)
            {
                logInfo("Aspera : startUpload ok");
                isCompleted = false;
                currentState = CurrentTransferState.TRANSFERRING;
                uploadNextBatch();
            }
            else
            {
                logInfo("Aspera : startUpload session failed. Failing to HTTP");
                lastSessionFailed = true;
                currentState = CurrentTransferState.ERROR;
                unblockWaitingThread();
            }
            return jobId;
        }

        /// <summary>
        /// Adds the files of batch currentBatchCnt to the running job. The config returns null once
        /// the index passes its batch count; in that case nothing is added and the counter does not
        /// advance.
        /// </summary>
        private void uploadNextBatch()
        {
            callback.processingBatch(currentBatchCnt);
            ArrayList sourcePaths = fileTransferClient_Config.getFilePathList(currentBatchCnt);
            ArrayList destinationPaths = fileTransferClient_Config.getDestinationFilePathList(currentBatchCnt);

            if(sourcePaths != null && destinationPaths != null)
            {
                // The batch event and counters are reset before any file is added, so every
                // completion event that follows is counted against this batch.
                batchDoneEvent.Reset();
                filesInBatchCompletedCnt = 0;
                filesInBatchCnt = sourcePaths.Count;
                try
                {
                // Source and destination lists are paired by position; both were filled together
                // by addFilePathToBatch.
                for (int i = 0; i < sourcePaths.Count; i++)
                {
                    String sourcePath = sourcePaths[i] as String;
                    String destinationPath = destinationPaths[i] as String;
                    FaspManager.getInstance().addSource(jobId, sourcePath, destinationPath);
                }
                }
                catch (Exception Ex)
                {
                    // A failure while adding any file is handled like a failed session, and the
                    // batch counter below still advances.
                    logInfo("Aspera : startUpload session failed."+Ex.Message+" Failing to HTTP");
                    lastSessionFailed = true;
                    currentState = CurrentTransferState.ERROR;
                    unblockWaitingThread();
                }
                currentBatchCnt++;
            }
        }

        /// <summary>
        /// Any exception from FaspManager.stopTransfer is discarded, and isCompleted is set to true
        /// in every case.
        /// </summary>
        public void stopTransfer()
        {
            try
            {
                faspManager.stopTransfer(jobId);
            }
            catch (Exception)
            {

            }
            isCompleted = true;
        }

        public SessionStats getSessionStats(string jobId)
        {
            return faspManager.getSessionStats(jobId);
        }

        public TraceSource getTraceSource()
        {
            return faspManager.getTraceSource();
        }

        public Boolean isRunning()
        {
            return faspManager.isRunning();
        }

        public ICollection getSessionIDList()
        {
            return faspManager.getSessionIDList();
        }

        public FileTransferClient_Config getFileTransferConfig()
        {
            return fileTransferClient_Config;
        }

        public void setAsperaGUID(string _asperaGUID)
        {
            this.asperaGUID = _asperaGUID;
        }

        public string getAsperaGUID()
        {
            return this.asperaGUID;
        }

        public void setCurrentContextObj(Object contextObj)
        {
            this.currentContextObj = contextObj;
        }

        public Object getCurrentContextObj()
        {
            return this.currentContextObj;
        }

        public void setIsSendAlerts(Boolean isSendAlerts)
        {
            this.isSendAlerts = isSendAlerts;
        }

        public Boolean getIsSendAlerts()
        {
            return isSendAlerts;
        }

        public Boolean getLastSessionFailed()
        {
            return lastSessionFailed;
        }

        /// <summary>
        /// Returns the count built up by incrementTotalFilesCount, which is not the config's path
        /// total and is not reset between jobs.
        /// </summary>
        public int getTotalCount()
        {
            return fileCount;
        }

        public int getSucceededCount()
        {
            return succeededCnt;
        }

        public int getFailedCount()
        {
            return failedCount;
        }

        public void setWorkspaceId(string workspaceId)
        {
            this.workspaceId = workspaceId;
        }

        public string getWorkspaceId()
        {
            return workspaceId;
        }

        public void setUserId(string userId)
        {
            this.userId = userId;
        }

        public string getUserId()
        {
            return userId;
        }

        public void setBatchId(string batchId)
        {
            this.batchId = batchId;
        }

        public string getBatchId()
        {
            return batchId;
        }

        public void clearCreateDocCallParam()
        {
            createDocCallParamDictionary = new Dictionary<string, List<object>>();
        }

        /// <summary>
        /// Appends value to the list kept under key, creating the dictionary and the list on first
        /// use; duplicates are kept, so a value added twice appears twice.
        /// </summary>
        public void addCreateDocCallParam(string key, object value)
        {
            List<object> list = null;
            if (createDocCallParamDictionary == null)
            {
                createDocCallParamDictionary = new Dictionary<string, List<object>>();

                list = new List<object>();
                createDocCallParamDictionary.Add(key, list);
            }

            if (!createDocCallParamDictionary.ContainsKey(key))
            {
                list = new List<object>();
                createDocCallParamDictionary.Add(key, list);
            }
            list = createDocCallParamDictionary[key];
            list.Add(value);
        }

        /// <summary>
        /// Creates an empty dictionary if none exists, so callers never receive null; the live
        /// dictionary is returned, not a copy.
        /// </summary>
        public Dictionary<string, List<object>> getCreateDocCallParam()
        {
            if (createDocCallParamDictionary == null)
            {
                createDocCallParamDictionary = new Dictionary<string, List<object>>();
            }
            return createDocCallParamDictionary;
        }

        public void setPMBatchLimitForAspera(int PMBatchLimitForAspera)
        {
            this.PMBatchLimitForAspera = PMBatchLimitForAspera;
        }

        public int getPMBatchLimitForAspera()
        {
            return this.PMBatchLimitForAspera;
        }

        public void clearCglCurrentCompletedCount()
        {
            cglCurrentCompletedCount = 0;
        }

        /// <summary>
        /// Counts one finished batch under Lock. When the count reaches the config's total (for
        /// example the 3rd of 3), it releases doneEvent and swaps in an empty queue, which drops
        /// any batches still queued.
        /// </summary>
        public void incrementCglBatchCompletedCount()
        {
            lock (Lock)
            {
                cglCurrentCompletedCount++;

                if (cglCurrentCompletedCount == fileTransferClient_Config.getTotalBatchCount())
                {
                    setEventForCglBatch();
                    cglRequestBlockingQueue = new Queue<object>();
                }

            }
        }

        /// <summary>
        /// Counts files toward the total reported by getTotalCount.
        /// </summary>
        public void incrementTotalFilesCount()
        {
            fileCount++;
        }

        public int getCglCurrentCompletedCount()
        {
            return cglCurrentCompletedCount;
        }

        public int getTotalAsperaCount()
        {
            return totalAsperaCount;
        }

        public void clearCreateDocCallParamDictionary()
        {
            this.createDocCallParamDictionary = new Dictionary<string, List<object>>();
        }

        /// <summary>
        /// initTransferJob must have run first, because it is what creates the queue.
        /// </summary>
        public void addAsperaBatch(object asperaBatch)
        {
            lock (queueLock)
            {
                cglRequestBlockingQueue.Enqueue(asperaBatch);
            }
        }

        /// <summary>
        /// Does not block: it returns null when the queue is empty or has not been created, so
        /// callers must poll or handle null.
        /// </summary>
        public object getAsperaBatch()
        {
            lock (queueLock)
            {
                if (cglRequestBlockingQueue != null && cglRequestBlockingQueue.Count > 0)
                {
                    return cglRequestBlockingQueue.Dequeue();
                }
                return null;
            }

        }

        public Boolean getUploadHasStarted()
        {
            return this.uploadHasStarted;
        }

        /// <summary>
        /// The add happens under transferListLock; the return value is the list size after the add,
        /// for example 1 for the first completed transfer.
        /// </summary>
        public int addOjectToCompletedTransfers(object obj)
        {
            lock (transferListLock)
            {
                completedTransfers.Add(obj);
            }
            return completedTransfers.Count;
        }

        public List<object> getCompletedTransfersList()
        {
            return completedTransfers;
        }

        /// <summary>
        /// Replaces the list with a new one, so a list obtained earlier from
        /// getCompletedTransfersList keeps its old contents.
        /// </summary>
        public void resetCompletedTransfers()
        {
            completedTransfers = new List<object>();
        }

        /// <summary>
        /// Appends the current local time to the message and logs it at Debug level with low
        /// priority.
        /// </summary>
        private void logInfo(String message)
        {
            ILCLogging.HandleLogging(message + System.DateTime.Now, LogMessageType.Debug, LogMessagePriority.Low);
        }

    }
}
