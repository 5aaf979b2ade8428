/*
 * Moves a file-split distribution between workflow stages and saves it as a draft.
 * ProcessUpdateStageJob takes a requested stage, and on a forward move it runs the checks for that
 * stage and the distribution type, then builds or generates the distribution items. It reports
 * progress and results through CurrentJob.UpdateStatus and puts the earlier stage back on each
 * early failure. SaveAsDraft writes the object to a file and then to the database, falls back to a
 * versioned backup copy when that fails in DatabaseAndFile mode, and stores a small
 * DistributionPartial summary for the user while holding a lock. The other methods remove items by
 * id and copy generated files out of the temporary folder. The shared fields stage, oldStage,
 * distributionItems, size, hasAnyUpload and postingLog carry state between these steps.
 */
using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Text;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.BusinessObject.Interface;
using Aspose.Words.Reporting;
using Lanvivio.Common.Utilities.Exceptions;
using Aspose.Words;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.Jobs;
using Lanvivio.Common.BusinessObject.FileSplit;
using Lanvivio.Platform.FileSplit.ObjectImpl;
using Lanvivio.Platform.PersistenceHelper;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.QueueHelper;
using Lanvivio.Common.Remoting.SubSystem.DataStore;
using Lanvivio.Common.Remoting.SubSystem.ConfigurationHandler;
using Lanvivio.FileSplitServer;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
namespace PlatformFileSplit.ObjectImpl
{
    /// <summary>
    /// Distribution Class
    /// </summary>
    public partial class Distribution : AbstractFileSplitBusinessObject, IDistribution, ISerializable
    {
        #region Methods

