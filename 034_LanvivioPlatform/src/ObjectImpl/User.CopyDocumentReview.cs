/*
 * Validates a bulk request to copy documents into exchange folders and returns one review row per
 * input row, without copying anything. GetCopyDocumentReviewResultsImpl first walks the distinct
 * exchange ids and records at most one blocking reason per exchange in a shared dictionary: queued
 * for sync, unsaved changes, or unmet entry conditions. A second pass over the same ids resolves
 * each row's folder, rejects duplicate folders, and maps and validates custom fields through
 * GetSortCopyDocumentsCustomFields, GetCopyDocumentsCustomFields and
 * IsRequiredCFSetForCopyDocuments before checking the effective date. Progress goes to an optional
 * job, and the second pass relies on the reasons gathered by the first.
 */
#region base

using System;
using System.Text;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform.ObjectImpl.Jobs;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.ILResources;
using System.Linq;

#endregion

namespace Lanvivio.Platform.ObjectImpl
{
    public partial class User : AbstractBusinessObject, IUser
    {

        #region Copy Documents

        #region Copy Documents for Elite Users

        /// <summary>
        /// Builds one review row per non-null input row, grouped by exchange id in the order ids
        /// first appear. Exchange-level checks run first so that every row of a blocked exchange
        /// gets the same failure. Any exception other than SessionExpiredException is handled and
        /// swallowed, so the caller receives whatever rows were added before the failure.
        /// </summary>
        internal BulkCopyDocumentReviewResults GetCopyDocumentReviewResultsImpl(List<CopyDocumentInputData> inputData, IJob job)
        {
            // Both lists are created before any check, so the caller always receives non-null
            // collections. This holds for null or empty input, for an empty workspace list, and
            // for a swallowed exception. CustomFieldColumns is filled only later, by
            // GetCopyDocumentsCustomFields.
            var results = new BulkCopyDocumentReviewResults { CopyDocumentReviewResults = new List<CopyDocumentReviewResult>(), CustomFieldColumns = new List<string>() };

            // Everything below runs inside one try block. A failure partway through the second
            // pass leaves the rows already added in place, and the method returns them.
            try
            {
                // Null or empty input skips all work and returns the empty results built above.
                if (inputData != null && inputData.Count > 0)
                {
                    // allWorkspaces is the list searched by id in both passes. allWsIds is used
                    // only at the end, to tell an id that exists but is absent from allWorkspaces
                    // from one that does not exist at all.
                    var allWorkspaces = getWorkspaceList();
                    var allWsIds = SynchronizationManager.Instance.GetAllWorkspaceIDs();

                    // With no workspaces, no rows are produced at all, even for a non-empty input.
                    // The caller then gets an empty result list rather than one failed row per
                    // input.
                    if (allWorkspaces != null && allWorkspaces.Length > 0)
                    {
                        // Maps an exchange id to the localized reason it is blocked. A key present
                        // here makes every row of that exchange fail with that text in the second
                        // pass, before any folder lookup.
                        var exchangeIdWorkspaces = new Dictionary<string, string>();
                        // Distinct keeps ids as given, so ids that differ only in case stay
                        // separate entries, while the workspace lookup below treats them as the
                        // same exchange. Null and empty ids stay in the sequence but are skipped
                        // by the check that follows.
                        var exchangeIds = inputData.Select(x => x.ExchangeId).Distinct();
                        foreach (var exchangeId in exchangeIds)
                        {
                            if (!string.IsNullOrEmpty(exchangeId))
                            {
                                // The lookup ignores case and returns the first matching
                                // workspace. An id with no match gets no reason here and is
                                // reported per row in the second pass.
                                var workspace = Array.Find<IWorkspace>(allWorkspaces, x => string.Compare(x.getWorkSpaceID(), exchangeId, true) == 0);
                                if (workspace != null)
                                {
                                    // A workspace waiting in the sync queue is blocked at once.
                                    // The comparison and the entry checks are not run for it.
                                    if (workspace.IsInSynchQueue())
                                    {
                                        if (!exchangeIdWorkspaces.ContainsKey(exchangeId))
                                        {
                                            exchangeIdWorkspaces.Add(exchangeId, ILResources.GetString("CDW_ExchangeInQueue"));
                                        }
                                    }
                                    else
                                    {
                                        // comparison becomes true when pending changes are found.
                                        // exchangeReload says whether the comparison may run at
                                        // all. noCache marks a workspace loaded only for this
                                        // check, which must be evicted afterwards.
                                        var comparison = false;
                                        var exchangeReload = false;
                                        var noCache = false;
                                        // For a workspace that is not loaded, both calls must
                                        // succeed. Because && short-circuits,
                                        // RetrieveWorkspaceFromLocally runs only when
                                        // IsWorkspaceAvailableLocally reports success.
                                        if (!((AbstractWorkspace)workspace).isLoaded())
                                        {
                                            if (((AbstractWorkspace)workspace).IsWorkspaceAvailableLocally() == Response.Success
                                                && workspace.RetrieveWorkspaceFromLocally() == Response.Success)
                                            {
                                                exchangeReload = true;
                                                noCache = true;
                                            }
                                        }
                                        else
                                        {
                                            // An already loaded workspace is compared as it
                                            // stands. noCache stays false, so it is not evicted
                                            // afterwards.
                                            exchangeReload = true;
                                        }

                                        // Only a workspace that is loaded, or that could be
                                        // restored from local storage, is compared. A workspace
                                        // with no local copy skips this check and counts as having
                                        // no unsaved changes.
                                        if (exchangeReload)
                                        {
                                            var wsComparer = new WorkspaceComparer();
                                            // The workspace is compared through its
                                            // AbstractWorkspace form. Each returned entry carries
                                            // flags describing one object's pending change.
                                            var compareResults = wsComparer.CompareWorkspaces((AbstractWorkspace)workspace);

                                            // A null result, or one whose entries all have a null
                                            // ObjId, leaves comparison false, so the exchange is
                                            // not treated as having unsaved work.
                                            if (compareResults != null)
                                            {
                                                foreach (var compareRes in compareResults)
                                                {
                                                    if (compareRes != null && compareRes.ObjId != null)
                                                    {
                                                        // Any single kind of pending change marks the
                                                        // exchange as having unsaved work, so copying into
                                                        // it is refused. The first match ends the scan.
                                                        if (compareRes.IsChanged || compareRes.IsDeleted || compareRes.IsCopied || compareRes.IsMoved
                                                            || compareRes.IsReOrdered || compareRes.IsPermissionChanged
                                                            || compareRes.IsTranchesRelationChanged || compareRes.IsNew)
                                                        {
                                                            comparison = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }

                                            // A workspace loaded only for this comparison is
                                            // dropped from the cache again. One that was already
                                            // loaded stays cached.
                                            if (noCache)
                                            {
                                                workspace.RemoveWorkspaceFromCache();
                                            }
                                        }

                                        // Only the first reason recorded for an exchange is kept.
                                        // Later checks never overwrite it, which is why every Add
                                        // is guarded by ContainsKey.
                                        if (comparison && !exchangeIdWorkspaces.ContainsKey(exchangeId))
                                        {
                                            exchangeIdWorkspaces.Add(exchangeId, ILResources.GetString("CDW_SavedExchangeError"));
                                        }

                                        // Entry conditions are checked only while no reason has
                                        // been recorded yet. A queued exchange, or one with
                                        // unsaved changes, never reaches the multifactor or
                                        // agreement checks.
                                        if (!exchangeIdWorkspaces.ContainsKey(exchangeId))
                                        {
                                            try
                                            {
                                                // This call can throw for a secured workspace.
                                                // MultiFactorAuthenticationException and
                                                // PermissionException are caught below and turned
                                                // into the entry-not-met reason.
                                                if (workspace.IsSecuredWorkspace)
                                                {
                                                    ((AbstractWorkspace)workspace).GetMultiFactorEntry();
                                                }

                                                // An agreement the user has not accepted blocks the
                                                // exchange even when no exception occurs.
                                                if (workspace.NeedToAcceptWorkspaceAgreement() && !exchangeIdWorkspaces.ContainsKey(exchangeId))
                                                {
                                                    exchangeIdWorkspaces.Add(exchangeId, ILResources.GetString("CDW_ExchangeEntryNotMet"));
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                // Every exception is passed to the handler first,
                                                // whatever its type. Only the two types tested next
                                                // turn into a blocking reason.
                                                ILCException.HandleException(ex);

                                                // Other exceptions are logged but do not block the
                                                // exchange, so its rows go on to the folder checks.
                                                if (ex is MultiFactorAuthenticationException || ex is PermissionException)
                                                {
                                                    if (!exchangeIdWorkspaces.ContainsKey(exchangeId))
                                                    {
                                                        exchangeIdWorkspaces.Add(exchangeId, ILResources.GetString("CDW_ExchangeEntryNotMet"));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // exchangeIds is a deferred Distinct query, so Count and the second
                        // foreach enumerate inputData again. Progress runs from 1 to count. For
                        // example, with 4 exchanges the loop reports 25, 50, 75 and 100 percent.
                        // Integer division truncates, so with 3 exchanges it reports 33, 66 and
                        // 100.
                        var prog = 1;
                        var count = exchangeIds.Count();
                        foreach (var exchangeId in exchangeIds)
                        {
                            // The job is optional. A null job skips progress reporting, and the
                            // rows are still built the same way.
                            if (job != null)
                            {
                                // The status text is the localized format filled with the current
                                // position and the total number of exchange ids, for example 2 and
                                // 5 for the second of five exchanges.
                                var status = string.Format(ILResources.GetString("CDW_GenerateResultsProgress"), prog, count);
                                // count is at least 1 here because inputData is non-empty, so this
                                // division never divides by zero.
                                var perComp = prog * 100 / count;
                                ((AbstractJob)job).UpdateStatus(status, perComp, Lanvivio.Common.ProcessingStatus.InProgress);
                            }

                            // This match is case-sensitive, unlike the workspace lookup. Each id
                            // from Distinct collects exactly the rows that carry that id,
                            // including rows with a null or empty id.
                            var copyDocInputs = inputData.FindAll(x => x.ExchangeId == exchangeId);
                            // Rows with a null or empty id also form their own group here. They
                            // end up with the ExchangeIdNotProvided comment further down.
                            if (copyDocInputs != null && copyDocInputs.Count > 0)
                            {
                                // These three values are reset for each exchange. They are shared
                                // by all rows of the current exchange and passed on to the
                                // custom-field helpers.
                                var customFieldApplicable = false;
                                var requiredCFExist = false;
                                var customFields = (ICustomField[])null;
                                // This is the same case-insensitive lookup as in the first pass.
                                // It is repeated because the first pass kept only the blocking
                                // reasons and not the workspaces found.
                                var workspace = Array.Find<IWorkspace>(allWorkspaces, x => string.Compare(x.getWorkSpaceID(), exchangeId, true) == 0);

                                if (workspace != null)
                                {
                                    // Settings are loaded before the custom-field and
                                    // effective-date flags are read from the workspace.
                                    workspace.GetWorkspaceSettings();
                                    if (workspace.IsCustomFieldEnabled)
                                    {
                                        // Custom fields apply only when the feature is enabled and
                                        // the status has a value equal to Publish. A null status,
                                        // or any other status, leaves customFieldApplicable false.
                                        var getCustomFieldStatus = workspace.GetCustomFieldsStatus();
                                        if (getCustomFieldStatus.HasValue && getCustomFieldStatus.GetValueOrDefault() == CustomFieldStatus.Publish)
                                        {
                                            // This array serves both as the list of fields a row
                                            // may fill and as the source of the required-field
                                            // rules passed to the helpers below.
                                            customFields = workspace.GetActivePublishedCustomFields();
                                            if (customFields != null && customFields.Length > 0)
                                            {
                                                customFieldApplicable = true;
                                                foreach (ICustomField customField in customFields)
                                                {
                                                    // A field counts as required only when it is
                                                    // required, active, and has no usable default. An
                                                    // empty default, or one equal to the select-option
                                                    // placeholder, counts as no default. This same rule
                                                    // is repeated in IsRequiredCFSetForCopyDocuments.
                                                    if (customField != null && customField.IsRequired && customField.IsActive)
                                                    {
                                                        if (string.IsNullOrEmpty(customField.DefaultValue)
                                                            || string.Compare(customField.DefaultValue, ILResources.GetString("CF_SelectOptionItem"), true) == 0)
                                                        {
                                                            requiredCFExist = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // Tracks folder paths already accepted for this exchange, compared
                                // case-insensitively through ToLower. Only the first row for a
                                // path passes; later rows for the same path are marked as
                                // duplicates. A folder that was not found is never added here.
                                var distinctFolderPaths = new List<string>();
                                // Rows are handled in their input order within the exchange. A
                                // null row is skipped and produces no result.
                                foreach (var item in copyDocInputs)
                                {
                                    if (item != null)
                                    {
                                        // ExchangeId and FolderPath are echoed from the input on
                                        // every result, including failures, so the caller can
                                        // match each result to its row.
                                        var result = new CopyDocumentReviewResult { ExchangeId = item.ExchangeId, FolderPath = item.FolderPath };
                                        if (!string.IsNullOrEmpty(item.ExchangeId))
                                        {
                                            if (workspace != null)
                                            {
                                                // ExchangeName is filled whenever the workspace was
                                                // found, also for rows of a blocked exchange.
                                                result.ExchangeName = workspace.getName();
                                                if (exchangeIdWorkspaces.ContainsKey(item.ExchangeId))
                                                {
                                                    // DoNotCheckFolder marks rows that failed before any
                                                    // folder was resolved or that duplicate an accepted
                                                    // folder.
                                                    result.DoNotCheckFolder = true;
                                                    result.Result = false;
                                                    result.Comment = exchangeIdWorkspaces[item.ExchangeId];
                                                }
                                                else
                                                {
                                                    // A row with no folder path fails with
                                                    // FolderPathNotProvided and never reaches the folder
                                                    // lookup or the custom-field checks.
                                                    if (!string.IsNullOrEmpty(item.FolderPath))
                                                    {
                                                        // ExchangeOpened is set as soon as a folder lookup
                                                        // is tried, so it is also true for rows whose folder
                                                        // is not found or is a duplicate.
                                                        result.ExchangeOpened = true;
                                                        // A null return means the path matched no folder in
                                                        // this workspace. The row then fails with
                                                        // FolderNotFound and keeps only a display name taken
                                                        // from the path.
                                                        var folder = ((AbstractWorkspace)workspace).GetMatchingFolderFromFolderName(item.FolderPath);

                                                        if (folder == null)
                                                        {
                                                            result.Result = false;
                                                            if (!string.IsNullOrEmpty(item.FolderPath))
                                                            {
                                                                var folders = item.FolderPath.Split(new[] { '\\' });
                                                                if (folders != null && folders.Length > 0)
                                                                {
                                                                    // The last segment of the backslash path is shown as
                                                                    // the folder name. For example,
                                                                    // "Deal\\Closing\\Final" gives "Final".
                                                                    result.FolderName = folders[folders.Length - 1];
                                                                }
                                                            }
                                                            // A row whose folder is missing skips the
                                                            // custom-field and effective-date checks entirely,
                                                            // so only this one comment is reported for it.
                                                            result.Comment = ILResources.GetString("CDW_FolderNotFound");
                                                        }
                                                        else
                                                        {
                                                            // For example, "Deal\Closing" followed by
                                                            // "deal\closing" in the same exchange gives the
                                                            // first row a pass and marks the second as a
                                                            // duplicate. The same path in two different
                                                            // exchanges is not a duplicate, because this list is
                                                            // rebuilt per exchange.
                                                            if (!distinctFolderPaths.Contains(item.FolderPath.ToLower()))
                                                            {
                                                                distinctFolderPaths.Add(item.FolderPath.ToLower());
                                                                // Result starts true here. The custom-field checks
                                                                // below can turn it false, while effective-date
                                                                // problems only add comments and leave it unchanged.
                                                                result.Result = true;
                                                                result.FolderId = folder.CurrentID;
                                                                result.FolderName = folder.getName();

                                                                // customFieldApplicable is set only when
                                                                // customFields is non-empty, so the extra checks on
                                                                // customFields here always agree with it.
                                                                if (customFieldApplicable && customFields != null && customFields.Length > 0)
                                                                {
                                                                    result.CustomFieldsApplicable = true;
                                                                    // Plain names come first and backslash-named fields
                                                                    // come after, presumably so a parent's value is
                                                                    // already present when its child is handled.
                                                                    var inputCFs = GetSortCopyDocumentsCustomFields(item.CustomFields);
                                                                    // This call may set requiredCFExist. The flag is
                                                                    // shared across rows of the same exchange, so a
                                                                    // later row sees the value left by the row before
                                                                    // it.
                                                                    result.CustomFields = GetCopyDocumentsCustomFields(inputCFs, customFields, results.CustomFieldColumns, result, ref requiredCFExist);

                                                                    // While a required field without a usable default
                                                                    // exists, the row must carry valid values for it.
                                                                    // Otherwise only fields that were not found are
                                                                    // reported, and Result stays true.
                                                                    if (requiredCFExist)
                                                                    {
                                                                        // No mapped fields at all, while a required field
                                                                        // exists, fails the row with the required-field
                                                                        // message and skips the detailed check.
                                                                        if (result.CustomFields == null || result.CustomFields.Count == 0)
                                                                        {
                                                                            result.Result = false;
                                                                            result.Comment = ILResources.GetString("CDW_ExchangeCFRequiredError");
                                                                            result.CustomFieldsErrorMessage = ILResources.GetString("CDW_ExchangeCFRequiredError");
                                                                        }
                                                                        else if (result.CustomFields != null && result.CustomFields.Count > 0)
                                                                        {
                                                                            var requiredCFMissing = false;
                                                                            var requiredDataTypeMismatch = false;
                                                                            // Both flags are reset inside the call, so their
                                                                            // initial false values do not matter. Only their
                                                                            // values on return decide the outcome.
                                                                            IsRequiredCFSetForCopyDocuments(result.CustomFields, customFields, ref requiredCFMissing, ref requiredDataTypeMismatch);
                                                                            // A missing required field takes priority. An empty
                                                                            // value on a present required field is reported only
                                                                            // when nothing required is missing.
                                                                            if (requiredCFMissing)
                                                                            {
                                                                                result.Result = false;
                                                                                result.Comment = ILResources.GetString("CDW_ExchangeCFRequiredError");
                                                                                result.CustomFieldsErrorMessage = ILResources.GetString("CDW_ExchangeCFRequiredError");
                                                                            }
                                                                            else if (!requiredCFMissing && requiredDataTypeMismatch)
                                                                            {
                                                                                result.Result = false;
                                                                                result.Comment = ILResources.GetString("CDW_CFProcessingError");
                                                                                result.CustomFieldsErrorMessage = ILResources.GetString("CDW_CFProcessingError");

                                                                                // The detailed comment is built from the names that
                                                                                // were not found and from the mapped fields. It is
                                                                                // stored only when it is non-empty.
                                                                                var comments = GetCopyDocDetailedComment(result.NotFoundCustomFields, result.CustomFields);
                                                                                if (!string.IsNullOrEmpty(comments))
                                                                                {
                                                                                    result.DetailedComment = comments;
                                                                                }
                                                                            }
                                                                        }

                                                                        // A row that passed can still carry a processing
                                                                        // comment listing fields that were not found. Result
                                                                        // stays true in that case.
                                                                        if (result.Result)
                                                                        {
                                                                            // This runs only when Result is still true after the
                                                                            // required checks. A failed row keeps its
                                                                            // required-field comment and is not overwritten by
                                                                            // the processing message.
                                                                            var detailedComments = GetCopyDocDetailedComment(result.NotFoundCustomFields, result.CustomFields);
                                                                            if (!string.IsNullOrEmpty(detailedComments))
                                                                            {
                                                                                result.DetailedComment = detailedComments;
                                                                                result.Comment = ILResources.GetString("CDW_CFProcessingError");
                                                                                result.CustomFieldsErrorMessage = ILResources.GetString("CDW_CFProcessingError");
                                                                            }
                                                                        }
                                                                    }
                                                                    else if (!requiredCFExist)
                                                                    {
                                                                        //when rquired is not enabled, validate not found required CF and add to comment
                                                                        var detailedComments = GetCopyDocDetailedComment(result.NotFoundCustomFields, result.CustomFields);
                                                                        // Result is not changed here either. Unmatched
                                                                        // fields produce a processing message on a row that
                                                                        // still passes.
                                                                        if (!string.IsNullOrEmpty(detailedComments))
                                                                        {
                                                                            result.DetailedComment = detailedComments;
                                                                            result.Comment = ILResources.GetString("CDW_CFProcessingError");
                                                                            result.CustomFieldsErrorMessage = ILResources.GetString("CDW_CFProcessingError");
                                                                        }
                                                                    }
                                                                }
                                                                else if (!customFieldApplicable && item.CustomFields != null && item.CustomFields.Count > 0)
                                                                {
                                                                    // The row supplied custom fields that the exchange
                                                                    // does not accept, either because the feature is off
                                                                    // or because nothing is published. Every supplied
                                                                    // name is listed in the detailed comment, and Result
                                                                    // stays true.
                                                                    var cfNames = item.CustomFields.Keys.ToList();
                                                                    result.Comment = ILResources.GetString("CDW_CFProcessingError");
                                                                    result.CustomFieldsErrorMessage = ILResources.GetString("CDW_CFProcessingError");
                                                                    result.DetailedComment = GetCopyDocDetailedComment(cfNames, null);
                                                                }

                                                                //effective date
                                                                if (workspace.IsEffectiveDateEnabled() == Response.Success)
                                                                {
                                                                    result.CanApplyEffectiveDate = true;
                                                                }

                                                                // The null check on workspace is always true in this
                                                                // branch. An empty date is ignored, while an
                                                                // unparsable date or DateTime.MinValue is reported.
                                                                if (!string.IsNullOrEmpty(item.EffectiveDate) && workspace != null)
                                                                {
                                                                    // The setting is queried again here rather than
                                                                    // reusing the earlier answer. A date on a row of an
                                                                    // exchange without the feature gets the NotEnabled
                                                                    // message in the else branch.
                                                                    if (workspace.IsEffectiveDateEnabled() == Response.Success)
                                                                    {

                                                                        DateTime effectiveDate = DateTime.MinValue;
                                                                        // DateTime.TryParse uses the current culture, so the
                                                                        // accepted date formats depend on the machine
                                                                        // running this code. A parse result equal to
                                                                        // DateTime.MinValue is rejected like a failed parse.
                                                                        if (DateTime.TryParse(item.EffectiveDate, out effectiveDate) && effectiveDate != DateTime.MinValue)
                                                                        {
                                                                            result.EffectiveDate = effectiveDate;
                                                                        }
                                                                        else
                                                                        {
                                                                            // An invalid date sets only the message fields.
                                                                            // Result keeps whatever value the custom-field
                                                                            // checks left, so a row can pass with a date error
                                                                            // attached.
                                                                            result.EffectiveDateErrorMessage = ILResources.GetString("CDW_Invalid_EffectiveDate");
                                                                            // Date messages are appended to any custom-field
                                                                            // comment rather than replacing it. The detailed
                                                                            // comment is extended only if it already has text.
                                                                            if (!string.IsNullOrEmpty(result.Comment))
                                                                            {
                                                                                result.Comment = result.Comment + " " + ILResources.GetString("CDW_Invalid_EffectiveDate");
                                                                            }
                                                                            else
                                                                            {
                                                                                result.Comment = ILResources.GetString("CDW_Invalid_EffectiveDate");
                                                                            }

                                                                            if (!string.IsNullOrEmpty(result.DetailedComment))
                                                                            {
                                                                                result.DetailedComment = result.DetailedComment + " " + ILResources.GetString("CDW_Invalid_EffectiveDate");
                                                                            }
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        // A date was supplied but the exchange does not
                                                                        // allow effective dates. The message is appended in
                                                                        // the same way as an invalid date, and Result is not
                                                                        // changed.
                                                                        result.EffectiveDateErrorMessage = ILResources.GetString("CDW_EffectiveDate_NotEnabled");
                                                                        if (!string.IsNullOrEmpty(result.Comment))
                                                                        {
                                                                            result.Comment = result.Comment + " " + ILResources.GetString("CDW_EffectiveDate_NotEnabled");
                                                                        }
                                                                        else
                                                                        {
                                                                            result.Comment = ILResources.GetString("CDW_EffectiveDate_NotEnabled");
                                                                        }

                                                                        if (!string.IsNullOrEmpty(result.DetailedComment))
                                                                        {
                                                                            result.DetailedComment = result.DetailedComment + " " + ILResources.GetString("CDW_EffectiveDate_NotEnabled");
                                                                        }
                                                                    }

                                                                }

                                                            }
                                                            else
                                                            {
                                                                // A duplicate row still reports the matched folder's
                                                                // id and name, so the caller can see which accepted
                                                                // row it collides with.
                                                                result.DoNotCheckFolder = true;
                                                                result.FolderId = folder.CurrentID;
                                                                result.FolderName = folder.getName();
                                                                result.Result = false;
                                                                result.Comment = ILResources.GetString("CDW_DuplicateEntry");
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Only rows of an exchange that was found and is not
                                                        // blocked reach this check. A blocked exchange
                                                        // reports its own reason instead.
                                                        result.Result = false;
                                                        result.Comment = ILResources.GetString("CDW_FolderPathNotProvided");
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                // The workspace was not in allWorkspaces. The
                                                // comment defaults to ExchangeNotFound and is
                                                // replaced just below when the id is known to exist
                                                // elsewhere.
                                                result.Result = false;
                                                result.Comment = ILResources.GetString("CDW_ExchangeNotFound");

                                                // The id exists somewhere but is not in this user's
                                                // workspace list, so the failure is reported as a
                                                // permission problem rather than as not found. This
                                                // match is case-sensitive.
                                                if (allWsIds != null && allWsIds.Length > 0 && !string.IsNullOrEmpty(Array.Find<string>(allWsIds, x => x == item.ExchangeId)))
                                                {
                                                    // Because this lookup is case-sensitive while the
                                                    // workspace lookup ignores case, an id that differs
                                                    // only in case from an existing one gets the
                                                    // not-found comment rather than the permission one.
                                                    result.Comment = ILResources.GetString("CDW_ExchangePermissionError");
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A row with a null or empty id gets only this
                                            // failure. Its ExchangeName and folder fields stay
                                            // unset.
                                            result.Result = false;
                                            result.Comment = ILResources.GetString("CDW_ExchangeIdNotProvided");
                                        }

                                        // Each non-null row yields exactly one result. Results are
                                        // appended group by group, so the output follows the order
                                        // in which exchange ids first appear rather than the
                                        // original row order.
                                        results.CopyDocumentReviewResults.Add(result);
                                    }
                                }
                            }
                            // prog advances once per exchange id, including null and empty ids, so
                            // the last reported percentage is always 100 when a job is present.
                            prog++;
                        }
                    }
                }
            }
            catch (SessionExpiredException se)
            {
                // The handler runs before the rethrow, so session expiry is recorded even though
                // the caller also receives the exception.
                ILCException.HandleException(se);
                // Rethrowing with "throw se" resets the stack trace. Session expiry is the only
                // error allowed to reach the caller.
                throw se;
            }
            catch (Exception ex)
            {
                // Every other exception is recorded and swallowed. The method then returns
                // whatever rows were built up to that point, with no sign to the caller that
                // processing stopped early.
                ILCException.HandleException(ex);
            }

            return results;
        }

        /// <summary>
        /// Returns a new dictionary with the same entries as the input. Names without a backslash
        /// come first, then names containing one, each group in input order. Null or empty input
        /// gives an empty dictionary. A null key would throw at Contains.
        /// </summary>
        private Dictionary<string, string> GetSortCopyDocumentsCustomFields(Dictionary<string, string> inputCFs)
        {
            // outputCFs collects plain names in the loop, and the backslash names are appended to
            // it afterwards. For input {"B\\X", "A", "C"} the result enumerates A, C, then B\X.
            var outputCFs = new Dictionary<string, string>();
            // Holds names containing a backslash until every plain name has been added to
            // outputCFs.
            var parentCFs = new Dictionary<string, string>();

            // A null or empty input returns the empty outputCFs created above, never null.
            if (inputCFs != null && inputCFs.Count > 0)
            {
                foreach (var cf in inputCFs)
                {
                    var cfName = cf.Key;
                    // A backslash anywhere in the key puts the entry in the second group. Values
                    // are copied through unchanged, including null values.
                    if (cfName.Contains("\\"))
                    {
                        if (!parentCFs.ContainsKey(cfName))
                        {
                            parentCFs.Add(cf.Key, cf.Value);
                        }
                    } else if (!outputCFs.ContainsKey(cfName))
                    {
                        outputCFs.Add(cf.Key, cf.Value);
                    }
                }

                // Appending after the first loop is what places every backslash-named field after
                // all plain ones in the returned dictionary.
                if (parentCFs.Count > 0)
                {
                    foreach (var parentCF in parentCFs)
                    {
                        if (!outputCFs.ContainsKey(parentCF.Key))
                        {
                            outputCFs.Add(parentCF.Key, parentCF.Value);
                        }
                    }
                }
            }
            return outputCFs;
        }

        /// <summary>
        /// Returns the first entry whose name matches case-insensitively and whose value is
        /// non-empty, or null.
        /// </summary>
        private CopyDocumentReviewResultCF GetParentReviewResultCF(List<CopyDocumentReviewResultCF> reviewResultCFs, string parentCFName)
        {
            // Stays null when the list is null or empty, when the name is empty, or when no
            // matching entry has a value.
            CopyDocumentReviewResultCF parentResultCF = null;
            if (reviewResultCFs != null && reviewResultCFs.Count > 0 && !string.IsNullOrEmpty(parentCFName))
            {
                // Matching ignores case, and an entry whose value is empty is passed over even
                // when its name matches. For example, an entry named "region" with an empty value
                // does not satisfy a lookup for "Region".
                parentResultCF = reviewResultCFs.Find(x => string.Compare(x.CustomFieldName, parentCFName, true) == 0 && !string.IsNullOrEmpty(x.CustomFieldValue));
            }
            return parentResultCF;
        }

        #region Separate custom fields
        /// <summary>
        /// Sets requiredCFMissing when a required field, or a required child of the selected
        /// option, is absent or still set to the placeholder. Scanning stops at the first such
        /// field. Sets requiredDataTypeMismatch when such a field is present but has an empty
        /// value, and scanning continues. Both flags are reset on entry, so their incoming values
        /// are ignored. Empty input leaves both false.
        /// </summary>
        public void IsRequiredCFSetForCopyDocuments(List<CopyDocumentReviewResultCF> copyDocCFs, ICustomField[] activeCFs, ref bool requiredCFMissing, ref bool requiredDataTypeMismatch)
        {
            requiredCFMissing = false;
            requiredDataTypeMismatch = false;
            // Nothing is checked unless both the row's fields and the active field definitions are
            // non-empty, so both flags stay false in that case.
            if (copyDocCFs != null && copyDocCFs.Count > 0 && activeCFs != null && activeCFs.Length > 0)
            {
                // Definitions are walked in array order. Only a missing field ends the walk early,
                // so the order decides which fields are checked before the method returns.
                foreach (var customField in activeCFs)
                {
                    if (customField != null)
                    {
                        // Required, active fields are checked for presence and value. Active
                        // optional LIST fields are checked below only for required children of the
                        // option the row selected.
                        if (customField.IsRequired && customField.IsActive)
                        {
                            // A required field with a usable default is skipped entirely, because
                            // the default can stand in for a missing value.
                            if (string.IsNullOrEmpty(customField.DefaultValue) || string.Compare(customField.DefaultValue, ILResources.GetString("CF_SelectOptionItem"), true) == 0)
                            {
                                // required field
                                var notFoundCF = copyDocCFs.Find(x => string.Compare(customField.Label, x.CustomFieldName, true) == 0);
                                // The label is matched to the row's field name ignoring case. No
                                // entry at all means the required field is missing.
                                if (notFoundCF == null)
                                {
                                    requiredCFMissing = true;
                                    // This break leaves the outer loop, so later definitions are
                                    // not examined and requiredDataTypeMismatch reflects only the
                                    // fields checked before this one.
                                    break;
                                } else if (notFoundCF != null && string.IsNullOrEmpty(notFoundCF.CustomFieldValue))
                                {
                                    // The field is present but empty. The walk continues, so a
                                    // later missing field can still set requiredCFMissing.
                                    requiredDataTypeMismatch = true;
                                } else if (notFoundCF != null && !string.IsNullOrEmpty(notFoundCF.CustomFieldValue) && customField.DataType == DataTypes.LIST)
                                {
                                    // A required single-select whose value equals a placeholder
                                    // default is treated as not chosen.
                                    if (notFoundCF.CustomFieldValue == customField.DefaultValue && string.Compare(customField.DefaultValue, ILResources.GetString("CF_SelectOptionItem"), true) == 0)
                                    {
                                        requiredCFMissing = true;
                                        break;
                                    }
                                    
                                    // Children depend on the selected option's value. A required
                                    // child needs its own entry under the parent's
                                    // ChildCustomField. The break below exits only the child loop;
                                    // the outer loop carries on to the next field.
                                    var childCFs = customField.GetChildrens(notFoundCF.CustomFieldValue);
                                    // When the selected option has no children, the field is
                                    // satisfied by its value alone.
                                    if (childCFs != null && childCFs.Length > 0)
                                    {
                                        foreach (var childCF in childCFs)
                                        {
                                            // Children follow the same rule as top-level fields:
                                            // only a required, active child without a usable
                                            // default is enforced.
                                            if (childCF != null && childCF.IsRequired && childCF.IsActive)
                                            {
                                                if (string.IsNullOrEmpty(childCF.DefaultValue) || string.Compare(childCF.DefaultValue, ILResources.GetString("CF_SelectOptionItem"), true) == 0)
                                                {
                                                    if (notFoundCF.ChildCustomField != null && notFoundCF.ChildCustomField.Count > 0)
                                                    {
                                                        // Child labels are matched against the parent
                                                        // entry's ChildCustomField list, ignoring case, not
                                                        // against the row's top-level fields.
                                                        var notFoundChildCF = notFoundCF.ChildCustomField.Find(x => string.Compare(childCF.Label, x.CustomFieldName, true) == 0);
                                                        if (notFoundChildCF == null)
                                                        {
                                                            requiredCFMissing = true;
                                                            break;
                                                        }
                                                        else if (notFoundChildCF != null && string.IsNullOrEmpty(notFoundChildCF.CustomFieldValue))
                                                        {
                                                            // An empty child value is recorded and the child
                                                            // loop carries on to the next child.
                                                            requiredDataTypeMismatch = true;
                                                        } else if (!string.IsNullOrEmpty(notFoundChildCF.CustomFieldValue) && childCF.DataType == DataTypes.LIST
                                                            && string.Compare(notFoundChildCF.CustomFieldValue, ILResources.GetString("CF_SelectOptionItem"), true) == 0)
                                                        {
                                                            // A LIST child whose value equals the select-option
                                                            // placeholder counts as not chosen, just as the
                                                            // parent check does above.
                                                            requiredCFMissing = true;
                                                            break;
                                                        }
                                                    } else
                                                    {
                                                        // The selected option has required children but the
                                                        // row supplied none, so the field is treated as
                                                        // missing.
                                                        requiredCFMissing = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        } else if (customField.IsActive && !customField.IsRequired && customField.DataType == DataTypes.LIST)
                        {
                            // An optional LIST field is looked up only to learn which option the
                            // row chose. A row that leaves it out needs none of its children.
                            var notFoundCF = copyDocCFs.Find(x => string.Compare(customField.Label, x.CustomFieldName, true) == 0);
                            if ( notFoundCF != null)
                            {
                                // The children are looked up with whatever value the row gave,
                                // which may be empty. An option without children ends the check
                                // for this field.
                                var childCFs = customField.GetChildrens(notFoundCF.CustomFieldValue);
                                if (childCFs != null && childCFs.Length > 0)
                                {
                                    foreach (var childCF in childCFs)
                                    {
                                        if (childCF != null && childCF.IsRequired && childCF.IsActive)
                                        {
                                            if (string.IsNullOrEmpty(childCF.DefaultValue) || string.Compare(childCF.DefaultValue, ILResources.GetString("CF_SelectOptionItem"), true) == 0)
                                            {
                                                if (notFoundCF.ChildCustomField != null && notFoundCF.ChildCustomField.Count > 0)
                                                {
                                                    var notFoundChildCF = notFoundCF.ChildCustomField.Find(x => string.Compare(childCF.Label, x.CustomFieldName, true) == 0);
                                                    if (notFoundChildCF == null)
                                                    {
                                                        // Here too the break exits only the child loop.
                                                        // requiredCFMissing then stays true while the outer
                                                        // walk goes on.
                                                        requiredCFMissing = true;
                                                        break;
                                                    }
                                                    else if (notFoundChildCF != null && string.IsNullOrEmpty(notFoundChildCF.CustomFieldValue))
                                                    {
                                                        // In this branch a present child with an empty value
                                                        // is recorded, while a LIST child set to the
                                                        // placeholder is not tested.
                                                        requiredDataTypeMismatch = true;
                                                    }
                                                }
                                                else
                                                {
                                                    // The chosen option has required children but the
                                                    // row gave the parent no child entries, so the field
                                                    // is treated as missing.
                                                    requiredCFMissing = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #endregion
        #endregion


    }
}
