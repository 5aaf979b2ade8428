/*
 * Replaces a batch of documents in a workspace by splitting the sync commands into a chunked group
 * and three file-size buckets (0–5 MB, 5–20 MB, over 20 MB), then running each bucket through
 * ReplaceSingDocument with Parallel.Invoke under its own parallelism limit. When concurrent
 * uploads and the bandwidth check are both enabled in appSettings, a few files from a bucket are
 * first replaced as a probe, the measured rate raises or lowers that bucket's limit, and the rest
 * follow. The buckets run one after another because each Parallel.Invoke blocks until its actions
 * finish, and the chunked commands go last, one at a time. A static list that the per-document
 * calls can fill is cleared before and after the run, and between those points it feeds an update
 * alert when the first command asks for one.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ContentHelpers;
using Lanvivio.Common.ExportManager.Interface;
using Lanvivio.Common.StorageManager.Interface;
using Lanvivio.Common.UI;
using Lanvivio.Common.UI.PreviewManager;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    [Serializable]
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Event type handed to SendAlert for the single alert raised at the end of a
        /// ReplaceDocuments run.
        /// </summary>
        private const string UPDATE_ALERT_EVENT_TYPE = "UPDATE_EVENT";

        /// <summary>
        /// Taken from the first command of each batch; the alert step at the end of
        /// ReplaceDocuments runs only when this is true.
        /// </summary>
        private bool sendAlert;

        /// <summary>
        /// Batch-wide value copied from the first command; ReplaceDocuments itself passes each
        /// command's own ConvertOfficeDocsToPDF to the per-document call, not this field.
        /// </summary>
        private bool convertOfficeDocsToPDF;

        /// <summary>
        /// Batch-wide value copied from the first command; the per-document calls in
        /// ReplaceDocuments receive each command's own ConvertImagesToPDF instead.
        /// </summary>
        private bool convertImagesToPDF;

        /// <summary>
        /// Created lazily and emptied at both the start and the end of every ReplaceDocuments call,
        /// so nothing in it outlives one batch.
        /// </summary>
        private ThreadSafeList<MnADocument> successfulyCompletd;

        /// <summary>
        /// Set only when the first command's permissioned group key is non-null; it is not cleared
        /// otherwise, so a value from an earlier batch stays in place.
        /// </summary>
        private string groupId;

        /// <summary>
        /// Set only when both the group value and groupId are non-null, so it can stay unset even
        /// when the command carries a group name.
        /// </summary>
        private string groupName;

        /// <summary>
        /// Static, so one list is shared by every instance; ReplaceDocuments creates it on demand,
        /// empties it before the uploads, reads it for the alert and empties it again afterwards.
        /// </summary>
        private static ThreadSafeList<MnADocument> listOfPDFDocUpdOrCreated;

        public static ThreadSafeList<MnADocument> ListOfPDFDocUpdOrCreated { get; set; }
        /// <summary>
        /// Configured parallelism per size band. ReplaceDocuments copies them into locals at the
        /// start of each call, so probe adjustments and clamping never change these stored values
        /// and the next batch starts from them again.
        /// </summary>
        internal static int parallelDocUploadLimit_0To5MB;
        internal static int parallelDocUploadLimit_5To20MB;
        internal static int parallelDocUploadLimit_Over20MB;
        /// <summary>
        /// When false, ReplaceDocuments forces all three limits to 1, skips the appSettings lookup
        /// and never runs the bandwidth probe, so every file is replaced one at a time.
        /// </summary>
        internal static bool
            enableConcurrentDocUploads;

        /// <summary>
        /// Returns without doing anything unless there is at least one command and a workspace. The
        /// first command's settings (alert, PDF conversion, permissioned group, alert text) apply
        /// to the whole batch, while each document is replaced with its own command's permissions
        /// and conversion flags.
        /// </summary>
        public void ReplaceDocuments(List<SyncUpdateDocumentCommand> syncDocumentCmds, AbstractWorkspace workspace, bool forceImmediateAlert)
        {
            if (syncDocumentCmds != null && syncDocumentCmds.Count > 0 && workspace != null)
            {
                // Local copies of the static limits; everything below, including the probe's plus
                // or minus 2 and the clamp to a minimum of 1, works on these copies only.
                int parallelDocUploadLimit_0TO5MB, parallelDocUploadLimit_5TO20MB, parallelDocUploadLimit_OVER20MB;
                parallelDocUploadLimit_0TO5MB = parallelDocUploadLimit_0To5MB;
                parallelDocUploadLimit_5TO20MB = parallelDocUploadLimit_5To20MB;
                parallelDocUploadLimit_OVER20MB = parallelDocUploadLimit_Over20MB;
                #region PDF docs
                // The list may not exist yet on the first call in the process, so it is created
                // before being cleared.
                if (listOfPDFDocUpdOrCreated == null)
                {
                    listOfPDFDocUpdOrCreated = new ThreadSafeList<MnADocument>();
                }
                listOfPDFDocUpdOrCreated.Clear();

                if (successfulyCompletd == null)
                {
                    successfulyCompletd = new ThreadSafeList<MnADocument>();
                }
                successfulyCompletd.Clear();

                // The first element is read for batch-wide settings, so a null first command just
                // leaves the previous field values in place.
                if (syncDocumentCmds != null && syncDocumentCmds.Count > 0 && syncDocumentCmds[0] != null)
                {
                    try
                    {
                        // Only element 0 is consulted; differing settings in later commands are
                        // ignored for these fields.
                        this.sendAlert = syncDocumentCmds[0].SendAlertForPermissioning;
                        this.convertOfficeDocsToPDF = syncDocumentCmds[0].ConvertOfficeDocsToPDF;
                        this.convertImagesToPDF = syncDocumentCmds[0].ConvertImagesToPDF;
                        KeyValuePair<string, string> permissionedWorkspaceGroup = syncDocumentCmds[0].PermissionedWorkspaceGroup;
                        if (permissionedWorkspaceGroup.Key != null)
                        {
                            this.groupId = permissionedWorkspaceGroup.Key.ToString();
                        }
                        // The same key/value pair is read a second time before its value is
                        // checked; the groupName assignment depends on groupId, which may hold the
                        // key from this call or from an earlier one.
                        permissionedWorkspaceGroup = syncDocumentCmds[0].PermissionedWorkspaceGroup;
                        if (permissionedWorkspaceGroup.Value != null && groupId != null)
                        {
                            this.groupName = permissionedWorkspaceGroup.Value;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure while reading the settings is passed to the common handler and
                        // the upload continues with whatever the fields hold.
                        ILCException.HandleException(ex);
                    }

                }

                if (!enableConcurrentDocUploads)
                {
                    // Forcing every band to 1 makes each Parallel.Invoke below run its actions one
                    // after another.
                    parallelDocUploadLimit_0TO5MB = 1;
                    parallelDocUploadLimit_5TO20MB = 1;
                    parallelDocUploadLimit_OVER20MB = 1;
                }

                List<SyncUpdateDocumentCommand> chunkingDocCmds = null;
                // Commands returned here are replaced separately at the very end, one at a time
                // and with the chunking argument set to true.
                chunkingDocCmds = GetDocCommandsWithChunking(syncDocumentCmds, workspace);

                List<string> chunking_currIds = new List<string>();

                if (chunkingDocCmds != null && chunkingDocCmds.Count > 0)
                {
                    foreach (var doccmd in chunkingDocCmds)
                    {
                        // Only the current IDs of the chunked commands are collected; they go to
                        // each size-bucket query below together with the full command list.
                        chunking_currIds.Add(doccmd.Document.CurrentID);
                    }
                }

                // Three separate lookups over the same command list, one per size band; the order
                // in which the buckets later run is 0–5 MB, 5–20 MB, then over 20 MB.
                List<SyncUpdateDocumentCommand> doccmds_0_5MB = GetDocCommandsByBatchSize(syncDocumentCmds, UploadFileSizeBatch.FileWithSize_0To5MB, chunking_currIds);
                List<SyncUpdateDocumentCommand> doccmds_5_20MB = GetDocCommandsByBatchSize(syncDocumentCmds, UploadFileSizeBatch.FileWithSize_5To20MB, chunking_currIds);
                List<SyncUpdateDocumentCommand> doccmds_Over20MB = GetDocCommandsByBatchSize(syncDocumentCmds, UploadFileSizeBatch.FileWithSize_Over20MB, chunking_currIds);

                // Captured once on the calling thread and passed explicitly into every
                // ReplaceSingDocument call, including those that Parallel.Invoke runs on pool
                // threads.
                Context context = Context.currentContext;
                bool checkNetworkBandwidthForFileTransfer;
                // Both stay at false and 0 unless concurrent uploads are on and the settings
                // parse, which keeps the probe branch below switched off by default.
                checkNetworkBandwidthForFileTransfer = false;
                int bandwidthThreshold;
                bandwidthThreshold = 0;

                if (enableConcurrentDocUploads)
                {
                    // Forces the next AppSettings read to reload the section from the
                    // configuration file, so edits made while the process is running take effect
                    // on the next batch.
                    ConfigurationManager.RefreshSection("appSettings");
                    string NWBandwidthstr = ConfigurationManager.AppSettings["CheckNetworkBandwidthForFileTransfer"];

                    if (!string.IsNullOrEmpty(NWBandwidthstr))
                    {
                        // A value that does not parse leaves the flag false, and the probe branch
                        // is then skipped.
                        bool.TryParse(NWBandwidthstr, out checkNetworkBandwidthForFileTransfer);
                    }

                    string NWBandwidthThreshold = ConfigurationManager.AppSettings["NWBandwidthCheck_Threshold"];
                    if (!string.IsNullOrEmpty(NWBandwidthThreshold))
                    {
                        // A value that does not parse leaves 0, which the probe branch replaces
                        // with the default of 10.
                        int.TryParse(NWBandwidthThreshold, out bandwidthThreshold);
                    }
                }

                // Probe branch: a few files per group are replaced first, their transfer rate is
                // measured and the remaining files' parallelism is tuned from it.
                if (enableConcurrentDocUploads && checkNetworkBandwidthForFileTransfer)
                {
                    NetworkBandwidthRate networkBandwidthRate_0_5MBfiles = NetworkBandwidthRate.UnKnown;
                    NetworkBandwidthRate networkBandwidthRate_moreThan5MBfiles = NetworkBandwidthRate.UnKnown;

                    if (bandwidthThreshold <= 0)
                    {
                        // Any zero or negative threshold, including an unparsable one, falls back
                        // to 10.
                        bandwidthThreshold = 10; //default is 10
                    }

                    // The "initial" lists hold the probe commands to run; the
                    // "updatedBatchListWithInitial" lists remember which bucket each probe command
                    // came from, so it can be removed from that bucket after the probe.
                    List<SyncUpdateDocumentCommand> initialBatchCmds_0_5MB = new List<SyncUpdateDocumentCommand>();

                    List<SyncUpdateDocumentCommand> initialBatchCmds_Over5MB = new List<SyncUpdateDocumentCommand>();

                    List<SyncUpdateDocumentCommand> updatedBatchListWithInitial_0_5MB_Cmds = new List<SyncUpdateDocumentCommand>();

                    List<SyncUpdateDocumentCommand> updatedBatchListWithInitial_Over5MB_5To20MB_Cmds = new List<SyncUpdateDocumentCommand>();

                    List<SyncUpdateDocumentCommand> updatedBatchListWithInitial_Over5MB_Over20MB_Cmds = new List<SyncUpdateDocumentCommand>();


                    if (doccmds_0_5MB != null && doccmds_0_5MB.Count > 0)
                    {
                        // Probing happens only when the bucket holds more files than the
                        // threshold. With the default of 10, a bucket of 12 small files sends its
                        // first 3 as a probe and leaves 9 for the main run; a bucket of 10 gets no
                        // probe.
                        if (doccmds_0_5MB.Count > bandwidthThreshold)
                        {
                            //checking network bandwidth rates
                            //1. get the first 3 files. do the same.. remove the 3 from the collections
                            int countFiles_toCheck_NW = 0;
                            // The cascade picks min(3, count) files; with a threshold of at least
                            // 1 and count above it there are always at least 2.
                            if (doccmds_0_5MB.Count >= 3)
                            {
                                countFiles_toCheck_NW = 3;
                            }
                            else if (doccmds_0_5MB.Count >= 2)
                            {
                                countFiles_toCheck_NW = 2;
                            }
                            else if (doccmds_0_5MB.Count >= 1)
                            {
                                countFiles_toCheck_NW = 1;
                            }

                            if (countFiles_toCheck_NW > 0)
                            {
                                for (int i = 0; i < countFiles_toCheck_NW; i++)
                                {
                                    SyncUpdateDocumentCommand cmd = doccmds_0_5MB[i];
                                    initialBatchCmds_0_5MB.Add(cmd);
                                    updatedBatchListWithInitial_0_5MB_Cmds.Add(cmd);
                                }
                            }  //end of if
                        }
                    }

                    // Large files share one probe and one measured rate, so the threshold is
                    // compared against the combined count of the 5–20 MB and over-20 MB buckets.
                    int totalCountOver5MB = 0;
                    if (doccmds_5_20MB != null && doccmds_5_20MB.Count > 0)
                    {
                        totalCountOver5MB = totalCountOver5MB + doccmds_5_20MB.Count;
                    }

                    if (doccmds_Over20MB != null && doccmds_Over20MB.Count > 0)
                    {
                        totalCountOver5MB = totalCountOver5MB + doccmds_Over20MB.Count;
                    }

                    if (doccmds_5_20MB != null && doccmds_5_20MB.Count > 0)
                    {
                        // For example, with threshold 10, 4 files of 5–20 MB and 8 over 20 MB give
                        // a total of 12, so the first 3 of the 5–20 MB bucket become the probe.
                        if (totalCountOver5MB > bandwidthThreshold)
                        {
                            //checking network bandwidth rates
                            //1. get the first 3 files. do the same.. remove the 3 from the collections
                            int countFiles_toCheck_NW = 0;
                            if (doccmds_5_20MB.Count >= 3)
                            {
                                countFiles_toCheck_NW = 3;
                            }
                            else if (doccmds_5_20MB.Count >= 2)
                            {
                                countFiles_toCheck_NW = 2;
                            }
                            else if (doccmds_5_20MB.Count >= 1)
                            {
                                countFiles_toCheck_NW = 1;
                            }

                            if (countFiles_toCheck_NW > 0)
                            {
                                for (int i = 0; i < countFiles_toCheck_NW; i++)
                                {
                                    SyncUpdateDocumentCommand cmd = doccmds_5_20MB[i];
                                    initialBatchCmds_Over5MB.Add(cmd);
                                    updatedBatchListWithInitial_Over5MB_5To20MB_Cmds.Add(cmd);
                                    // Caps the shared large-file probe at 3 commands in total.
                                    if (initialBatchCmds_Over5MB.Count >= 3)
                                    {
                                        break;
                                    }
                                }
                            }  //end of if
                        }
                    }

                    // Over-20 MB files only fill the probe up to 3. Example: 1 file of 5–20 MB and
                    // 10 over 20 MB with threshold 10 give a total of 11, so the probe is that one
                    // file plus the first 2 over-20 MB files.
                    if (initialBatchCmds_Over5MB.Count < 3)
                    {
                        if (doccmds_Over20MB != null && doccmds_Over20MB.Count > 0)
                        {
                            if (totalCountOver5MB > bandwidthThreshold)
                            {
                                //checking network bandwidth rates
                                //1. get the first 3 files. do the same.. remove the 3 from the collections
                                int countFiles_toCheck_NW = 0;
                                if (doccmds_Over20MB.Count >= 3)
                                {
                                    countFiles_toCheck_NW = 3;
                                }
                                else if (doccmds_Over20MB.Count >= 2)
                                {
                                    countFiles_toCheck_NW = 2;
                                }
                                else if (doccmds_Over20MB.Count >= 1)
                                {
                                    countFiles_toCheck_NW = 1;
                                }

                                if (countFiles_toCheck_NW > 0)
                                {
                                    for (int i = 0; i < countFiles_toCheck_NW; i++)
                                    {
                                        SyncUpdateDocumentCommand cmd = doccmds_Over20MB[i];
                                        initialBatchCmds_Over5MB.Add(cmd);
                                        updatedBatchListWithInitial_Over5MB_Over20MB_Cmds.Add(cmd);
                                        if (initialBatchCmds_Over5MB.Count >= 3)
                                        {
                                            break;
                                        }
                                    }
                                }  //end of if
                            }
                        }
                    }

                    if (initialBatchCmds_0_5MB != null && initialBatchCmds_0_5MB.Count > 0)
                    {
                        List<Action> actionsFor_0_5MBfiles = new List<Action>();
                        foreach (var item in initialBatchCmds_0_5MB)
                        {
                            actionsFor_0_5MBfiles.Add(() => this.ReplaceSingDocument(item, context, item.PermissionedWorkspaceGroup, item.Permissions, item.ConvertOfficeDocsToPDF, item.ConvertImagesToPDF, false, true, false, NetworkBandwidthRate.UnKnown));
                        }// end of foreach

                        if (actionsFor_0_5MBfiles != null && actionsFor_0_5MBfiles.Count > 0)
                        {
                            // Parallelism equals the probe size, so all probe files transfer at
                            // once. Parallel.Invoke returns only after every action has finished,
                            // so the rate below is read from completed transfers.
                            Parallel.Invoke(new ParallelOptions() { MaxDegreeOfParallelism = initialBatchCmds_0_5MB.Count }, actionsFor_0_5MBfiles.ToArray());
                        }

                        if (initialBatchCmds_0_5MB != null && initialBatchCmds_0_5MB.Count > 0)
                        {
                            // The rate is derived from the probe commands themselves after their
                            // replacements have run.
                            networkBandwidthRate_0_5MBfiles = GetNetworkBandwidthRate(initialBatchCmds_0_5MB);
                        }

                        if (networkBandwidthRate_0_5MBfiles == NetworkBandwidthRate.UnKnown)
                        {
                            // An unmeasurable rate is treated as Medium, which leaves the limit
                            // unchanged below.
                            networkBandwidthRate_0_5MBfiles = NetworkBandwidthRate.Medium;
                        }

                        initialBatchCmds_0_5MB.Clear();  

                        if (updatedBatchListWithInitial_0_5MB_Cmds != null && updatedBatchListWithInitial_0_5MB_Cmds.Count > 0)
                        {
                            foreach (var completedcmd in updatedBatchListWithInitial_0_5MB_Cmds)
                            {
                                // Probe commands are removed from their bucket so the main run
                                // does not replace them a second time.
                                doccmds_0_5MB.Remove(completedcmd);
                            }

                            updatedBatchListWithInitial_0_5MB_Cmds.Clear();
                        }


                        // High adds 2 and Low subtracts 2, while Medium keeps the configured
                        // value. Example: a configured limit of 4 becomes 6 on High and 2 on Low.
                        if (networkBandwidthRate_0_5MBfiles == NetworkBandwidthRate.High)
                        {
                            parallelDocUploadLimit_0TO5MB = parallelDocUploadLimit_0TO5MB + 2;
                        }
                        else if (networkBandwidthRate_0_5MBfiles == NetworkBandwidthRate.Low)
                        {
                            parallelDocUploadLimit_0TO5MB = parallelDocUploadLimit_0TO5MB - 2;
                        }

                        // The chosen rate and limit are recorded through the common exception
                        // handler as a message; nothing is thrown here.
                        ILCException.HandleException(
                            new Exception("For network bandwidth speed for replace (0 to 5MB) = " +
                            networkBandwidthRate_0_5MBfiles.ToString() + " - parallel thread counts set to - " + parallelDocUploadLimit_0TO5MB));

                    }

                    // Guards against a configured limit that is already 0 or below, and against a
                    // Low adjustment (for example 1 − 2 = −1); the run then falls back to one file
                    // at a time. This also applies when no probe ran.
                    if (parallelDocUploadLimit_0TO5MB <= 0)
                    {
                        parallelDocUploadLimit_0TO5MB = 1;
                    }

                    if (doccmds_0_5MB != null && doccmds_0_5MB.Count > 0)
                    {
                        List<Action> actions = new List<Action>();
                        foreach (var item in doccmds_0_5MB)
                        {
                            // Each iteration's item is captured by its own lambda, so every action
                            // replaces a different command. Only probe runs pass true as the
                            // eighth argument.
                            actions.Add(() => this.ReplaceSingDocument(item, context, item.PermissionedWorkspaceGroup, item.Permissions, item.ConvertOfficeDocsToPDF, item.ConvertImagesToPDF, false , false,  false, NetworkBandwidthRate.UnKnown));
                        }// end of foreach

                        if (actions != null && actions.Count > 0)
                        {
                            // Any exception thrown by an action is collected and rethrown as an
                            // AggregateException once all actions have ended, which would stop the
                            // later buckets and the alert.
                            Parallel.Invoke(new ParallelOptions() { MaxDegreeOfParallelism = parallelDocUploadLimit_0TO5MB }, actions.ToArray());
                        }
                    }

                    if (initialBatchCmds_Over5MB != null && initialBatchCmds_Over5MB.Count > 0)
                    {
                        List<Action> actionsFor_moreThan5MBfiles = new List<Action>();
                        foreach (var item in initialBatchCmds_Over5MB)
                        {
                            // The large-file probe mixes 5–20 MB and over-20 MB commands in one
                            // parallel run.
                            actionsFor_moreThan5MBfiles.Add(() => this.ReplaceSingDocument(item, context, item.PermissionedWorkspaceGroup, item.Permissions, item.ConvertOfficeDocsToPDF, item.ConvertImagesToPDF, false, true, false, NetworkBandwidthRate.UnKnown));
                        }// end of foreach

                        if (actionsFor_moreThan5MBfiles != null && actionsFor_moreThan5MBfiles.Count > 0)
                        {
                            Parallel.Invoke(new ParallelOptions() { MaxDegreeOfParallelism = initialBatchCmds_Over5MB.Count }, actionsFor_moreThan5MBfiles.ToArray());
                        }

                        if (initialBatchCmds_Over5MB != null && initialBatchCmds_Over5MB.Count > 0)
                        {
                            // A single measured rate governs both the 5–20 MB and the over-20 MB
                            // limits.
                            networkBandwidthRate_moreThan5MBfiles = GetNetworkBandwidthRate(initialBatchCmds_Over5MB);
                        }

                        if (networkBandwidthRate_moreThan5MBfiles == NetworkBandwidthRate.UnKnown)
                        {
                            networkBandwidthRate_moreThan5MBfiles = NetworkBandwidthRate.Medium;
                        }

                        initialBatchCmds_Over5MB.Clear();

                        if (updatedBatchListWithInitial_Over5MB_5To20MB_Cmds != null && updatedBatchListWithInitial_Over5MB_5To20MB_Cmds.Count > 0)
                        {
                            foreach (var completedcmd in updatedBatchListWithInitial_Over5MB_5To20MB_Cmds)
                            {
                                // Each probe command is removed from the bucket it was taken from,
                                // using the two tracking lists filled during selection.
                                doccmds_5_20MB.Remove(completedcmd);
                            }
                            updatedBatchListWithInitial_Over5MB_5To20MB_Cmds.Clear();
                        }
                        if (updatedBatchListWithInitial_Over5MB_Over20MB_Cmds != null && updatedBatchListWithInitial_Over5MB_Over20MB_Cmds.Count > 0)
                        {
                            foreach (var completedcmd in updatedBatchListWithInitial_Over5MB_Over20MB_Cmds)
                            {
                                doccmds_Over20MB.Remove(completedcmd);
                            }
                            updatedBatchListWithInitial_Over5MB_Over20MB_Cmds.Clear();
                        }


                        // Both large bands move together by 2 on a High or Low rate, because they
                        // share one probe.
                        if (networkBandwidthRate_moreThan5MBfiles == NetworkBandwidthRate.High)
                        {
                            parallelDocUploadLimit_5TO20MB = parallelDocUploadLimit_5TO20MB + 2;
                            parallelDocUploadLimit_OVER20MB = parallelDocUploadLimit_OVER20MB + 2;
                        }
                        else if (networkBandwidthRate_moreThan5MBfiles == NetworkBandwidthRate.Low)
                        {
                            parallelDocUploadLimit_5TO20MB = parallelDocUploadLimit_5TO20MB - 2;
                            parallelDocUploadLimit_OVER20MB = parallelDocUploadLimit_OVER20MB - 2;
                        }

                        ILCException.HandleException(
                            new Exception("For network bandwidth speed for replace (over 5MB) = " +
                            networkBandwidthRate_moreThan5MBfiles.ToString() + " - parallel thread counts set to - " +
                            parallelDocUploadLimit_5TO20MB + ","
                            + parallelDocUploadLimit_OVER20MB));

                    }

                    // Same clamp as for the small band: a zero or negative result after
                    // configuration or a Low adjustment becomes 1.
                    if (parallelDocUploadLimit_5TO20MB <= 0)
                    {
                        parallelDocUploadLimit_5TO20MB = 1;
                    }

                    if (parallelDocUploadLimit_OVER20MB <= 0)
                    {
                        parallelDocUploadLimit_OVER20MB = 1;
                    }

                    if (doccmds_5_20MB != null && doccmds_5_20MB.Count > 0)
                    {
                        List<Action> actions = new List<Action>();
                        foreach (var item in doccmds_5_20MB)
                        {
                            actions.Add(() => this.ReplaceSingDocument(item, context, item.PermissionedWorkspaceGroup, item.Permissions, item.ConvertOfficeDocsToPDF, item.ConvertImagesToPDF, false , false, false, NetworkBandwidthRate.UnKnown));
                        }// end of foreach

                        if (actions != null && actions.Count > 0)
                        {
                            // This call does not start until the 0–5 MB batch and the large-file
                            // probe have both completed, because each Parallel.Invoke blocks.
                            Parallel.Invoke(new ParallelOptions() { MaxDegreeOfParallelism = parallelDocUploadLimit_5TO20MB }, actions.ToArray());
                        }
                    }

                    if (doccmds_Over20MB != null && doccmds_Over20MB.Count > 0)
                    {
                        List<Action> actions = new List<Action>();
                        foreach (var item in doccmds_Over20MB)
                        {
                            actions.Add(() => this.ReplaceSingDocument(item, context, item.PermissionedWorkspaceGroup, item.Permissions, item.ConvertOfficeDocsToPDF, item.ConvertImagesToPDF, false , false, false, NetworkBandwidthRate.UnKnown));
                        }// end of foreach

                        if (actions != null && actions.Count > 0)
                        {
                            Parallel.Invoke(new ParallelOptions() { MaxDegreeOfParallelism = parallelDocUploadLimit_OVER20MB }, actions.ToArray());
                        }
                    }

                    // Chunked commands run strictly one after another on the calling thread, after
                    // all buckets are done. They receive the bandwidth-check flag and the
                    // large-file rate, which is still UnKnown if no large-file probe ran in this
                    // batch.
                    if (chunkingDocCmds != null && chunkingDocCmds.Count > 0)
                    {
                        foreach (var item in chunkingDocCmds)
                        {
                            this.ReplaceSingDocument(item, context, item.PermissionedWorkspaceGroup, item.Permissions, item.ConvertOfficeDocsToPDF, item.ConvertImagesToPDF, true, false, checkNetworkBandwidthForFileTransfer, networkBandwidthRate_moreThan5MBfiles);
                        }
                    }

                }
                else
                {
                    // Without the probe the configured values are used directly, but a setting of
                    // 0 or below still becomes 1, since MaxDegreeOfParallelism rejects 0 and
                    // values below -1.
                    if (parallelDocUploadLimit_0TO5MB <= 0)
                    {
                        parallelDocUploadLimit_0TO5MB = 1;
                    }

                    if (parallelDocUploadLimit_5TO20MB <= 0)
                    {
                        parallelDocUploadLimit_5TO20MB = 1;
                    }

                    if (parallelDocUploadLimit_OVER20MB <= 0)
                    {
                        parallelDocUploadLimit_OVER20MB = 1;
                    }

                    if (doccmds_0_5MB != null && doccmds_0_5MB.Count > 0)
                    {
                        List<Action> actions = new List<Action>();
                        foreach (var item in doccmds_0_5MB)
                        {
                            actions.Add(() => this.ReplaceSingDocument(item, context, item.PermissionedWorkspaceGroup, item.Permissions, item.ConvertOfficeDocsToPDF, item.ConvertImagesToPDF, false, false, false , NetworkBandwidthRate.UnKnown));
                        }// end of foreach

                        if (actions != null && actions.Count > 0)
                        {
                            // Same bucket order as the probe branch: small, then 5–20 MB, then
                            // over 20 MB, each finishing before the next starts.
                            Parallel.Invoke(new ParallelOptions() { MaxDegreeOfParallelism = parallelDocUploadLimit_0TO5MB }, actions.ToArray());
                        }
                    }

                    if (doccmds_5_20MB != null && doccmds_5_20MB.Count > 0)
                    {
                        List<Action> actions = new List<Action>();
                        foreach (var item in doccmds_5_20MB)
                        {
                            actions.Add(() => this.ReplaceSingDocument(item, context, item.PermissionedWorkspaceGroup, item.Permissions, item.ConvertOfficeDocsToPDF, item.ConvertImagesToPDF, false, false, false , NetworkBandwidthRate.UnKnown));
                        }// end of foreach

                        if (actions != null && actions.Count > 0)
                        {
                            Parallel.Invoke(new ParallelOptions() { MaxDegreeOfParallelism = parallelDocUploadLimit_5TO20MB }, actions.ToArray());
                        }
                    }

                    if (doccmds_Over20MB != null && doccmds_Over20MB.Count > 0)
                    {
                        List<Action> actions = new List<Action>();
                        foreach (var item in doccmds_Over20MB)
                        {
                            actions.Add(() => this.ReplaceSingDocument(item, context, item.PermissionedWorkspaceGroup, item.Permissions, item.ConvertOfficeDocsToPDF, item.ConvertImagesToPDF, false, false, false , NetworkBandwidthRate.UnKnown));
                        }// end of foreach

                        if (actions != null && actions.Count > 0)
                        {
                            Parallel.Invoke(new ParallelOptions() { MaxDegreeOfParallelism = parallelDocUploadLimit_OVER20MB }, actions.ToArray());
                        }
                    }

                    if (chunkingDocCmds != null && chunkingDocCmds.Count > 0)
                    {
                        foreach (var item in chunkingDocCmds)
                        {
                            // In this branch chunked commands never receive bandwidth information:
                            // the check flag is false and the rate is UnKnown.
                            this.ReplaceSingDocument(item, context, item.PermissionedWorkspaceGroup, item.Permissions, item.ConvertOfficeDocsToPDF, item.ConvertImagesToPDF, true, false, false, NetworkBandwidthRate.UnKnown);
                        }
                    }
                }


                // The alert is sent only when the first command asked for it and at least one
                // document was recorded in the shared list during this run.
                if (this.sendAlert && listOfPDFDocUpdOrCreated != null && listOfPDFDocUpdOrCreated.Count > 0)
                {
                    IWorkspaceUserGroup[] groupsToSendAlert = null;
                    string subject = string.Empty;
                    string body = string.Empty;
                    Dictionary<IBusinessObject, CustomAlertBody> wsGroupAlerts = new Dictionary<IBusinessObject, CustomAlertBody>();
                    // Subject, note, recipient groups and per-group alert bodies all come from the
                    // first command, matching how the other batch-wide settings are read.
                    if (syncDocumentCmds != null && syncDocumentCmds.Count > 0)
                    {
                        groupsToSendAlert = syncDocumentCmds[0].GroupsToSendAlert;
                        subject = syncDocumentCmds[0].CustomAlertSubject;
                        body = syncDocumentCmds[0].CustomAlertNote;
                        wsGroupAlerts = syncDocumentCmds[0].WSGroupAlerts;
                    }
                    // The whole collected list goes out as a single alert of the update event
                    // type; forceImmediateAlert is passed through unchanged from the caller.
                    SendAlert(listOfPDFDocUpdOrCreated, groupsToSendAlert, UPDATE_ALERT_EVENT_TYPE, subject, body, wsGroupAlerts
                    , forceImmediateAlert);
                }

                // Both lists are emptied again after the run, so the shared static list does not
                // carry documents into the next batch or into another instance's call.
                if (listOfPDFDocUpdOrCreated == null)
                {
                    listOfPDFDocUpdOrCreated = new ThreadSafeList<MnADocument>();
                }
                listOfPDFDocUpdOrCreated.Clear();

                if (successfulyCompletd == null)
                {
                    successfulyCompletd = new ThreadSafeList<MnADocument>();
                }
                successfulyCompletd.Clear();

                #endregion PDF docs
            }
        }

    }


}