        /// <summary>
        /// Process Update Stage Job
        /// </summary>
        /// <param name="distributionStage">distributionStage</param>
        public void ProcessUpdateStageJob(DistributionStage distributionStage)
        {
            StageProgress stageProgress = new StageProgress();
            // Appends a start entry to postingLog; the finally block appends the matching
            // completion entry, so each call leaves a start/complete pair even when it fails or
            // returns early.
            postingLog += Environment.NewLine + " Started updating stage job. Current stage =" + Stage.ToString() + " Datetime:" + DateTime.Now.ToString();
            // Captures the stage before anything changes; each early-return failure path and both
            // catch blocks assign it back, so a rejected move leaves the distribution at its
            // earlier stage.
            oldStage = stage;
            // Stays empty unless StartRefreshSession returns an id, and the finally block only
            // stops a session when it holds a non-empty id.
            string respId = "";
            try
            {
                // Reports 25 percent progress before loading, so the job shows activity while the
                // distribution data is read.
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 25, ProcessingStatus.Success, null, null);
                // Loads the distribution before any stage comparison or item access below.
                LoadDistribution();                
                // Keeps the user's session refreshed for as long as the job runs; the session is
                // stopped in finally on every exit, including exceptions.
                respId = Context.currentContext.User.StartRefreshSession();
                // Moving back from FinalStage discards the generated items by replacing the list
                // with an empty one; for example, with stage FinalStage, a request for FirstStage
                // and 3 items, the list becomes empty.
                if (distributionStage < stage && stage == DistributionStage.FinalStage && distributionItems != null && distributionItems.Count > 0)
                {
                    distributionItems = new List<DistributionItem>();
                }
                // The requested stage is applied before validation, so each check below must
                // restore oldStage when it rejects the move.
                stage = distributionStage;
                // Only SaveFileLocally in the second-stage path fills this; at the end it decides
                // between a Completed and a Failed status.
                string error = string.Empty;
                // Only forward moves run validation and generation; same-stage and backward moves
                // fall to the else-if branches further down.
                if (stage > oldStage)
                {
                    if (distributionStage == DistributionStage.FinalStage)
                    {
                        // Refreshes the settings' custom field dictionary from CustomFieldsList
                        // before the final-stage checks and item creation read it.
                        DistributionSettings.PopulateCustomFieldDictionary(CustomFieldsList);
                        if(distributionType==DistributionType.SplitPdfDocsByDelimiters)
                        {
                            // A missing template fails the job, restores stage like the other
                            // final-stage checks, and marks the distribution invalid.
                            if (!LongPaths.File.Exists(templateFileSource.FilePath))
                            {
                                IsValid = false;
                                stage = oldStage;
                                CurrentJob.UpdateStatus(ILResources.GetString("FileSplit_TemplateFileNotFound"), 0, ProcessingStatus.Failed, "FileSplit_TemplateFileNotFound", null);
                                return;
                            }
                        }
                        else
                        {
                            // For types other than SplitPdfDocsByDelimiters, the row-limit,
                            // subject and custom field checks run only when the workspace is found
                            // and ArcEnabled; otherwise control goes straight to
                            // CreateDistributionItems.
                            AbstractWorkspace workspace = Context.currentContext.User.getWorkspace(DistributionSettings.WorkspaceID);
                            if (workspace != null && workspace.ArcEnabled)
                            {
                                // Two known failure codes are mapped to a Failed status at 100
                                // percent; any other failure code still restores the stage and
                                // returns, but this block sends no status for it.
                                WSBResponse result1 = ValidateFileSplitTotalRowsLimit();
                                if (result1.MainResponse == Response.Failed)
                                {
                                    if (result1.ErrorCode == "FileSplit_TotalRowsExceedsLimit")
                                    {
                                        CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, "FileSplit_TotalRowsExceedsLimit", null);
                                    }
                                    else if (result1.ErrorCode == "FileSplit_Flup_TotalRowsExceedsLimit")
                                    {
                                        CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, "FileSplit_Flup_TotalRowsExceedsLimit", null);
                                    }
                                    stage = oldStage;
                                    // Flags the object as changed so the restored stage is picked
                                    // up when it is saved.
                                    MarkDirty();
                                    return;
                                }
                                else
                                {
                                    // A subject is required only when a non-default subject is
                                    // chosen and some alert will be sent; a null, empty or
                                    // whitespace-only value such as "   " fails the move.
                                    if (!DistributionSettings.IsDefaultSubject && DistributionSettings.SendAlertOption != SendAlertType.NoAlert)
                                    {
                                        if (string.IsNullOrEmpty(DistributionSettings.Subject) || string.IsNullOrEmpty(DistributionSettings.Subject.Trim()))
                                        {
                                            stage = oldStage;
                                            CurrentJob.UpdateStatus(ILResources.GetString("FileSplit_AlertSubjectIsEmpty"), 0, ProcessingStatus.Failed, "FileSplit_AlertSubjectIsEmpty", null);
                                            return;
                                        }
                                    }
                                    // Each active published WorkspaceFile custom field is checked;
                                    // IsValid returns a non-empty message for an invalid value,
                                    // and the first invalid field stops the job with
                                    // FileSplit_InvalidCF.
                                    if (DistributionSettings.IsCustomFieldsAvailable)
                                    {
                                        string value = string.Empty;
                                        foreach (ICustomField customField in workspace.GetActivePublishedCustomFields(CustomFieldType.WorkspaceFile))
                                        {
                                            CustomField cf = ((CustomField)customField);
                                            if (!string.IsNullOrEmpty(cf.IsValid(cf.FieldValue)))
                                            {
                                                stage = oldStage;
                                                CurrentJob.UpdateStatus(ILResources.GetString("FileSplit_InvalidCF"), 0, ProcessingStatus.Failed, "FileSplit_InvalidCF", null);
                                                return;
                                            }

                                          
                                            // Child fields are checked one level deep with the
                                            // same rule as their parent.
                                            if (cf.Childrens != null && cf.Childrens.Length > 0)
                                            {
                                                foreach (ICustomField child in cf.Childrens)
                                                {
                                                    CustomField cfChild = ((CustomField)child);
                                                    if (!string.IsNullOrEmpty(cfChild.IsValid(cfChild.FieldValue)))
                                                    {
                                                        stage = oldStage;
                                                        CurrentJob.UpdateStatus(ILResources.GetString("FileSplit_InvalidCF"), 0, ProcessingStatus.Failed, "FileSplit_InvalidCF", null);
                                                        return;
                                                    }
                                                }
                                            }
                                            
                                        }
                                    }
                                }
                            }
                        }
                        // Items are created only after every applicable check has passed, or when
                        // no check applies.
                        CreateDistributionItems();
                        if (distributionType == DistributionType.BulkUpload)
                        {
                            // For BulkUpload, existing file names are linked to the items, and
                            // progress reports count/count because nothing is generated in a later
                            // step.
                            WireExistingFileNameWithItem();
                                
                            CurrentJob.UpdateStatus(ILResources.GetString("FS_ProgressMessageCreatingReports").Replace("<CreationCounter>", distributionItems.Count.ToString()).Replace("<TotalCount>", distributionItems.Count.ToString()), 100, ProcessingStatus.Success, null, null);
                            // Stores the total size as a readable string, which SaveAsDraft later
                            // copies into the partial summary.
                            size = CommonUtilities.BytesToString(CalculateSize());
                            hasAnyUpload = false;
                            // When several items carry a WorkspaceName or WorkspaceId, the last
                            // non-null one wins; hasAnyUpload becomes true once any item is marked
                            // for upload and has a generated path.
                            foreach (DistributionItem di in distributionItems)
                            {
                                if (di.WorkspaceName != null)
                                {
                                    workspaceName = di.WorkspaceName;
                                }
                                if (di.WorkspaceId != null)
                                {
                                    DistributionSettings.WorkspaceID = di.WorkspaceId;
                                }
                                if (di.Upload && !string.IsNullOrEmpty(di.GeneratedFilePath))
                                {
                                    hasAnyUpload = true;
                                }
                            }
                        }
                            
                    }
                    else if (distributionStage == DistributionStage.FirstStage)
                    {
                        if (distributionType == DistributionType.VariableLengthSplit)
                        {
                            // Runs the font check on the template before the delimiter or page
                            // checks; no return value is read here.
                            CheckTemplateHasBlockingCorruptedFonts();
                            if(TemplateFileSource.SplittingType == SplittingOptions.DelimiterSplittingWithinTemplateDocument)
                            {
                                // On a failed delimiter check the error code is stored on the
                                // template source, and both the template source and the
                                // distribution are marked invalid and dirty before the job fails.
                                if(!TemplateFileSource.CheckDelimiter(TemplateFileSource.Delimiter))
                                {
                                    TemplateFileSource.ErrorCode = "FileSplit_TemplateFileNoDelimiters";
                                    TemplateFileSource.IsValid = false;

                                    TemplateFileSource.MarkDirty();
                                    IsValid = false;
                                    stage = oldStage;
                                    MarkDirty();
                                    CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, "FileSplit_TemplateFileNoDelimiters", null);
                                    return;
                                }
                                else
                                {
                                    
                                    // A passing delimiter check clears any earlier delimiter error
                                    // and marks both objects valid again.
                                    TemplateFileSource.ErrorCode = null;
                                    TemplateFileSource.IsValid = true;

                                    TemplateFileSource.MarkDirty();
                                    IsValid = true;
                                }
                            }
                            else
                            {
                                // The last page needed is FirstPage + PagesInEachDocument ×
                                // rowCount − 1. For example, FirstPage 3, 2 pages each and rows 2
                                // to 10 (9 rows) need page 3 + 18 − 1 = 20, so a template of 19
                                // pages fails.
                                if (templateFileSource.FirstPage + templateFileSource.PagesInEachDocument * (dataFileSource.LastRow - dataFileSource.FirstRowToImport + 1) - 1 > templateFileSource.TotalPages)
                                {
                                    stage = oldStage;
                                    MarkDirty();
                                    CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, "FileSplit_TotalPagesAllocatedHigher", null);
                                    return;
                                }
                                else
                                {
                                    // Only this specific page-allocation error is cleared from the
                                    // data source; any other error code on it is left in place.
                                    if (dataFileSource.ErrorCode == "FileSplit_TotalPagesAllocatedHigher")
                                    {
                                        dataFileSource.ErrorCode = null;
                                        dataFileSource.MarkDirty();
                                        IsValid = true;
                                    }
                                }
                            }
                        }
                        else if (distributionType == DistributionType.MailMerge)
                        {
                            // For MailMerge, the template's merge fields are matched against the
                            // Excel headers; this step has no failure path.
                            templateFileSource.MatchFields(dataFileSource.ExcelHeaders);
                        }
                        else if (dataFileSource.LastRow - dataFileSource.FirstRowToImport >= int.Parse(BusinessConfiguration.GetComparedOptimalConfigValue("FileSplitTotalRowsLimit")))
                        {
                            stage = oldStage;
                            MarkDirty();
                            CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, "FileSplit_TotalRowsExceedsLimit", null);
                            return;
                        }
                            
                    }
                    else if (distributionStage == DistributionStage.SecondStage)
                    {
                        // Conflict entries are reset each time the second stage is entered; when
                        // the template file does not exist, nothing is generated and control goes
                        // on to the final status.
                        ConflictEntries = new Dictionary<string, List<int>>();
                        if (LongPaths.File.Exists(templateFileSource.FilePath))
                        {
                            if (distributionType == DistributionType.MailMerge)
                            {
                                // The template's data set is updated before DoMailMerge runs.
                                UpdateTemplateFileDataSet();
                                DoMailMerge();
                                CurrentJob.UpdateStatus(ILResources.GetString("FS_ProgressMessageCreatingReports").Replace("<CreationCounter>", distributionItems.Count.ToString()).Replace("<TotalCount>", distributionItems.Count.ToString()), 100, ProcessingStatus.Success, null, null);

                            }
                            else if (distributionType == DistributionType.VariableLengthSplit)
                            {

                                // NoDelimiterSplitting splits the PDF by text; every other
                                // splitting type uses the variable-length delimiter split.
                                if (templateFileSource.SplittingType == SplittingOptions.NoDelimiterSplitting)
                                {
                                    SplitPDFDocByText();
                                }
                                else
                                {
                                    SplitPDFByVarLenDelimiter();
                                }

                                CurrentJob.UpdateStatus(ILResources.GetString("FS_ProgressMessageCreatingReports").Replace("<CreationCounter>", distributionItems.Count.ToString()).Replace("<TotalCount>", distributionItems.Count.ToString()), 100, ProcessingStatus.Success, null, null);
                            }
                            else if (distributionType == DistributionType.SplitPdfDocsByDelimiters)
                            {
                                SplitPDFDocByDelimiter();
                                CurrentJob.UpdateStatus(ILResources.GetString("FS_ProgressMessageCreatingReports").Replace("<CreationCounter>", distributionItems.Count.ToString()).Replace("<TotalCount>", distributionItems.Count.ToString()), 100, ProcessingStatus.Success, null, null);
                            }
                            // Size and upload state are recomputed from the newly generated items,
                            // with the same last-wins rule for workspace name and id as in the
                            // BulkUpload path.
                            size = CommonUtilities.BytesToString(CalculateSize());
                            hasAnyUpload = false;
                            foreach (DistributionItem di in distributionItems)
                            {
                                if (di.WorkspaceName != null)
                                {
                                    workspaceName = di.WorkspaceName;
                                }
                                if (di.WorkspaceId != null)
                                {
                                    DistributionSettings.WorkspaceID = di.WorkspaceId;
                                }
                                if (di.Upload && !string.IsNullOrEmpty(di.GeneratedFilePath))
                                {
                                    hasAnyUpload = true;
                                }
                                // An item with no matching document and no generated file is
                                // marked NoRecordFoundForMatching, and its message is prefixed
                                // with the mapping column name.
                                if (!di.isMatchingDocumentFound && string.IsNullOrEmpty(di.GeneratedFilePath))
                                {
                                    di.Status = DistributionItemStatus.NoRecordFoundForMatching;
                                    di.AddErrorMessage(di.MappingColumnName + " - " + ILResources.GetString("FileSplit_UniqueIdNotFound"));
                                }
                                // The first save error from any item is kept, so any item that
                                // fails to save makes the job end Failed.
                                string itemError = SaveFileLocally(di);
                                if (string.IsNullOrEmpty(error))
                                {
                                    error = itemError;
                                }
                            }
                        }
                    }
                }
                else if (DistributionType != DistributionType.SplitPdfDocsByDelimiters)
                {
                    if ((oldStage == DistributionStage.FirstStage && (DistributionType == DistributionType.VariableLengthSplit || DistributionType== DistributionType.BulkUpload)) || (oldStage == DistributionStage.MappingStage && DistributionType == DistributionType.MailMerge))
                    {
                        if (DistributionSettings != null && CustomFieldsList != null)
                        {
                            DistributionSettings.PopulateCustomFieldDictionary(CustomFieldsList);
                        }
                    }
                }
                // Leaving SecondStage backwards for non-BulkUpload types resets the
                // unique-document flags and removes temporary files. Inside this block oldStage >
                // stage always holds, so the flags follow MatchingDocumentFound alone.
                if (stage < oldStage && DistributionType != DistributionType.BulkUpload && oldStage == DistributionStage.SecondStage)
                {
                    foreach (DistributionItem di in distributionItems)
                    {
                        if (oldStage > stage && !di.MatchingDocumentFound)
                        {
                            di.UniqueDocumentFound = false;
                            di.isUniqueDocumentFound = false;
                        }
                        else
                        {
                            di.UniqueDocumentFound = true;
                            di.isUniqueDocumentFound = true;
                        }
                    }
                    CleanupTempFiles();
                }
                // Stage validity is recomputed and the object is marked dirty on every path that
                // reaches this point.
                CheckStageValidity();
                MarkDirty();
                // An empty error means every item saved, so the job is Completed; otherwise it
                // ends Failed with the first saved error code.
                if (string.IsNullOrEmpty(error))
                {
                    CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Completed, null, null);
                }
                else
                {
                    CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed, error, null);
                }
               
                return;

            }
            catch (ILCBaseApplicationException exc)
            {
                // Application exceptions restore the stage and report Failed at 1 percent with the
                // exception attached.
                stage = oldStage;
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 1, ProcessingStatus.Failed, null, exc);
                return;
            }
            catch (IOException ioe)
            {
                // IO failures are reported under the disk-space error code; exceptions of any
                // other type are not caught here and propagate once the finally block has run.
                stage = oldStage;
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 1, ProcessingStatus.Failed, "FileSplit_DiskSpaceError", ioe);
                return;
            }
            finally
            {
                // Runs on every exit so the refresh session never outlives the job.
                if (!string.IsNullOrEmpty(respId))
                {
                    Context.currentContext.User.StopRefreshSession(respId);
                }

                postingLog += Environment.NewLine + " Completed updating stage job. Current stage =" + Stage.ToString() + " Datetime:" + DateTime.Now.ToString();
            }
        }

        /// <summary>
        /// DiscardCurrentStageChanges
        /// </summary>
        /// <returns></returns>
        public WSBResponse DiscardCurrentStageChanges()
        {
            // Success is returned unconditionally; the only effect is clearing the user's cached
            // partial distribution, and this object's own stage and fields are not changed.
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            Context.currentContext.User.RemoveDistributionPartialCache();

            return response;
        }

        /// <summary>
        /// PopulateDictionary
        /// </summary>
        
        public void PopulateCustomFieldDictionary()
        {
            // Without settings there is nothing to refresh, so the call does nothing.
            if (DistributionSettings != null)
            {
                DistributionSettings.PopulateCustomFieldDictionary(CustomFieldsList);
            }
        }

        #region IDistribution Implementation

        /// <summary>
        /// SaveAsDraft
        /// </summary>
        /// <param name="canIgnorePartialSave">flag</param>
        /// <returns>WSBResponse</returns>
        public WSBResponse SaveAsDraft(bool canIgnorePartialSave = false)
        {
            WSBResponse result = new WSBResponse();
            // lockTaken is set only when Monitor.Enter acquires the lock, so the finally block
            // releases the lock only if it was actually taken.
            bool lockTaken = false;
            try
            {
                ILCLogging.HandleLogging("Started to SaveAsDraft for posting " + Name, LogMessageType.Information);
                // Resets the per-call persistence flags so a result from an earlier call does not
                // carry over.
                PersistenceFailed = false;
                BackupPersistencePath = string.Empty;
                // The dictionary is refreshed only before FinalStage, which leaves the final-stage
                // dictionary as it was when items were created.
                if (Stage < DistributionStage.FinalStage)
                    DistributionSettings.PopulateCustomFieldDictionary(CustomFieldsList);
                CheckStageValidity();
                lastUpdateDateTime = DateTime.Now;
                var userName = Context.currentContext.User.Name;
                // The lock serializes saves across the whole persistence and partial-summary
                // sequence. The user name is read before the lock is taken.
                Monitor.Enter(lockObj_SaveAsDraft, ref lockTaken);
                // Persistence runs under the MIL configuration for the duration of the save, and
                // the finally block switches it back to QueueProcessor.
                PersistenceHelper.SetConfiguration(PlatfromType.MIL);
                {
                    // With canIgnorePartialSave set, file/database persistence and the item change
                    // reset are skipped, but the name cache and the partial summary are still
                    // updated.
                    if (!canIgnorePartialSave)
                    {
                        try
                        {
                            // The object is persisted to a file first; only a non-empty saved path
                            // leads to the database insert. An empty path or any exception sets
                            // PersistenceFailed.
                            string savedFilePath = PersistenceHelper.persistDataWithRetry(this, Name, userName, string.Empty, false, CommonUtilities.GetDistributionsFolderPath());
                            //try storing to DB
                            if (!string.IsNullOrEmpty(savedFilePath))
                            {
                                DBPersistenceManager.Instance.InsertDistributionToDB(this, savedFilePath);
                            }
                            else
                                PersistenceFailed = true;
                        }                        
                        catch (Exception e)
                        {
                            ILCException.HandleException(e);
                            PersistenceFailed = true;
                        }
                        // Backup errors are logged and swallowed, so a failed backup does not
                        // change the result of the save.
                        if (PersistenceFailed)
                        {
                            try
                            {
                                //Backup Mode is DatabaseAndFile, Even File Save Operation fails, save a version of data in backupFolder.
                                if (Context.currentContext != null && Context.currentContext.User != null && Context.currentContext.User.FileSplitMode == FileSplitModeType.DatabaseAndFile)
                                {
                                    string filePath = PersistenceHelper.GetPersistencePath(Name, userName, string.Empty, false, CommonUtilities.GetDistributionsFolderPath());
                                    if (LongPaths.File.Exists(filePath))
                                    {
                                        string xuniqueID = UniqueFileIdUtility.GetFileUniqueId(filePath);
                                        if (!string.IsNullOrEmpty(xuniqueID))
                                        {
                                            string distributionBackupFolder = LongPaths.Path.Combine(CommonUtilities.GetDistributionsBackupFolderPath(), xuniqueID);
                                            string backupFolderPath = LongPaths.Path.GetDirectoryName(PersistenceHelper.GetPersistencePath(Name, userName, string.Empty, false, distributionBackupFolder));
                                            string filename = UniqueFileIdUtility.GetUniqueFilename(backupFolderPath, "v");
                                            if (!string.IsNullOrEmpty(filename))
                                            {
                                                string backupFilePath = PersistenceHelper.GetPersistencePath(filename, userName, string.Empty, false, distributionBackupFolder);
                                                if (!LongPaths.Directory.Exists(backupFolderPath))
                                                {
                                                    LongPaths.Directory.CreateDirectory(backupFolderPath);
                                                }
                                                if (!LongPaths.File.Exists(backupFilePath))
                                                {
                                                    BackupPersistencePath = PersistenceHelper.PersistDataObjectWithPath(this, backupFilePath);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception e1)
                            {
                                ILCException.HandleException(e1);
                            }
                        }

                    }
                    
                    // The cache stores names lowercased and trimmed, so " Report A " is added as
                    // "report a" and is added only once.
                    if (!DistributionNameCache.Instance.Contains(Name.ToLower().Trim()))
                        DistributionNameCache.Instance.Add(Name.ToLower().Trim());
                    // The summary copies the identity, stage, status, dates, flags and size, so
                    // the user's distribution list can be shown without loading the full object.
                    DistributionPartial dp = new DistributionPartial();
                    dp.Id = base.Id.Index;
                    dp.WsId = base.Id.WorkspaceId;
                    dp.Name = Name;
                    dp.BatchID = BatchID;
                    dp.Stage = Stage;
                    dp.Status = Status;
                    dp.WorkspaceId = WorkspaceId;
                    dp.CreateDateTime = CreateDateTime;
                    dp.LastUpdateDateTime = LastUpdateDateTime;
                    dp.LastProcessingDateTime = LastProcessingDateTime;
                    dp.LastLoginDateTime = LastLoginDateTime;
                    dp.IsAnyError = IsAnyError;
                    dp.HasAnyUpload = HasAnyUpload;
                    dp.IsValid = IsValid;

                    dp.DistributionType = DistributionType;
                    dp.Size = Size;

                    // The summary's unfrozen flag comes from whether the workspace needs a
                    // rollback.
                    dp.IsUnfreezed = Context.currentContext.User.GetIsRollbackRequired(WorkspaceId);

                    // A failure to save the summary is logged but does not fail SaveAsDraft.
                    try
                    {
                        Context.currentContext.User.SaveDistributionPartial(dp);
                    }
                    catch (Exception e)
                    {
                        ILCException.HandleException(e);
                    }

                    // After marking the object dirty, the change flags on the distribution, its
                    // sources and, in the full-save path, each non-null item are cleared.
                    MarkDirty();
                    HasChanges = false;

                    if (templateFileSource != null)
                        templateFileSource.HasChanges = false;
                    if (dataFileSource != null)
                        dataFileSource.HasChanges = false;

                    if (!canIgnorePartialSave)
                    {
                        if (distributionItems != null && distributionItems.Count > 0)
                        {
                            foreach (DistributionItem di in distributionItems)
                            {
                                if (di != null)
                                {
                                    di.HasChanges = false;
                                }
                            }
                        }

                    }

                    // IsCreated is cleared once a draft save has completed.
                    IsCreated = false;
                    result.MainResponse = Response.Success;
                }

            }
            catch (Exception e)
            {
                // Any exception in the save makes the result Failed with
                // FileSplit_SaveAsDraftFailed and marks the distribution invalid.
                PersistenceFailed = true;
                result.MainResponse = Response.Failed;
                result.ErrorCode = "FileSplit_SaveAsDraftFailed";
                ILCException.HandleException(e);
                ILCLogging.HandleLogging("Exception thrown while saving as draft with posting: " + Name, LogMessageType.Error);
                isValid = false;
            }
            finally
            {
                PersistenceHelper.SetConfiguration(PlatfromType.QueueProcessor);
                if (lockTaken)
                {
                    Monitor.Exit(lockObj_SaveAsDraft);
                }
            }

            return result;
        }

        /// <summary>
        /// DeleteDistributionItem
        /// </summary>
        /// <param name="distributionItemList">distributionItemList</param>
        /// <returns></returns>
        public WSBResponse DeleteDistributionItem(List<IDistributionItem> distributionItemList)
        {
            // Items are matched on a case-insensitive comparison of their Id strings, and ids that
            // match nothing are ignored.
            WSBResponse result = new WSBResponse();
            List<DistributionItem> disitems_tobedeleted = new List<DistributionItem>();
            
            foreach (DistributionItem disItem_original in distributionItems)
            {
                // The Where/Select/FirstOrDefault chain is non-null exactly when any requested
                // item has the same id as this item.
                if (distributionItemList.Where(distributionitem => string.Compare(disItem_original.Id.ToString(), distributionitem.Id.ToString(), true) == 0).Select(distributionitem => disItem_original).FirstOrDefault() != null)
                {
                    disitems_tobedeleted.Add(disItem_original);
                }                
            }
            // Matches are collected first and removed afterwards, because removing from
            // distributionItems while enumerating it would throw.
            if (disitems_tobedeleted != null && disitems_tobedeleted.Count > 0)
            {
                foreach(DistributionItem di in disitems_tobedeleted)
                {
                    distributionItems.Remove(di);
                }
                MarkDirty();
            }
            // All remaining items are revalidated and the stage validity is rechecked even when
            // nothing was removed; the result is Success in every case.
            foreach (DistributionItem di in distributionItems)
            {
                di.ValidateDistributionItem();
            }
            this.CheckStageValidity();
            result.MainResponse = Response.Success;
            return result;
        }

        /// <summary>
        /// SaveDocuments
        /// </summary>
        /// <param name="targetFolder">targetFolder</param>
        /// <returns>WSBResponse</returns>
        public WSBResponse SaveDocuments(string  targetFolder)
        {
            // The target folder is created if needed, even when the temporary folder is missing
            // and the call returns Failed.
            string sourcePath, destinationPath, fileName = string.Empty;
            WSBResponse result = new WSBResponse();
            if (!LongPaths.Directory.Exists(targetFolder))
            {
                LongPaths.Directory.CreateDirectory(targetFolder);
            }
            // Failed is returned only when the temporary folder does not exist.
            if (LongPaths.Directory.Exists(mailMegeTempFilePath))
            {
                string[] filePaths = LongPaths.Directory.GetFiles(mailMegeTempFilePath);

                foreach (string f in filePaths)
                {

                    fileName = LongPaths.Path.GetFileName(f);
                    destinationPath = LongPaths.Path.Combine(targetFolder, fileName);
                    try
                    { 
                    // Existing files in the target are overwritten. A file that fails to copy is
                    // logged and skipped, and the overall result is still Success.
                    LongPaths.File.Copy(f, destinationPath, true);
                    }
                    catch (Exception e)
                    {
                        ILCException.HandleException(e, LogMessageType.Error);
                    }

                }
                result.MainResponse = Response.Success;
                return result;
            }
            result.MainResponse = Response.Failed;
            return result;
        }
        #endregion //IDistribution Implementation

        #endregion //Methods

        #region Properties

        /// <summary>
        /// Status
        /// </summary>
        public DistributionStatus Status { get { return this.status; } set { this.status = value; } }		

        /// <summary>
        /// CreatedDateTime
        /// </summary>
        public Nullable<DateTime> CreateDateTime { get { return this.createDateTime; } set { this.createDateTime = value; } }		

        /// <summary>
        /// LastUpdateDateTime
        /// </summary>
        public Nullable<DateTime> LastUpdateDateTime { get { return this.lastUpdateDateTime; } set { this.lastUpdateDateTime = value; } }		

        /// <summary>
        /// LastProcessingDateTime
        /// </summary>
        public Nullable<DateTime> LastProcessingDateTime { get { return this.lastProcessingDateTime; } set { this.lastProcessingDateTime = value; } }		

        /// <summary>
        /// LastLoginDateTime
        /// </summary>
        public Nullable<DateTime> LastLoginDateTime { get { return this.lastLoginDateTime; } set { this.lastLoginDateTime = value; } }		

        /// <summary>
        /// IsAnyError
        /// </summary>
        public bool IsAnyError {get	{	return this.isAnyError;	}set	{	this.isAnyError = value;} }		

        /// <summary>
        /// Size
        /// </summary>
        public string Size { get { return this.size; } set { this.size = value; } }

        #endregion //Properties
    }
}
