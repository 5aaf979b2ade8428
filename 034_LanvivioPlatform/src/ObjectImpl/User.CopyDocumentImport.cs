/*
 * Matches user-supplied custom-field values against field definitions, copies one local file into
 * several workspace folders while keeping a per-result report, and tracks the jobs running for the
 * current user. GetCopyDocumentsCustomFields turns name/value pairs into review-result entries: it
 * checks each value by data type, collects column headers and records names it can't match.
 * ImportCopyDocumentResults builds, registers and processes a job carrying those review results.
 * ImportCopyDocumentResultsImpl takes the same inputs plus a job, walks the results grouped by
 * exchange id, adds a report entry per result and creates content in the matching folder for each
 * accepted one. CopyDocumentReport and CopyDocumentImportInProgress are state shared with callers
 * and with UpdateBulkDocumentUploadReportEntry while an import runs, and DownloadSingleDocument
 * hands a download to a background thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Web;
using System.Runtime.Remoting.Messaging;
using System.Security.Principal;
using System.Threading;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Platform.ObjectImpl.Jobs;
using Lanvivio.Platform.ObjectImpl.BulkImports;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;

using System.Data.SqlClient;
using System.Linq;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Platform.ObjectImpl
{
    public partial class User : AbstractBusinessObject, IUser
    {
        /// <summary>
        /// Returns the top-level entries, with each sub-field entry nested under its parent entry's
        /// ChildCustomField rather than in the returned list. Along the way it adds the display
        /// name of every matched field to customFieldColHeaders and records unmatched names that
        /// carry a value in reviewResult.NotFoundCustomFields. It sets customFieldsRequired to true
        /// when it meets an active required child field and never sets it back to false.
        /// </summary>
        private List<CopyDocumentReviewResultCF> GetCopyDocumentsCustomFields(Dictionary<string, string> inputCFs, ICustomField[] activeCFs, List<string> customFieldColHeaders, CopyDocumentReviewResult reviewResult, ref bool customFieldsRequired)
        {
            List<CopyDocumentReviewResultCF> copyDocumentCFsList = new List<CopyDocumentReviewResultCF>();
            // A null or empty input, a missing review result or no active fields yields an empty
            // list and leaves the flag, headers and review result untouched.
            if ((reviewResult != null) && (inputCFs != null) && (inputCFs.Count > 0) && (activeCFs != null) && ((activeCFs.Length > 0)))
            { // if #1
                if (customFieldColHeaders == null)
                { // if #2
                    customFieldColHeaders = new List<string>();
                } // end if #2
                // Created here so the unmatched-name branch at the end of the loop can add to it
                // without a null check.
                if (reviewResult.NotFoundCustomFields == null)
                { // if #3
                    reviewResult.NotFoundCustomFields = new List<string>();
                } // end if #3
                foreach (KeyValuePair<string, string> inputCfKvp in inputCFs)
                { // foreach #1  
                    string parentCFName = "";
                    string subCFName = "";
                    bool isSubCF = false;
                    string cfName = inputCfKvp.Key;
                    // Blank keys are skipped entirely, even when they carry a value.
                    if (!string.IsNullOrEmpty(cfName))
                    { // if #4
                        cfName = cfName.Trim();
                        // A backslash in the name marks a sub-field written as Parent\Child.
                        if (cfName.Contains("\\"))
                        { // if #5
                            isSubCF = true;
                        } // end if #5
                        if (isSubCF && cfName.Contains("\\"))
                        { // if #6
                            // Empty segments are dropped. With three segments such as A\B\C the
                            // parent is A and the sub-field is C, and the middle part is ignored.
                            // A name like Region\ leaves one segment, so neither name is set and
                            // the field ends up in the not-found branch if it has a value.
                            string[] cfNames = cfName.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                            if (cfNames != null && cfNames.Length >= 2)
                            { // if #7
                                parentCFName = cfNames[0];
                                subCFName = cfNames[cfNames.Length - 1];
                                if (!string.IsNullOrEmpty(parentCFName))
                                { // if #8
                                    parentCFName = parentCFName.Trim();
                                } // end if #8
                                if (!string.IsNullOrEmpty(subCFName))
                                { // if #9
                                    subCFName = subCFName.Trim();
                                } // end if #9
                            } // end if #7
                        } // end if #6
                        ICustomField cfMatched = null;
                        CopyDocumentReviewResultCF parentReviewCF = null;
                        if (isSubCF)
                        { // if #10
                            if (!string.IsNullOrEmpty(parentCFName) && !string.IsNullOrEmpty(subCFName))
                            { // if #11
                                // The parent must already be among the entries built from earlier
                                // keys of inputCFs in this loop. If it is not, the sub-field stays
                                // unmatched and is reported as not found when it has a value.
                                parentReviewCF = GetParentReviewResultCF(copyDocumentCFsList, parentCFName);
                                if (parentReviewCF != null)
                                { // if #12
                                    // its a sub CF scenario find the parent CF
                                    ICustomField parentCF = null;
                                    // The parent's definition is looked up by label, ignoring
                                    // case, because the valid children depend on it.
                                    foreach (ICustomField tempParentCF in activeCFs)
                                    { // foreach #2
                                        if ((tempParentCF != null) && (String.Compare(tempParentCF.Label, parentCFName, true) == 0))
                                        { // if #13
                                            parentCF = tempParentCF;
                                            break;
                                        } // end if #13
                                    } // end foreach #2
                                    if (parentCF != null)
                                    { // if # 14
                                        // Only the children offered for the value already chosen
                                        // for the parent are candidates. The same sub-field name
                                        // can therefore be valid under one parent value and
                                        // unknown under another.
                                        ICustomField[] subCFs = parentCF.GetChildrens(parentReviewCF.CustomFieldValue);
                                        if (subCFs != null && subCFs.Length > 0)
                                        { // if #15
                                            foreach (ICustomField subCF in subCFs)
                                            { // foreach #3
                                                if (subCF != null && subCF.IsActive)
                                                { // if #16
                                                    // Required children met before the match set the
                                                    // flag; because the scan stops at the match,
                                                    // required children listed after it do not.
                                                    if (subCF.IsRequired)
                                                    { // if #17
                                                        customFieldsRequired = true;
                                                    } // end if #17
                                                    if (string.Compare(subCF.Label, subCFName, true) == 0)
                                                    { // if #18
                                                        cfMatched = subCF;
                                                        break;
                                                    } // end if #18
                                                } // end if #16
                                            } // end foreach #3
                                        } // end if #15
                                    } // end if #14
                                } // end if #12
                            } // end if #11
                        } // end if #10
                        else
                        { // if #10
                            // Top-level fields match by label ignoring case, and the first such
                            // entry in activeCFs wins.
                            foreach (ICustomField tempCF in activeCFs)
                            { // foreach #5
                                if ((tempCF != null) && ((String.Compare(tempCF.Label, cfName, true)) == 0))
                                { // if #19
                                    // its a parent CF scenario
                                    cfMatched = tempCF;
                                    break;
                                } // end if #19
                            } // end foreach #5
                        } // end if #10
                        if (cfMatched != null)
                        { // if #20
                            string cfValue = "";
                            if (!string.IsNullOrEmpty(inputCfKvp.Value))
                            { // ## isn't empty
                                // A value that fails its type check leaves cfValue empty, and data
                                // types other than the four handled here also leave it empty.
                                if (cfMatched.DataType == DataTypes.STRING)
                                { // if #21
                                    // is a string
                                    cfValue = inputCfKvp.Value;
                                } // end if #21
                                else if (cfMatched.DataType == DataTypes.NUMBER)
                                { // if #22
                                    int check = 0;
                                    int.TryParse(inputCfKvp.Value, out check);
                                    // TryParse yields 0 on failure, so 0 alone can't tell a
                                    // failure from a literal zero; the string comparison admits
                                    // exactly "0". For example "abc" and "00" are rejected, while
                                    // "0" and "42" are accepted and kept in their original text.
                                    if (check != 0 || check.ToString() == inputCfKvp.Value)
                                    { // if #23
                                        // its an int 
                                        cfValue = inputCfKvp.Value;
                                    } // end if #23
                                } // end if #22
                                else if (cfMatched.DataType == DataTypes.DATE)
                                { // if #24
                                    DateTime check = DateTime.MinValue;
                                    DateTime.TryParse(inputCfKvp.Value, out check);
                                    // DateTime.MinValue is what TryParse leaves on failure, so a
                                    // text that parses to exactly that date is treated as invalid
                                    // as well.
                                    if (check != DateTime.MinValue)
                                    { // if #25
                                        // its a date 
                                        cfValue = inputCfKvp.Value;
                                    } // end if #25
                                } // end if #24
                                else if (cfMatched.DataType == DataTypes.LIST)
                                { // if #26
                                    // its a List
                                    if (cfMatched.Options != null && cfMatched.Options.Length > 0)
                                    { // if #27
                                        foreach (ICFValueMapping mapping in cfMatched.Options)
                                        { // foreach #6
                                            // The stored value takes the option's own spelling, so
                                            // input "yes" against an option "Yes" is kept as
                                            // "Yes".
                                            if (!string.IsNullOrEmpty(mapping.CFValue) && string.Compare(mapping.CFValue, inputCfKvp.Value, true) == 0)
                                            {
                                                cfValue = mapping.CFValue;
                                                if (isSubCF)
                                                {
                                                    break;
                                                }
                                                else
                                                {
                                                    // For a top-level list field, the children tied to
                                                    // the chosen option are checked so that a required
                                                    // child is flagged even when inputCFs holds no value
                                                    // for it.
                                                    ICustomField[] childCFs = cfMatched.GetChildrens(cfValue);
                                                    if (childCFs == null || childCFs.Length == 0)
                                                    { // if #28
                                                        break;
                                                    } // end if #28
                                                    else
                                                    { // if #28
                                                        foreach (ICustomField cf in childCFs)
                                                        { // foreach #7
                                                            if (cf != null && cf.IsActive)
                                                            { // if #29
                                                                if (cf.IsRequired)
                                                                { // if #30
                                                                    customFieldsRequired = true;
                                                                } // end if #30
                                                            } // end if #29
                                                        } // end foreach #7
                                                    } // end if #28
                                                    break;
                                                }
                                            }
                                        } // end foreach #6
                                    } // end if #27
                                } // end if #26
                            } // end if ## isn't empty
                            // this if will exec for all matched CFs, whether they're empty or not, because they could be a blank required field
                            if (customFieldColHeaders != null)
                            { // if #31
                                // Top-level fields use the trimmed input name, not the field's
                                // label, as their header. Sub-fields get Parent\Child rebuilt from
                                // the trimmed parts. Duplicates are compared case-sensitively.
                                if (!isSubCF)
                                { // if #32
                                    if (!customFieldColHeaders.Contains(cfName))
                                    { // if #33
                                        customFieldColHeaders.Add(cfName);
                                    } // end if #33
                                } // end if #32
                                else
                                { // if #32
                                    string  subCfDisplayName = parentCFName + "\\" + subCFName;
                                    if (!customFieldColHeaders.Contains(subCfDisplayName))
                                    { // if #34
                                        customFieldColHeaders.Add(subCfDisplayName);
                                    } // end if #34
                                } // end if #32
                            } // end if #31
                            // Valid values become entries, and a sub-field entry is attached to
                            // its parent instead of the returned list.
                            if (!string.IsNullOrEmpty(cfValue))
                            { // if #35
                                if (isSubCF)
                                { // if ## is SubCF
                                    if (parentReviewCF != null)
                                    { // if #36
                                        if (parentReviewCF.ChildCustomField == null)
                                        { // if #37
                                            parentReviewCF.ChildCustomField = new List<CopyDocumentReviewResultCF>();
                                        } // end if #37
                                        CopyDocumentReviewResultCF copyCF = new CopyDocumentReviewResultCF() { CustomFieldName = subCFName, CustomFieldValue = cfValue};
                                        parentReviewCF.ChildCustomField.Add(copyCF);
                                    } // end if #36
                                } // end if ## is SubCF
                                else
                                { // if ## is SubCF else
                                      // add this cf to result cf
                                    CopyDocumentReviewResultCF copyCF = new CopyDocumentReviewResultCF() { CustomFieldName = cfName, CustomFieldValue = cfValue };
                                    copyDocumentCFsList.Add(copyCF);
                                } // end if ## is SubCF else
                            } // end if #35
                            else
                            { // if #35 else
                                // Reached when the value was blank or failed validation. Only a
                                // non-blank input that failed validation gets an entry, with an
                                // empty value, so a rejected input shows up as blank; a blank
                                // input adds only the header.
                                if (isSubCF)
                                { // if ## is SubCF
                                    if (!string.IsNullOrEmpty(inputCfKvp.Value) && string.IsNullOrEmpty(cfValue))
                                    { // if #38
                                        if (parentReviewCF != null)
                                        { // if #39
                                            if (parentReviewCF.ChildCustomField == null)
                                            { // if #40
                                                parentReviewCF.ChildCustomField = new List<CopyDocumentReviewResultCF>();
                                            } // end if #40
                                            CopyDocumentReviewResultCF copyCF = new CopyDocumentReviewResultCF();
                                            copyCF.CustomFieldName = subCFName;
                                            copyCF.CustomFieldValue = cfValue;
                                            parentReviewCF.ChildCustomField.Add(copyCF);
                                        } // end if #39
                                    } // if #38
                                } // end if ## is SubCF
                                else
                                { // if ## is SubCF else
                                    if (!string.IsNullOrEmpty(inputCfKvp.Value) && string.IsNullOrEmpty(cfValue))
                                    { // if #41
                                        CopyDocumentReviewResultCF copyCF = new CopyDocumentReviewResultCF();
                                        copyCF.CustomFieldName = cfName;
                                        copyCF.CustomFieldValue = cfValue;
                                        copyDocumentCFsList.Add(copyCF);
                                    } // end if #41
                                } // end if ## is SubCF else
                            } // end if #35 else
                        } // end if #20
                        else if (cfMatched == null && !string.IsNullOrEmpty(inputCfKvp.Value))
                        { // if ## noMatch for cmName
                            // List.Find returns null when nothing matches, so the name is added
                            // only if no case-insensitive equal is already recorded. The whole
                            // trimmed name is stored, including any Parent\Child form.
                            if (string.IsNullOrEmpty(reviewResult.NotFoundCustomFields.Find(delegate(string x) { return String.Compare(cfName, x, true) == 0; })))
                            { // if #42
                                reviewResult.NotFoundCustomFields.Add(cfName);
                            } // end if #42
                        } // end if ## noMatch for cmName
                    } // end if #4
                } // end foreach #1  
            } // end if #1
            return copyDocumentCFsList;
        }

        public AbstractDocument BulkDocumentUploadReference { get; set; }

        /// <summary>
        /// Replaced by each ImportCopyDocumentResultsImpl call and updated by
        /// UpdateBulkDocumentUploadReportEntry.
        /// </summary>
        public CopyDocumentReport CopyDocumentReport { get; set; }

        /// <summary>
        /// True from the start of ImportCopyDocumentResultsImpl until its finally block, which
        /// resets it even when the import throws.
        /// </summary>
        public bool CopyDocumentImportInProgress { get; set; }

        /// <summary>
        /// Import copy document
        /// </summary>
        /// <param name="reviewResults"></param>
        /// <param name="documentPath"></param>
        /// <param name="customFieldColumns"></param>
        /// <returns></returns>
        public IJob ImportCopyDocumentResults(List<CopyDocumentReviewResult> reviewResults, string documentPath, List<string> customFieldColumns)
        {
            // The same inputs are copied onto the job, which is brought online and registered
            // under the workspace part of this user's Id before Process runs.
            UDImportReviewResultsJob job = new UDImportReviewResultsJob();
            {
                job.User = this;
                job.ReviewResults = reviewResults;
                job.DocumentPath = documentPath;
                job.CustomFieldColumns = customFieldColumns;
            }
            job.online();

            job.register(this.Id.WorkspaceId);

            job.Process();

            return job;
        }

        internal IWorkspace[] ImportCopyDocumentResultsImpl(List<CopyDocumentReviewResult> reviewResults, string documentPath, List<string> customFieldColumns, IJob job)
        {
            // The flag and report are set before any input check, so even an import that copies
            // nothing replaces the previous report with a fresh, empty one.
            this.CopyDocumentImportInProgress = true;
            this.CopyDocumentReport = new CopyDocumentReport()
            {
                Username = this.Username,
                LocalFile = documentPath,
                ImportStartTime = DateTime.Now,
                ReportEntries = new List<CopyDocumentReportItem>(),
                CustomFieldColumns = customFieldColumns
            };


            // Determine if we should use the copy API
            bool useCopyAPI = false;
            // A missing or unparsable setting leaves useCopyAPI false; the value is passed to
            // every CreateContent call.
            Boolean.TryParse(BusinessConfiguration.GetConfigurationValue("BulkDocumentUpload_UseCopyAPI"), out useCopyAPI);
            
            IWorkspace[] workspaceArray = null;
            try
            {
                List<AbstractWorkspace> workspaceList = new List<AbstractWorkspace>();
                // With no review results or no file at documentPath, nothing is copied and null is
                // returned without an error.
                if ((reviewResults != null && reviewResults.Count > 0) && !string.IsNullOrEmpty(documentPath) && LongPaths.File.Exists(documentPath))
                {
                    // Get the distinct exchange ids of all review results
                    IEnumerable<string> distinctWorkspaceIds = reviewResults.Select(x => x.ExchangeId).Distinct();
                    // Only exchange ids with at least one accepted result count toward the
                    // progress total.
                    int totalWorkspaceCount = reviewResults.FindAll(x => x.Result == true).Select(y => y.ExchangeId).Distinct().Count();

                    // Go thru each workspace and copy documents
                    foreach (string exchangeId in distinctWorkspaceIds)
                    {
                       
                        // Progress is posted before each group once at least one workspace has
                        // received content, so it reports groups already done. workspaceList can
                        // only be non-empty after an accepted result, which also keeps
                        // totalWorkspaceCount above zero; with 2 of 5 workspaces done the
                        // percentage is 40.
                        if (job != null && workspaceList.Count > 0)
                        {
                            string progressDescription = ILResources.GetString("CDW_GenerateResultsProgress");
                            progressDescription = string.Format(progressDescription, workspaceList.Count, totalWorkspaceCount);
                            decimal percentage = ((decimal)workspaceList.Count / (decimal)totalWorkspaceCount) * 100;

                            (job as Lanvivio.Platform.ObjectImpl.Jobs.AbstractJob).UpdateStatus(progressDescription, (int)percentage, ProcessingStatus.InProgress, "", null);
                        }

                        // Get list of review results for that workspace
                        List<CopyDocumentReviewResult> workspaceDocuments = reviewResults.FindAll(x => x.ExchangeId == exchangeId);                            

                        // Loop thru each document entry
                        if (workspaceDocuments != null && workspaceDocuments.Count > 0)
                        {
                            foreach (CopyDocumentReviewResult copyDocument in workspaceDocuments)
                            {
                                if (copyDocument != null)
                                {
                                    // Every non-null result gets a report entry, whether accepted
                                    // or not. The entry's GUID is passed to CreateContent so the
                                    // entry can later be updated by that GUID through
                                    // UpdateBulkDocumentUploadReportEntry.
                                    string reportEntryGUID = this.CopyDocumentReport.AddReportEntry(copyDocument);
                                    if (copyDocument.Result == true)
                                    {
                                        // The workspace is looked up again for each document, even
                                        // though every document in the group shares one exchange
                                        // id.
                                        IWorkspace currentWorkspace = GetWorkspaceById(copyDocument.ExchangeId);
                                        if (currentWorkspace != null)
                                        {
                                            // Mark the workspace for BDU
                                            if(currentWorkspace != null && !(currentWorkspace as AbstractWorkspace).MarkForBulkDocumentUpload)
                                                (currentWorkspace as AbstractWorkspace).MarkForBulkDocumentUpload = true;

                                            // If no folder matches FolderPath, no content is
                                            // created, the workspace is not counted and the report
                                            // entry stays as first added.
                                            IFolder targetWksFolder =((currentWorkspace as AbstractWorkspace).GetMatchingFolderFromFolderName(copyDocument.FolderPath));
                                            if (targetWksFolder != null)
                                            {
                                                // The same local file goes into each target, with
                                                // that result's own custom fields and effective
                                                // date.
                                                string[] reportEntryList = new string[] { reportEntryGUID };
                                                (currentWorkspace as AbstractWorkspace).CreateContent(new string[] { documentPath }, targetWksFolder, ContentLocation.Into, false, reportEntryList, useCopyAPI, copyDocument.CustomFields, copyDocument.EffectiveDate);

                                                // Counting each workspace once keeps the progress
                                                // numerator in step with totalWorkspaceCount.
                                                if (!workspaceList.Contains(currentWorkspace as AbstractWorkspace))
                                                    workspaceList.Add(currentWorkspace as AbstractWorkspace);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }

                    // Set only when the loop finishes, so an exception before this line leaves the
                    // return value null.
                    workspaceArray = workspaceList.ToArray();
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions go to the shared handler and are not rethrown; the finally block
                // still clears the in-progress flag.
                ILCException.HandleException(ex);
            }
            finally
            {
                this.CopyDocumentImportInProgress = false;
            }

            return workspaceArray;
        }

        public void UpdateBulkDocumentUploadReportEntry(string guid, string syncResult, string documentId, string documentName, string details)
        {
            // Does nothing when no import has created a report yet.
            if (this.CopyDocumentReport != null)
            {
                this.CopyDocumentReport.UpdateReportEntry(guid, syncResult, documentId, documentName, details);
            }
        }

        public bool IsFileSplitMode()
        {
            return isFileSplitModeAction;
        }

        public bool IsAnyJobRunning()
        {
            // A null list and an empty list both mean no job is running. This reads this
            // instance's list, while AddRunningJobId and RemoveRunningJobId act on the current
            // context's user.
            return runningJobIds != null && runningJobIds.Count > 0;
        }

        public void SetFileSplitMode(bool isFileSplitMode)
        {
            isFileSplitModeAction = isFileSplitMode;
        }

        public List<ObjectId> RunningJobIds { get => runningJobIds; set => runningJobIds = value; }

        /// <summary>
        /// Add Running Job Id
        /// </summary>
        /// <param name="objectId"></param>
        public void AddRunningJobId(ObjectId objectId)
        {
            // Acts on the current context's user, not necessarily on this instance. The list is
            // created on first use, and a job id is never added twice.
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
        /// ///Remove Running Job Id
        /// </summary>
        /// <param name="objectId"></param>
        public void RemoveRunningJobId(ObjectId objectId)
        {
            // Removing an id that is not in the list, or from a list that doesn't exist, does
            // nothing.
            if (Context.currentContext.User.RunningJobIds != null && Context.currentContext.User.RunningJobIds != null)
            {
                if (Context.currentContext.User.RunningJobIds.Contains(objectId))
                {
                    Context.currentContext.User.RunningJobIds.Remove(objectId);
                }
            }
        }

        /// <summary>
        /// Download Single Document
        /// </summary>
        /// <param name="downloadDocumentResponse"></param>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        public bool DownloadSingleDocument(IDownloadDocumentResponse downloadDocumentResponse, string folderPath)
        {
            bool isReqSuccess = false;

            // A null response or an empty folder path returns false without starting a download.
            if (downloadDocumentResponse != null && !string.IsNullOrEmpty(folderPath))
            {
                // The context is read on the calling thread and passed explicitly to the worker.
                Context currContext = Context.currentContext;
                var t = new Thread(() => { SynchronizationManager.Instance.DownloadSingleDocument(downloadDocumentResponse, folderPath, currContext); });
                t.Start();
                // True means only that the worker thread was started, not that the download
                // succeeded; the caller is not told the outcome.
                isReqSuccess = true;
            }

            return isReqSuccess;
        }
    }
}
