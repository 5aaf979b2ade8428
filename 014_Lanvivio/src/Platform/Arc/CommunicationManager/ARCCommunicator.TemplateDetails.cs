/*
 * Fetches the details of a workspace template and the content-declaration preference from the ARC
 * service, and applies them to local business objects. Each method fills a RequestProperty with a
 * parsed workspace id and wraps it in a typed request. It sends the request through
 * m_communicator.Invoke and casts the reply to the matching response type. getTemplateDetails
 * copies each returned setting onto a new WorkspaceSettings, and for some settings onto the
 * attached Workspace, then rebuilds the template's role list. The two content-declaration methods
 * share the requestPro field, which they create on first use and whose WorkspaceId they overwrite
 * on each call; they turn a failure response into a WSBCommunicationException, pass it to
 * ILCException.HandleException and then throw it.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Platform.ObjectImpl;
using log4net;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;

using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities.ConnectionConfig.KeyManager;


using Lanvivio.Common.Utilities.Exceptions;

using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;

using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.Utilities.FaspManager;
namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region "Get Template Details"

        /// <summary>
        /// Loads the settings and roles of a template from the server and writes them into the
        /// template in place; nothing is returned. A null response, or one without template
        /// details, leaves the template untouched, and no failure response is checked, so errors
        /// the server reports are not surfaced. Settings are applied in the order the server sends
        /// them. When a type name repeats, a later two-way flag overrides an earlier one, while a
        /// one-way flag that any entry set to true stays true.
        /// </summary>
        public void getTemplateDetails(WorkspaceTemplate template)
        {
            // This is a local RequestProperty, not the requestPro field that the
            // content-declaration methods share, so this call leaves that shared state alone.
            RequestProperty requestPro = new RequestProperty();
            // Int64.Parse throws when WorkspaceTemplateId is null, empty, or not a whole number
            // within the long range, so a template without a numeric id fails before any request
            // is sent.
            requestPro.WorkspaceId = Int64.Parse(template.WorkspaceTemplateId);
            GetTemplateDetailsRequest request = new GetTemplateDetailsRequest();
            request.getTemplateDetailsRequest(requestPro);
            // The as cast yields null when Invoke returns a different response type, and the check
            // below treats that the same as no reply.
            GetTemplateDetailsResponse response = m_communicator.Invoke(request) as GetTemplateDetailsResponse;
            if (response != null && response.m_TemplateDetailsResponse != null)
            {
                // TemplateSettings is replaced only when at least one setting came back; with a
                // null or empty array the template keeps whatever settings object it already had.
                if (response.m_TemplateDetailsResponse.TemplateSettings != null && response.m_TemplateDetailsResponse.TemplateSettings.Length > 0)
                {
                    // Every case below writes into this fresh object. A flag that the server
                    // omits, or that a one-way case does not set to true, keeps the value
                    // WorkspaceSettings gives it on creation, not any value from an earlier load.
                    template.TemplateSettings = new WorkspaceSettings();

                    CommonSerializeClass.workspaceSetting[] settings = response.m_TemplateDetailsResponse.TemplateSettings;
                    // Each entry is dispatched on its type name and maps onto its own properties,
                    // except WORKFLOW_ENABLED, which also reads a second entry from the same
                    // array.
                    foreach (CommonSerializeClass.workspaceSetting setting in settings)
                    {
                        // Upper-casing and trimming make the match tolerant of case and
                        // surrounding spaces, so ' doc_versioning ' selects the DOC_VERSIONING
                        // case. A null TypeName throws here. Type names with no matching case,
                        // such as WORKFLOW_OPTION_VALUE, fall through the switch and are ignored.
                        string type = setting.TypeName.ToUpper().Trim();
                        switch (type)
                        {
                            // Case labels must be compile-time constants, so this label and
                            // IRM_ENABLED below are class constants. A value of T freezes the live
                            // workspace index and records WasIndexFrozen; any other value
                            // unfreezes it. Both paths also store the flag in the template
                            // settings.
                            case WORKSPACE_SETTING_FREEZE:
                                // Values are compared after upper-casing and trimming, so 't' and
                                // ' T ' both count as true. A null Value throws here and in the
                                // other cases; only GEO_MOUNTPOINT and WS_SECURITY_LEVEL guard
                                // against it.
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    // The Workspace is optional. When one is attached, the setting
                                    // is mirrored onto it so the open workspace reflects the
                                    // template at once; otherwise only TemplateSettings changes.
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
                            // This is a two-way flag: T sets both the workspace and the template
                            // to true, and any other value, including an empty string, sets both
                            // to false. The next four cases follow the same pattern with their own
                            // properties.
                            case "DOC_ENABLE_INDEXING":
                                if (setting.Value.ToUpper().Trim() == "T")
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
                                if (setting.Value.ToUpper().Trim() == "T")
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
                                if (setting.Value.ToUpper().Trim() == "T")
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
                                if (setting.Value.ToUpper().Trim() == "T")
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
                            // Only the value 1 selects numeric sorting; 0, 2, an empty string or
                            // anything else falls back to alphanumeric. So whenever this entry
                            // appears, the sort order is set explicitly on both objects.
                            case "DOC_SORT_ORDER_BY":
                                if (setting.Value.ToUpper().Trim() == "1")
                                {
                                    if (template != null && template.Workspace != null)
                                    {
                                        template.Workspace.ContentSortOrderBy = ContentSort.NUMERIC;
                                    }
                                    template.TemplateSettings.DocumentSortOrder = ContentSort.NUMERIC;
                                }
                                else
                                {
                                    if (template != null && template.Workspace != null)
                                    {
                                        template.Workspace.ContentSortOrderBy = ContentSort.ALPHANUMERIC;
                                    }
                                    template.TemplateSettings.DocumentSortOrder = ContentSort.ALPHANUMERIC;
                                }
                                break;
                            // This case is two-way like the ones above and is mirrored onto the
                            // workspace's ConvertIRMDocsToPDF.
                            case "CONVERT_TO_PDF":
                                if (setting.Value.ToUpper().Trim() == "T")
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
                            // From here on most cases are one-way: T sets the template flag to
                            // true, and any other value leaves the property as created without
                            // touching the Workspace.
                            case "CORE_ENABLE_MULTILINGUAL_ALERT":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.MultilingualAlertEnabled = true;
                                }
                                break;
                            // The IRM watermark flags are read on their own and are set even when
                            // IRM_ENABLED is absent or not T.
                            case "IRM_WATERMARK_OPTION":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.IRMWatermarkOption = true;
                                }
                                break;
                            case "IRM_WATERMARK_TIMESTAMP":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.IRMWatermarkTimestamp = true;
                                }
                                break;
                            case "IRM_WATERMARK_USERNAME":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.IRMWatermarkUsername = true;
                                }
                                break;
                            // Letters map to positions: D is Diagonal, H is Header and A is All.
                            // Any other letter, such as V, or an empty value leaves
                            // IRMWatermarkPosition as created.
                            case "IRM_WATERMARK_POSITION":
                                if (setting.Value.ToUpper().Trim() == "D")
                                {
                                    template.TemplateSettings.IRMWatermarkPosition = WatermarkPosition.Diagonal;
                                }
                                else
                                {
                                    if (setting.Value.ToUpper().Trim() == "H")
                                    {
                                        template.TemplateSettings.IRMWatermarkPosition = WatermarkPosition.Header;
                                    }
                                    else
                                    {
                                        if (setting.Value.ToUpper().Trim() == "A")
                                        {
                                            template.TemplateSettings.IRMWatermarkPosition = WatermarkPosition.All;
                                        }
                                    }
                                }
                                break;
                            case "TAG_ENABLED":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.TagEnabled = true;
                                }
                                break;
                            case "WSB_ENABLED":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.WSBEnabled = true;
                                }
                                break;

                            case "CORE_WELCOME_ALERT":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.ShowWelcomeAlert = true;
                                }
                                break;
                            case "CORE_RESTRICT_ADMIN_ACCESS":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.RestrictAdminAccess = true;
                                }
                                break;
                            case "CORE_RESTRICT_CONCURRENT_LOGIN":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.RestrictConcurrentLogin = true;
                                }
                                break;
                            case "CORE_PASSWORD_RENEWAL_ENABLED":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.PasswordRenewalEnabled = true;
                                }
                                break;

                            
                            case "DOC_SAVE_DELETED":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.SaveDeletedDocuments = true;
                                }
                                break;
                            case "DOC_VERSIONING":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.VersionModifiedDocuments = true;
                                }
                                break;


                            
                            
                            case "DOC_HIDE_NAMES":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.HideNamesFromReviewers = true;
                                }
                                break;
                            case "DOC_HIDE_DATES":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.HideDatesFromReviewers = true;
                                }
                                break;
                            case "DOC_PDF_PREVENT_PRINTSCREEN":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.AllowPDFPrintScreen = true;
                                }
                                break;
                            case "DOC_WATERMARKING":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.WatermarkingEnabled = true;
                                }
                                break;
                            case "DOC_PDF_RESTRICT_ID_TO_PC":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.PDFRestrictIdToPC = true;
                                }
                                break;
                            // Each DOC_WATERMARKING_* entry is an independent flag and is applied
                            // whether or not DOC_WATERMARKING itself was T.
                            case "DOC_WATERMARKING_LOCKED":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.WatermarkingOnLockedDocsEnabled = true;
                                }
                                break;
                            case "DOC_WATERMARKING_USERNAME":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.WatermarkingIncludeUsername = true;
                                }
                                break;
                            case "DOC_WATERMARKING_ORGANIZATION":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.WatermarkingIncludeOrgName = true;
                                }
                                break;
                            case "DOC_WATERMARKING_TIMESTAMP":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.WatermarkingIncludeTimestamp = true;
                                }
                                break;
                            case "DOC_WATERMARKING_TEXT_LABEL":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.WatermarkingIncludeTextLabel = true;
                                }
                                break;
                            case "DOC_WATERMARKING_HEADFOOT":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.WatermarkingInHeaderFooter = true;
                                }
                                break;
                            case "DOC_WATERMARKING_CENTER":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.WatermarkingInCenter = true;
                                }
                                break;
                            case "THREADED_QA_ENABLED":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.ThreadedQAEnabled = true;
                                }
                                break;
                            case "ENABLE_AUTO_ALERTS_FOR_UPLOADS":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.AutoDocumentAlertsEnabled = true;
                                }
                                break;
                            // Unlike the flags, this case always writes a value, because TryParse
                            // sets val to 0 on failure. For example, '25' gives 25, while 'abc' or
                            // an empty string gives 0. A number beyond the Int32 range, such as
                            // '3000000000', also gives 0. A negative number like '-5' parses and
                            // is stored as is.
                            case "QA_QUESTION_LIMIT":
                                string strQAQuestionLimit = setting.Value.ToUpper().Trim();
                                int val = 0;
                                Int32.TryParse(strQAQuestionLimit, out val);
                                template.TemplateSettings.QAQuestionLimit = val;
                                break;
                            case "QA_FREEZE_CATEGORY":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.QAFreezeCategory = true;
                                }
                                break;
                            // Codes 1 through 6 map to Blue, Orange, Green, Red, Gray and Black.
                            // Any other code, such as 0 or 7, leaves the color as created.
                            case "DOC_WATERMARKING_COLOR":
                                string document_watermarking_color = setting.Value.ToUpper().Trim();
                                switch (document_watermarking_color)
                                {
                                    case "1":
                                        template.TemplateSettings.DocumentWatermarkingColor = WatermarkingColor.Blue;
                                        break;
                                    case "2":
                                        template.TemplateSettings.DocumentWatermarkingColor = WatermarkingColor.Orange;
                                        break;
                                    case "3":
                                        template.TemplateSettings.DocumentWatermarkingColor = WatermarkingColor.Green;
                                        break;
                                    case "4":
                                        template.TemplateSettings.DocumentWatermarkingColor = WatermarkingColor.Red;
                                        break;
                                    case "5":
                                        template.TemplateSettings.DocumentWatermarkingColor = WatermarkingColor.Gray;
                                        break;
                                    case "6":
                                        template.TemplateSettings.DocumentWatermarkingColor = WatermarkingColor.Black;
                                        break;
                                }
                                break;
                            // Codes 1 through 5 run from light1 to strong; a code outside that
                            // range leaves the intensity as created.
                            case "DOC_WATERMARKING_INTENSITY":
                                string document_watermarking_intensity = setting.Value.ToUpper().Trim();
                                switch (document_watermarking_intensity)
                                {
                                    case "1":
                                        template.TemplateSettings.DocumentWatermarkingIntensity = WatermarkingIntensity.light1;
                                        break;
                                    case "2":
                                        template.TemplateSettings.DocumentWatermarkingIntensity = WatermarkingIntensity.light2;
                                        break;
                                    case "3":
                                        template.TemplateSettings.DocumentWatermarkingIntensity = WatermarkingIntensity.medium1;
                                        break;
                                    case "4":
                                        template.TemplateSettings.DocumentWatermarkingIntensity = WatermarkingIntensity.medium2;
                                        break;
                                    case "5":
                                        template.TemplateSettings.DocumentWatermarkingIntensity = WatermarkingIntensity.strong;
                                        break;
                                }
                                break;
                            case "DOC_WATERMARKING_FOURCORNERS":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.DocumentWatermarkingFourCorners = true;
                                }
                                break;

                            // This case is one-way: T enables IRM for download and marks an
                            // attached Workspace as IRM enabled. Any other value changes neither,
                            // so a workspace already marked as IRM enabled stays marked.
                            case IRM_ENABLED:
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.IRMEnabledForDownload = true;
                                    if (template.Workspace != null)
                                        template.Workspace.IsIRMEnabled = true;
                                }
                                break;
                            // The three LIMITED_PUBLISHER entries are read independently; the
                            // folder and CF flags are set even if LIMITED_PUBLISHER is absent or
                            // not T.
                            case "LIMITED_PUBLISHER":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.LimitedPublishingEnabled = true;
                                }
                                break;
                            case "LIMITED_PUBLISHER_FOLDER":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.LimitedPublisherFolderEnabled = true;
                                }
                                break;
                            case "LIMITED_PUBLISHER_CF":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.LimitedPublisherCFEnabled = true;
                                }
                                break;
                            // The mount point is the only value kept in its original case; just
                            // the surrounding spaces are removed. Null or empty values are
                            // skipped, while a value of only spaces is stored as an empty string.
                            case "GEO_MOUNTPOINT":
                                if (!String.IsNullOrEmpty(setting.Value))
                                {
                                    template.TemplateSettings.GeoMountPoint = setting.Value.Trim();
                                }
                                break;
                            case "BINDER_ENABLED":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.BinderEnabled = true;
                                }
                                break;
                            case "REMOVE_USER_ALERT_ENABLED":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.RemoveUserAlertEnabled = true;
                                }
                                break;
                            case "REMOVE_ME_ENABLED":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.AllowSelfRemovalEnabled = true;
                                }
                                break;
                            case "GROUP_MEMBER_ROLES_ENABLED":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.IsGroupMemberRolesEnabled = true;
                                }
                                break;
                            // This flag is inverted: an F here turns
                            // AllParticipantPermissioningEnabled on, and T or any other value
                            // leaves it as created.
                            case "DISABLE_ALL_PART_PERM":
                                if (setting.Value.ToUpper().Trim() == "F")
                                {
                                    template.TemplateSettings.AllParticipantPermissioningEnabled = true;
                                }
                                break;

                            case "PUBLIC_PRIVATE_ENABLED":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.IsPublicPrivateEnable = true;
                                }
                                break;
                            case "OCR_ENABLED":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.OCREnable = true;
                                }
                                break;
                            case "ILC_DROPBOX_ENABLED":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.ILCDropBoxEnable = true;
                                }
                                break;
                            case "EFORMS_ENABLED":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.EFormEnable = true;
                                }
                                break;
                            case "CUSTOM_ALERTS_ENABLED":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.IsCustomAlertEnable = true;
                                }
                                break;
                            // This flag is two-way on the template only: T sets BuyerGroupEnabled
                            // to true and any other value sets it to false, and the Workspace is
                            // not touched. COLLABORATION_GROUP below follows the same rule.
                            case "BUYER_GROUP":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.BuyerGroupEnabled = true;
                                }
                                else
                                {
                                    template.TemplateSettings.BuyerGroupEnabled = false;
                                }
                                break;

                            case "COLLABORATION_GROUP":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.CollaborationGroupEnabled = true;
                                }
                                else
                                {
                                    template.TemplateSettings.CollaborationGroupEnabled = false;
                                }
                                break;
                            case "CORE_ENABLE_FULL_TEXT_SEARCH":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.FullTextSearchEnabled = true;
                                }
                                break;
                            case "QA_ENABLED":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.QAEnabled = true;
                                }
                                break;
                            case "FOLDER_LEVEL_PERMISSION":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.FolderPermissioningEnabled = true;
                                }
                                break;
                            // This flag is set on its own value alone and does not depend on
                            // FOLDER_LEVEL_PERMISSION being T.
                            case "FLP_WITH_RESTRICTION_ON_DOC_PERMISSION":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.Flp_with_Restriction_On_Doc_Permission = true;
                                }
                                break;

                            case "CUSTOM_FIELD_ENABLED":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.CustomFieldEnabled = true;
                                }
                                break;
                            case "ARC_DOCUMENT_OWNER_ENABLED":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.DocumentOwnershipEnabled = true;
                                }
                                break;
                            case "ARC_NAMING_RULE_ENABLED":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.NamingRuleEnabled = true;
                                }
                                break;
                            // Workflow needs two entries: this one and a separate
                            // WORKFLOW_OPTION_VALUE entry. Because the whole array is searched,
                            // the option entry may come before or after this one.
                            case "WORKFLOW_ENABLED":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    // Array.Find returns the first entry whose trimmed,
                                    // upper-cased type name matches, or null when none does. It
                                    // reads TypeName on every entry it scans, so a null TypeName
                                    // before a match throws.
                                    CommonSerializeClass.workspaceSetting workflowOptionSetting = Array.Find(settings, workflowOptionValueSetting => workflowOptionValueSetting.TypeName.ToUpper().Trim() == "WORKFLOW_OPTION_VALUE");
                                    if (workflowOptionSetting != null)
                                    {
                                        // W enables workflow and B enables BPM; one value can
                                        // match only one of them, and any other value enables
                                        // neither. A null option Value throws.
                                        if (workflowOptionSetting.Value.ToUpper().Trim().Equals("W"))
                                        {
                                            template.TemplateSettings.WorkflowEnabled = true;
                                        }
                                        if (workflowOptionSetting.Value.ToUpper().Trim().Equals("B"))
                                        {
                                            template.TemplateSettings.BPMEnabled = true;
                                        }
                                    }
                                }
                                break;

                            // The raw value goes to IsWorkspaceSecured without trimming or
                            // upper-casing. A null value skips the call, so IsSecured stays as
                            // created.
                            case "WS_SECURITY_LEVEL":
                                if (setting.Value != null)
                                {
                                    template.TemplateSettings.IsSecured = IsWorkspaceSecured(setting.Value);
                                }
                                break;
                            case "PLUGINLESS_IRM_ENABLED":
                                if (setting.Value.ToUpper().Trim() == "T")
                                {
                                    template.TemplateSettings.IsPluginFreeIRMProtectionEnabled = true;
                                }
                                break;
                        }
                    }
                }

                // Roles are handled whether or not any settings came back; a null or empty role
                // array keeps the template's existing TemplateRoles list.
                if (response.m_TemplateDetailsResponse.TemplateRoles != null && response.m_TemplateDetailsResponse.TemplateRoles.Length > 0)
                {

                    CommonSerializeClass.TemplateRole[] templateRoles = response.m_TemplateDetailsResponse.TemplateRoles;
                    // A new list replaces the old one, so roles from earlier calls are not merged
                    // in. Roles are added in response order and duplicates are kept, so two
                    // entries with the same Type give two equal items.
                    template.TemplateRoles = new List<WorkspaceUserRoleType>();
                    foreach (CommonSerializeClass.TemplateRole templateRole in templateRoles)
                    {
                        // Converts the role's English type string into a WorkspaceUserRoleType
                        // through RoleHelper.
                        WorkspaceUserRoleType roleType = RoleHelper.GetWorkspaceUserRoleFromEngString(templateRole.Type);
                        template.TemplateRoles.Add(roleType);
                    }
                }
            }
        }
        #endregion "Get Template Details"
        #region Content Declaration
        /// <summary>
        /// Asks the server whether the user of the workspace still has to declare a content view
        /// preference and, if not, which preference is stored. Returns null when there is no
        /// response, or when the response carries neither details nor a failure. Throws
        /// WSBCommunicationException when the server reports a failure.
        /// </summary>
        public ContentDeclarationDetails GetContentDeclaration(AbstractWorkspace workspace)
        {
            ContentDeclarationDetails result = null;

            // requestPro is a field shared with UpdateContentDeclaration and is created on first
            // use. Only WorkspaceId is reset here, so other properties set by earlier calls, such
            // as Xml, are carried along unchanged.
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }

            // long.Parse throws if the workspace id is null or not numeric, so nothing is sent in
            // that case.
            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());
            GetContentDeclarationRequest request = new GetContentDeclarationRequest();
            request.getContentDeclarationRequest(requestPro);

            GetContentDeclarationResponse response = m_communicator.Invoke(request) as GetContentDeclarationResponse;

            // A response holding both details and a failure is read as a success, because this
            // branch is checked first.
            if (response != null && response.contentDeclarationResponse != null)
            {
                result = new ContentDeclarationDetails();
                // The comparison is exact and case-sensitive: only T marks the declaration as
                // required, so 't' or ' T' count as not required.
                result.ContentDeclarationRequired = (response.contentDeclarationResponse.ContentDeclarationRequired == "T");
                if (result.ContentDeclarationRequired)
                {
                    // While a declaration is still required, the stored preference is not read,
                    // and None tells the caller that no choice has been made yet.
                    result.ContentDeclaration = UserPvPDeclaration.None;
                }
                else
                {
                    // Only Y maps to PrivateView; N, an empty string or any other value, including
                    // a lowercase y, maps to PublicView. For example, a reply with required F and
                    // preference Y yields required false and PrivateView.
                    result.ContentDeclaration = response.contentDeclarationResponse.ViewPrivatePreference == "Y" ? UserPvPDeclaration.PrivateView : UserPvPDeclaration.PublicView;
                }
            }
            else if (response != null && response.failureResponse != null)
            {
                // The server's status message becomes the exception text.
                WSBCommunicationException wsbException = new WSBCommunicationException(response.failureResponse.m_status.message);
                string errorCode = response.failureResponse.m_status.code;
                string errorSubCode = response.failureResponse.m_status.subcode;
                // The code and subcode are converted to an ILC error code before the exception
                // reaches HandleException, so the handler sees the final code. The same exception
                // object is then thrown to the caller.
                wsbException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, errorSubCode, ErrorCodeDestination.ILC);
                ILCException.HandleException(wsbException);
                throw wsbException;
            }
            return result;
        }

        /// <summary>
        /// Sends the user's chosen view preference for the workspace to the server. Nothing is
        /// returned: a failure response becomes a thrown WSBCommunicationException, and a null
        /// response is ignored.
        /// </summary>
        public void UpdateContentDeclaration(AbstractWorkspace workspace, UserPvPDeclaration userPvPDeclaration)
        {
            // None means no choice has been made, so nothing is sent and requestPro is left
            // unchanged.
            if (userPvPDeclaration == UserPvPDeclaration.None) { return; }
            if (requestPro == null) { requestPro = new RequestProperty(); }
            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());
            GetContentDeclarationUpdateRequest request = new GetContentDeclarationUpdateRequest();

            // The preference is sent as XML: PrivateView serializes as Y, and PublicView, or any
            // other value that is not None, serializes as N. This matches how
            // GetContentDeclaration reads Y back as PrivateView.
            string req = SerializeToXml(new ContentDeclarationUpdateRequest()
            {
                ViewPrivatePreference = userPvPDeclaration == UserPvPDeclaration.PrivateView ? "Y" : "N"
            }, typeof(ContentDeclarationUpdateRequest));

            // Xml is set on the shared requestPro before requestPro is handed to the request, so
            // the request carries the new preference. The Xml stays on the field after this call.
            requestPro.Xml = req;
            request.getContentDeclarationUpdateRequest(requestPro);
            GetContentDeclarationUpdateResponse response = m_communicator.Invoke(request) as GetContentDeclarationUpdateResponse;

            // Any response without a failure, including a null one from the as cast, is treated as
            // a success.
            if (response != null && response.failureResponse != null)
            {
                WSBCommunicationException wsbException = new WSBCommunicationException(response.failureResponse.m_status.message);
                string errorCode = response.failureResponse.m_status.code;
                string errorSubCode = response.failureResponse.m_status.subcode;
                // The handling order matches GetContentDeclaration: the ILC error code is set,
                // HandleException runs, and then the exception is thrown.
                wsbException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, errorSubCode, ErrorCodeDestination.ILC);
                ILCException.HandleException(wsbException);
                throw wsbException;
            }
        }
        #endregion
    }
}
