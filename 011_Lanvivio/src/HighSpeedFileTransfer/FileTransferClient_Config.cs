/*
 * Holds the inputs of one batched upload: the server address and login, the transfer parameters,
 * and the files grouped into batches keyed by source document id. addFilePathToBatch appends each
 * file's source path, computed destination path and create-document parameter to its document's
 * batch. It also records the order in which batch keys were first seen, so the get*List methods
 * can find a batch by zero-based position. The class keeps the create-document commands for lookup
 * by file path, plus a list of server reports added under a lock. clearBatchFilePath empties all
 * of this for the next job.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Platform.SyncManager;
using System.Threading;
using System.Collections;
using Lanvivio.Platform;
using Aspera.Transfer;

namespace HighSpeedFileTransfer
{
    public class FileTransferClient_Config
    {
        private String asperaUserName;
        private string asperaPassword;
        private string asperaServer;
        /// <summary>
        /// Static, so the command lookup and report appends are serialized across every config
        /// instance.
        /// </summary>
        private static object Lock = new Object();
        /// <summary>
        /// Starts signaled and acts as a simple mutex around serverReports. Wait and Reset are two
        /// steps, so they are taken under Lock.
        /// </summary>
        private static ManualResetEvent serverReportListEvent = new ManualResetEvent(true);
        private XferParams tp = new XferParams();
        /// <summary>
        /// One FileSourceDestinationBatch per distinct source document id; its Count is the batch
        /// total that FileTransferClient compares against.
        /// </summary>
        private Dictionary<string, FileSourceDestinationBatch> transferBatchDict = new Dictionary<string, FileSourceDestinationBatch>();
        /// <summary>
        /// Batch keys in first-seen order, each listed only once; an entry's position is its batch
        /// number.
        /// </summary>
        private ArrayList transferBatchDictIndexes = new ArrayList();
        private List<SyncCreateDocumentCommand> syncDocumentCmds = new List<SyncCreateDocumentCommand>();

        private List<ServerReport> serverReports = new List<ServerReport>();
        private int totalPaths;
        private int currentBatchIndex;

        /// <summary>
        /// Returns the first command whose file path equals path exactly, with no separator
        /// normalization, or null if there is none.
        /// </summary>
        public SyncCreateDocumentCommand getSyncCreateDocCommandForPath(String path)
        {
            lock (Lock)
            {
                foreach (SyncCreateDocumentCommand syncDocCommand in syncDocumentCmds)
                {
                    if (syncDocCommand.Document.SysFilePath.Equals(path))
                    {
                        return syncDocCommand;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Unlike the lookup above, this turns backslashes in the stored path into forward slashes
        /// before comparing, so a stored C:\a\b.txt matches C:/a/b.txt. It returns -1 if nothing
        /// matches, and does not take Lock.
        /// </summary>
        public int getSyncCreateDocCommandIndexForPath(String path)
        {
            int i = 0;
            foreach (SyncCreateDocumentCommand syncDocCommand in syncDocumentCmds)
            {
                if (syncDocCommand.Document.SysFilePath.Replace('\\', '/').Equals(path))
                {
                    return i;
                }
                i++;
            }
            return -1;
        }

        /// <summary>
        /// The static Lock and the shared event both guard the append; getServerReports hands out
        /// the live list without locking.
        /// </summary>
        public void addReport(ServerReport serverReport)
        {
            lock (Lock)
            {
                serverReportListEvent.WaitOne();
                serverReportListEvent.Reset();
                serverReports.Add(serverReport);
                serverReportListEvent.Set();
            }
        }

        public List<ServerReport> getServerReports()
        {
            return serverReports;
        }

        public void setXferParams(XferParams tp)
        {
            this.tp = tp;
        }

        public XferParams getXferParams()
        {
            return this.tp;
        }

        /// <summary>
        /// A null or empty source path is skipped, so nothing is recorded or counted for it. Any
        /// other call adds one file to the batch for sourceDocumentId, creating the batch if
        /// needed.
        /// </summary>
        public void addFilePathToBatch(object createDocCallParam, string sourcePath, string destPath, SyncCreateDocumentCommand syncDocCommand, String sourceDocumentId)
        {
            String sourceFilePath = sourcePath;
            if (!string.IsNullOrEmpty(sourceFilePath))
            {
                Boolean alreadyListed = false;
                // A linear scan keeps the ids unique and in the order they first appear, so the
                // batch numbers stay stable while files are added.
                foreach (Object docIndex in transferBatchDictIndexes)
                {
                    if (((String)docIndex).Equals(sourceDocumentId))
                    {
                        alreadyListed = true;
                        break;
                    }
                }
                if (!alreadyListed)
                {
                    transferBatchDictIndexes.Add(sourceDocumentId);
                }
                // The command is appended even when the id is already listed, so syncDocumentCmds
                // holds one command per file, not one per batch.
                syncDocumentCmds.Add(syncDocCommand);
                FileSourceDestinationBatch fileSourceDestinationBatch = null;
                if (transferBatchDict.ContainsKey(sourceDocumentId))
                {
                    fileSourceDestinationBatch = transferBatchDict[sourceDocumentId];
                }
                else
                {
                    fileSourceDestinationBatch = new FileSourceDestinationBatch();
                    transferBatchDict[sourceDocumentId] = fileSourceDestinationBatch;
                }

                fileSourceDestinationBatch.sourcePathList.Add(sourceFilePath);
                fileSourceDestinationBatch.createDocCallParamList.Add(createDocCallParam);
                string documentName = syncDocCommand.Document.Name;
                // For example, destPath "/up", id "42" and name "a.pdf" give "/up/42_a.pdf"; the
                // id prefix keeps same-named files from different documents apart.
                string destinationFilePath = destPath + "/" + sourceDocumentId + "_" + documentName;
                fileSourceDestinationBatch.destinationPathList.Add(destinationFilePath);

                // totalPaths counts files across all batches, while getTotalBatchCount counts
                // distinct ids.
                totalPaths++;
            }
        }



        public List<SyncCreateDocumentCommand> getCurrentBatchSyncDocumentCmds()
        {
            return syncDocumentCmds;
        }

        /// <summary>
        /// An index at or beyond the batch count returns null, which uploadNextBatch treats as
        /// having no more batches.
        /// </summary>
        public ArrayList getDocCallParamList(int index)
        {
            if (index < transferBatchDictIndexes.Count)
            {

                return transferBatchDict[((String)transferBatchDictIndexes[index])].createDocCallParamList;
            }
            return null;
        }

        public ArrayList getFilePathList(int index)
        {
            if (index < transferBatchDictIndexes.Count)
            {
                return transferBatchDict[((String)transferBatchDictIndexes[index])].sourcePathList;
            }
            return null;
        }

        public ArrayList getDestinationFilePathList(int index)
        {
            if (index < transferBatchDictIndexes.Count)
            {
                return transferBatchDict[((String)transferBatchDictIndexes[index])].destinationPathList;
            }
            return null;
        }

        public FileTransferClient_Config()
        {
        }




        public void setAsperaUserName(String asperaUserName)
        {
            this.asperaUserName = asperaUserName;
        }

        public void setAsperaPassword(String asperaPassword)
        {
            this.asperaPassword = asperaPassword;
        }

        public void setAsperaServer(String asperaServer)
        {
            this.asperaServer = asperaServer;
        }

        public String getAsperaUserName()
        {
            return asperaUserName;
        }

        public String getAsperaPassword()
        {
            return asperaPassword;
        }

        public String getAsperaServer()
        {
            return asperaServer;
        }

        public int getTotalBatchCount()
        {
            return transferBatchDict.Count;
        }

        public string getAsperaBatchId(int batchNum)
        {
            if (batchNum < transferBatchDictIndexes.Count)
            {
                return (String)transferBatchDictIndexes[batchNum];
            }
            return null;
        }

        /// <summary>
        /// Replaces the collections rather than clearing them, so lists handed out earlier keep
        /// their contents; the credentials and XferParams are kept.
        /// </summary>
        public void clearBatchFilePath()
        {
            syncDocumentCmds = new List<SyncCreateDocumentCommand>();
            serverReports = new List<ServerReport>();
            transferBatchDict = new Dictionary<string, FileSourceDestinationBatch>();
            transferBatchDictIndexes = new ArrayList();
            this.currentBatchIndex = 0;
            this.totalPaths = 0;
        }

        public int getTotalPaths()
        {
            return totalPaths;
        }
    }

    /// <summary>
    /// Three parallel lists with one entry per file, at the same position in each list.
    /// </summary>
    class FileSourceDestinationBatch
    {
        public ArrayList createDocCallParamList = new ArrayList();
        public ArrayList sourcePathList = new ArrayList();
        public ArrayList destinationPathList = new ArrayList();
    }
}
