/*
 * Turns the feature switches that the workspace server returns as name/value pairs into fields on
 * the client's workspace object and its WorkspaceSettings record. The one method walks the
 * settings array once. It normalises each name by upper-casing and then trimming it, dispatches on
 * the result, and normalises most values the same way before comparing them with a code such as
 * "T". A few switches are written to both targets so that the workspace object and the record
 * agree, but most touch only the record. The result depends on array order and on the values
 * workspaceSettings already holds, because one-way and code-mapped switches never reset a field.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using CommonSerializeClass = Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    using System;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Platform.ObjectImpl;
    using HighSpeedFileTransfer;
    using CommunicationManager.Response;

    /// <summary>
    /// Implements ICommunicator for the workspace server and receives high-speed file transfer
    /// callbacks. The members here turn the server's feature switches into values on the workspace
    /// object and on its WorkspaceSettings record.
    /// </summary>
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        /// <summary>
        /// Copies every recognised switch in settingsResponse onto the workspace and onto
        /// workspaceSettings. A null response, null inner response or null array changes nothing.
        /// Settings are applied in array order, so if the same name appears twice, the later entry
        /// wins for the two-way switches. The one-way switches stay true once any entry has set
        /// them. Unrecognised names are skipped.
        /// </summary>
        private void AssignWorkspaceSettings(AbstractWorkspace workspace, WorkspaceSettings workspaceSettings, IndexSettingResponse settingsResponse)
        {
            // Each level of the response is checked separately, so a partial reply from the server
            // leaves both targets untouched rather than throwing here.
            if (settingsResponse != null && settingsResponse.m_IndexSettingResponse != null && settingsResponse.m_IndexSettingResponse.workspaceSettings != null)
            {
                // An empty array is not counted as a settings load. IsWorkSpaceSettingLoad keeps
                // its earlier value, and the loop below does not run.
                if (workspace != null && settingsResponse.m_IndexSettingResponse.workspaceSettings.Length != 0)
                {
                    // The flag is set before any entry is examined, so it becomes true even when
                    // every entry has an unrecognised name. A null workspace only skips this flag,
                    // and the loop still fills workspaceSettings.
                    workspace.IsWorkSpaceSettingLoad = true;
                }

                // The bound index <= Length - 1 is the same as index < Length, so with Length 0
                // the bound is -1 and no pass is made. Each case reads workspaceSettings[index]
                // again instead of caching the entry.
                for (int index = 0; index <= settingsResponse.m_IndexSettingResponse.workspaceSettings.Length - 1; index++)
                {
                    // Names are matched case-insensitively and ignore padding. For example, "
                    // doc_versioning " selects the DOC_VERSIONING case.
                    switch (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].TypeName.ToUpper().Trim())
                    {
                        // This is a two-way switch. "T" freezes the index and any other value,
                        // including an empty string, unfreezes it. The workspace is told through
                        // FreezeIndex before WasIndexFrozen records the same state.
                        case WORKSPACE_SETTING_FREEZE:
                            // The value is upper-cased and then trimmed before the comparison, so
                            // "t", " T" and "T " all freeze the index, while "TRUE" or "Y"
                            // unfreezes it.
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                // A null workspace skips only the workspace side.
                                // DocumentFolderFreezeIndex below is still written, so the
                                // settings record can be filled without a live workspace.
                                if (workspace != null)
                                {
                                    // FreezeIndex is called before WasIndexFrozen is set, so the
                                    // flag reflects the state after the freeze call.
                                    workspace.FreezeIndex(true);
                                    // Every freeze entry reaches this code. For example, entries
                                    // "T" then "F" call FreezeIndex(true) and then
                                    // FreezeIndex(false), which leaves WasIndexFrozen false.
                                    workspace.WasIndexFrozen = true;
                                }
                                // The record field follows the workspace flag, so both end up with
                                // the value of the last freeze entry in the array.
                                workspaceSettings.DocumentFolderFreezeIndex = true;
                            }
                            else
                            {
                                if (workspace != null)
                                {
                                    // FreezeIndex(false) is called even if the index was never
                                    // frozen, because the previous state is not compared before
                                    // the call.
                                    workspace.FreezeIndex(false);
                                    workspace.WasIndexFrozen = false;
                                }
                                // This is written outside the workspace null check, just as in the
                                // true branch.
                                workspaceSettings.DocumentFolderFreezeIndex = false;
                            }
                            break;
                        // Indexing, rights protection, bulk download, effective date, buyer group,
                        // collaboration group and PDF conversion are all two-way switches. A value
                        // other than "T" actively turns the feature off on both targets, so a
                        // later entry can clear an earlier one.
                        case "DOC_ENABLE_INDEXING":
                            // For example, DOC_ENABLE_INDEXING "T" followed by DOC_ENABLE_INDEXING
                            // "f" first sets Indexed and IndexingEnabled to true. The second pass
                            // through this case sets both to false, and that is what remains.
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                if (workspace != null)
                                {
                                    // Indexed on the workspace and IndexingEnabled on the record
                                    // are kept in step. Each branch writes both, the workspace one
                                    // only when the workspace is not null.
                                    workspace.Indexed = true;
                                }
                                workspaceSettings.IndexingEnabled = true;
                            }
                            else
                            {
                                if (workspace != null)
                                {
                                    workspace.Indexed = false;
                                }
                                workspaceSettings.IndexingEnabled = false;
                            }
                            break;
                        // The server name DOC_PDF_PROTECTION drives IsDRMEnabled and DRMEnabled.
                        case "DOC_PDF_PROTECTION":
                            // As in the other two-way cases, the DRM pair is rewritten on every
                            // matching entry, so the last DOC_PDF_PROTECTION entry alone decides
                            // the outcome.
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                if (workspace != null)
                                {
                                    // IsDRMEnabled on the workspace and DRMEnabled on the record
                                    // always receive the same value.
                                    workspace.IsDRMEnabled = true;
                                }
                                workspaceSettings.DRMEnabled = true;
                            }
                            else
                            {
                                if (workspace != null)
                                {
                                    workspace.IsDRMEnabled = false;
                                }
                                workspaceSettings.DRMEnabled = false;
                            }
                            break;
                        case "DOC_BULK_DOWNLOAD_ENABLED":
                            // Bulk download uses the same property name, BulkDownloadEnabled, on
                            // both targets, with the usual null guard on the workspace.
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                if (workspace != null)
                                {
                                    workspace.BulkDownloadEnabled = true;
                                }
                                // The record is written whether or not a workspace was supplied.
                                workspaceSettings.BulkDownloadEnabled = true;
                            }
                            else
                            {
                                if (workspace != null)
                                {
                                    workspace.BulkDownloadEnabled = false;
                                }
                                workspaceSettings.BulkDownloadEnabled = false;
                            }
                            break;
                        case "DOC_ENABLE_EFFECTIVE_DATE":
                            // Effective date follows the same pattern. A normalised "T" turns both
                            // EffectiveDateEnabled properties on, and any other value turns both
                            // off.
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                if (workspace != null)
                                {
                                    workspace.EffectiveDateEnabled = true;
                                }
                                // The record side is unconditional, as in every two-way case.
                                workspaceSettings.EffectiveDateEnabled = true;
                            }
                            else
                            {
                                if (workspace != null)
                                {
                                    workspace.EffectiveDateEnabled = false;
                                }
                                workspaceSettings.EffectiveDateEnabled = false;
                            }
                            break;
                        // Only "1" selects creation-order sorting. Every other value, including an
                        // unknown code or an empty string, falls back to FirstNumberSort.
                        case "DOC_SORT_ORDER_BY":
                            // The value is still upper-cased and trimmed, so " 1 " also selects
                            // CreateSort. "01" does not equal "1", because this is a string
                            // comparison, so it selects FirstNumberSort.
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "1")
                            {
                                if (workspace != null)
                                {
                                    // In either branch, workspace.ContentSortOrderBy and
                                    // workspaceSettings.DocumentSortOrder receive the same
                                    // ContentSort value.
                                    workspace.ContentSortOrderBy = ContentSort.CreateSort;
                                }
                                workspaceSettings.DocumentSortOrder = ContentSort.CreateSort;
                            }
                            else
                            {
                                if (workspace != null)
                                {
                                    // The fallback is written rather than skipped, so a later
                                    // DOC_SORT_ORDER_BY entry always overrides an earlier one.
                                    workspace.ContentSortOrderBy = ContentSort.FirstNumberSort;
                                }
                                workspaceSettings.DocumentSortOrder = ContentSort.FirstNumberSort;
                            }
                            break;
                        case "BUYER_GROUP":
                            // Buyer group is two-way. An entry valued "F" after an earlier "T"
                            // leaves BuyerGroupEnabled false on both targets.
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                if (workspace != null)
                                {
                                    workspace.BuyerGroupEnabled = true;
                                }
                                // The record receives the same value as the workspace whenever the
                                // workspace exists.
                                workspaceSettings.BuyerGroupEnabled = true;
                            }
                            else
                            {
                                if (workspace != null)
                                {
                                    workspace.BuyerGroupEnabled = false;
                                }
                                workspaceSettings.BuyerGroupEnabled = false;
                            }
                            break;
                        case "COLLABORATION_GROUP":
                            // Collaboration group works like buyer group. Each entry writes
                            // CollaborationGroupEnabled on the record and, if a workspace exists,
                            // on the workspace too.
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                if (workspace != null)
                                {
                                    workspace.CollaborationGroupEnabled = true;
                                }
                                workspaceSettings.CollaborationGroupEnabled = true;
                            }
                            else
                            {
                                if (workspace != null)
                                {
                                    workspace.CollaborationGroupEnabled = false;
                                }
                                workspaceSettings.CollaborationGroupEnabled = false;
                            }
                            break;
                        case "CONVERT_TO_PDF":
                            // The server name CONVERT_TO_PDF is stored as ConvertIRMDocsToPDF on
                            // the workspace and as ConvertIRMDocsToPDFEnabled on the record. Both
                            // are written in either branch.
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                if (workspace != null)
                                {
                                    workspace.ConvertIRMDocsToPDF = true;
                                }
                                // The record property carries an Enabled suffix that the workspace
                                // property lacks, but both hold the same value.
                                workspaceSettings.ConvertIRMDocsToPDFEnabled = true;
                            }
                            else
                            {
                                if (workspace != null)
                                {
                                    workspace.ConvertIRMDocsToPDF = false;
                                }
                                workspaceSettings.ConvertIRMDocsToPDFEnabled = false;
                            }
                            break;
                        // From here on, most cases are one-way. "T" sets the flag to true, and any
                        // other value leaves it as it was. Callers therefore get "off" only if
                        // workspaceSettings starts out false for these flags.
                        case "CORE_ENABLE_MULTILINGUAL_ALERT":
                            // For example, entries "T" then "F" leave MultilingualAlertEnabled
                            // true. "F" alone leaves whatever value workspaceSettings held before
                            // the call.
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                // Only the settings record is touched here. The workspace object
                                // has no matching property written in this method.
                                workspaceSettings.MultilingualAlertEnabled = true;
                            }
                            break;
                        // The three IRM watermark switches are independent. Each name sets only
                        // its own flag, and none of them touches the workspace object.
                        case "IRM_WATERMARK_OPTION":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.IRMWatermarkOption = true;
                            }
                            break;
                        // The timestamp switch does not depend on IRM_WATERMARK_OPTION. It is set
                        // to true even if the option entry is absent or "F".
                        case "IRM_WATERMARK_TIMESTAMP":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.IRMWatermarkTimestamp = true;
                            }
                            break;
                        // The username switch works the same way as the timestamp switch and does
                        // not depend on the option entry either.
                        case "IRM_WATERMARK_USERNAME":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.IRMWatermarkUsername = true;
                            }
                            break;
                        // Only "D", "H" and "A" are mapped, to TopRight, TopLeft and Center
                        // respectively. Any other code leaves IRMWatermarkPosition unchanged.
                        case "IRM_WATERMARK_POSITION":
                            // Upper-casing lets lower-case "d", "h" and "a" match too. Each
                            // else-if test normalises the value again from the same entry, so all
                            // tests see the same string.
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "D")
                            {
                                workspaceSettings.IRMWatermarkPosition = WatermarkPosition.TopRight;
                            }
                            else if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "H")
                            {
                                workspaceSettings.IRMWatermarkPosition = WatermarkPosition.TopLeft;
                            }
                            else if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "A")
                            {
                                workspaceSettings.IRMWatermarkPosition = WatermarkPosition.Center;
                            }
                            // Unmapped codes are ignored, so an invalid later entry cannot erase a
                            // valid position that an earlier entry set.
                            break;
                        // This switch is applied to the workspace as well as to the settings
                        // record, so both IsCustomFieldEnabled and CustomFieldEnabled become true
                        // together.
                        case "CUSTOM_FIELD_ENABLED":
                            // A value other than "T" writes neither CustomFieldEnabled nor
                            // IsCustomFieldEnabled, so an earlier "T" entry is never undone by
                            // this case.
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.CustomFieldEnabled = true;
                                workspace.IsCustomFieldEnabled = true;
                            }
                            break;
                        // TAG_ENABLED affects only the settings record, and only in the on
                        // direction.
                        case "TAG_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.TagEnabled = true;
                            }
                            break;
                        // WORKFLOW_ENABLED only opens the gate. The kind of workflow comes from a
                        // separate WORKFLOW_OPTION_VALUE entry, which is looked up across the
                        // whole array, so it may appear before or after this entry.
                        case "WORKFLOW_ENABLED":
                            // The option lookup runs only when this entry's value is "T". With any
                            // other value the WORKFLOW_OPTION_VALUE entry is never read and
                            // neither workflow flag changes.
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                // Array.Find returns the first entry whose trimmed, upper-cased
                                // name matches, so a duplicate WORKFLOW_OPTION_VALUE later in the
                                // array is ignored here.
                                CommonSerializeClass.workspaceSetting workflowOptionValueSetting = Array.Find(settingsResponse.m_IndexSettingResponse.workspaceSettings,
                                        delegate (CommonSerializeClass.workspaceSetting workflowOptionValueSetting1)
                                        {
                                            // The predicate applies the same upper-case-then-trim
                                            // normalisation as the main switch, so "
                                            // workflow_option_value " is found too.
                                            return workflowOptionValueSetting1.TypeName.ToUpper().Trim() == "WORKFLOW_OPTION_VALUE";
                                        });

                                // If no option entry exists, neither WorkflowEnabled nor
                                // BPMEnabled is set, even though WORKFLOW_ENABLED is "T".
                                if (workflowOptionValueSetting != null)
                                {
                                    // "W" enables workflow and "B" enables BPM. The two are
                                    // mutually exclusive for a single value, and any other code
                                    // enables neither.
                                    if (workflowOptionValueSetting.Value.ToUpper().Trim().Equals("W"))
                                    {
                                        // For example, WORKFLOW_ENABLED "t" together with
                                        // WORKFLOW_OPTION_VALUE " w " sets WorkflowEnabled. With "
                                        // b " it sets BPMEnabled instead.
                                        workspaceSettings.WorkflowEnabled = true;
                                    }
                                    // The two tests are independent if statements rather than
                                    // else-if. Even so, one trimmed value cannot equal both "W"
                                    // and "B", so each lookup sets at most one flag.
                                    if (workflowOptionValueSetting.Value.ToUpper().Trim().Equals("B"))
                                    {
                                        // Neither flag is ever cleared here. A repeated
                                        // WORKFLOW_ENABLED entry finds the same first option entry
                                        // again and can only set the same flag once more.
                                        workspaceSettings.BPMEnabled = true;
                                    }
                                }
                            }
                            // WORKFLOW_OPTION_VALUE has no case of its own, so when the loop
                            // reaches that entry directly it is skipped. Its value matters only
                            // through the lookup above.
                            break;
                        // WSB_ENABLED is a plain one-way switch on the settings record.
                        case "WSB_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.WSBEnabled = true;
                            }
                            break;
                        // The CORE_ switches from here on are written only to workspaceSettings
                        // and only ever to true.
                        case "CORE_WELCOME_ALERT":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.ShowWelcomeAlert = true;
                            }
                            break;
                        // Admin-access restriction does not depend on any other entry and is
                        // checked by name alone.
                        case "CORE_RESTRICT_ADMIN_ACCESS":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.RestrictAdminAccess = true;
                            }
                            break;
                        // Concurrent-login restriction is another independent one-way flag. A
                        // value of "F" is ignored rather than applied.
                        case "CORE_RESTRICT_CONCURRENT_LOGIN":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.RestrictConcurrentLogin = true;
                            }
                            break;
                        // Full-text search is enabled separately from DOC_ENABLE_INDEXING. The two
                        // names write different properties.
                        case "CORE_ENABLE_FULL_TEXT_SEARCH":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.FullTextSearchEnabled = true;
                            }
                            break;
                        // Password renewal follows the same rule: a normalised "T" enables it, and
                        // anything else leaves the prior value.
                        case "CORE_PASSWORD_RENEWAL_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.PasswordRenewalEnabled = true;
                            }
                            break;
                        // DOC_SAVE_DELETED and DOC_VERSIONING are independent flags. Enabling one
                        // does not set the other.
                        case "DOC_SAVE_DELETED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.SaveDeletedDocuments = true;
                            }
                            break;
                        // A normalised "T" sets VersionModifiedDocuments. There is no path in this
                        // method that sets it back to false.
                        case "DOC_VERSIONING":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.VersionModifiedDocuments = true;
                            }
                            break;
                        // Hiding names and hiding dates from reviewers are separate switches, and
                        // each controls only its own flag.
                        case "DOC_HIDE_NAMES":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.HideNamesFromReviewers = true;
                            }
                            break;
                        // The date-hiding flag works the same way as the name-hiding flag above.
                        case "DOC_HIDE_DATES":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.HideDatesFromReviewers = true;
                            }
                            break;
                        // The plug-in-free IRM switch is separate from IRM_ENABLED. Each writes
                        // its own property, and neither checks the other.
                        case "PLUGINLESS_IRM_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.IsPluginFreeIRMProtectionEnabled = true;
                            }
                            break;
                        // A "T" for DOC_PDF_PREVENT_PRINTSCREEN is stored as AllowPDFPrintScreen =
                        // true. Readers of that property receive the server's prevent-printscreen
                        // switch.
                        case "DOC_PDF_PREVENT_PRINTSCREEN":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.AllowPDFPrintScreen = true;
                            }
                            break;
                        // DOC_WATERMARKING sets the master WatermarkingEnabled flag. The
                        // DOC_WATERMARKING_ entries below set their own flags whether or not this
                        // one is "T", because no case checks another.
                        case "DOC_WATERMARKING":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.WatermarkingEnabled = true;
                            }
                            break;
                        // The restrict-ID-to-PC switch for PDFs is set independently of
                        // WS_SECURITY_LEVEL code "6".
                        case "DOC_PDF_RESTRICT_ID_TO_PC":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.PDFRestrictIdToPC = true;
                            }
                            break;
                        // Every watermark option is matched by its full name, so
                        // DOC_WATERMARKING_LOCKED is a separate case from DOC_WATERMARKING even
                        // though the names share a prefix.
                        case "DOC_WATERMARKING_LOCKED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.WatermarkingOnLockedDocsEnabled = true;
                            }
                            break;
                        // The username, organisation, timestamp and text-label options each add
                        // one flag, and any combination of them can end up true.
                        case "DOC_WATERMARKING_USERNAME":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.WatermarkingIncludeUsername = true;
                            }
                            break;
                        case "DOC_WATERMARKING_ORGANIZATION":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.WatermarkingIncludeOrgName = true;
                            }
                            break;
                        // The timestamp option for document watermarks is independent of
                        // IRM_WATERMARK_TIMESTAMP. They write different properties.
                        case "DOC_WATERMARKING_TIMESTAMP":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.WatermarkingIncludeTimestamp = true;
                            }
                            break;
                        case "DOC_WATERMARKING_TEXT_LABEL":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.WatermarkingIncludeTextLabel = true;
                            }
                            break;
                        // The header/footer placement and the centre placement below are separate
                        // flags, so both can be true at once.
                        case "DOC_WATERMARKING_HEADFOOT":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.WatermarkingInHeaderFooter = true;
                            }
                            break;
                        // The centre placement is set without regard to DOC_WATERMARKING_HEADFOOT
                        // or DOC_WATERMARKING_FOURCORNERS.
                        case "DOC_WATERMARKING_CENTER":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.WatermarkingInCenter = true;
                            }
                            break;
                        // QA_ENABLED and THREADED_QA_ENABLED are set separately. A "T" for
                        // threaded Q&A does not also set QAEnabled.
                        case "QA_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.QAEnabled = true;
                            }
                            break;
                        // Threaded Q&A is a one-way flag, so once true it stays true for the rest
                        // of the loop.
                        case "THREADED_QA_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.ThreadedQAEnabled = true;
                            }
                            break;
                        // Unlike the other switches, this one is always written. TryParse leaves
                        // queslimit at 0 when parsing fails, so "25" gives 25 while "abc", an
                        // empty string or a value beyond Int32 gives 0 and replaces any earlier
                        // limit.
                        case "QA_QUESTION_LIMIT":
                            // ToUpper has no effect on digits, and Trim removes padding. TryParse
                            // also accepts a sign, so "-5" is stored as -5 and "+7" as 7.
                            var value = settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim();
                            var queslimit = 0;
                            // The Boolean that TryParse returns is not used. The code relies on
                            // the out value, which holds 0 when parsing fails.
                            Int32.TryParse(value, out queslimit);
                            // This assignment runs for every QA_QUESTION_LIMIT entry, so the last
                            // such entry in the array sets the final limit.
                            workspaceSettings.QAQuestionLimit = queslimit;
                            break;
                        // Freezing Q&A categories is a one-way flag and has no link to the index
                        // freeze handled by WORKSPACE_SETTING_FREEZE.
                        case "QA_FREEZE_CATEGORY":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.QAFreezeCategory = true;
                            }
                            break;
                        // Codes "1" to "6" map to High, Medium, Low, PCSecurity, Basic and
                        // RestrictIdToPc. Any other code leaves WorkspaceSecurityLevel unchanged.
                        case "WS_SECURITY_LEVEL":
                            // The inner switch compares whole strings, so "01" or "1.0" matches no
                            // code and leaves the level as it was.
                            switch (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim())
                            {
                                case "1":
                                    workspaceSettings.WorkspaceSecurityLevel = WorkspaceSecurity.High;
                                    break;
                                case "2":
                                    workspaceSettings.WorkspaceSecurityLevel = WorkspaceSecurity.Medium;
                                    break;
                                case "3":
                                    workspaceSettings.WorkspaceSecurityLevel = WorkspaceSecurity.Low;
                                    break;
                                case "4":
                                    workspaceSettings.WorkspaceSecurityLevel = WorkspaceSecurity.PCSecurity;
                                    break;
                                case "5":
                                    workspaceSettings.WorkspaceSecurityLevel = WorkspaceSecurity.Basic;
                                    break;
                                case "6":
                                    workspaceSettings.WorkspaceSecurityLevel = WorkspaceSecurity.RestrictIdToPc;
                                    break;
                            }
                            break;
                        // Codes "1" to "6" map to Black, Blue, Gray, Red, White and Yellow. Any
                        // other code leaves the colour unchanged.
                        case "DOC_WATERMARKING_COLOR":
                            // Colour codes are compared after upper-casing and trimming, so " 4 "
                            // selects Red, while "0" or "7" selects nothing.
                            switch (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim())
                            {
                                case "1":
                                    workspaceSettings.DocumentWatermarkingColor = WatermarkingColor.Black;
                                    break;
                                case "2":
                                    workspaceSettings.DocumentWatermarkingColor = WatermarkingColor.Blue;
                                    break;
                                case "3":
                                    workspaceSettings.DocumentWatermarkingColor = WatermarkingColor.Gray;
                                    break;
                                case "4":
                                    workspaceSettings.DocumentWatermarkingColor = WatermarkingColor.Red;
                                    break;
                                case "5":
                                    workspaceSettings.DocumentWatermarkingColor = WatermarkingColor.White;
                                    break;
                                case "6":
                                    workspaceSettings.DocumentWatermarkingColor = WatermarkingColor.Yellow;
                                    break;
                            }
                            break;
                        // Codes "1" to "5" map to Faint, Light, Medium, Dark and Distinct, from
                        // lightest to strongest. Any other code leaves the intensity unchanged.
                        case "DOC_WATERMARKING_INTENSITY":
                            // Each code maps to the enum member with the same number, from Level1
                            // for "1" to Level5 for "5". "6" and above are ignored.
                            switch (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim())
                            {
                                case "1":
                                    workspaceSettings.DocumentWatermarkingIntensity = WatermarkingIntensity.Level1;
                                    break;
                                case "2":
                                    workspaceSettings.DocumentWatermarkingIntensity = WatermarkingIntensity.Level2;
                                    break;
                                case "3":
                                    workspaceSettings.DocumentWatermarkingIntensity = WatermarkingIntensity.Level3;
                                    break;
                                case "4":
                                    workspaceSettings.DocumentWatermarkingIntensity = WatermarkingIntensity.Level4;
                                    break;
                                case "5":
                                    workspaceSettings.DocumentWatermarkingIntensity = WatermarkingIntensity.Level5;
                                    break;
                            }
                            break;
                        // Four-corner watermarking is a one-way flag, independent of the
                        // header/footer and centre placements.
                        case "DOC_WATERMARKING_FOURCORNERS":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.DocumentWatermarkingFourCorners = true;
                            }
                            break;
                        // A "T" here sets both the download flag on the settings record and
                        // IsIRMEnabled on the workspace.
                        case IRM_ENABLED:
                            // For example, an IRM_ENABLED entry valued "t" sets
                            // IRMEnabledForDownload and IsIRMEnabled. A later "F" entry leaves
                            // both true.
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.IRMEnabledForDownload = true;
                                workspace.IsIRMEnabled = true;
                            }
                            break;
                        // FOLDER_LEVEL_PERMISSION and FLP_WITH_RESTRICTION_ON_DOC_PERMISSION are
                        // set independently, and the second is not conditioned on the first here.
                        case "FOLDER_LEVEL_PERMISSION":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.FolderPermissioningEnabled = true;
                            }
                            break;
                        case "FLP_WITH_RESTRICTION_ON_DOC_PERMISSION":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.Flp_with_Restriction_On_Doc_Permission = true;
                            }
                            break;
                        // The three LIMITED_PUBLISHER switches are distinct names, so each must be
                        // "T" on its own to set its flag.
                        case "LIMITED_PUBLISHER":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.LimitedPublishingEnabled = true;
                            }
                            break;
                        // The folder variant does not need LIMITED_PUBLISHER to be "T" to take
                        // effect in this method.
                        case "LIMITED_PUBLISHER_FOLDER":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.LimitedPublisherFolderEnabled = true;
                            }
                            break;
                        // Likewise, the custom-field variant is applied whatever the other two
                        // limited-publisher entries hold.
                        case "LIMITED_PUBLISHER_CF":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.LimitedPublisherCFEnabled = true;
                            }
                            break;
                        // The mount point is stored with its original case and only trimmed. A
                        // value made only of spaces passes the emptiness check and is stored as an
                        // empty string.
                        case "GEO_MOUNTPOINT":
                            // The test runs on the raw value before any trimming, so a null value
                            // is skipped instead of reaching Trim. The last non-empty
                            // GEO_MOUNTPOINT entry wins.
                            if (!string.IsNullOrEmpty(settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value))
                            {
                                // No upper-casing is applied, so a value such as " /Data/Geo " is
                                // stored as "/Data/Geo".
                                workspaceSettings.GeoMountPoint = settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.Trim();
                            }
                            break;
                        // Binder support is a one-way switch on the settings record.
                        case "BINDER_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.BinderEnabled = true;
                            }
                            break;
                        // The remove-user alert switch only enables. "F" keeps whatever value was
                        // there before.
                        case "REMOVE_USER_ALERT_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.RemoveUserAlertEnabled = true;
                            }
                            break;
                        // The server name REMOVE_ME_ENABLED is stored as AllowSelfRemovalEnabled.
                        case "REMOVE_ME_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.AllowSelfRemovalEnabled = true;
                            }
                            break;
                        // The server name ARC_DOCUMENT_OWNER_ENABLED is stored as
                        // DocumentOwnershipEnabled.
                        case "ARC_DOCUMENT_OWNER_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.DocumentOwnershipEnabled = true;
                            }
                            break;
                        // Group member roles is another independent one-way flag.
                        case "GROUP_MEMBER_ROLES_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.IsGroupMemberRolesEnabled = true;
                            }
                            break;
                        // The naming-rule switch sets NamingRuleEnabled only when the normalised
                        // value is "T".
                        case "ARC_NAMING_RULE_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.NamingRuleEnabled = true;
                            }
                            break;
                        // This switch is read inverted. An explicit "F" (not disabled) turns
                        // AllParticipantPermissioningEnabled on. "T" or any other value leaves it
                        // as it was.
                        case "DISABLE_ALL_PART_PERM":
                            // After normalising, " f " also becomes "F" and enables the setting,
                            // while an empty value leaves the setting unchanged.
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "F")
                            {
                                workspaceSettings.AllParticipantPermissioningEnabled = true;
                            }
                            break;
                        // Public/private support is written to IsPublicPrivateEnable and is
                        // one-way like its neighbours.
                        case "PUBLIC_PRIVATE_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.IsPublicPrivateEnable = true;
                            }
                            break;
                        // OCR, dropbox, e-forms and custom alerts each set a single flag on the
                        // record and are never cleared here.
                        case "OCR_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.OCREnable = true;
                            }
                            break;
                        case "ILC_DROPBOX_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.ILCDropBoxEnable = true;
                            }
                            break;
                        // The server name EFORMS_ENABLED is stored as EFormEnable.
                        case "EFORMS_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.EFormEnable = true;
                            }
                            break;
                        // The custom alerts switch sets IsCustomAlertEnable only on a normalised
                        // "T".
                        case "CUSTOM_ALERTS_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.IsCustomAlertEnable = true;
                            }
                            break;
                        // Only a positive number is stored, so 0 or a negative value keeps the
                        // existing viewer setting. A null, empty or non-numeric value is skipped.
                        // For example, "3" stores 3
                        // and "0" stores nothing.
                        case "PDF_ILVIEWER_SETTING":
                            int pdfViewerSetting;
                            // The raw value goes to TryParse without ToUpper or Trim. The default
                            // integer parsing still accepts surrounding white space, so " 3 "
                            // stores 3, and a null value makes TryParse return false.
                            if (Int32.TryParse(settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value, out pdfViewerSetting) && pdfViewerSetting > 0)
                            {
                                // The out value is used only after TryParse succeeds and the
                                // number is positive, so a failed parse never writes the field.
                                workspaceSettings.PdfILViewerSetting = pdfViewerSetting;
                            }
                            break;
                        // Word, Excel and PowerPoint viewer settings follow the same rule as the
                        // PDF one: only values above zero replace the current setting.
                        case "WORD_ILVIEWER_SETTING":
                            int wordViewerSetting;
                            // As with the PDF setting, "-2" parses but is rejected by the positive
                            // check, which keeps the current Word setting.
                            if (Int32.TryParse(settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value, out wordViewerSetting) && wordViewerSetting > 0)
                            {
                                workspaceSettings.WordILViewerSetting = wordViewerSetting;
                            }
                            break;
                        case "EXCEL_ILVIEWER_SETTING":
                            int excelViewerSetting;
                            // The Excel setting is replaced only by a positive integer, and the
                            // last valid entry wins if the name repeats.
                            if (Int32.TryParse(settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value, out excelViewerSetting) && excelViewerSetting > 0)
                            {
                                workspaceSettings.ExcelILViewerSetting = excelViewerSetting;
                            }
                            break;
                        case "POWERPOINT_ILVIEWER_SETTING":
                            int powerpointViewerSetting;
                            // PowerPoint uses the same parse-and-positive rule. Non-numeric text
                            // such as "auto" leaves the current setting.
                            if (Int32.TryParse(settingsResponse.m_IndexSettingResponse.workspaceSettings[index].Value, out powerpointViewerSetting) && powerpointViewerSetting > 0)
                            {
                                // Since only positive values reach here, PowerpointILViewerSetting
                                // never receives 0 or a negative number from this method.
                                workspaceSettings.PowerpointILViewerSetting = powerpointViewerSetting;
                            }
                            break;
                    }
                }
            }
        }
    }
}
