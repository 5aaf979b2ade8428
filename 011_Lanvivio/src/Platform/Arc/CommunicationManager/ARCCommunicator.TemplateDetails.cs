/*
 * Loads a workspace template's settings and roles from the ARC service, and reads or writes a
 * workspace's content declaration. All three methods follow the same path: fill a RequestProperty,
 * wrap it in a typed request, pass it to m_communicator.Invoke, and cast the reply to the expected
 * response type. getTemplateDetails maps name/value setting pairs onto a fresh WorkspaceSettings.
 * For some settings it also writes to the template's live Workspace, and it turns role names into
 * WorkspaceUserRoleType values. GetContentDeclaration and UpdateContentDeclaration share the
 * class-level requestPro object, creating it on first use and overwriting its WorkspaceId on every
 * call. In those two methods a failure reply becomes a WSBCommunicationException with a converted
 * error code, which is passed to ILCException.HandleException and then thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.ObjectImpl;
using Newtonsoft.Json;
using System.Xml;
using System.Xml.Serialization;

//Namespaces related to Error localization
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.BusinessObject.PM;
using CommonSerializeClass = Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Fills the given template in place and returns nothing. When the reply is not a
        /// GetTemplateDetailsResponse or carries no settings, TemplateSettings keeps whatever it
        /// held before; it is not reset. The same applies to TemplateRoles when no roles come back.
        /// </summary>
        public void getTemplateDetails(Lanvivio.Platform.ObjectImpl.WorkspaceTemplate template)
        {
            // A local RequestProperty is used here, unlike the shared requestPro of the
            // content-declaration methods, so this call leaves that shared object untouched.
            RequestProperty reqPro = new RequestProperty();
            // WorkspaceTemplateId must be a numeric string that fits a long. long.Parse throws on
            // null, non-numeric or overflowing text before any request is sent.
            reqPro.WorkspaceId = long.Parse(template.WorkspaceTemplateId);
            GetTemplateDetailsRequest getTemplateDetailsRequest = new GetTemplateDetailsRequest();
            getTemplateDetailsRequest.getTemplateDetailsRequest(reqPro);

            // Invoke returns a general response object. The as-cast below gives null for any other
            // type, and such a reply is ignored here without an exception, whereas the
            // content-declaration methods throw on a failure reply.
            var response_obj = m_communicator.Invoke(getTemplateDetailsRequest);

            var getTemplateDetailsresponseBean = response_obj as GetTemplateDetailsResponse;
            // Every link of the response chain is checked, and an empty settings array counts the
            // same as a missing one. TemplateSettings is therefore only replaced when at least one
            // setting arrived.
            if (getTemplateDetailsresponseBean != null && getTemplateDetailsresponseBean.m_TemplateDetailsResponse != null && getTemplateDetailsresponseBean.m_TemplateDetailsResponse.TemplateSettings != null && getTemplateDetailsresponseBean.m_TemplateDetailsResponse.TemplateSettings.Length > 0)
            {
                // A new WorkspaceSettings replaces any earlier one. Settings handled one-way below
                // (set only on "T") therefore fall back to whatever a new WorkspaceSettings holds
                // rather than keeping values from a previous call.
                template.TemplateSettings = new WorkspaceSettings();
                CommonSerializeClass.workspaceSetting[] workspaceSettings = getTemplateDetailsresponseBean.m_TemplateDetailsResponse.TemplateSettings;

                // Entries are processed in array order. If a TypeName repeats, the last entry wins
                // for cases that assign both true and false, while for cases that only assign true
                // on "T" a single "T" anywhere is enough. TypeNames that match no case are
                // ignored.
                foreach (CommonSerializeClass.workspaceSetting set in workspaceSettings)
                {
                    // Matching ignores case and surrounding whitespace, so " doc_versioning "
                    // matches "DOC_VERSIONING"; each Value is normalised the same way, so "t"
                    // counts as "T". A null TypeName, or a null Value in a case that calls ToUpper
                    // on it, throws NullReferenceException.
                    switch (set.TypeName.ToUpper().Trim())
                    {
                        // WORKSPACE_SETTING_FREEZE is a constant of this class. The setting is
                        // two-way: "T" freezes, any other value unfreezes. When a live Workspace
                        // exists, FreezeIndex is called and WasIndexFrozen records the same value,
                        // so the workspace and the settings copy agree after this entry.
                        case WORKSPACE_SETTING_FREEZE:
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                if (template != null && template.Workspace != null)
                                {
                                    template.Workspace.FreezeIndex(true);
                                    template.Workspace.WasIndexFrozen = true;
                                }
                                template.TemplateSettings.DocumentFolderFreezeIndex = true;
                            }
                            else
                            {
                                if (template != null && template.Workspace != null)
                                {
                                    template.Workspace.FreezeIndex(false);
                                    template.Workspace.WasIndexFrozen = false;
                                }
                                template.TemplateSettings.DocumentFolderFreezeIndex = false;
                            }
                            break;
                        // This case and the ones through CONVERT_TO_PDF follow the same two-way
                        // pattern. The value goes to the live Workspace when there is one and
                        // always to TemplateSettings, and any value other than "T" writes false.
                        case "DOC_ENABLE_INDEXING":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                if (template != null && template.Workspace != null)
                                {
                                    template.Workspace.Indexed = true;
                                }
                                template.TemplateSettings.IndexingEnabled = true;
                            }
                            else
                            {
                                if (template != null && template.Workspace != null)
                                {
                                    template.Workspace.Indexed = false;
                                }
                                template.TemplateSettings.IndexingEnabled = false;
                            }
                            break;
                        case "DOC_PDF_PROTECTION":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                if (template != null && template.Workspace != null)
                                {
                                    template.Workspace.IsDRMEnabled = true;
                                }
                                template.TemplateSettings.DRMEnabled = true;
                            }
                            else
                            {
                                if (template != null && template.Workspace != null)
                                {
                                    template.Workspace.IsDRMEnabled = false;
                                }
                                template.TemplateSettings.DRMEnabled = false;
                            }
                            break;
                        case "DOC_BULK_DOWNLOAD_ENABLED":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                if (template != null && template.Workspace != null)
                                {
                                    template.Workspace.BulkDownloadEnabled = true;
                                }
                                template.TemplateSettings.BulkDownloadEnabled = true;
                            }
                            else
                            {
                                if (template != null && template.Workspace != null)
                                {
                                    template.Workspace.BulkDownloadEnabled = false;
                                }
                                template.TemplateSettings.BulkDownloadEnabled = false;
                            }
                            break;
                        case "DOC_ENABLE_EFFECTIVE_DATE":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                if (template != null && template.Workspace != null)
                                {
                                    template.Workspace.EffectiveDateEnabled = true;
                                }
                                template.TemplateSettings.EffectiveDateEnabled = true;
                            }
                            else
                            {
                                if (template != null && template.Workspace != null)
                                {
                                    template.Workspace.EffectiveDateEnabled = false;
                                }
                                template.TemplateSettings.EffectiveDateEnabled = false;
                            }
                            break;
                        case "DOC_SORT_ORDER_BY":
                            // Sort order uses a number rather than T/F. "1" selects alphabetical
                            // order; every other value, including an empty string, selects
                            // ordering by reference id.
                            if (set.Value.ToUpper().Trim() == "1")
                            {
                                if (template != null && template.Workspace != null)
                                {
                                    template.Workspace.ContentSortOrderBy = ContentSort.ContentSortAlphabaticalOrder;
                                }
                                template.TemplateSettings.DocumentSortOrder = ContentSort.ContentSortAlphabaticalOrder;
                            }
                            else
                            {
                                if (template != null && template.Workspace != null)
                                {
                                    template.Workspace.ContentSortOrderBy = ContentSort.SortDocumentFolderByReferenceId;
                                }
                                template.TemplateSettings.DocumentSortOrder = ContentSort.SortDocumentFolderByReferenceId;
                            }
                            break;
                        case "CONVERT_TO_PDF":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                if (template != null && template.Workspace != null)
                                {
                                    template.Workspace.ConvertIRMDocsToPDF = true;
                                }
                                template.TemplateSettings.ConvertIRMDocsToPDFEnabled = true;
                            }
                            else
                            {
                                if (template != null && template.Workspace != null)
                                {
                                    template.Workspace.ConvertIRMDocsToPDF = false;
                                }
                                template.TemplateSettings.ConvertIRMDocsToPDFEnabled = false;
                            }
                            break;
                        // From here on most cases are one-way and touch only TemplateSettings, not
                        // the live Workspace. "T" sets the flag, and any other value leaves it as
                        // the new WorkspaceSettings holds it.
                        case "CORE_ENABLE_MULTILINGUAL_ALERT":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.MultilingualAlertEnabled = true;
                            }
                            break;
                        case "IRM_WATERMARK_OPTION":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.IRMWatermarkOption = true;
                            }
                            break;
                        case "IRM_WATERMARK_TIMESTAMP":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.IRMWatermarkTimestamp = true;
                            }
                            break;
                        case "IRM_WATERMARK_USERNAME":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.IRMWatermarkUsername = true;
                            }
                            break;
                        case "IRM_WATERMARK_POSITION":
                            // Position letters map D to Diagonal, H to Horizontal and A to Axial.
                            // Any other letter leaves IRMWatermarkPosition unchanged.
                            if (set.Value.ToUpper().Trim() == "D")
                            {
                                template.TemplateSettings.IRMWatermarkPosition = WatermarkPosition.Diagonal;
                            }
                            else if (set.Value.ToUpper().Trim() == "H")
                            {
                                template.TemplateSettings.IRMWatermarkPosition = WatermarkPosition.Horizontal;
                            }
                            else if (set.Value.ToUpper().Trim() == "A")
                            {
                                template.TemplateSettings.IRMWatermarkPosition = WatermarkPosition.Axial;
                            }
                            break;
                        case "TAG_ENABLED":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.TagEnabled = true;
                            }
                            break;
                        case "WSB_ENABLED":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.WSBEnabled = true;
                            }
                            break;
                        case "CORE_WELCOME_ALERT":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.ShowWelcomeAlert = true;
                            }
                            break;
                        case "CORE_RESTRICT_ADMIN_ACCESS":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.RestrictAdminAccess = true;
                            }
                            break;
                        case "CORE_RESTRICT_CONCURRENT_LOGIN":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.RestrictConcurrentLogin = true;
                            }
                            break;
                        case "CORE_PASSWORD_RENEWAL_ENABLED":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.PasswordRenewalEnabled = true;
                            }
                            break;
                        case "DOC_SAVE_DELETED":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.SaveDeletedDocuments = true;
                            }
                            break;
                        case "DOC_VERSIONING":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.VersionModifiedDocuments = true;
                            }
                            break;
                        case "DOC_HIDE_NAMES":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.HideNamesFromReviewers = true;
                            }
                            break;
                        case "DOC_HIDE_DATES":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.HideDatesFromReviewers = true;
                            }
                            break;
                        case "DOC_PDF_PREVENT_PRINTSCREEN":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.AllowPDFPrintScreen = true;
                            }
                            break;
                        case "DOC_WATERMARKING":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.WatermarkingEnabled = true;
                            }
                            break;
                        case "DOC_PDF_RESTRICT_ID_TO_PC":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.PDFRestrictIdToPC = true;
                            }
                            break;
                        case "DOC_WATERMARKING_LOCKED":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.WatermarkingOnLockedDocsEnabled = true;
                            }
                            break;
                        case "DOC_WATERMARKING_USERNAME":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.WatermarkingIncludeUsername = true;
                            }
                            break;
                        case "DOC_WATERMARKING_ORGANIZATION":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.WatermarkingIncludeOrgName = true;
                            }
                            break;
                        case "DOC_WATERMARKING_TIMESTAMP":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.WatermarkingIncludeTimestamp = true;
                            }
                            break;
                        case "DOC_WATERMARKING_TEXT_LABEL":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.WatermarkingIncludeTextLabel = true;
                            }
                            break;
                        case "DOC_WATERMARKING_HEADFOOT":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.WatermarkingInHeaderFooter = true;
                            }
                            break;
                        case "DOC_WATERMARKING_CENTER":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.WatermarkingInCenter = true;
                            }
                            break;
                        case "THREADED_QA_ENABLED":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.ThreadedQAEnabled = true;
                            }
                            break;
                        case "QA_QUESTION_LIMIT":
                            // Unlike the flag cases, the limit is always assigned, because
                            // TryParse sets i to 0 when the text is not an int. So " 25 " gives
                            // 25, while "none", an empty value or a number too large for an int
                            // gives 0. A repeated entry means the last one wins.
                            string qaQueCount = set.Value.ToUpper().Trim();
                            int i = 0;
                            Int32.TryParse(qaQueCount, out i);
                            template.TemplateSettings.QAQuestionLimit = i;
                            break;
                        case "QA_FREEZE_CATEGORY":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.QAFreezeCategory = true;
                            }
                            break;
                        case "DOC_WATERMARKING_COLOR":
                            // Colour codes 1 to 6 map, in order, to Black, Gray, Blue, Yellow, Red
                            // and Green. Any other code, such as "7" or "", leaves
                            // DocumentWatermarkingColor unchanged.
                            switch (set.Value.ToUpper().Trim())
                            {
                                case "1":
                                    template.TemplateSettings.DocumentWatermarkingColor = WatermarkingColor.Black;
                                    break;
                                case "2":
                                    template.TemplateSettings.DocumentWatermarkingColor = WatermarkingColor.Gray;
                                    break;
                                case "3":
                                    template.TemplateSettings.DocumentWatermarkingColor = WatermarkingColor.Blue;
                                    break;
                                case "4":
                                    template.TemplateSettings.DocumentWatermarkingColor = WatermarkingColor.Yellow;
                                    break;
                                case "5":
                                    template.TemplateSettings.DocumentWatermarkingColor = WatermarkingColor.Red;
                                    break;
                                case "6":
                                    template.TemplateSettings.DocumentWatermarkingColor = WatermarkingColor.Green;
                                    break;
                            }
                            break;
                        case "DOC_WATERMARKING_INTENSITY":
                            // Intensity codes 1 to 5 map to Level1 through Level5. A value such as
                            // "0" or "6" leaves the intensity unchanged.
                            switch (set.Value.ToUpper().Trim())
                            {
                                case "1":
                                    template.TemplateSettings.DocumentWatermarkingIntensity = WatermarkingIntensity.Level1;
                                    break;
                                case "2":
                                    template.TemplateSettings.DocumentWatermarkingIntensity = WatermarkingIntensity.Level2;
                                    break;
                                case "3":
                                    template.TemplateSettings.DocumentWatermarkingIntensity = WatermarkingIntensity.Level3;
                                    break;
                                case "4":
                                    template.TemplateSettings.DocumentWatermarkingIntensity = WatermarkingIntensity.Level4;
                                    break;
                                case "5":
                                    template.TemplateSettings.DocumentWatermarkingIntensity = WatermarkingIntensity.Level5;
                                    break;
                            }
                            break;
                        case "DOC_WATERMARKING_FOURCORNERS":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.DocumentWatermarkingFourCorners = true;
                            }
                            break;
                        // IRM_ENABLED is a constant of this class. On "T" it also marks the live
                        // Workspace when one exists, but it only ever sets true; any other value
                        // changes neither property.
                        case IRM_ENABLED:
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.IRMEnabledForDownload = true;
                                if (template.Workspace != null)
                                    template.Workspace.IsIRMEnabled = true;
                            }
                            break;
                        case "LIMITED_PUBLISHER":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.LimitedPublishingEnabled = true;
                            }
                            break;
                        case "LIMITED_PUBLISHER_FOLDER":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.LimitedPublisherFolderEnabled = true;
                            }
                            break;
                        case "LIMITED_PUBLISHER_CF":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.LimitedPublisherCFEnabled = true;
                            }
                            break;
                        case "GEO_MOUNTPOINT":
                            // The mount point is free-form text, so it is trimmed but not
                            // upper-cased and its case is kept. A null or empty value leaves
                            // GeoMountPoint unchanged, while a whitespace-only value is stored as
                            // an empty string after Trim.
                            if (!string.IsNullOrEmpty(set.Value))
                            {
                                //Adding trim function to avoid additional characters.
                                template.TemplateSettings.GeoMountPoint = set.Value.Trim();
                            }
                            break;
                        case "BINDER_ENABLED":
                            if (set.Value.ToUpper().Trim() == "T")
                                template.TemplateSettings.BinderEnabled = true;
                            break;
                        case "REMOVE_USER_ALERT_ENABLED":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.RemoveUserAlertEnabled = true;
                            }
                            break;
                        case "REMOVE_ME_ENABLED":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.AllowSelfRemovalEnabled = true;
                            }
                            break;
                        case "GROUP_MEMBER_ROLES_ENABLED":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.IsGroupMemberRolesEnabled = true;
                            }
                            break;
                        case "DISABLE_ALL_PART_PERM":
                            // This flag is inverted: the server reports whether all-participant
                            // permissioning is disabled. So "F" turns
                            // AllParticipantPermissioningEnabled on, and "T" or any other value
                            // leaves it untouched.
                            if (set.Value.ToUpper().Trim() == "F")
                            {
                                template.TemplateSettings.AllParticipantPermissioningEnabled = true;
                            }
                            break;
                        case "PUBLIC_PRIVATE_ENABLED":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.IsPublicPrivateEnable = true;
                            }
                            break;
                        case "OCR_ENABLED":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.OCREnable = true;
                            }
                            break;
                        case "ILC_DROPBOX_ENABLED":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.ILCDropBoxEnable = true;
                            }
                            break;
                        case "EFORMS_ENABLED":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.EFormEnable = true;
                            }
                            break;
                        case "CUSTOM_ALERTS_ENABLED":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.IsCustomAlertEnable = true;
                            }
                            break;
                        // Buyer and collaboration groups are two-way again and write false for any
                        // value other than "T". Like the cases around them, they touch
                        // TemplateSettings only.
                        case "BUYER_GROUP":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.BuyerGroupEnabled = true;
                            }
                            else
                            {
                                template.TemplateSettings.BuyerGroupEnabled = false;
                            }
                            break;
                        case "COLLABORATION_GROUP":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.CollaborationGroupEnabled = true;
                            }
                            else
                            {
                                template.TemplateSettings.CollaborationGroupEnabled = false;
                            }
                            break;
                        case "CORE_ENABLE_FULL_TEXT_SEARCH":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.FullTextSearchEnabled = true;
                            }
                            break;
                        case "QA_ENABLED":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.QAEnabled = true;
                            }
                            break;
                        case "FOLDER_LEVEL_PERMISSION":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.FolderPermissioningEnabled = true;
                            }
                            break;
                        case "FLP_WITH_RESTRICTION_ON_DOC_PERMISSION":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.Flp_with_Restriction_On_Doc_Permission = true;
                            }
                            break;
                        case "CUSTOM_FIELD_ENABLED":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.CustomFieldEnabled = true;
                            }
                            break;
                        case "ARC_DOCUMENT_OWNER_ENABLED":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.DocumentOwnershipEnabled = true;
                            }
                            break;
                        case "ARC_NAMING_RULE_ENABLED":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                template.TemplateSettings.NamingRuleEnabled = true;
                            }
                            break;
                        case "WORKFLOW_ENABLED":
                            if (set.Value.ToUpper().Trim() == "T")
                            {
                                // The workflow type sits in a separate WORKFLOW_OPTION_VALUE
                                // entry, so the whole array is searched. Array.Find returns the
                                // first match wherever it sits, making the result independent of
                                // entry order, and null when there is none.
                                CommonSerializeClass.workspaceSetting workflowOptionValue = Array.Find<CommonSerializeClass.workspaceSetting>(workspaceSettings, delegate(CommonSerializeClass.workspaceSetting workflowOptionValueSetting) { return (workflowOptionValueSetting.TypeName.ToUpper().Trim() == "WORKFLOW_OPTION_VALUE"); });
                                if (workflowOptionValue != null)
                                {
                                    // "W" enables workflow and "B" enables BPM, and the two checks
                                    // are independent. Any other option value, or a missing one,
                                    // leaves both flags as they are even though WORKFLOW_ENABLED
                                    // is "T".
                                    if (workflowOptionValue.Value.ToUpper().Trim().Equals("W"))
                                    {
                                        template.TemplateSettings.WorkflowEnabled = true;
                                    }
                                    if (workflowOptionValue.Value.ToUpper().Trim().Equals("B"))
                                    {
                                        template.TemplateSettings.BPMEnabled = true;
                                    }
                                }
                            }
                            break;
                        case "WS_SECURITY_LEVEL":
                            // A null Value is skipped here. Otherwise the raw, untrimmed and not
                            // upper-cased value goes to IsWorkspaceSecured, which decides
                            // IsSecured.
                            if (set.Value != null)
                            {
                                template.TemplateSettings.IsSecured = this.IsWorkspaceSecured(set.Value);
                            }
                            break;

                        // Plugin-free IRM protection follows the one-way pattern: "T" enables it
                        // and any other value leaves the flag untouched.
                        case "PLUGINLESS_IRM_ENABLED": 
                            if (set.Value.ToUpper().Trim() == "T")
                                template.TemplateSettings.IsPluginFreeIRMProtectionEnabled = true;  
                            break;
                    }
                }
            }

            // Roles are handled separately from settings. A reply with roles but no settings still
            // fills TemplateRoles, and a reply with settings but no roles leaves TemplateRoles as
            // it was.
            if (getTemplateDetailsresponseBean != null && getTemplateDetailsresponseBean.m_TemplateDetailsResponse != null && getTemplateDetailsresponseBean.m_TemplateDetailsResponse.TemplateRoles != null && getTemplateDetailsresponseBean.m_TemplateDetailsResponse.TemplateRoles.Length > 0)
            {
                CommonSerializeClass.TemplateRole[] templateRole = getTemplateDetailsresponseBean.m_TemplateDetailsResponse.TemplateRoles;
                // The list is rebuilt from scratch, so roles from an earlier call do not
                // accumulate.
                template.TemplateRoles = new List<WorkspaceUserRoleType>();

                foreach (CommonSerializeClass.TemplateRole role in templateRole)
                {

                    // Each role's Type string is converted by RoleHelper. The list keeps the
                    // server's order and any duplicate roles.
                    WorkspaceUserRoleType roleType = RoleHelper.GetWorkspaceUserRoleFromEngString(role.Type);
                    template.TemplateRoles.Add(roleType);
                }

            }
        }

        /// <summary>
        /// Returns null when the reply is not a GetContentDeclarationResponse or carries neither a
        /// declaration nor a failure. Throws WSBCommunicationException on a failure reply. The
        /// workspace id must parse as a long, or long.Parse throws before any request is sent.
        /// </summary>
        public ContentDeclarationDetails GetContentDeclaration(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            ContentDeclarationDetails contentDeclaration = null;
            // requestPro is a field shared with UpdateContentDeclaration and created on first use.
            // Only WorkspaceId is assigned here; its other properties, such as Xml, keep whatever
            // an earlier call stored.
            if (null == requestPro)
            {
                requestPro = new RequestProperty();
            }
            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

            GetContentDeclarationRequest getContentDeclarationRequest = new GetContentDeclarationRequest();
            getContentDeclarationRequest.getContentDeclarationRequest(requestPro);
            var response_obj = m_communicator.Invoke(getContentDeclarationRequest);
            // An unexpected response type makes the cast yield null, and both branches below are
            // then skipped, so the method returns null rather than throwing.
            var getContentDeclResponseBean = response_obj as GetContentDeclarationResponse;
            if (getContentDeclResponseBean != null && getContentDeclResponseBean.contentDeclarationResponse != null)
            {
                // A details object is created only for a successful reply, so a non-null result
                // always has both ContentDeclarationRequired and ContentDeclaration set.
                contentDeclaration = new ContentDeclarationDetails();
                // The comparison is exact and case-sensitive, so only "T" means required; "t",
                // null or any other value means not required.
                contentDeclaration.ContentDeclarationRequired = (getContentDeclResponseBean.contentDeclarationResponse.ContentDeclarationRequired == "T" ? true : false);
                // While a declaration is still required, the preference is reported as
                // NoDeclarationDefined regardless of ViewPrivatePreference. That separates an
                // unanswered declaration from a recorded one.
                if (contentDeclaration.ContentDeclarationRequired == true)
                {
                    contentDeclaration.ContentDeclaration = UserPvPDeclaration.NoDeclarationDefined;
                }
                else
                {
                    // Otherwise only an exact "Y" maps to YesViewPrivate. "N", an empty value or
                    // null map to NoDoNotViewPrivate, which matches the "Y"/"N" values
                    // UpdateContentDeclaration sends.
                    contentDeclaration.ContentDeclaration = (getContentDeclResponseBean.contentDeclarationResponse.ViewPrivatePreference == "Y" ? UserPvPDeclaration.YesViewPrivate : UserPvPDeclaration.NoDoNotViewPrivate);
                }


            }
            else if (getContentDeclResponseBean != null && getContentDeclResponseBean.failureResponse != null)
            {

                //Get the message, error codes from the Response Object and Handle Localization
                WSBCommunicationException wsbCommunicationException = new WSBCommunicationException(getContentDeclResponseBean.failureResponse.m_status.message);
                // Code and subcode are combined into one error code for the Designer destination.
                // The code is set before HandleException runs, so the handler sees it, and the
                // exception is still thrown afterwards, so callers must catch it.
                string code = getContentDeclResponseBean.failureResponse.m_status.code;
                string subcode = getContentDeclResponseBean.failureResponse.m_status.subcode;
                wsbCommunicationException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subcode, ErrorCodeDestination.Designer);
                ILCException.HandleException(wsbCommunicationException);
                throw wsbCommunicationException;
            }
            return contentDeclaration;

        }

        /// <summary>
        /// Sends the user's private-content preference for the workspace. NoDeclarationDefined
        /// returns before any request because there is no preference to send. Returns normally on
        /// success or on any reply without a failure, and throws WSBCommunicationException when the
        /// reply carries a failure.
        /// </summary>
        public void UpdateContentDeclaration(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace, UserPvPDeclaration userPvPDeclaration)
        {
            if (userPvPDeclaration == UserPvPDeclaration.NoDeclarationDefined)
                return;
            if (null == requestPro)
            {
                requestPro = new RequestProperty();
            }
            // WorkspaceId on the shared requestPro is overwritten, so the declaration goes to this
            // workspace even if the object was last used for another one.
            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());
            GetContentDeclarationUpdateRequest getContentDeclarationUpdateRequest = new GetContentDeclarationUpdateRequest();

            //Serialize to XML 
            string requestXML = SerializeToXml(new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.ContentDeclarationUpdateRequest() { ViewPrivatePreference = (userPvPDeclaration == UserPvPDeclaration.YesViewPrivate ? "Y" : "N") }, typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.ContentDeclarationUpdateRequest));

            // The body is an XML-serialized ContentDeclarationUpdateRequest whose
            // ViewPrivatePreference is "Y" for YesViewPrivate and "N" otherwise, so
            // NoDoNotViewPrivate sends "N". Storing it on requestPro before the request is built
            // below makes it part of that request.
            requestPro.Xml = requestXML;

            getContentDeclarationUpdateRequest.getContentDeclarationUpdateRequest(requestPro);
            var response_obj = m_communicator.Invoke(getContentDeclarationUpdateRequest);
            var getContentDeclUpdtResponseBean = response_obj as GetContentDeclarationUpdateResponse;
            // Only a failure is checked. A successful reply, or a reply of another type, returns
            // without further action or any result to the caller.
            if (getContentDeclUpdtResponseBean != null && getContentDeclUpdtResponseBean.failureResponse != null)
            {

                //Get the message, error codes from the Response Object and Handle Localization
                WSBCommunicationException wsbCommunicationException = new WSBCommunicationException(getContentDeclUpdtResponseBean.failureResponse.m_status.message);
                // Error handling matches GetContentDeclaration: the message comes from the failure
                // status, code and subcode are converted for the Designer destination,
                // HandleException runs first, and the exception is then thrown to the caller.
                string code = getContentDeclUpdtResponseBean.failureResponse.m_status.code;
                string subcode = getContentDeclUpdtResponseBean.failureResponse.m_status.subcode;
                wsbCommunicationException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subcode, ErrorCodeDestination.Designer);
                ILCException.HandleException(wsbCommunicationException);
                throw wsbCommunicationException;
            }
        }
    }
}
