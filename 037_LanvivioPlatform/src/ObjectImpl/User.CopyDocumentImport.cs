/*
 * Handles the copy-document import for a user. It checks the custom-field columns of a reviewed
 * row, adds the reviewed rows to workspaces as new content and keeps a per-row report of the
 * results. The same partial class also tracks the ids of running jobs and the file-split flag,
 * starts single-document downloads on a background thread, and checks files against the configured
 * size limits. ImportCopyDocumentResults packs its inputs into a UDImportReviewResultsJob.
 * ImportCopyDocumentResultsImpl fills CopyDocumentReport and can report progress through a job it
 * is given. Each import replaces CopyDocumentReport, and UpdateBulkDocumentUploadReportEntry later
 * changes its entries by guid.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.Content;

using Lanvivio.Common.Communication;
using Lanvivio.Common.Communication.SynchronizationService;
using Lanvivio.Common.Communication.UploadService;

using Lanvivio.Common.ControlInterface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Cryptography;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using ILResources = Lanvivio.Common.ILResources.ILResources;

using Lanvivio.Common.BusinessObject.Interface.CustomFields;
    
using Lanvivio.Platform.ObjectImpl.BulkImports;
using Lanvivio.Platform.ObjectImpl.Jobs;
using Lanvivio.Common.Utilities.LongPaths;
using LongFile = Lanvivio.Common.Utilities.LongPaths.File;

#endregion //Using directives

namespace Lanvivio.Platform.ObjectImpl
{
    public partial class User : AbstractBusinessObject, IUser
    {
        /// <summary>
        /// Turns one row's column-to-value pairs into review custom fields. A key that contains a
        /// backslash is read as "Parent\Child", and its result is attached under the parent entry
        /// built from an earlier key in the same call. The list is empty when any input is null or
        /// empty. customFieldsRequired is only ever set to true, never reset. A null
        /// customFieldColHeaders is replaced by a local list that the caller never sees.
        /// </summary>
        private List<CopyDocumentReviewResultCF> GetCopyDocumentsCustomFields(Dictionary<string, string> inputCFs, ICustomField[] activeCFs, List<string> customFieldColHeaders, CopyDocumentReviewResult reviewResult, ref bool customFieldsRequired)
        {
            List<CopyDocumentReviewResultCF> crCFs = new List<CopyDocumentReviewResultCF>();

            // Without a review result, input values and active fields there is nothing to match,
            // so the empty list is returned.
            if (reviewResult != null && inputCFs != null && inputCFs.Count > 0 && activeCFs != null && activeCFs.Length > 0)
            {
                if (customFieldColHeaders == null)
                {
                    customFieldColHeaders = new List<string>();
                }
                if (reviewResult.NotFoundCustomFields == null)
                {
                    reviewResult.NotFoundCustomFields = new List<string>();
                }

                foreach (KeyValuePair<string, string> cf in inputCFs)
                {
                    string parentCF = "";
                    string childCF = "";
                    bool isChildCF = false;

                    string cfName = cf.Key;
                    if (!string.IsNullOrEmpty(cfName))
                    {
                        cfName = cfName.Trim();
                        // A backslash anywhere in the trimmed name makes the key a child
                        // reference.
                        if (cfName.Contains("\\"))
                        {
                            isChildCF = true;
                        }

                        if (isChildCF && cfName.Contains("\\"))
                        {
                            // Empty pieces are dropped and only the first and last pieces are
                            // kept. "Region\City" gives parent Region and child City. "A\B\C"
                            // gives A and C, and B is ignored. "A\" leaves only one piece, so both
                            // names stay empty and the key goes to NotFoundCustomFields.
                            string[] tempChildString = cfName.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                            if (tempChildString != null && tempChildString.Length >= 2)
                            {
                                parentCF = tempChildString[0];
                                childCF = tempChildString[tempChildString.Length - 1];
                                if (!string.IsNullOrEmpty(parentCF))
                                {
                                    parentCF = parentCF.Trim();
                                }
                                if (!string.IsNullOrEmpty(childCF))
                                {
                                    childCF = childCF.Trim();
                                }
                            }
                        }

                        ICustomField inputCF = null;
                        CopyDocumentReviewResultCF parentReviewRsCF = null;
                        if (isChildCF)
                        {
                            if (!string.IsNullOrEmpty(parentCF) && !string.IsNullOrEmpty(childCF))
                            {
                                // The parent is looked up only among entries this call has already
                                // built. A child key listed before its parent, or whose parent
                                // value was empty, gets no field and lands in
                                // NotFoundCustomFields.
                                parentReviewRsCF = GetParentReviewResultCF(crCFs, parentCF);
                                if (parentReviewRsCF != null)
                                {
                                    ICustomField parentRsCF = null;
                                    foreach (ICustomField actCF in activeCFs)
                                    {
                                        // Labels are compared case-insensitively, and the first
                                        // active field whose label matches is used.
                                        if (actCF != null && string.Compare(actCF.Label, parentCF, true) == 0)
                                        {
                                            parentRsCF = actCF;
                                            break;
                                        }
                                    }

                                    if (parentRsCF != null)
                                    {
                                        // The child fields offered depend on the value chosen for
                                        // the parent, so a child that is valid under one parent
                                        // value may not be found under another.
                                        ICustomField[] lstChildCF = parentRsCF.GetChildrens(parentReviewRsCF.CustomFieldValue);
                                        if (lstChildCF != null && lstChildCF.Length > 0)
                                        {
                                            foreach (ICustomField chCF in lstChildCF)
                                            {
                                                if (chCF != null && chCF.IsActive)
                                                {
                                                    // Only the active children checked before the match
                                                    // can raise the required flag, because the loop
                                                    // stops at the first match.
                                                    if (chCF.IsRequired)
                                                    {
                                                       customFieldsRequired = true;
                                                    }
                                                    if (string.Compare(chCF.Label, childCF, true) == 0)
                                                    {
                                                        inputCF = chCF;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A plain key matches a top-level active field by label,
                            // case-insensitively, and the first match wins.
                            foreach (ICustomField actCF in activeCFs)
                            {
                                if (actCF != null && string.Compare(actCF.Label, cfName, true) == 0)
                                {
                                    inputCF = actCF;
                                    break;
                                }
                            }
                        }

                        if (inputCF != null)
                        {
                            string validCFVal = "";

                            // An empty value leaves validCFVal empty. Types other than text,
                            // number, date or a dropdown with options also leave it empty, so such
                            // a value counts as rejected.
                            if (!string.IsNullOrEmpty(cf.Value))
                            {
                                if (inputCF.DataType == DataTypes.TEXT)
                                {
                                    validCFVal = cf.Value;
                                }
                                else if (inputCF.DataType == DataTypes.NUMBER)
                                {
                                    // The original string is kept only if it reads as an integer.
                                    // "42" passes. "0" passes because its text matches. "007"
                                    // passes because it is nonzero. "00", "3.5" and "abc" all end
                                    // at 0 with text other than "0", so they fail.
                                    int tempInt = 0;
                                    int.TryParse(cf.Value, out tempInt);
                                    if (tempInt != 0 || tempInt.ToString() == cf.Value)
                                    {
                                        validCFVal = cf.Value;
                                    }
                                }
                                else if (inputCF.DataType == DataTypes.DATE)
                                {
                                    // Any text that DateTime.TryParse accepts passes, except a
                                    // value that parses to exactly DateTime.MinValue.
                                    DateTime tempDateTime = DateTime.MinValue;

                                    DateTime.TryParse(cf.Value, out tempDateTime);

                                    if (tempDateTime != DateTime.MinValue)
                                    {
                                        validCFVal = cf.Value;
                                    }
                                }
                                else if (inputCF.DataType == DataTypes.DROPDOWN && inputCF.Options != null && inputCF.Options.Length > 0)
                                {
                                    // The value must match an option case-insensitively, and the
                                    // option's own spelling is stored, so "red" becomes "Red". For
                                    // a top-level dropdown, every active child of the chosen
                                    // option is checked for the required flag.
                                    foreach (ICFValueMapping cfVal in inputCF.Options)
                                    {
                                        if (!string.IsNullOrEmpty(cfVal.CFValue) && string.Compare(cfVal.CFValue, cf.Value, true) == 0)
                                        {
                                            validCFVal = cfVal.CFValue;
                                            if (!isChildCF)
                                            {
                                                ICustomField[] lstChildCF = inputCF.GetChildrens(validCFVal);
                                                if (lstChildCF != null && lstChildCF.Length > 0)
                                                {
                                                    foreach (ICustomField chCF in lstChildCF)
                                                    {
                                                        if (chCF != null && chCF.IsActive)
                                                        {
                                                            if (chCF.IsRequired)
                                                            {
                                                                customFieldsRequired = true;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Both branches stop at the first matching option.
                                                break;
                                            }
                                            break;
                                        }
                                    }
                                }
                            }

                            // A header is recorded once for each recognised column, even when its
                            // value is empty or invalid. A child header is rebuilt from the
                            // trimmed parts, so "Region \ City" becomes "Region\City".
                            if (customFieldColHeaders != null)
                            {
                                if (!isChildCF)
                                {
                                    if (!customFieldColHeaders.Contains(cfName))
                                    {
                                        customFieldColHeaders.Add(cfName);
                                    }
                                }
                                else
                                {
                                    string cfHeader = parentCF + "\\" + childCF;
                                    if (!customFieldColHeaders.Contains(cfHeader))
                                    {
                                        customFieldColHeaders.Add(cfHeader);
                                    }
                                }
                            }
                            // A valid value becomes an entry. A child entry goes under its
                            // parent's ChildCustomField list and never into the returned list.
                            if (!string.IsNullOrEmpty(validCFVal))
                            {
                                if (isChildCF)
                                {
                                    if (parentReviewRsCF != null)
                                    {
                                        if (parentReviewRsCF.ChildCustomField == null)
                                        {
                                            parentReviewRsCF.ChildCustomField = new List<CopyDocumentReviewResultCF>();
                                        }
                                        CopyDocumentReviewResultCF crCF = new CopyDocumentReviewResultCF()
                                        {
                                            CustomFieldName = childCF,
                                            CustomFieldValue = validCFVal
                                        };
                                        parentReviewRsCF.ChildCustomField.Add(crCF);
                                    }
                                }
                                else
                                {
                                    CopyDocumentReviewResultCF crCF = new CopyDocumentReviewResultCF()
                                    {
                                        CustomFieldName = cfName,
                                        CustomFieldValue = validCFVal
                                    };
                                    crCFs.Add(crCF);
                                }
                            }
                            else
                            {
                                // A non-empty value that failed validation still gets an entry,
                                // with an empty CustomFieldValue, which marks it as rejected. An
                                // empty input value gets no entry at all.
                                if (isChildCF)
                                {
                                    if (!string.IsNullOrEmpty(cf.Value) && string.IsNullOrEmpty(validCFVal) && parentReviewRsCF != null)
                                    {
                                        if (parentReviewRsCF.ChildCustomField == null)
                                        {
                                            parentReviewRsCF.ChildCustomField = new List<CopyDocumentReviewResultCF>();
                                        }
                                        CopyDocumentReviewResultCF crCF = new CopyDocumentReviewResultCF()
                                        {
                                            CustomFieldName = childCF,
                                            CustomFieldValue = validCFVal
                                        };
                                        parentReviewRsCF.ChildCustomField.Add(crCF);
                                    }
                                }
                                else if (!string.IsNullOrEmpty(cf.Value) && string.IsNullOrEmpty(validCFVal))
                                {
                                    CopyDocumentReviewResultCF crCF = new CopyDocumentReviewResultCF()
                                    {
                                        CustomFieldName = cfName,
                                        CustomFieldValue = validCFVal
                                    };
                                    crCFs.Add(crCF);
                                }
                            }
                        }
                        else if (inputCF == null && !string.IsNullOrEmpty(cf.Value) && string.IsNullOrEmpty(reviewResult.NotFoundCustomFields.Find((x) => string.Compare(cfName, x, true) == 0)))
                        {
                            reviewResult.NotFoundCustomFields.Add(cfName);
                        }
                    }
                }
            }
            return crCFs;
        }

        #region Upload bulk copy documents report
        public AbstractDocument BulkDocumentUploadReference { get; set; }

        /// <summary>
        /// Replaced at the start of each ImportCopyDocumentResultsImpl run, so the entries of an
        /// earlier run are dropped.
        /// </summary>
        public Lanvivio.Platform.ObjectImpl.BulkImports.CopyDocumentReport CopyDocumentReport { get; set; }

        /// <summary>
        /// True only while ImportCopyDocumentResultsImpl is running; its finally block clears it.
        /// </summary>
        public bool CopyDocumentImportInProgress
        {
            get;
            set;
        }

        /// <summary>
        /// Builds the import job from the inputs, then brings it online, registers it under this
        /// user's workspace id and processes it before returning it.
        /// </summary>
        public IJob ImportCopyDocumentResults(List<CopyDocumentReviewResult> reviewResults, string documentPath, List<string> customFieldColumns)
        {
            UDImportReviewResultsJob job = new UDImportReviewResultsJob();
            job.User = this;
            job.ReviewResults = reviewResults;
            job.DocumentPath = documentPath;
            job.CustomFieldColumns = customFieldColumns;

            job.online();
            job.register(this.Id.WorkspaceId);
            job.Process();
            return job;
        }

        internal IWorkspace[] ImportCopyDocumentResultsImpl(List<CopyDocumentReviewResult> reviewResults, string documentPath, List<string> customFieldColumns, IJob job)
        {
            // The flag and a fresh report are set before the try block, so the report exists, with
            // its start time, even when nothing is imported.
            CopyDocumentImportInProgress = true;
            CopyDocumentReport = new CopyDocumentReport();
            CopyDocumentReport.Username = Username;
            CopyDocumentReport.LocalFile = documentPath;
            CopyDocumentReport.ImportStartTime = DateTime.Now;
            CopyDocumentReport.ReportEntries = new List<CopyDocumentReportItem>();
            CopyDocumentReport.CustomFieldColumns = customFieldColumns;
            bool isUseCopyApi = false;

            // A missing or non-boolean setting leaves isUseCopyApi false.
            bool.TryParse(BusinessConfiguration.GetConfigurationValue("BulkDocumentUpload_UseCopyAPI"), out isUseCopyApi);

            IWorkspace[] processedWorkspaces = null;

            try
            {
                List<AbstractWorkspace> workspaces = new List<AbstractWorkspace>();
                // With no rows, an empty path or a missing file, nothing is processed and the
                // method returns null, not an empty array. It also returns null when an exception
                // is caught.
                if (reviewResults != null && reviewResults.Count > 0 && !string.IsNullOrEmpty(documentPath) && LongFile.Exists(documentPath))
                {
                    // Exchange ids are taken without repeats, in the order they first appear, and
                    // each one is handled as a group.
                    var distinctId = from reviewResult in reviewResults select reviewResult.ExchangeId;
                    var distinctIds = distinctId.Distinct();

                    // The progress total counts only the exchange ids that have at least one
                    // successful row.
                    int wsCount = reviewResults.FindAll(x => x.Result == true).Select(y => y.ExchangeId).Distinct().Count();

                    foreach (string exchangeId in distinctIds)
                    {
                        // Progress is reported only after at least one workspace has been added.
                        // That workspace came from a successful row, so wsCount is at least 1 and
                        // the division cannot be by zero. Integer division rounds down, so 3 of 8
                        // gives 37 percent.
                        if (job != null && workspaces.Count > 0)
                        {
                            string txtStatus = Lanvivio.Common.ILResources.ILResources.GetString("CDW_GenerateResultsProgress");
                            txtStatus = string.Format(txtStatus, workspaces.Count, wsCount);
                            int percent = workspaces.Count * 100 / wsCount;
                            (job as AbstractJob).UpdateStatus(txtStatus, percent, ProcessingStatus.NONE, "");
                        }

                        List<CopyDocumentReviewResult> reviewResultsByWorkspace = reviewResults.FindAll(x => x.ExchangeId == exchangeId);
                        if (reviewResultsByWorkspace != null && reviewResultsByWorkspace.Count > 0)
                        {
                            foreach (var row in reviewResultsByWorkspace)
                            {
                                if (row != null)
                                {
                                    // Every non-null row gets a report entry, whether or not it
                                    // succeeded. The entry id is passed to CreateContent so the
                                    // outcome can be written back later by guid.
                                    string reportEntryId = CopyDocumentReport.AddReportEntry(row);
                                    if (row.Result == true)
                                    {
                                        // Only rows whose Result is true are imported, and each
                                        // one is placed in the workspace named by its ExchangeId.
                                        IWorkspace workspace = GetWorkspaceById(row.ExchangeId);

                                        if (workspace != null)
                                        {
                                            if (workspace != null && !(workspace as AbstractWorkspace).MarkForBulkDocumentUpload)
                                            {
                                                (workspace as AbstractWorkspace).MarkForBulkDocumentUpload = true;
                                            }

                                            // When FolderPath does not resolve to a folder, no
                                            // content is created and the workspace is not counted,
                                            // but the row's report entry already exists.
                                            IFolder parentFolder = (workspace as AbstractWorkspace).GetMatchingFolderFromFolderName(row.FolderPath);
                                            if (parentFolder != null)
                                            {
                                                (workspace as AbstractWorkspace).CreateContent(new string[] { documentPath }, parentFolder, ContentLocation.NONE, false, new string[] { reportEntryId }, isUseCopyApi, row.CustomFields,row.EffectiveDate);
                                                // A workspace is listed once, however many rows went
                                                // into it.
                                                if (!workspaces.Contains(workspace as AbstractWorkspace))
                                                {
                                                    workspaces.Add(workspace as AbstractWorkspace);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    processedWorkspaces = workspaces.ToArray();
                }
            }
            catch (Exception ex)
            {
                // handle exceptions here
                ILCException.HandleException(ex);
            }
            finally
            {
                // The flag is cleared even when an exception was handled above.
                CopyDocumentImportInProgress = false;
            }

            return processedWorkspaces;
        }



        /// <summary>
        /// To update the final status of the sync operation on file - this differs from other entries by the fact that the sync result can not be accurately determined at the time of adding the file.
        /// </summary>
        public void UpdateBulkDocumentUploadReportEntry(string guid, string syncResult, string documentId, string documentName, string details)
        {
            // Does nothing when no import has created a report yet.
            if (CopyDocumentReport != null)
            {
                CopyDocumentReport.UpdateReportEntry(guid, syncResult, documentId, documentName, details);
            }
        }
        #endregion

        #region File Split Mode
        /// <summary>
        /// Returns the flag last set through SetFileSplitMode.
        /// </summary>
        public bool IsFileSplitMode()
        {
            return isFileSplitModeAction;
        }
        #endregion

        #region "Jobs"
        /// <summary>
        /// True only when the id list exists and holds at least one id.
        /// </summary>
        public bool IsAnyJobRunning()
        {
            if (runningJobIds != null && runningJobIds.Count > 0)
            {
                return true;
            }
            return false;
        }
        public void SetFileSplitMode(bool isFileSplitMode)
        {
            this.isFileSplitModeAction = isFileSplitMode;
        }
        public List<ObjectId> RunningJobIds { get { return runningJobIds; } set { runningJobIds = value; } }
        /// <summary>
        /// Works on the list of Context.currentContext.User, which may not be this instance. It
        /// creates the list on first use and skips an id that is already present.
        /// </summary>
        public void AddRunningJobId(ObjectId objectId)
        {
            if (Context.currentContext.User.RunningJobIds != null)
            {
                if (!Context.currentContext.User.RunningJobIds.Contains(objectId))
                {
                    Context.currentContext.User.RunningJobIds.Add(objectId);
                }
            }
            else
            {
                Context.currentContext.User.RunningJobIds = new List<ObjectId>();
                Context.currentContext.User.RunningJobIds.Add(objectId);
            }
        }
        /// <summary>
        /// Removes the id from the current context user's list; a null list or an absent id leaves
        /// things unchanged.
        /// </summary>
        public void RemoveRunningJobId(ObjectId objectId)
        {
            if (Context.currentContext.User.RunningJobIds != null)
            {
                if (Context.currentContext.User.RunningJobIds != null)
                {
                    if (Context.currentContext.User.RunningJobIds.Contains(objectId))
                    {
                        Context.currentContext.User.RunningJobIds.Remove(objectId);
                    }
                }
            }
        }

        #endregion

        #region "Download"
        /// <summary>
        /// Returns true as soon as the download thread starts, not when the download ends; any
        /// failure inside the thread is not reported here. It returns false for a null response or
        /// an empty folder path.
        /// </summary>
        public bool DownloadSingleDocument(IDownloadDocumentResponse downloadDocumentResponse, string folderPath)
        {
            bool index = false;
            if (downloadDocumentResponse != null && !string.IsNullOrEmpty(folderPath))
            {
                // The context is read on the calling thread and handed to the download, since the
                // new thread runs outside this call.
                Context context = Context.currentContext;
                new Thread(delegate ()
                {
                    SynchronizationManager.Instance.DownloadSingleDocument(downloadDocumentResponse, folderPath, context);
                }).Start();
                index = true;
            }
            return index;
        }
        #endregion

        #region MaxSupported FileSize
        /// <summary>
        /// The limit is chosen by isDCN, and a limit of zero or less means no check, so the result
        /// is false. With a limit of 100 bytes, a 150-byte file gives true and a 100-byte file
        /// gives false. A missing file, or an exception after it is handled, also gives false.
        /// </summary>
        public bool CheckFileExceedsMaxLimit(string filePath, bool isDCN)
        {
            bool result = false;
            try
            {
                if (!string.IsNullOrEmpty(filePath) && LongFile.Exists(filePath))
                {
                    if (isDCN && DcnMaxSupportedLargeFileSize > 0)
                    {
                        Lanvivio.Common.Utilities.LongPaths.FileInfo file = new Common.Utilities.LongPaths.FileInfo(filePath);
                        if (file.Exists && file.Length > DcnMaxSupportedLargeFileSize)
                        {
                            result = true;
                        }
                    }
                    else if (!isDCN && MaxSupportedLargeFileSize > 0)
                    {
                        Lanvivio.Common.Utilities.LongPaths.FileInfo file = new Common.Utilities.LongPaths.FileInfo(filePath);
                        if (file.Exists && file.Length > MaxSupportedLargeFileSize)
                        {
                            result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            return result;
        }

        // check files with exceeded max file limit with condition
        public string[] CheckFilesExceedsMaxLimit(string[] files, bool isDCN)
        {
            // Skips empty or missing paths. When an exception is handled, the paths already found
            // over the limit are still returned.
            List<string> invalidFiles = new List<string>();
            try
            {
                if (files != null && files.Length > 0)
                {
                    // The DCN limit replaces the general one when isDCN is set. A limit of zero or
                    // less returns an empty array.
                    long maxSupportedLargeFileSize = this.MaxSupportedLargeFileSize;
                    if (isDCN)
                    {
                        maxSupportedLargeFileSize = this.DcnMaxSupportedLargeFileSize;
                    }

                    if (maxSupportedLargeFileSize > 0)
                    {
                        foreach (string item in files)
                        {
                            if (!string.IsNullOrEmpty(item) && LongFile.Exists(item))
                            {
                                Lanvivio.Common.Utilities.LongPaths.FileInfo file = new Common.Utilities.LongPaths.FileInfo(item);
                                if (file.Exists && file.Length > maxSupportedLargeFileSize)
                                {
                                    invalidFiles.Add(item);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }

            return invalidFiles.ToArray();
        }

        public long GetMaxSupportedFileSize()
        {
            return this.MaxSupportedLargeFileSize;
        }

        public long GetMaxSupportedDCNFileSize()
        {
            return this.DcnMaxSupportedLargeFileSize;
        }
        #endregion


        #region Public Methods - Connection Limit Set
        /// <summary>
        /// Passes the limit straight to the shared SynchronizationManager instance.
        /// </summary>
        public void SetConnectionLimit(int limit)
        {
            SynchronizationManager.Instance.SetConnectionLimit(limit);
        }
        #endregion
    }
}
