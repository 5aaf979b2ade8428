/*
 * Translates a server index-setting response into in-memory workspace state. The single method
 * walks the response's array of name/value entries. For each recognised name it writes a typed
 * value onto a WorkspaceSettings object, and for some names onto an AbstractWorkspace as well.
 * Names and values are compared upper-cased and trimmed, and unknown names are skipped. Most
 * entries are 'T'/'F' flags; a few are numeric codes mapped to enums or stored as integers, and
 * one is free text. Some cases write both true and false while others only ever raise a flag, so
 * the result also depends on what the target objects held before the call.
 */
using System;
using System.ServiceModel;
using System.Web;
using System.Xml.Serialization;
using System.Security.Cryptography;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.Contracts;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.Arc.CommunicationManager.UtilImpl;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.MinetiaIL.ProxyUtility;
using HighSpeedFileTransfer;
using Newtonsoft.Json;
using System.Linq.Expressions;
using System.ServiceModel.Dispatcher;
using Lanvivio.Platform.Arc.CommunicationManager.UtilImpl.ExceptionMessages;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        /// <summary>
        /// Assigned workspace setting values to workspace object and worksapce settings object
        /// </summary>
        /// <param name="workspace">workspace</param>
        /// <param name="workspaceSettings">workspaceSettings</param>
        /// <param name="settingsResponse">settingsResponse</param>
        private void AssignWorkspaceSettings(AbstractWorkspace workspace, WorkspaceSettings workspaceSettings, IndexSettingResponse settingsResponse)
        {
            // Nothing is read or written unless the response, its inner m_IndexSettingResponse and
            // its workspaceSettings array all exist. When any of them is null the method returns
            // with both targets untouched, so their earlier values survive. Inside,
            // workspaceSettings is dereferenced without a check whenever an entry matches a known
            // name, so callers must pass a settings object. The workspace may be null, and each
            // write to it is guarded.
            if (settingsResponse != null && settingsResponse.m_IndexSettingResponse != null
                && settingsResponse.m_IndexSettingResponse.workspaceSettings != null)
            {
                // The load flag depends only on the array having at least one entry, not on any
                // entry being recognised: an array holding a single unknown name still marks the
                // workspace as loaded. An empty array leaves the flag as it was.
                if (settingsResponse.m_IndexSettingResponse.workspaceSettings.Length != 0 && workspace != null)
                {
                    // This method only ever raises the flag and never clears it, so a workspace
                    // marked once stays marked even if a later call receives an empty array.
                    workspace.IsWorkSpaceSettingLoad = true;
                }
                // Entries are applied in array order. The bound Length - 1 with <= visits each
                // index once, the same as i < Length, and an empty array runs zero times. When a
                // name appears twice, the later entry wins for settings that write both true and
                // false. For settings that only write true, any 'T' entry wins whatever its
                // position.
                for (int i = 0; i <= settingsResponse.m_IndexSettingResponse.workspaceSettings.Length - 1; i++)
                {
                    // Matching ignores case and surrounding spaces, so a TypeName of '
                    // doc_versioning ' selects the DOC_VERSIONING branch. TypeName here, and Value
                    // inside most branches, are dereferenced directly, so the response must supply
                    // both for every entry.
                    switch (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].TypeName.ToUpper().Trim())
                    {
                        // The label is the class's WORKSPACE_SETTING_FREEZE constant, which must
                        // be a compile-time constant to appear here. Because the switch value is
                        // upper-cased and trimmed, the constant only matches if it is itself
                        // upper-case with no padding.
                        case ARCCommunicator.WORKSPACE_SETTING_FREEZE:
                            // Like every case through CONVERT_TO_PDF, this one writes in both
                            // branches. 'T' (any case, padded or not) turns the setting on, and
                            // every other value, including 'F', an empty string or a typo, turns
                            // it off, so both targets always end with a definite value.
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                if (workspace != null)
                                {
                                    // FreezeIndex is called on the workspace before WasIndexFrozen
                                    // records the same state. Both happen only when a workspace
                                    // was passed, while the settings object is updated either way.
                                    workspace.FreezeIndex(true);
                                    workspace.WasIndexFrozen = true;
                                }
                                // DocumentFolderFreezeIndex mirrors the same decision, so the
                                // settings object agrees with the workspace after this entry.
                                workspaceSettings.DocumentFolderFreezeIndex = true;
                            }
                            else
                            {
                                if (workspace != null)
                                {
                                    // Any non-'T' value explicitly unfreezes, so an entry whose
                                    // Value is ' ' clears a freeze set by an earlier call or an
                                    // earlier duplicate entry.
                                    workspace.FreezeIndex(false);
                                    workspace.WasIndexFrozen = false;
                                }
                                workspaceSettings.DocumentFolderFreezeIndex = false;
                            }
                            break;
                        // Indexing is stored as Indexed on the workspace but as IndexingEnabled on
                        // the settings object. The two names differ, but this branch always gives
                        // them the same value.
                        case "DOC_ENABLE_INDEXING":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                if (workspace != null)
                                {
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
                        // PDF protection lands in IsDRMEnabled on the workspace and in DRMEnabled
                        // on the settings object, both driven by the same 'T' test.
                        case "DOC_PDF_PROTECTION":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                if (workspace != null)
                                {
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
                        // Bulk download uses the same property name on both targets, and a non-'T'
                        // value clears it on both.
                        case "DOC_BULK_DOWNLOAD_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                if (workspace != null)
                                {
                                    workspace.BulkDownloadEnabled = true;
                                }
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
                        // The effective-date flag follows the same two-sided rule. For example,
                        // 'f' and 'no' both leave EffectiveDateEnabled false on both targets.
                        case "DOC_ENABLE_EFFECTIVE_DATE":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                if (workspace != null)
                                {
                                    workspace.EffectiveDateEnabled = true;
                                }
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
                        // Sort order is the one two-sided case keyed on '1' rather than 'T'. '1'
                        // selects Name_Order, and anything else, such as '0', '2' or an empty
                        // string, falls back to Index_Position, so an unexpected value never
                        // leaves the order unset.
                        case "DOC_SORT_ORDER_BY":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "1")
                            {
                                if (workspace != null)
                                {
                                    workspace.ContentSortOrderBy = ContentSort.Name_Order;
                                }
                                workspaceSettings.DocumentSortOrder = ContentSort.Name_Order;
                            }
                            else
                            {
                                if (workspace != null)
                                {
                                    workspace.ContentSortOrderBy = ContentSort.Index_Position;
                                }
                                workspaceSettings.DocumentSortOrder = ContentSort.Index_Position;
                            }
                            break;
                        // Buyer-group and collaboration-group flags are read independently.
                        // Enabling one neither requires nor clears the other.
                        case "BUYER_GROUP":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                if (workspace != null)
                                {
                                    workspace.BuyerGroupEnabled = true;
                                }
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
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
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
                        // CONVERT_TO_PDF writes ConvertIRMDocsToPDF on the workspace and
                        // ConvertIRMDocsToPDFEnabled on the settings object. It is the last case
                        // that writes false on a non-'T' value.
                        case "CONVERT_TO_PDF":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                if (workspace != null)
                                {
                                    workspace.ConvertIRMDocsToPDF = true;
                                }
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
                        // From here on most cases are one-sided: only 'T' writes true, and any
                        // other value leaves the property as it was. These flags can therefore be
                        // raised but never lowered by this method, and a settings object reused
                        // across calls keeps an earlier true. Apart from CUSTOM_FIELD_ENABLED and
                        // the IRM_ENABLED case, they touch only the settings object.
                        case "CORE_ENABLE_MULTILINGUAL_ALERT":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.MultilingualAlertEnabled = true;
                            }
                            break;
                        // The three IRM watermark flags below are independent. Each is raised by
                        // its own 'T' entry, and none checks the others or IRM_ENABLED.
                        case "IRM_WATERMARK_OPTION":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.IRMWatermarkOption = true;
                            }
                            break;
                        case "IRM_WATERMARK_TIMESTAMP":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.IRMWatermarkTimestamp = true;
                            }
                            break;
                        case "IRM_WATERMARK_USERNAME":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.IRMWatermarkUsername = true;
                            }
                            break;
                        // Position is read from a single letter: 'd' or 'D' gives Diagonal, 'H'
                        // gives Horizontal and 'A' gives All. Any other letter or an empty value
                        // leaves IRMWatermarkPosition unchanged. The value is normalised again for
                        // each comparison, with the same result each time.
                        case "IRM_WATERMARK_POSITION":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "D")
                            {
                                workspaceSettings.IRMWatermarkPosition = WatermarkPosition.Diagonal;
                            }
                            else if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "H")
                            {
                                workspaceSettings.IRMWatermarkPosition = WatermarkPosition.Horizontal;
                            }
                            else if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "A")
                            {
                                workspaceSettings.IRMWatermarkPosition = WatermarkPosition.All;
                            }
                            break;
                        // The settings flag is set first, then the workspace flag when a workspace
                        // exists. As with the other one-sided cases, a non-'T' value clears
                        // neither.
                        case "CUSTOM_FIELD_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.CustomFieldEnabled = true;
                                if (workspace != null)
                                {
                                    workspace.IsCustomFieldEnabled = true;
                                }
                            }
                            break;
                        case "TAG_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.TagEnabled = true;
                            }
                            break;
                        // WORKFLOW_ENABLED decides nothing on its own. When it is 'T', the
                        // WORKFLOW_OPTION_VALUE entry is looked up anywhere in the same array,
                        // before or after this one, and its value chooses which flag to raise.
                        case "WORKFLOW_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                // Array.Find tests entries from the start and returns the first
                                // whose normalised name matches, or null when none does. A second
                                // option entry later in the array is therefore ignored.
                                CommonSerializeClass.workspaceSetting workflowOptionValueSetting = Array.Find(settingsResponse.m_IndexSettingResponse.workspaceSettings, item => item.TypeName.ToUpper().Trim() == "WORKFLOW_OPTION_VALUE");
                                // When no option entry exists, a 'T' here raises nothing.
                                if (workflowOptionValueSetting != null)
                                {
                                    // 'W' raises WorkflowEnabled and 'B' raises BPMEnabled. The
                                    // two checks are separate ifs, but one trimmed value cannot
                                    // equal both, so at most one flag is set, and a value such as
                                    // 'X' sets neither. The option entry has no case of its own
                                    // and reaches default when the loop visits it.
                                    if (workflowOptionValueSetting.Value.ToUpper().Trim().Equals("W"))
                                    {
                                        workspaceSettings.WorkflowEnabled = true;
                                    }

                                    if (workflowOptionValueSetting.Value.ToUpper().Trim().Equals("B"))
                                    {
                                        workspaceSettings.BPMEnabled = true;
                                    }
                                }
                            }
                            break;
                        // WSB_ENABLED and the CORE_ flags that follow are each raised by their own
                        // 'T' entry and never cleared here.
                        case "WSB_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.WSBEnabled = true;
                            }
                            break;
                        case "CORE_WELCOME_ALERT":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.ShowWelcomeAlert = true;
                            }
                            break;
                        // Restricting admin access and restricting concurrent login are separate
                        // entries. Raising one has no effect on the other.
                        case "CORE_RESTRICT_ADMIN_ACCESS":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.RestrictAdminAccess = true;
                            }
                            break;
                        case "CORE_RESTRICT_CONCURRENT_LOGIN":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.RestrictConcurrentLogin = true;
                            }
                            break;
                        case "CORE_ENABLE_FULL_TEXT_SEARCH":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.FullTextSearchEnabled = true;
                            }
                            break;
                        case "CORE_PASSWORD_RENEWAL_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.PasswordRenewalEnabled = true;
                            }
                            break;

                        // The DOC_ flags for deleted documents, versioning and hiding names or
                        // dates are independent one-sided switches. For example, DOC_HIDE_DATES
                        // 'T' with DOC_HIDE_NAMES 'F' raises only HideDatesFromReviewers.
                        case "DOC_SAVE_DELETED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.SaveDeletedDocuments = true;
                            }
                            break;

                        case "DOC_VERSIONING":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.VersionModifiedDocuments = true;
                            }
                            break;

                        case "DOC_HIDE_NAMES":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.HideNamesFromReviewers = true;
                            }
                            break;

                        case "DOC_HIDE_DATES":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.HideDatesFromReviewers = true;
                            }
                            break;

                        // The plugin-free IRM flag is read on its own and does not depend on
                        // IRM_ENABLED being 'T'.
                        case "PLUGINLESS_IRM_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.IsPluginFreeIRMProtectionEnabled = true;
                            }
                            break;

                         case "DOC_PDF_PREVENT_PRINTSCREEN":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.AllowPDFPrintScreen = true;
                            }
                            break;

                        // The DOC_WATERMARKING family is a set of independent one-sided flags,
                        // together with the colour, intensity and four-corner entries further
                        // down. No detail case checks DOC_WATERMARKING itself, so
                        // DOC_WATERMARKING_USERNAME 'T' raises its flag even when DOC_WATERMARKING
                        // is 'F' or absent.
                        case "DOC_WATERMARKING":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.WatermarkingEnabled = true;
                            }
                            break;

                        case "DOC_PDF_RESTRICT_ID_TO_PC":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.PDFRestrictIdToPC = true;
                            }
                            break;
                        case "DOC_WATERMARKING_LOCKED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.WatermarkingOnLockedDocsEnabled = true;
                            }
                            break;
                        case "DOC_WATERMARKING_USERNAME":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.WatermarkingIncludeUsername = true;
                            }
                            break;
                        case "DOC_WATERMARKING_ORGANIZATION":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.WatermarkingIncludeOrgName = true;
                            }
                            break;
                        case "DOC_WATERMARKING_TIMESTAMP":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.WatermarkingIncludeTimestamp = true;
                            }
                            break;
                        case "DOC_WATERMARKING_TEXT_LABEL":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.WatermarkingIncludeTextLabel = true;
                            }
                            break;
                        // Header/footer and centre placement are separate flags, so both can end
                        // up true when both entries are 'T'.
                        case "DOC_WATERMARKING_HEADFOOT":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.WatermarkingInHeaderFooter = true;
                            }
                            break;
                        case "DOC_WATERMARKING_CENTER":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.WatermarkingInCenter = true;
                            }
                            break;
                        // Automatic upload alerts are raised only by 'T'. Any other value keeps
                        // whatever AutoDocumentAlertsEnabled already held.
                        case "ENABLE_AUTO_ALERTS_FOR_UPLOADS":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.AutoDocumentAlertsEnabled = true;
                            }
                            break;
                        // QA_ENABLED and THREADED_QA_ENABLED are read separately. Threaded Q&A can
                        // be raised without QA_ENABLED, since neither case looks at the other.
                        case "QA_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.QAEnabled = true;
                            }
                            break;
                        case "THREADED_QA_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.ThreadedQAEnabled = true;
                            }
                            break;
                        // The question limit always assigns a number. int.TryParse leaves limit at
                        // 0 on failure, so '25' gives 25, while 'none', an empty string or a value
                        // beyond int range gives 0. ToUpper does not change digits, and a signed
                        // value such as '-5' parses to -5 and is stored as is.
                        case "QA_QUESTION_LIMIT":
                            // limit and val are declared in a switch section, whose scope is the
                            // whole switch block, so no other case can declare variables with
                            // these names.
                            int limit = 0;
                            string val = settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim();
                            int.TryParse(val, out limit);
                            workspaceSettings.QAQuestionLimit = limit;
                            break;
                        // Freezing Q&A categories follows the one-sided rule and is independent of
                        // QA_ENABLED.
                        case "QA_FREEZE_CATEGORY":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.QAFreezeCategory = true;
                            }
                            break;
                        // Only the digits '1' through '6' are accepted, mapped in order to Level1
                        // to Level6. '0', '7', 'L1' or an inner-spaced value like '1 2' leaves
                        // WorkspaceSecurityLevel unchanged, since the nested switch has no
                        // default.
                        case "WS_SECURITY_LEVEL":
                            switch (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim())
                            {
                                case "1":
                                    workspaceSettings.WorkspaceSecurityLevel = WorkspaceSecurity.Level1;
                                    break;
                                case "2":
                                    workspaceSettings.WorkspaceSecurityLevel = WorkspaceSecurity.Level2;
                                    break;
                                case "3":
                                    workspaceSettings.WorkspaceSecurityLevel = WorkspaceSecurity.Level3;
                                    break;
                                case "4":
                                    workspaceSettings.WorkspaceSecurityLevel = WorkspaceSecurity.Level4;
                                    break;
                                case "5":
                                    workspaceSettings.WorkspaceSecurityLevel = WorkspaceSecurity.Level5;
                                    break;
                                case "6":
                                    workspaceSettings.WorkspaceSecurityLevel = WorkspaceSecurity.Level6;
                                    break;
                            }
                            break;
                        // Colour codes '1' to '6' map to Black, Blue, Green, Red, White and Yellow
                        // in that order. Any other code leaves DocumentWatermarkingColor as it
                        // was.
                        case "DOC_WATERMARKING_COLOR":
                            switch (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim())
                            {
                                case "1":
                                    workspaceSettings.DocumentWatermarkingColor = WatermarkingColor.WatermarkingColorBlack;
                                    break;
                                case "2":
                                    workspaceSettings.DocumentWatermarkingColor = WatermarkingColor.WatermarkingColorBlue;
                                    break;
                                case "3":
                                    workspaceSettings.DocumentWatermarkingColor = WatermarkingColor.WatermarkingColorGreen;
                                    break;
                                case "4":
                                    workspaceSettings.DocumentWatermarkingColor = WatermarkingColor.WatermarkingColorRed;
                                    break;
                                case "5":
                                    workspaceSettings.DocumentWatermarkingColor = WatermarkingColor.WatermarkingColorWhite;
                                    break;
                                case "6":
                                    workspaceSettings.DocumentWatermarkingColor = WatermarkingColor.WatermarkingColorYellow;
                                    break;
                            }
                            break;
                        // Intensity runs from '1' (ExtraLight) to '5' (ExtraDark), lightest to
                        // darkest. '6' is ignored here even though the colour switch accepts it.
                        case "DOC_WATERMARKING_INTENSITY":
                            switch (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim())
                            {
                                case "1":
                                    workspaceSettings.DocumentWatermarkingIntensity = WatermarkingIntensity.WatermarkingIntensityExtraLight;
                                    break;
                                case "2":
                                    workspaceSettings.DocumentWatermarkingIntensity = WatermarkingIntensity.WatermarkingIntensityLight;
                                    break;
                                case "3":
                                    workspaceSettings.DocumentWatermarkingIntensity = WatermarkingIntensity.WatermarkingIntensityMedium;
                                    break;
                                case "4":
                                    workspaceSettings.DocumentWatermarkingIntensity = WatermarkingIntensity.WatermarkingIntensityDark;
                                    break;
                                case "5":
                                    workspaceSettings.DocumentWatermarkingIntensity = WatermarkingIntensity.WatermarkingIntensityExtraDark;
                                    break;
                            }
                            break;
                        // The four-corner placement flag is separate from the header/footer and
                        // centre flags above, and is only ever raised.
                        case "DOC_WATERMARKING_FOURCORNERS":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.DocumentWatermarkingFourCorners = true;
                            }
                            break;
                        // The label is the class's IRM_ENABLED constant, which, like the freeze
                        // constant, only matches if it is upper-case and unpadded. 'T' raises
                        // IRMEnabledForDownload on the settings and IsIRMEnabled on the workspace
                        // when one is passed; other values clear neither.
                        case ARCCommunicator.IRM_ENABLED:
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.IRMEnabledForDownload = true;
                                if (workspace != null)
                                {
                                    workspace.IsIRMEnabled = true;
                                }
                            }
                            break;
                        // Folder-level permissioning and its restricted variant are read
                        // separately. FLP_WITH_RESTRICTION_ON_DOC_PERMISSION 'T' raises its flag
                        // even when FOLDER_LEVEL_PERMISSION is not 'T'.
                        case "FOLDER_LEVEL_PERMISSION":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.FolderPermissioningEnabled = true;
                            }
                            break;
                        case "FLP_WITH_RESTRICTION_ON_DOC_PERMISSION":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.Flp_with_Restriction_On_Doc_Permission = true;
                            }
                            break;

                        // The three limited-publisher entries are independent. The folder and CF
                        // variants can be raised without LIMITED_PUBLISHER itself.
                        case "LIMITED_PUBLISHER":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.LimitedPublishingEnabled = true;
                            }
                            break;
                        case "LIMITED_PUBLISHER_FOLDER":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.LimitedPublisherFolderEnabled = true;
                            }
                            break;
                        case "LIMITED_PUBLISHER_CF":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.LimitedPublisherCFEnabled = true;
                            }
                            break;
                        // GEO_MOUNTPOINT is the one free-text setting and the only case that tests
                        // Value for null before use. Any non-empty value is trimmed and stored
                        // with its case kept, so ' Eu-West ' becomes 'Eu-West'. A value of only
                        // spaces passes the check and stores an empty string, while null or empty
                        // leaves GeoMountPoint unchanged.
                        case "GEO_MOUNTPOINT":
                            if (!string.IsNullOrEmpty(settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value))
                            {
                                workspaceSettings.GeoMountPoint = settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.Trim();
                            }
                            break;
                        // The binder, self-removal, document-owner, group-role and naming-rule
                        // flags below all use the one-sided 'T' rule and are independent of each
                        // other.
                        case "BINDER_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.BinderEnabled = true;
                            }
                            break;
                        case "REMOVE_USER_ALERT_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.RemoveUserAlertEnabled = true;
                            }
                            break;
                        case "REMOVE_ME_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.AllowSelfRemovalEnabled = true;
                            }
                            break;
                        case "ARC_DOCUMENT_OWNER_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.DocumentOwnershipEnabled = true;
                            }
                            break;
                        case "GROUP_MEMBER_ROLES_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.IsGroupMemberRolesEnabled = true;
                            }
                            break;
                        case "ARC_NAMING_RULE_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.NamingRuleEnabled = true;
                            }
                            break;
                        // This entry's name describes a disable switch, and the test is inverted
                        // accordingly. 'F' raises AllParticipantPermissioningEnabled, while 'T' or
                        // any other value leaves it as it was rather than clearing it.
                        case "DISABLE_ALL_PART_PERM":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "F")
                            {
                                workspaceSettings.AllParticipantPermissioningEnabled = true;
                            }
                            break;
                        // Public/private, OCR, ILC drop box, e-forms and custom alerts are each
                        // raised by their own 'T' entry; a later 'F' for the same name does not
                        // lower them.
                        case "PUBLIC_PRIVATE_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.IsPublicPrivateEnable = true;
                            }
                            break;
                        case "OCR_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.OCREnable = true;
                            }
                            break;
                        case "ILC_DROPBOX_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.ILCDropBoxEnable = true;
                            }
                            break;
                        case "EFORMS_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.EFormEnable = true;
                            }
                            break;
                        case "CUSTOM_ALERTS_ENABLED":
                            if (settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value.ToUpper().Trim() == "T")
                            {
                                workspaceSettings.IsCustomAlertEnable = true;
                            }
                            break;
                        // The viewer settings are numeric. Convert.ToInt32 parses the raw,
                        // untrimmed Value, allowing surrounding spaces, and returns 0 for null. It
                        // throws FormatException for text like 'abc' and OverflowException beyond
                        // int range. Nothing here catches these, so entries already processed stay
                        // applied and later ones are skipped. Only a positive result is stored:
                        // '3' stores 3, while '0' or '-1' leaves PdfILViewerSetting unchanged.
                        case "PDF_ILVIEWER_SETTING":
                            if (Convert.ToInt32(settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value) > 0)
                            {
                                workspaceSettings.PdfILViewerSetting = Convert.ToInt32(settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value);
                            }
                            break;
                        // Same positive-only rule as the PDF viewer setting, parsed once for the
                        // test and again for the assignment, stored in WordILViewerSetting.
                        case "WORD_ILVIEWER_SETTING":
                            if (Convert.ToInt32(settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value) > 0)
                            {
                                workspaceSettings.WordILViewerSetting = Convert.ToInt32(settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value);
                            }
                            break;
                        // Same rule again for ExcelILViewerSetting. A value of '2' stores 2, and a
                        // blank value throws as described above.
                        case "EXCEL_ILVIEWER_SETTING":
                            if (Convert.ToInt32(settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value) > 0)
                            {
                                workspaceSettings.ExcelILViewerSetting = Convert.ToInt32(settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value);
                            }
                            break;
                        // Same rule for PowerpointILViewerSetting, the last of the four viewer
                        // entries.
                        case "POWERPOINT_ILVIEWER_SETTING":
                            if (Convert.ToInt32(settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value) > 0)
                            {
                                workspaceSettings.PowerpointILViewerSetting = Convert.ToInt32(settingsResponse.m_IndexSettingResponse.workspaceSettings[i].Value);
                            }
                            break;
                        // Unrecognised names are ignored without error. This includes
                        // WORKFLOW_OPTION_VALUE, which is read through Array.Find in the
                        // WORKFLOW_ENABLED case instead.
                        default:
                            break;
                    }
                }
            }
        }
    }
}
