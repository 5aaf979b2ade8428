/*
 * Uploads a set of document create commands to a workspace, either as size-banded parallel waves
 * or, through the create entry points, as an Aspera transfer with an HTTP fallback.
 * CreateDocumentsBulk gets a batch id and stamps it on the commands, resets the shared
 * ListOfPDFDocUpdOrCreated and successfulyCompletd lists, and copies batch-wide settings from the
 * first command into instance fields. It then runs CreateDocumentImplemtation over the 0-5MB,
 * 5-20MB and over-20MB buckets with Parallel.Invoke, one bucket after another, and after that each
 * chunked file in turn. When concurrent uploads and the bandwidth check are both on, a few files
 * per band are uploaded first as probes, and the measured rate moves the related parallel limits
 * up or down by two. At the end the completed list feeds one alert and both shared lists are
 * cleared, while createDocumentBulkUpload and createDocument choose the Aspera or HTTP route from
 * the IsAsperaEnabled setting.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FaspManager;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.Arc.Adapters;
using Lanvivio.Platform.Arc.Adapters.Interfaces;
using Lanvivio.Platform.Arc.CommunicationManager.Exception;
using Lanvivio.Platform.Arc.CommunicationManager.Interfaces;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Resources;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.DomainObject;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.PlatformHelpers;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.Utility.Profiling;
using Lanvivio.Platform.Utility.ProxyUtility;
using Newtonsoft.Json.Linq;
using DocType = Lanvivio.Common.DocType;
using Lanvivio.Utility.Czar.BusinessImpl.Object;

#endregion using

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Does nothing unless it gets a non-empty command list and a non-null workspace. It
        /// returns nothing and blocks until every Parallel.Invoke wave and every chunked upload
        /// below has returned. The first command in the list carries the settings for the whole
        /// set: alert flag, PDF conversion flags, permission group and alert recipients.
        /// </summary>
        public void CreateDocumentsBulk(List<SyncCreateDocumentCommand> syncCreateDocuments, AbstractWorkspace workspace)
        {
            if (syncCreateDocuments != null && syncCreateDocuments.Count > 0 && workspace != null)
            {
                // Stays empty when createBatch returns no CreateBatchResponse or one without
                // createBatchxmlResponse, and in that case the empty id is still stamped on every
                // command by the loop below.
                var batchId = string.Empty;
                // Copies the class-wide limits into locals so the bandwidth adjustments below
                // change only this call; the static fields are written only where they are reset
                // to 1 when non-positive.
                var parallelDocUploadLimit_0To5MB = ARCCommunicator.parallelDocUploadLimit_0To5MB;
                var parallelDocUploadLimit_5To20MB = ARCCommunicator.parallelDocUploadLimit_5To20MB;
                var parallelDocUploadLimit_Over20MB = ARCCommunicator.parallelDocUploadLimit_Over20MB;

                try
                {
                    // The batch is sized to the full command count, null entries included.
                    // int.Parse throws FormatException for a non-numeric workspace id; the general
                    // catch below logs it, the stamping loop is skipped, and the commands keep
                    // whatever BatchID they already had.
                    var response = createBatch(int.Parse(workspace.getWorkSpaceID()), syncCreateDocuments.Count) as CreateBatchResponse;
                    if (response != null && response.createBatchxmlResponse != null)
                    {
                        batchId = response.createBatchxmlResponse.BatchID;
                    }

                    // Null entries are skipped here, but the full list, nulls included, is still
                    // handed to the chunking and bucket queries below.
                    foreach (var syncCommand in syncCreateDocuments)
                    {
                        if (syncCommand != null)
                        {
                            syncCommand.BatchID = batchId;
                        }
                    }
                }
                catch (ILCBaseApplicationException excuploadBatch)
                {
                    // Session expiry and web service communication failures are rethrown, which
                    // aborts the whole bulk upload before any file is sent; any other application
                    // exception is only logged, and the upload goes on.
                    ILCException.HandleException(excuploadBatch, LogMessageType.Error);
                    if (excuploadBatch is SessionExpiredException || excuploadBatch is WebServiceCommunicationException)
                    {
                        throw excuploadBatch;
                    }
                }
                catch (Exception exupload)
                {
                    // Any other failure, including a parse failure of the workspace id, is logged
                    // and the upload continues without a batch id.
                    ILCException.HandleException(exupload);
                }

                // Both shared lists are emptied at the start so that entries left from an earlier
                // call do not reach this call's alert at the end; they are read only after all
                // uploads have returned.
                if (ListOfPDFDocUpdOrCreated == null)
                {
                    ListOfPDFDocUpdOrCreated = new ThreadSafeList<MnADocument>();
                }
                ListOfPDFDocUpdOrCreated.Clear();

                if (successfulyCompletd == null)
                {
                    successfulyCompletd = new ThreadSafeList<MnADocument>();
                }
                successfulyCompletd.Clear();

                // The guard at the top of the method already ensures a non-empty list, so this
                // check matters only when the first entry is null, in which case the previous
                // values of the settings fields stay in force.
                if (syncCreateDocuments != null && syncCreateDocuments.Count > 0 && syncCreateDocuments[0] != null)
                {
                    try
                    {
                        // These are instance fields, not locals, so the values stay set after this
                        // call returns.
                        sendAlert = syncCreateDocuments[0].SendAlertForPermissioning;
                        convertOfficeDocsToPDF = syncCreateDocuments[0].ConvertOfficeDocsToPDF;
                        convertImagesToPDF = syncCreateDocuments[0].ConvertImagesToPDF;
                        // groupId is replaced only when the pair has a key, and groupName only
                        // when groupId is non-null at this point.
                        if (syncCreateDocuments[0].PermissionedWorkspaceGroup.Key != null)
                        {
                            groupId = syncCreateDocuments[0].PermissionedWorkspaceGroup.Key.ToString();
                        }
                        if (syncCreateDocuments[0].PermissionedWorkspaceGroup.Value != null && groupId != null)
                        {
                            groupName = syncCreateDocuments[0].PermissionedWorkspaceGroup.Value;
                        }
                    }
                    catch (Exception otherException)
                    {
                        // A failure part-way through is logged and the upload proceeds with
                        // whatever fields were assigned before it.
                        ILCException.HandleException(otherException);
                    }
                }

                // With concurrency off, each bucket runs one file at a time. The bandwidth probe
                // is skipped as well, because the config read and the probe branch both require
                // enableConcurrentDocUploads.
                if (!enableConcurrentDocUploads)
                {
                    parallelDocUploadLimit_0To5MB = 1;
                    parallelDocUploadLimit_5To20MB = 1;
                    parallelDocUploadLimit_Over20MB = 1;
                }
                // Chunked commands are collected first. They are uploaded separately at the very
                // end through CreateChunkedDocumentImplementation, one after another, and never
                // inside a Parallel.Invoke wave.
                var listOfChunkedFiles = GetCreateDocCommandsWithChunking(syncCreateDocuments, workspace);
                var chunkedDocIds = new List<ObjectId>();
                if (listOfChunkedFiles != null && listOfChunkedFiles.Count > 0)
                {
                    foreach (SyncCreateDocumentCommand sync in listOfChunkedFiles)
                    {
                        // Only documents that already have an Id go into chunkedDocIds, which is
                        // then handed to every size-bucket query below.
                        if (sync.Document.Id != null)
                        {
                            chunkedDocIds.Add(sync.Document.Id);
                        }
                    }
                }
                
                //prepare the list of sync commands
                var listOfCreateDoc0To5MBSyncCommands = GetCreateDocCommandsByBatchSize(
                                                                                        syncCreateDocuments, 
                                                                                        UploadFileSizeBatch.Size_0To5MB,
                                                                                        chunkedDocIds);
                var listOfCreateDoc5To20MBSyncCommands = GetCreateDocCommandsByBatchSize(
                                                                                        syncCreateDocuments,
                                                                                        UploadFileSizeBatch.Size_5To20MB,
                                                                                        chunkedDocIds);
                var listOfCreateDocOver20MBSyncCommands = GetCreateDocCommandsByBatchSize(
                                                                                        syncCreateDocuments,
                                                                                        UploadFileSizeBatch.Size_Over20MB,
                                                                                        chunkedDocIds);
                // Read once on the calling thread and passed explicitly to every upload action,
                // including those that Parallel.Invoke runs on other threads.
                var ctx = Context.currentContext;

                // These stay false and 0 when concurrency is off, which sends control to the plain
                // upload branch further down.
                bool isBandwidthCheckEnabled = false;
                int networkBandwidthCheck_Threshold = 0;
                if (enableConcurrentDocUploads)
                {
                    //pick up latest config values from web.config always
                    System.Configuration.ConfigurationManager.RefreshSection("appSettings");
                    // RefreshSection makes the next AppSettings read load the section again, so
                    // edits to the configuration file take effect on the next call without a
                    // restart.
                    var bandwidthCheckRequested = System.Configuration.ConfigurationManager.AppSettings["CheckNetworkBandwidthForFileTransfer"];
                    if (!string.IsNullOrEmpty(bandwidthCheckRequested))
                    {
                        // TryParse sets the flag to false when the text is not a boolean, so an
                        // unreadable value disables the probe.
                        bool.TryParse(bandwidthCheckRequested, out isBandwidthCheckEnabled);
                    }

                    var bwCheckThreshold = System.Configuration.ConfigurationManager.AppSettings["NWBandwidthCheck_Threshold"];
                    if (!string.IsNullOrEmpty(bwCheckThreshold))
                    {
                        // Unparsable or missing text leaves 0, which the probe branch replaces
                        // with 10.
                        int.TryParse(bwCheckThreshold, out networkBandwidthCheck_Threshold);
                    }
                }

                // Both rates start as cannotDowngrade. A probe that runs maps that value to
                // noChange; a band that is never probed keeps cannotDowngrade, and the over-5MB
                // value is later passed to every chunked upload.
                if (enableConcurrentDocUploads && isBandwidthCheckEnabled)
                {
                    var network0To5MBFileUploadRate = NetworkBandwidthRate.cannotDowngrade;
                    var networkOver5MBFileUploadRate = NetworkBandwidthRate.cannotDowngrade;

                    //if this is 0, go with default value.
                    if (networkBandwidthCheck_Threshold <= 0)
                    {
                        // Negative values are replaced too. With the default of 10, the small band
                        // is probed only when it holds 11 or more files.
                        networkBandwidthCheck_Threshold = 10;
                    }

                    // The probe lists hold files uploaded first to measure the rate; the two
                    // "ToFinish" lists and listOfSyncCommandsForPreCheckingOver20MB remember which
                    // probed files to remove from their buckets, so none of them is uploaded
                    // twice.
                    List<SyncCreateDocumentCommand> listOfSyncCommandsToUpload0To5MB = new List<SyncCreateDocumentCommand>();
                    List<SyncCreateDocumentCommand> listOfSyncCommandsForPreChecking5To20MB = new List<SyncCreateDocumentCommand>();
                    List<SyncCreateDocumentCommand> listOfSyncCommandsForPreCheckingOver20MB = new List<SyncCreateDocumentCommand>();
                    List<SyncCreateDocumentCommand> listOfSyncCommandsUploadOnPrechecksToFinish0To5MB = new List<SyncCreateDocumentCommand>();
                    List<SyncCreateDocumentCommand> listOfSyncCommandsUploadOnPrechecksToFinishOver5MB = new List<SyncCreateDocumentCommand>();

                    int totalFilesToCheckFor5To20MBAnd20MBAndPlus;

                    //pick 3 or less from 0-5MB list for pre-checking - batch threshold is 10 by default
                    //and if the size of list is > the threshold, pre-check
                    if (listOfCreateDoc0To5MBSyncCommands != null && listOfCreateDoc0To5MBSyncCommands.Count > 0 &&
                        listOfCreateDoc0To5MBSyncCommands.Count > networkBandwidthCheck_Threshold)
                    {
                        // This chain yields min(count, 3). Because count must exceed a threshold
                        // of at least 1, the result is never below 2. Example: threshold 10 and 12
                        // small files give 3 probes, leaving 9 for the main wave; threshold 1 and
                        // 2 files give 2 probes and an empty main wave.
                        int threshholdCheck = 0;
                        if (listOfCreateDoc0To5MBSyncCommands.Count >= 3)
                        {
                            threshholdCheck = 3;
                        }
                        else if (listOfCreateDoc0To5MBSyncCommands.Count >= 2)
                        {
                            threshholdCheck = 2;
                        }
                        else if (listOfCreateDoc0To5MBSyncCommands.Count >= 1)
                        {
                            threshholdCheck = 1;
                        }

                        if (threshholdCheck > 0)
                        {
                            // The probes are the first files in bucket order. Each goes into the
                            // upload list and into the list used afterwards to remove it from the
                            // bucket.
                            for (int preCheckIndex = 0; preCheckIndex < threshholdCheck; preCheckIndex++)
                            {
                                var item = listOfCreateDoc0To5MBSyncCommands[preCheckIndex];
                                listOfSyncCommandsToUpload0To5MB.Add(item);
                                listOfSyncCommandsUploadOnPrechecksToFinish0To5MB.Add(item);
                            }
                        }
                    }

                    //other files count for upload on what remains in both 5to20 and 20+
                    totalFilesToCheckFor5To20MBAnd20MBAndPlus = 0;
                    // The larger bands are probed on their combined size. Example: 8 files of
                    // 5-20MB plus 4 over 20MB make 12, which exceeds 10, so probing runs even
                    // though neither band alone would qualify.
                    if (listOfCreateDoc5To20MBSyncCommands != null && listOfCreateDoc5To20MBSyncCommands.Count > 0)
                    {
                        totalFilesToCheckFor5To20MBAnd20MBAndPlus += listOfCreateDoc5To20MBSyncCommands.Count;
                    }

                    if (listOfCreateDocOver20MBSyncCommands != null && listOfCreateDocOver20MBSyncCommands.Count > 0)
                    {
                        totalFilesToCheckFor5To20MBAnd20MBAndPlus += listOfCreateDocOver20MBSyncCommands.Count;
                    }

                    //pick 3 or less from 5-20MB list
                    if (listOfCreateDoc5To20MBSyncCommands != null && listOfCreateDoc5To20MBSyncCommands.Count > 0 &&
                    totalFilesToCheckFor5To20MBAnd20MBAndPlus > networkBandwidthCheck_Threshold)
                    {
                        // Up to 3 files come from the 5-20MB bucket. They go into the shared
                        // over-5MB probe list and into the removal list for the 5-20MB bucket.
                        int threshholdCheck = 0;
                        if (listOfCreateDoc5To20MBSyncCommands.Count >= 3)
                        {
                            threshholdCheck = 3;
                        }
                        else if (listOfCreateDoc5To20MBSyncCommands.Count >= 2)
                        {
                            threshholdCheck = 2;
                        }
                        else if (listOfCreateDoc5To20MBSyncCommands.Count >= 1)
                        {
                            threshholdCheck = 1;
                        }

                        if (threshholdCheck > 0)
                        {
                            for (int preCheckIndex = 0; preCheckIndex < threshholdCheck; preCheckIndex++)
                            {
                                var item = listOfCreateDoc5To20MBSyncCommands[preCheckIndex];
                                listOfSyncCommandsForPreChecking5To20MB.Add(item);
                                listOfSyncCommandsUploadOnPrechecksToFinishOver5MB.Add(item);
                                if (listOfSyncCommandsForPreChecking5To20MB.Count >= 3)
                                {
                                    break;
                                }
                            }
                        }
                    }

                    //pick 3 or less from 20MB+ list - unless we already picked 3 from 5to20MB file 
                    if (listOfSyncCommandsForPreChecking5To20MB.Count < 3 &&
                        listOfCreateDocOver20MBSyncCommands != null && listOfCreateDocOver20MBSyncCommands.Count > 0
                        && totalFilesToCheckFor5To20MBAnd20MBAndPlus > networkBandwidthCheck_Threshold)
                    {
                        // Over-20MB files fill the same probe list only until it holds 3 items.
                        // Example: with 1 probe taken from the 5-20MB bucket, at most 2 large
                        // files are added. Each one is also recorded in
                        // listOfSyncCommandsForPreCheckingOver20MB, so it can later be removed
                        // from the large bucket.
                        int threshholdCheck = 0;
                        if (listOfCreateDocOver20MBSyncCommands.Count >= 3)
                        {
                            threshholdCheck = 3;
                        }
                        else if (listOfCreateDocOver20MBSyncCommands.Count >= 2)
                        {
                            threshholdCheck = 2;
                        }
                        else if (listOfCreateDocOver20MBSyncCommands.Count >= 1)
                        {
                            threshholdCheck = 1;
                        }

                        if (threshholdCheck > 0)
                        {
                            for (int preCheckIndex = 0; preCheckIndex < threshholdCheck; preCheckIndex++)
                            {
                                var item = listOfCreateDocOver20MBSyncCommands[preCheckIndex];
                                listOfSyncCommandsForPreChecking5To20MB.Add(item);
                                listOfSyncCommandsForPreCheckingOver20MB.Add(item);
                                if (listOfSyncCommandsForPreChecking5To20MB.Count >= 3)
                                {
                                    break;
                                }
                            }
                        }
                    }

                    //prechck 0 to 5MB
                    if (listOfSyncCommandsToUpload0To5MB != null && listOfSyncCommandsToUpload0To5MB.Count > 0)
                    {
                        // The probe files are real uploads made with forcePreCheck set to true;
                        // they are removed from the small bucket afterwards rather than sent
                        // again.
                        var networkBandwidthActions = new List<Action>();
                        foreach (var item in listOfSyncCommandsToUpload0To5MB)
                        {
                            //create document throws exceptions. Catch all exceptions from this.
                            networkBandwidthActions.Add(() => CreateDocumentImplemtation(item, ctx, true)); //forcePreCheck = true
                        }
                        if (networkBandwidthActions != null && networkBandwidthActions.Count > 0)
                        {
                            // Parallel.Invoke returns only after every probe action has finished,
                            // so the rate below is read from completed uploads; the degree equals
                            // the probe count, so all probes may run at once.
                            Parallel.Invoke(new ParallelOptions
                            {
                                MaxDegreeOfParallelism =
                                    listOfSyncCommandsToUpload0To5MB.Count //all
                            }, networkBandwidthActions.ToArray());
                        }

                        if (listOfSyncCommandsToUpload0To5MB != null && listOfSyncCommandsToUpload0To5MB.Count > 0)
                        {
                            // GetNetworkBandwidthRate derives one rate for the band from the
                            // probed commands.
                            network0To5MBFileUploadRate = GetNetworkBandwidthRate(listOfSyncCommandsToUpload0To5MB);
                        }

                        // cannotDowngrade is treated as noChange here, so it leaves the small-band
                        // limit untouched.
                        if (network0To5MBFileUploadRate == NetworkBandwidthRate.cannotDowngrade)
                        {
                            network0To5MBFileUploadRate = NetworkBandwidthRate.noChange;
                        }

                        //clear up
                        listOfSyncCommandsToUpload0To5MB.Clear();
                        if (listOfSyncCommandsUploadOnPrechecksToFinish0To5MB != null && listOfSyncCommandsUploadOnPrechecksToFinish0To5MB.Count > 0)
                        {
                            //remove items that are not to be uploaded again
                            foreach (var item in listOfSyncCommandsUploadOnPrechecksToFinish0To5MB)
                            {
                                // List.Remove drops the first matching entry from the small
                                // bucket, so the main wave below skips the files already sent as
                                // probes.
                                listOfCreateDoc0To5MBSyncCommands.Remove(item);
                            }
                            listOfSyncCommandsUploadOnPrechecksToFinish0To5MB.Clear();
                        }

                        //take appropriate action - 0 to 5MB ASYNC
                        if (network0To5MBFileUploadRate == NetworkBandwidthRate.canUpgrade)
                        {
                            // The limit moves by two in either direction. Example: a limit of 4
                            // becomes 6 on canUpgrade or 2 on shouldDowngrade; a limit of 1 drops
                            // to -1 and is lifted back to 1 just below.
                            parallelDocUploadLimit_0To5MB += 2;
                        }
                        else if (network0To5MBFileUploadRate == NetworkBandwidthRate.shouldDowngrade)
                        {
                            parallelDocUploadLimit_0To5MB -= 2;
                        }

                        // The exception is only passed to HandleException, not thrown, and records
                        // the chosen rate and the resulting thread count in the log.
                        ILCException.HandleException(new Exception("For network bandwidth speed for upload (0 to 5MB) = " + network0To5MBFileUploadRate.ToString() + " - parallel thread counts set to - " + parallelDocUploadLimit_0To5MB));
                    }

                    // ParallelOptions rejects 0 and values below -1, and -1 would mean no limit,
                    // so any non-positive result is clamped to a single thread.
                    if (parallelDocUploadLimit_0To5MB <= 0)
                    {
                        parallelDocUploadLimit_0To5MB = 1;
                    }

                    //upload 0 to 5MB ASYNC
                    if (listOfCreateDoc0To5MBSyncCommands != null && listOfCreateDoc0To5MBSyncCommands.Count > 0)
                    {
                        // This resets the class-wide default for later calls; the wave below uses
                        // the local limit clamped above.
                        if (ARCCommunicator.parallelDocUploadLimit_0To5MB <= 0)
                        {
                            ARCCommunicator.parallelDocUploadLimit_0To5MB = 1;
                        }
                        // Each lambda captures the foreach variable. C# gives every iteration its
                        // own copy, so each action uploads its own command.
                        var createDoc0To5MBActions = new List<Action>();
                        foreach (var item in listOfCreateDoc0To5MBSyncCommands)
                        {
                            //create document throws exceptions. Catch all exceptions from this.
                            createDoc0To5MBActions.Add(() => CreateDocumentImplemtation(item, ctx, false)); //forcePreCheck = false (default)
                        }
                        if (createDoc0To5MBActions != null && createDoc0To5MBActions.Count > 0)
                        {
                            // The small bucket finishes before the larger bands are probed,
                            // because each Parallel.Invoke blocks until all of its actions are
                            // done.
                            Parallel.Invoke(new ParallelOptions { MaxDegreeOfParallelism = parallelDocUploadLimit_0To5MB }, createDoc0To5MBActions.ToArray());
                        }
                    }

                    //pre-check 5-20MB and over20MB here
                    if (listOfSyncCommandsForPreChecking5To20MB != null && listOfSyncCommandsForPreChecking5To20MB.Count > 0)
                    {
                        // The mixed probe list can hold 5-20MB and over-20MB files; all of them
                        // run at once with forcePreCheck set to true.
                        var networkBandwidthActions = new List<Action>();
                        foreach (var item in listOfSyncCommandsForPreChecking5To20MB)
                        {
                            //create document throws exceptions. Catch all exceptions from this.
                            networkBandwidthActions.Add(() => CreateDocumentImplemtation(item, ctx, true)); //forcePreCheck = true
                        }
                        if (networkBandwidthActions != null && networkBandwidthActions.Count > 0)
                        {
                            Parallel.Invoke(new ParallelOptions
                            {
                                MaxDegreeOfParallelism =
                                    listOfSyncCommandsForPreChecking5To20MB.Count //all
                            },
                                networkBandwidthActions.ToArray());
                        }

                        if (listOfSyncCommandsForPreChecking5To20MB != null && listOfSyncCommandsForPreChecking5To20MB.Count > 0)
                        {
                            // One rate is taken for both larger bands from the mixed probe list.
                            networkOver5MBFileUploadRate = GetNetworkBandwidthRate(listOfSyncCommandsForPreChecking5To20MB);
                        }

                        if (networkOver5MBFileUploadRate == NetworkBandwidthRate.cannotDowngrade)
                        {
                            networkOver5MBFileUploadRate = NetworkBandwidthRate.noChange;
                        }

                        //clear up
                        listOfSyncCommandsForPreChecking5To20MB.Clear();
                        if (listOfSyncCommandsUploadOnPrechecksToFinishOver5MB != null && listOfSyncCommandsUploadOnPrechecksToFinishOver5MB.Count > 0)
                        {
                            //remove items that are not to be uploaded again
                            foreach (var item in listOfSyncCommandsUploadOnPrechecksToFinishOver5MB)
                            {
                                // Probed 5-20MB files leave their bucket so that the wave below
                                // does not send them again.
                                listOfCreateDoc5To20MBSyncCommands.Remove(item);
                            }
                            listOfSyncCommandsUploadOnPrechecksToFinishOver5MB.Clear();
                        }

                        if (listOfSyncCommandsForPreCheckingOver20MB != null && listOfSyncCommandsForPreCheckingOver20MB.Count > 0)
                        {
                            //remove items that are not to be uploaded again
                            foreach (var item in listOfSyncCommandsForPreCheckingOver20MB)
                            {
                                // Probed over-20MB files are removed from the large bucket for the
                                // same reason.
                                listOfCreateDocOver20MBSyncCommands.Remove(item);
                            }

                            listOfSyncCommandsForPreCheckingOver20MB.Clear();
                        }

                        //take appropriate action - SYNC
                        if (networkOver5MBFileUploadRate == NetworkBandwidthRate.canUpgrade)
                        {
                            // A single measured rate moves both the 5-20MB and the over-20MB
                            // limits by two, in the same direction.
                            parallelDocUploadLimit_5To20MB += 2;
                            parallelDocUploadLimit_Over20MB += 2;
                        }
                        else if (networkOver5MBFileUploadRate == NetworkBandwidthRate.shouldDowngrade)
                        {
                            parallelDocUploadLimit_5To20MB -= 2;
                            parallelDocUploadLimit_Over20MB -= 2;
                        }

                        ILCException.HandleException(new Exception("For network bandwidth speed for upload (over 5MB) = " + networkOver5MBFileUploadRate.ToString() + " - parallel thread counts set to - " + parallelDocUploadLimit_5To20MB + "," + parallelDocUploadLimit_Over20MB));
                    }

                    //just in case the count is 0 and file counts are more than 0
                    if (parallelDocUploadLimit_5To20MB <= 0)
                    {
                        // Reached even when no probe ran, for example when the static limit is
                        // already 0 or less.
                        parallelDocUploadLimit_5To20MB = 1;
                    }

                    if (parallelDocUploadLimit_Over20MB <= 0)
                    {
                        parallelDocUploadLimit_Over20MB = 1;
                    }

                    //upload 5 to 20MB ASYNC
                    if (listOfCreateDoc5To20MBSyncCommands != null && listOfCreateDoc5To20MBSyncCommands.Count > 0)
                    {
                        if (ARCCommunicator.parallelDocUploadLimit_5To20MB <= 0)
                        {
                            ARCCommunicator.parallelDocUploadLimit_5To20MB = 1;
                        }
                        var createDoc5To20MBActions = new List<Action>();
                        foreach (var item in listOfCreateDoc5To20MBSyncCommands)
                        {
                            //create document throws exceptions. Catch all exceptions from this.
                            createDoc5To20MBActions.Add(() => CreateDocumentImplemtation(item, ctx, false)); //forcePreCheck = false (default)
                        }
                        if (createDoc5To20MBActions != null && createDoc5To20MBActions.Count > 0)
                        {
                            // Runs only after the small bucket and the larger-band probes have
                            // completed.
                            Parallel.Invoke(new ParallelOptions { MaxDegreeOfParallelism = parallelDocUploadLimit_5To20MB }, createDoc5To20MBActions.ToArray());
                        }
                    }

                    //upload over20MB ASYNC
                    if (listOfCreateDocOver20MBSyncCommands != null && listOfCreateDocOver20MBSyncCommands.Count > 0)
                    {
                        if (ARCCommunicator.parallelDocUploadLimit_Over20MB <= 0)
                        {
                            ARCCommunicator.parallelDocUploadLimit_Over20MB = 1;
                        }
                        var createDocOver20MBActions = new List<Action>();
                        foreach (var item in listOfCreateDocOver20MBSyncCommands)
                        {
                            //create document throws exceptions. Catch all exceptions from this.
                            createDocOver20MBActions.Add(() => CreateDocumentImplemtation(item, ctx, false)); //forcePreCheck = false (default)
                        }
                        if (createDocOver20MBActions != null && createDocOver20MBActions.Count > 0)
                        {
                            Parallel.Invoke(new ParallelOptions { MaxDegreeOfParallelism = parallelDocUploadLimit_Over20MB }, createDocOver20MBActions.ToArray());
                        }
                    }

                    // Chunked files run sequentially after all waves. They receive the probe flag
                    // and the over-5MB rate, which is still cannotDowngrade when no larger-band
                    // probe ran.
                    if (listOfChunkedFiles != null && listOfChunkedFiles.Count > 0)
                    {
                        foreach (var syncDocumentCmd in listOfChunkedFiles)
                        {
                            CreateChunkedDocumentImplementation(syncDocumentCmd, ctx, isBandwidthCheckEnabled, networkOver5MBFileUploadRate);
                        }
                    }
                }
                else
                {
                    //no network check enabled, run the upload async
                    if (parallelDocUploadLimit_0To5MB <= 0)
                    {
                        parallelDocUploadLimit_0To5MB = 1;
                    }

                    if (parallelDocUploadLimit_5To20MB <= 0)
                    {
                        parallelDocUploadLimit_5To20MB = 1;
                    }

                    if (parallelDocUploadLimit_Over20MB <= 0)
                    {
                        parallelDocUploadLimit_Over20MB = 1;
                    }

                    // Without probing, the three buckets still run one after another, each at its
                    // static limit clamped to at least 1.
                    if (listOfCreateDoc0To5MBSyncCommands != null && listOfCreateDoc0To5MBSyncCommands.Count > 0)
                    {
                        if (ARCCommunicator.parallelDocUploadLimit_0To5MB <= 0)
                        {
                            ARCCommunicator.parallelDocUploadLimit_0To5MB = 1;
                        }
                        var createDoc0To5MBActions = new List<Action>();
                        foreach (var item in listOfCreateDoc0To5MBSyncCommands)
                        {
                            //create document throws exceptions. Catch all exceptions from this.
                            createDoc0To5MBActions.Add(() => CreateDocumentImplemtation(item, ctx, false)); //forcePreCheck = false (default)
                        }
                        if (createDoc0To5MBActions != null && createDoc0To5MBActions.Count > 0)
                        {
                            Parallel.Invoke(new ParallelOptions { MaxDegreeOfParallelism = parallelDocUploadLimit_0To5MB }, createDoc0To5MBActions.ToArray());
                        }
                    }

                    if (listOfCreateDoc5To20MBSyncCommands != null && listOfCreateDoc5To20MBSyncCommands.Count > 0)
                    {
                        if (ARCCommunicator.parallelDocUploadLimit_5To20MB <= 0)
                        {
                            ARCCommunicator.parallelDocUploadLimit_5To20MB = 1;
                        }
                        var createDoc5To20MBActions = new List<Action>();
                        foreach (var item in listOfCreateDoc5To20MBSyncCommands)
                        {
                            //create document throws exceptions. Catch all exceptions from this.
                            createDoc5To20MBActions.Add(() => CreateDocumentImplemtation(item, ctx, false)); //forcePreCheck = false (default)
                        }
                        if (createDoc5To20MBActions != null && createDoc5To20MBActions.Count > 0)
                        {
                            Parallel.Invoke(new ParallelOptions { MaxDegreeOfParallelism = parallelDocUploadLimit_5To20MB }, createDoc5To20MBActions.ToArray());
                        }
                    }

                    if (listOfCreateDocOver20MBSyncCommands != null && listOfCreateDocOver20MBSyncCommands.Count > 0)
                    {
                        if (ARCCommunicator.parallelDocUploadLimit_Over20MB <= 0)
                        {
                            ARCCommunicator.parallelDocUploadLimit_Over20MB = 1;
                        }
                        var createDocOver20MBActions = new List<Action>();
                        foreach (var item in listOfCreateDocOver20MBSyncCommands)
                        {
                            //create document throws exceptions. Catch all exceptions from this.
                            createDocOver20MBActions.Add(() => CreateDocumentImplemtation(item, ctx, false)); //forcePreCheck = false (default)
                        }
                        if (createDocOver20MBActions != null && createDocOver20MBActions.Count > 0)
                        {
                            Parallel.Invoke(new ParallelOptions { MaxDegreeOfParallelism = parallelDocUploadLimit_Over20MB }, createDocOver20MBActions.ToArray());
                        }
                    }

                    if (listOfChunkedFiles != null && listOfChunkedFiles.Count > 0)
                    {
                        foreach (var syncDocumentCmd in listOfChunkedFiles)
                        {
                            // The chunked uploads get the probe flag off and cannotDowngrade as
                            // the rate, since no measurement was made.
                            CreateChunkedDocumentImplementation(syncDocumentCmd, ctx, false, NetworkBandwidthRate.cannotDowngrade);
                        }
                    }
                }

                // PDF documents are merged into the completed list unless a document with the same
                // CurrentID is already there. string.Compare with ignoreCase true also counts two
                // null IDs as equal, so only the first of them is kept.
                if (listOfPDFDocUpdOrCreated != null && listOfPDFDocUpdOrCreated.Count > 0)
                {
                    foreach (var singlePDFDoc in listOfPDFDocUpdOrCreated)
                    {
                        //exists already? ignore
                        if (!successfulyCompletd.Any(x => string.Compare(x.CurrentID, singlePDFDoc.CurrentID, true) == 0)) //case insensitive search
                        {
                            successfulyCompletd.Add(singlePDFDoc);
                        }
                    }
                }

                // A single alert covers every completed document. It is sent only when the first
                // command asked for one and at least one document completed.
                if (sendAlert && successfulyCompletd.Count > 0)
                { 
                    IWorkspaceUserGroup[] groups = null;
                    string customAlertSubject = string.Empty;
                    string customAlertNote = string.Empty; 
                    var WSGroupAlerts = new Dictionary<IBusinessObject, CustomAlertBody> { };
                    bool forceImmediateAlert = false; 
                    if (syncCreateDocuments.Count > 0)
                    {
                        // Recipients, subject, note, per-group alert bodies and immediacy are all
                        // taken from the first command, not from each document.
                        groups = syncCreateDocuments[0].GroupsToSendAlert;
                        customAlertSubject = syncCreateDocuments[0].CustomAlertSubject;
                        customAlertNote = syncCreateDocuments[0].CustomAlertNote; 
                        WSGroupAlerts = syncCreateDocuments[0].WSGroupAlerts;
                        forceImmediateAlert = syncCreateDocuments[0].ForceImmediateAlert; 
                    }
                    SendAlert(successfulyCompletd, groups, CREATE_ALERT_EVENT_TYPE, customAlertSubject, customAlertNote, WSGroupAlerts, forceImmediateAlert);
                }

                // Both shared lists are emptied after the alert, so the next user of these
                // instance fields starts empty.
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
            }
        }

        /// <summary>Create multiple documents.</summary>
        /// <param name="syncDocumentCmds">document sync commands</param>
        /// <returns>report with eligible output</returns>
        public List<ServerReport> createDocumentBulkUpload(List<SyncCreateDocumentCommand> syncDocumentCmds)
        {
            var report = new List<ServerReport>();
            // The check is an exact, case-sensitive match with "true", so "True" takes the
            // createDocumentNormalForBulkUpload route. createDocument reads the same setting again
            // and takes its Aspera branch.
            var isAsperaEnabled = Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue("IsAsperaEnabled");
            if (!string.IsNullOrEmpty(isAsperaEnabled) && isAsperaEnabled.Equals("true"))
            {
                report = createDocument(syncDocumentCmds);
            }
            else
            {
                report = createDocumentNormalForBulkUpload(syncDocumentCmds);
            }
            return report;
        }
        /// <summary>Create multiple documents.</summary>
        /// <param name="syncDocumentCmds">document sync commands</param>
        /// <returns>report with eligible output</returns>
        public List<ServerReport> createDocument(List<SyncCreateDocumentCommand> syncDocumentCmds)
        {
            var report = new List<ServerReport>();
            var isAsperaEnabled = Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue("IsAsperaEnabled");
            if (!string.IsNullOrEmpty(isAsperaEnabled) && isAsperaEnabled.Equals("true"))
            {
                // The first command is read without a check, so this branch needs a non-null,
                // non-empty list. The conversion flags are instance fields.
                convertOfficeDocsToPDF = syncDocumentCmds[0].ConvertOfficeDocsToPDF;
                convertImagesToPDF = syncDocumentCmds[0].ConvertImagesToPDF;
                // A fresh GUID is set on the transfer client singleton only when a user context
                // exists. The same GUID is read back later to stop the session refresh when the
                // Aspera path fails or is refused.
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    var ftpm = HighSpeedFileTransfer.FileTransferClient.getInstance();
                    var asperaID = Guid.NewGuid();
                    ftpm.setAsperaGUID(asperaID.ToString());
                }

                string batchID = string.Empty;

                var csd = syncDocumentCmds[0];//CreateSyncCommandDocument

                // The workspace comes from the first command's document, and the cast throws
                // InvalidCastException for any type other than ArcWorkspace. wSpace and
                // workspaceID are instance fields.
                wSpace = (ArcWorkspace)csd.Document.Workspace;
                workspaceID = wSpace.getWorkSpaceID();


                ARCResponse csbResponse = null;
                try
                {
                    // The batch is sized to every command, folders included, even though folders
                    // later go over HTTP.
                    csbResponse = createBatch(int.Parse(workspaceID), syncDocumentCmds.Count);//create batch with total file count
                }
                catch (ILCBaseApplicationException excuploadBatch)
                {
                    ILCException.HandleException(excuploadBatch, LogMessageType.Error);
                    if (excuploadBatch is SessionExpiredException || excuploadBatch is WebServiceCommunicationException)
                    {
                        throw excuploadBatch;
                    }
                }
                catch (ThreadAbortException te)
                {
                    // Logged here; the runtime rethrows a ThreadAbortException automatically at
                    // the end of the catch block.
                    ILCException.HandleException(te);
                }
                catch (Exception exupload)
                {
                    ILCException.HandleException(exupload, LogMessageType.Error);
                }

                // When batch creation failed, batchID stays empty and the Aspera request below is
                // still made with it.
                var createBatchResponse = csbResponse as CreateBatchResponse;
                if (createBatchResponse != null && createBatchResponse.createBatchxmlResponse != null)
                {
                    batchID = createBatchResponse.createBatchxmlResponse.BatchID;
                }
                var asperaFilesSent = false;
                var reqCreateDocumentAsperaReq = new CreateDocumentRequestAspera();
                var rp = new RequestProperty();
                rp.BatchID = batchID;
                wSpace = (ArcWorkspace)csd.Document.Workspace;
                workspaceID = wSpace.getWorkSpaceID();
                // Convert.ToInt32 throws FormatException on a non-numeric id, and no handler in
                // this method catches it.
                rp.WorkspaceId = Convert.ToInt32(workspaceID);
                reqCreateDocumentAsperaReq.createDocumentRequestAspera(rp, false);
                // The server is asked for an Aspera transfer for this batch and workspace; the
                // answer decides between the Aspera and HTTP routes.
                var resCreateDocumentAsperaReq = m_communicator.Invoke(reqCreateDocumentAsperaReq) as CreateDocumentAsperaResponse;
                var asperaWasRequestedButNowSenTraditionally = false;
                // Aspera is used only when the response carries a non-empty server name. Otherwise
                // the else branch sends everything over HTTP.
                if (resCreateDocumentAsperaReq.documentCreateResponseAspera != null && !string.IsNullOrEmpty(resCreateDocumentAsperaReq.documentCreateResponseAspera.servername))
                {
                    asperaFilesSent = true;
                    //Using Aspera
                    logInfo("CGL Aspera transfer request succeeded. Submitting Aspera transfer");
                    try
                    {
                        //configure the number of monitor threads
                        var asperaCglThreadCount = Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue("asperaCglThreadCount");
                        // Four monitor threads by default, unless configured otherwise. A
                        // non-numeric setting makes Convert.ToInt32 throw, and the catch below
                        // then resends every command over HTTP.
                        numAsperaMonitorThreads = 4;
                        if (!string.IsNullOrEmpty(asperaCglThreadCount))
                        {
                            numAsperaMonitorThreads = Convert.ToInt32(asperaCglThreadCount);
                        }

                        // The report returned here replaces the empty one; the folder reports
                        // below are appended to it.
                        report = sendAllFilesAspera(syncDocumentCmds, resCreateDocumentAsperaReq.documentCreateResponseAspera, batchID);



                        //Aspera does not support folders so we have to send these using HTTP regardless
                        var syncDocumentCmdsWithFolders = new List<SyncCreateDocumentCommand>();
                        // Commands with an empty SysFilePath count as folders and are sent through
                        // createDocumentNormal in addition to the Aspera transfer.
                        foreach (var doc in syncDocumentCmds)
                        {
                            if (string.IsNullOrEmpty(doc.Document.SysFilePath))
                            {
                                syncDocumentCmdsWithFolders.Add(doc);
                            }
                        }

                        if (syncDocumentCmdsWithFolders.Count > 0)
                        {
                            foreach (var serverReport in createDocumentNormal(syncDocumentCmdsWithFolders))
                            {
                                report.Add(serverReport);
                            }
                        }
                    }
                    catch (Exception exasperaUpload)//reconfigured for Aspera
                    {
                        // Any Aspera failure sets both flags, stops the session refresh for the
                        // transfer GUID, and logs the message before falling back.
                        asperaWasRequestedButNowSenTraditionally = true;//don't run the progress update this time
                        monitorAsperaQueues = false;//lets this thread die gracefully
                        Context.currentContext.User.StopRefreshSession(HighSpeedFileTransfer.FileTransferClient.getInstance().getAsperaGUID());
                        logInfo("Aspera processing exception: " + exasperaUpload.Message);
                        // Unless the user cancelled, every command, not only the unsent ones, is
                        // resent over HTTP. The reports are appended to whatever report already
                        // held when the exception was thrown.
                        if (!cancelAsperaTransferWasSelected)
                        {
                            foreach (var serverReport in createDocumentNormal(syncDocumentCmds))
                            {
                                report.Add(serverReport);
                            }
                        }
                    }
                }
                else
                {
                    // When the server refuses Aspera, the refresh started for the GUID is stopped
                    // and all commands go over HTTP.
                    Context.currentContext.User.StopRefreshSession(HighSpeedFileTransfer.FileTransferClient.getInstance().getAsperaGUID());
                    logInfo("CGL Aspera transfer request failed. Submitting HTTP transfer");
                    foreach (var serverReport in createDocumentNormal(syncDocumentCmds))
                    {
                        report.Add(serverReport);
                    }
                }
                // The shared alert and PDF lists are cleared only when the Aspera path finished
                // without an exception; the HTTP routes leave them as they are.
                if (asperaFilesSent && !asperaWasRequestedButNowSenTraditionally)
                {
                    //Clean up alert/PDF generation variables
                    listOfPDFDocUpdOrCreated.Clear();
                    successfulyCompletd.Clear();
                }
            }
            else
            {
                // With Aspera disabled, every command goes through the plain HTTP path.
                foreach (var serverReport in createDocumentNormal(syncDocumentCmds))
                {
                    report.Add(serverReport);
                }
            }
            return report;
        } // end method 

        /// <summary>
        /// Cuts the list into consecutive slices of nSize, which must be positive. Example: 120
        /// commands give slices of 50, 50 and 20. A null or empty input gives an empty list.
        /// </summary>
        private List<List<SyncUpdateDocumentPermissionCommand>> SplitDocPermCommandList(List<SyncUpdateDocumentPermissionCommand> syncCommands, int nSize = 50)
        {
            var list = new List<List<SyncUpdateDocumentPermissionCommand>>();
            if (syncCommands != null && syncCommands.Count > 0)
            {
                for (int i = 0; i < syncCommands.Count; i += nSize)
                {
                    // GetRange copies the range into a new list, but the command objects
                    // themselves are shared with the input.
                    list.Add(syncCommands.GetRange(i, Math.Min(nSize, syncCommands.Count - i)));
                }
            }
            return list;
        }

        /// <summary>
        /// Same slicing as SplitDocPermCommandList, but with no null check: a null list throws
        /// NullReferenceException, while an empty list gives an empty result.
        /// </summary>
        private List<List<SyncCreateDocumentCommand>> SplitCreateCmdList(List<SyncCreateDocumentCommand> commandList, int nSize = 50)
        {
            var list = new List<List<SyncCreateDocumentCommand>>();

            for (int i = 0; i < commandList.Count; i += nSize)
            {
                // Math.Min trims the last slice. Example: 60 commands give one slice of 50 and one
                // of 10.
                list.Add(commandList.GetRange(i, Math.Min(nSize, commandList.Count - i)));
            }

            return list;
        }
    } // end class
} // end namespace
