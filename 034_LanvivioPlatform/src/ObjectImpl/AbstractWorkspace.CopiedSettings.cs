/*
 * Sorts a workspace's setting records against the clone-template settings held on the same
 * workspace, moving matching records out of the caller's list and into a returned list. Three of
 * the four methods test each record's SettingName and its exact "T" or "F" SettingValue against a
 * flag on CloneWorkspaceTemplateSettings; for workflow they test the workspace's own
 * WorkspaceSettings instead. GetDataLossSettings picks by name alone. All four scan the list,
 * collect picks into a result list and a parallel removal list, then delete the picks from the
 * caller's list after the scan. Because the caller's list shrinks, passing one list to several of
 * these methods in turn means each later call sees only what earlier calls left behind.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Platform.ObjectImpl
{
    public abstract partial class AbstractWorkspace : AbstractBusinessObject,IWorkspace,ISerializable
    {
        /// <summary>
        /// This function is used to check the setting settings which is getting enabled after copied workspace.
        /// So all WSA should be enabled.
        /// </summary>
        /// <returns>settings to be enabled after copy workspace</returns>
        public List<WorkspaceSetting> GetCopiedEnableILAdminSettings(ref List<WorkspaceSetting> wsSettings)
        {
            // Holds the records this method returns. It starts empty, so when either guard below
            // fails the method returns an empty list, never null.
            List<WorkspaceSetting> tEnableWorkspaceSettings = new List<WorkspaceSetting>();
            //retain but not display the setting are stored in workspaceSettings, remove them from wsSettings
            List<WorkspaceSetting> tRemoveWorkspaceSettings = new List<WorkspaceSetting>();
            // Both must be non-null before any record can be picked. If
            // CloneWorkspaceTemplateSettings is null, the scan is skipped and the caller's list is
            // left as it was. If wsSettings is null, the scan is also skipped, and the removal
            // step below never touches it because the removal list stays empty. The guard covers
            // only these two; WorkspaceSettings, read in the workflow case, is not checked here.
            if (CloneWorkspaceTemplateSettings != null && wsSettings != null)
            {
                // The loop only reads wsSettings, and picks are parked in the two local lists.
                // Removing from a List<T> while a foreach is enumerating it throws
                // InvalidOperationException, so deletion has to wait until the scan ends.
                foreach (WorkspaceSetting wsSetting in wsSettings)
                {
                    // A name with no case here, or a null name, matches no case and raises no
                    // error. The record then stays in wsSettings and is not returned. String case
                    // labels compare exactly and with case sensitivity, so "tag_enabled" would not
                    // match.
                    switch (wsSetting.WorkspaceSettingData.SettingName)
                    {
                        // Most cases below follow one pattern: the template flag must be true and
                        // the stored value must be exactly "T". For example, TagEnabled true with
                        // SettingValue "T" picks the record. TagEnabled true with "F", or with a
                        // lowercase "t", leaves it in the caller's list.
                        case "TAG_ENABLED":
                            if (CloneWorkspaceTemplateSettings.TagEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                // Every pick goes into both lists. The result list carries it back
                                // to the caller, and the removal list drives its deletion from
                                // wsSettings after the scan.
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;

                        // Tested against SaveDeletedDocuments. When the template has that flag
                        // false, this method never selects the record, whatever its stored value.
                        case "DOC_SAVE_DELETED":
                            if (CloneWorkspaceTemplateSettings.SaveDeletedDocuments && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;

                        // A DOC_VERSIONING record stored as "F" stays in wsSettings even when
                        // VersionModifiedDocuments is true. It can still be matched later by the
                        // disable method, which looks for "F".
                        case "DOC_VERSIONING":
                            if (CloneWorkspaceTemplateSettings.VersionModifiedDocuments && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;

                        // This record is tied to the template's DRMEnabled flag rather than to a
                        // flag with a matching name.
                        case "DOC_PDF_PROTECTION":
                            if (CloneWorkspaceTemplateSettings.DRMEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // Case order inside a string switch does not change which case runs.
                        // Listing this case before the PDF cases has the same effect as listing it
                        // after FOLDER_LEVEL_PERMISSION, as the other methods do.
                        case "FLP_WITH_RESTRICTION_ON_DOC_PERMISSION":
                            if (CloneWorkspaceTemplateSettings.Flp_with_Restriction_On_Doc_Permission && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // Tested against AllowPDFPrintScreen as written. A true flag together with
                        // a stored "T" selects the record.
                        case "DOC_PDF_PREVENT_PRINTSCREEN":
                            if (CloneWorkspaceTemplateSettings.AllowPDFPrintScreen && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // PDFRestrictIdToPC true with a stored "T" picks the record. Any other
                        // combination leaves it for the other methods.
                        case "DOC_PDF_RESTRICT_ID_TO_PC":
                            if (CloneWorkspaceTemplateSettings.PDFRestrictIdToPC && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // BulkDownloadEnabled must be true. A stored value of null also fails the
                        // "T" comparison without throwing, because == on strings handles null.
                        case "DOC_BULK_DOWNLOAD_ENABLED":
                            if (CloneWorkspaceTemplateSettings.BulkDownloadEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // BinderEnabled true with "T" picks the record. Binder records are also
                        // among the names GetDataLossSettings takes unconditionally.
                        case "BINDER_ENABLED":
                            if (CloneWorkspaceTemplateSettings.BinderEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // Tested against the template's OCREnable flag with the same "T"
                        // requirement.
                        case "OCR_ENABLED":
                            if (CloneWorkspaceTemplateSettings.OCREnable && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // Document-owner records depend on DocumentOwnershipEnabled. A template
                        // with the flag off leaves this record to GetCopiedDisableILAdminSettings
                        // or GetDisabledTemplateSettings, depending on the stored value.
                        case "ARC_DOCUMENT_OWNER_ENABLED":
                            if (CloneWorkspaceTemplateSettings.DocumentOwnershipEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // NamingRuleEnabled true with a stored "T" picks the naming-rule record.
                        case "ARC_NAMING_RULE_ENABLED":
                            if (CloneWorkspaceTemplateSettings.NamingRuleEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // FolderPermissioningEnabled drives this case independently of the FLP
                        // restriction case above. A template can have one flag on and the other
                        // off, so one record is picked while the other stays.
                        case "FOLDER_LEVEL_PERMISSION":
                            if (CloneWorkspaceTemplateSettings.FolderPermissioningEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // The three limited-publisher records below are each tested against their
                        // own template flag. For example, LimitedPublishingEnabled true with
                        // LimitedPublisherFolderEnabled false picks LIMITED_PUBLISHER but leaves
                        // LIMITED_PUBLISHER_FOLDER in wsSettings.
                        case "LIMITED_PUBLISHER":
                            if (CloneWorkspaceTemplateSettings.LimitedPublishingEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        case "LIMITED_PUBLISHER_FOLDER":
                            if (CloneWorkspaceTemplateSettings.LimitedPublisherFolderEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // LimitedPublisherCFEnabled true together with a stored "T" picks this
                        // record.
                        case "LIMITED_PUBLISHER_CF":
                            if (CloneWorkspaceTemplateSettings.LimitedPublisherCFEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // This test is inverted: the record is picked when
                        // AllParticipantPermissioningEnabled is false and the stored value is "T".
                        // Example: template flag false with value "T" picks it, while template
                        // flag true with value "T" leaves it in wsSettings.
                        case "DISABLE_ALL_PART_PERM":
                            if (!CloneWorkspaceTemplateSettings.AllParticipantPermissioningEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // QAEnabled true with "T" picks the record. This is the ordinary,
                        // non-inverted form.
                        case "QA_ENABLED":
                            if (CloneWorkspaceTemplateSettings.QAEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // Collaboration-group and buyer-group records are tested separately, each
                        // against its own template flag.
                        case "COLLABORATION_GROUP":
                            if (CloneWorkspaceTemplateSettings.CollaborationGroupEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        case "BUYER_GROUP":
                            if (CloneWorkspaceTemplateSettings.BuyerGroupEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // Also inverted: RestrictConcurrentLogin false with a stored "T" picks the
                        // record, and RestrictConcurrentLogin true never picks it here.
                        case "CORE_RESTRICT_CONCURRENT_LOGIN":
                            if (!CloneWorkspaceTemplateSettings.RestrictConcurrentLogin && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // IsGroupMemberRolesEnabled true with "T" picks the record.
                        case "GROUP_MEMBER_ROLES_ENABLED":
                            if (CloneWorkspaceTemplateSettings.IsGroupMemberRolesEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // CustomFieldEnabled true with "T" picks the record.
                        case "CUSTOM_FIELD_ENABLED":
                            if (CloneWorkspaceTemplateSettings.CustomFieldEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // This case never reads the stored SettingValue. Because && binds tighter
                        // than ||, the test reads as (template and workspace both have workflow
                        // on) or (template and workspace both have BPM on). Example: template
                        // WorkflowEnabled true, workspace WorkflowEnabled false, template
                        // BPMEnabled true and workspace BPMEnabled true give false || true, so the
                        // record is picked.
                        case "WORKFLOW_ENABLED":
                            if (CloneWorkspaceTemplateSettings.WorkflowEnabled && WorkspaceSettings.WorkflowEnabled
                                || CloneWorkspaceTemplateSettings.BPMEnabled && WorkspaceSettings.BPMEnabled)
                            {
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // WSBEnabled true with a stored "T" picks the record.
                        case "WSB_ENABLED":
                            if (CloneWorkspaceTemplateSettings.WSBEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // Tested against ILCDropBoxEnable with the usual "T" requirement.
                        case "ILC_DROPBOX_ENABLED":
                            if (CloneWorkspaceTemplateSettings.ILCDropBoxEnable && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // Tested against EFormEnable. A stored "F" leaves the record for the
                        // disable method.
                        case "EFORMS_ENABLED":
                            if (CloneWorkspaceTemplateSettings.EFormEnable && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // The watermark-option record is keyed on the template's IRMEnabled flag,
                        // and the stored value must still be "T".
                        case "IRM_WATERMARK_OPTION":
                            if (CloneWorkspaceTemplateSettings.IRMEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // AllowSelfRemovalEnabled true with "T" picks the record.
                        // GetDisabledTemplateSettings has no case for this name.
                        case "REMOVE_ME_ENABLED":
                            if (CloneWorkspaceTemplateSettings.AllowSelfRemovalEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // Unlike every other case, this one compares values instead of testing for
                        // "T". The record is picked when the template's GeoMountPoint equals the
                        // stored SettingValue, using Equals called on the template's value. Equal
                        // values cause the record to be returned and removed, and differing values
                        // leave it in wsSettings. None of the other three methods has a case for
                        // this name.
                        case "GEO_MOUNTPOINT":
                            if (CloneWorkspaceTemplateSettings.GeoMountPoint.Equals(wsSetting.WorkspaceSettingData.SettingValue))
                            {
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // IsPluginFreeIRMProtectionEnabled true with "T" picks the record. This is
                        // separate from the IRM watermark case above, so the two records can be
                        // split.
                        case "PLUGINLESS_IRM_ENABLED":
                            if (CloneWorkspaceTemplateSettings.IsPluginFreeIRMProtectionEnabled
                                && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tEnableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                    }
                }
            }

            // The Count check means wsSettings is touched only when something was picked. This is
            // also what keeps a null wsSettings from being dereferenced here.
            if (tRemoveWorkspaceSettings.Count > 0)
            {
                foreach (WorkspaceSetting wsSetting in tRemoveWorkspaceSettings)
                {
                    // Each pick is one of the list's own objects, so List<T>.Remove deletes the
                    // first element equal to it. The list is changed in place, so the caller sees
                    // the shorter list after the call.
                    wsSettings.Remove(wsSetting);
                }
            }
           
            // Picks come back in the order they appeared in wsSettings. The result is an empty
            // list when nothing matched or a guard failed.
            return tEnableWorkspaceSettings;
        }

        /// <summary>
        /// This function is used to check the setting settings which is getting disabled after copied workspace.
        /// So all WSA should be disabled.
        /// </summary>
        /// <returns>settings to be disabled after copy workspace</returns>
        public List<WorkspaceSetting> GetCopiedDisableILAdminSettings(ref List<WorkspaceSetting> wsSettings)
        {
            // This mirrors the enable method with the values flipped. A record is picked when the
            // template has the feature off and the stored value is exactly "F", so both sides
            // agree the feature is off.
            List<WorkspaceSetting> tDisableWorkspaceSettings = new List<WorkspaceSetting>();
            //retain but not display the setting are stored in DisableWorkspaceSettings, remove them from wsSettings
            List<WorkspaceSetting> tRemoveWorkspaceSettings = new List<WorkspaceSetting>();

            // These are the same two guards as in GetCopiedEnableILAdminSettings. With either one
            // null, the method returns an empty list and leaves wsSettings unchanged.
            if (CloneWorkspaceTemplateSettings != null && wsSettings != null)
            {
                foreach (WorkspaceSetting wsSetting in wsSettings)
                {
                    // There is no GEO_MOUNTPOINT case here, so geo records always stay in
                    // wsSettings after this call.
                    switch (wsSetting.WorkspaceSettingData.SettingName)
                    {
                        // Example: TagEnabled false with SettingValue "F" picks the record.
                        // TagEnabled false with "T" leaves it, and that combination is the one
                        // GetDisabledTemplateSettings looks for.
                        case "TAG_ENABLED":
                            if (!CloneWorkspaceTemplateSettings.TagEnabled && wsSetting.WorkspaceSettingData.SettingValue == "F")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;

                        // SaveDeletedDocuments false with "F" picks the record. A "T" value with
                        // the flag false is not taken here.
                        case "DOC_SAVE_DELETED":
                            if (!CloneWorkspaceTemplateSettings.SaveDeletedDocuments && wsSetting.WorkspaceSettingData.SettingValue == "F")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;

                        // VersionModifiedDocuments false with a stored "F" picks the record.
                        case "DOC_VERSIONING":
                            if (!CloneWorkspaceTemplateSettings.VersionModifiedDocuments && wsSetting.WorkspaceSettingData.SettingValue == "F")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;

                        // DRMEnabled false with "F" picks the PDF-protection record.
                        case "DOC_PDF_PROTECTION":
                            if (!CloneWorkspaceTemplateSettings.DRMEnabled && wsSetting.WorkspaceSettingData.SettingValue == "F")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // AllowPDFPrintScreen false with "F" picks the record. This is the exact
                        // negation of the enable method's test.
                        case "DOC_PDF_PREVENT_PRINTSCREEN":
                            if (!CloneWorkspaceTemplateSettings.AllowPDFPrintScreen && wsSetting.WorkspaceSettingData.SettingValue == "F")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // PDFRestrictIdToPC false with "F" picks the record.
                        case "DOC_PDF_RESTRICT_ID_TO_PC":
                            if (!CloneWorkspaceTemplateSettings.PDFRestrictIdToPC && wsSetting.WorkspaceSettingData.SettingValue == "F")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // BulkDownloadEnabled false with "F" picks the record.
                        case "DOC_BULK_DOWNLOAD_ENABLED":
                            if (!CloneWorkspaceTemplateSettings.BulkDownloadEnabled && wsSetting.WorkspaceSettingData.SettingValue == "F")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // BinderEnabled false with "F" picks the record.
                        case "BINDER_ENABLED":
                            if (!CloneWorkspaceTemplateSettings.BinderEnabled && wsSetting.WorkspaceSettingData.SettingValue == "F")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // OCREnable false with "F" picks the record.
                        case "OCR_ENABLED":
                            if (!CloneWorkspaceTemplateSettings.OCREnable && wsSetting.WorkspaceSettingData.SettingValue == "F")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // DocumentOwnershipEnabled false with "F" picks the record.
                        case "ARC_DOCUMENT_OWNER_ENABLED":
                            if (!CloneWorkspaceTemplateSettings.DocumentOwnershipEnabled && wsSetting.WorkspaceSettingData.SettingValue == "F")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // NamingRuleEnabled false with "F" picks the record.
                        case "ARC_NAMING_RULE_ENABLED":
                            if (!CloneWorkspaceTemplateSettings.NamingRuleEnabled && wsSetting.WorkspaceSettingData.SettingValue == "F")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // FolderPermissioningEnabled false with "F" picks the record,
                        // independently of the FLP restriction case that follows.
                        case "FOLDER_LEVEL_PERMISSION":
                            if (!CloneWorkspaceTemplateSettings.FolderPermissioningEnabled && wsSetting.WorkspaceSettingData.SettingValue == "F")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // Flp_with_Restriction_On_Doc_Permission false with "F" picks the record.
                        case "FLP_WITH_RESTRICTION_ON_DOC_PERMISSION":
                            if (!CloneWorkspaceTemplateSettings.Flp_with_Restriction_On_Doc_Permission && wsSetting.WorkspaceSettingData.SettingValue == "F")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // Each limited-publisher record is matched against its own template flag
                        // here as well.
                        case "LIMITED_PUBLISHER":
                            if (!CloneWorkspaceTemplateSettings.LimitedPublishingEnabled && wsSetting.WorkspaceSettingData.SettingValue == "F")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        case "LIMITED_PUBLISHER_FOLDER":
                            if (!CloneWorkspaceTemplateSettings.LimitedPublisherFolderEnabled && wsSetting.WorkspaceSettingData.SettingValue == "F")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        case "LIMITED_PUBLISHER_CF":
                            if (!CloneWorkspaceTemplateSettings.LimitedPublisherCFEnabled && wsSetting.WorkspaceSettingData.SettingValue == "F")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // The template flag is tested without negation here, the reverse of the
                        // enable method. AllParticipantPermissioningEnabled true with a stored "F"
                        // picks the record.
                        case "DISABLE_ALL_PART_PERM":
                            if (CloneWorkspaceTemplateSettings.AllParticipantPermissioningEnabled && wsSetting.WorkspaceSettingData.SettingValue == "F")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // QAEnabled false with "F" picks the record.
                        case "QA_ENABLED":
                            if (!CloneWorkspaceTemplateSettings.QAEnabled && wsSetting.WorkspaceSettingData.SettingValue == "F")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // CollaborationGroupEnabled false with "F" picks the record.
                        case "COLLABORATION_GROUP":
                            if (!CloneWorkspaceTemplateSettings.CollaborationGroupEnabled && wsSetting.WorkspaceSettingData.SettingValue == "F")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // BuyerGroupEnabled false with "F" picks the record.
                        case "BUYER_GROUP":
                            if (!CloneWorkspaceTemplateSettings.BuyerGroupEnabled && wsSetting.WorkspaceSettingData.SettingValue == "F")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // Also not negated: RestrictConcurrentLogin true with a stored "F" picks
                        // the record.
                        case "CORE_RESTRICT_CONCURRENT_LOGIN":
                            if (CloneWorkspaceTemplateSettings.RestrictConcurrentLogin && wsSetting.WorkspaceSettingData.SettingValue == "F")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // IsGroupMemberRolesEnabled false with "F" picks the record.
                        case "GROUP_MEMBER_ROLES_ENABLED":
                            if (!CloneWorkspaceTemplateSettings.IsGroupMemberRolesEnabled && wsSetting.WorkspaceSettingData.SettingValue == "F")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // CustomFieldEnabled false with "F" picks the record.
                        case "CUSTOM_FIELD_ENABLED":
                            if (!CloneWorkspaceTemplateSettings.CustomFieldEnabled && wsSetting.WorkspaceSettingData.SettingValue == "F")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // The stored value is again ignored. The test reads as (template and
                        // workspace both have workflow off) or (both have BPM off). Example:
                        // template WorkflowEnabled false and workspace WorkflowEnabled false make
                        // the first half true, so the record is picked whatever the BPM flags are.
                        // The same flags can satisfy the enable method's test too, for instance
                        // workflow on in both and BPM off in both. On a shared list, whichever
                        // method runs first takes the record.
                        case "WORKFLOW_ENABLED":
                            if (!CloneWorkspaceTemplateSettings.WorkflowEnabled && !WorkspaceSettings.WorkflowEnabled
                                || !CloneWorkspaceTemplateSettings.BPMEnabled && !WorkspaceSettings.BPMEnabled)
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // WSBEnabled false with "F" picks the record.
                        case "WSB_ENABLED":
                            if (!CloneWorkspaceTemplateSettings.WSBEnabled && wsSetting.WorkspaceSettingData.SettingValue == "F")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // ILCDropBoxEnable false with "F" picks the record.
                        case "ILC_DROPBOX_ENABLED":
                            if (!CloneWorkspaceTemplateSettings.ILCDropBoxEnable && wsSetting.WorkspaceSettingData.SettingValue == "F")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // EFormEnable false with "F" picks the record.
                        case "EFORMS_ENABLED":
                            if (!CloneWorkspaceTemplateSettings.EFormEnable && wsSetting.WorkspaceSettingData.SettingValue == "F")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // IRMEnabled false with "F" picks the watermark-option record.
                        case "IRM_WATERMARK_OPTION":
                            if (!CloneWorkspaceTemplateSettings.IRMEnabled && wsSetting.WorkspaceSettingData.SettingValue == "F")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // AllowSelfRemovalEnabled false with "F" picks the record.
                        case "REMOVE_ME_ENABLED":
                            if (!CloneWorkspaceTemplateSettings.AllowSelfRemovalEnabled && wsSetting.WorkspaceSettingData.SettingValue == "F")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // IsPluginFreeIRMProtectionEnabled false with "F" picks the record.
                        case "PLUGINLESS_IRM_ENABLED":
                            if (!CloneWorkspaceTemplateSettings.IsPluginFreeIRMProtectionEnabled
                                && wsSetting.WorkspaceSettingData.SettingValue == "F")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                    }
                }
            }

            // As in the enable method, removal runs only after the scan, and only when something
            // was picked, so a null wsSettings is never dereferenced.
            if (tRemoveWorkspaceSettings.Count > 0)
            {
                foreach (WorkspaceSetting wsSetting in tRemoveWorkspaceSettings)
                {
                    // Removes each returned record from the caller's list in place.
                    wsSettings.Remove(wsSetting);
                }
            }

            // Returns the "off on both sides" records in list order. The result is empty when
            // nothing matched.
            return tDisableWorkspaceSettings;
        }

        /// <summary>
        /// This moves the given workspace setting objects to a different list and returns all those settings which cause the structural data loss.
        /// </summary>
        /// <param name="wsSettings">The <see cref="WorkspaceSetting"/> objects registered for this workspace which need evaluation.</param>
        /// <returns>List of data loss inducing settings.</returns>
        public List<WorkspaceSetting> GetDataLossSettings(ref List<WorkspaceSetting> wsSettings)
        {
            // Unlike the other three methods, this one reads neither
            // CloneWorkspaceTemplateSettings nor any stored value. A record is picked by its name
            // alone.
            List<WorkspaceSetting> dataLossSettings = new List<WorkspaceSetting>();
            //retain but not display the setting are stored in workspaceSettings, remove them from wsSettings
            List<WorkspaceSetting> removeWorkspaceSettings = new List<WorkspaceSetting>();
            // Only wsSettings is guarded, so this method works even when
            // CloneWorkspaceTemplateSettings is null. A null list yields an empty result and
            // nothing is removed.
            if (wsSettings != null)
            {
                foreach (WorkspaceSetting wsSetting in wsSettings)
                {
                    // A listed name is picked whatever its SettingValue, so a record stored as "F"
                    // is returned just as one stored as "T" is. Names that are not listed, such as
                    // DOC_VERSIONING, the PDF settings or GEO_MOUNTPOINT, stay in wsSettings.
                    switch (wsSetting.WorkspaceSettingData.SettingName)
                    {
                        // Every case below does the same two adds. Adding a new name here takes it
                        // out of whatever list the caller passes next to the value-based methods.
                        case "TAG_ENABLED":
                            dataLossSettings.Add(wsSetting);
                            removeWorkspaceSettings.Add(wsSetting);
                            break;

                        case "BINDER_ENABLED":
                            dataLossSettings.Add(wsSetting);
                            removeWorkspaceSettings.Add(wsSetting);
                            break;

                        case "ARC_DOCUMENT_OWNER_ENABLED":
                            dataLossSettings.Add(wsSetting);
                            removeWorkspaceSettings.Add(wsSetting);
                            break;

                        case "ARC_NAMING_RULE_ENABLED":
                            dataLossSettings.Add(wsSetting);
                            removeWorkspaceSettings.Add(wsSetting);
                            break;

                        // Both the folder-permission record and the FLP restriction record below
                        // are taken unconditionally, unlike the value-based methods, which can
                        // split them.
                        case "FOLDER_LEVEL_PERMISSION":
                            dataLossSettings.Add(wsSetting);
                            removeWorkspaceSettings.Add(wsSetting);
                            break;

                        case "FLP_WITH_RESTRICTION_ON_DOC_PERMISSION":
                            dataLossSettings.Add(wsSetting);
                            removeWorkspaceSettings.Add(wsSetting);
                            break;
                        // All three limited-publisher records are taken together here, whatever
                        // their individual values.
                        case "LIMITED_PUBLISHER":
                            dataLossSettings.Add(wsSetting);
                            removeWorkspaceSettings.Add(wsSetting);
                            break;

                        case "LIMITED_PUBLISHER_FOLDER":
                            dataLossSettings.Add(wsSetting);
                            removeWorkspaceSettings.Add(wsSetting);
                            break;

                        case "LIMITED_PUBLISHER_CF":
                            dataLossSettings.Add(wsSetting);
                            removeWorkspaceSettings.Add(wsSetting);
                            break;

                        // QA, collaboration-group and buyer-group records are each taken by name
                        // alone.
                        case "QA_ENABLED":
                            dataLossSettings.Add(wsSetting);
                            removeWorkspaceSettings.Add(wsSetting);
                            break;

                        case "COLLABORATION_GROUP":
                            dataLossSettings.Add(wsSetting);
                            removeWorkspaceSettings.Add(wsSetting);
                            break;

                        case "BUYER_GROUP":
                            dataLossSettings.Add(wsSetting);
                            removeWorkspaceSettings.Add(wsSetting);
                            break;
                        case "GROUP_MEMBER_ROLES_ENABLED":
                            dataLossSettings.Add(wsSetting);
                            removeWorkspaceSettings.Add(wsSetting);
                            break;
                        case "CUSTOM_FIELD_ENABLED":
                            dataLossSettings.Add(wsSetting);
                            removeWorkspaceSettings.Add(wsSetting);
                            break;
                        // WORKFLOW_ENABLED is picked here unconditionally. The value-based methods
                        // decide it from the workflow and BPM flags.
                        case "WORKFLOW_ENABLED":
                            dataLossSettings.Add(wsSetting);
                            removeWorkspaceSettings.Add(wsSetting);
                            break;
                    }
                }
            }
            // The deletion is deferred until after the scan for the same enumeration reason as in
            // the other methods. The Count check keeps a null list from being touched.
            if (removeWorkspaceSettings.Count > 0)
            {
                foreach (WorkspaceSetting wsSetting in removeWorkspaceSettings)
                {
                    wsSettings.Remove(wsSetting);
                }
            }

            // Returns the name-matched records in list order. The caller's list no longer contains
            // them.
            return dataLossSettings;
        }

        /// <summary>
        /// This function is used to check the setting settings which disabled in the template
        /// for workspace types which are not copied from existing models
        /// </summary>
        /// <returns>settings to be disabled in template</returns>
        public List<WorkspaceSetting> GetDisabledTemplateSettings(ref List<WorkspaceSetting> wsSettings)
        {
            // Picks records that are stored as on ("T") while the template has the feature off,
            // which is where the two disagree. The guards and the deferred-removal pattern are the
            // same as in the other value-based methods.
            List<WorkspaceSetting> tDisableWorkspaceSettings = new List<WorkspaceSetting>();
            //retain but not display the setting are stored in DisableWorkspaceSettings, remove them from wsSettings
            List<WorkspaceSetting> tRemoveWorkspaceSettings = new List<WorkspaceSetting>();

            // With a null template or a null list, the method returns an empty list and leaves
            // wsSettings unchanged.
            if (CloneWorkspaceTemplateSettings != null && wsSettings != null)
            {
                foreach (WorkspaceSetting wsSetting in wsSettings)
                {
                    // Neither GEO_MOUNTPOINT nor REMOVE_ME_ENABLED has a case here, so those
                    // records always stay in wsSettings after this call.
                    switch (wsSetting.WorkspaceSettingData.SettingName)
                    {
                        // Example: TagEnabled false with SettingValue "T" picks the record.
                        // TagEnabled true with "T" is left alone, since that is the enable
                        // method's combination.
                        case "TAG_ENABLED":
                            if (!CloneWorkspaceTemplateSettings.TagEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;

                        // SaveDeletedDocuments false while the stored value is "T" picks the
                        // record.
                        case "DOC_SAVE_DELETED":
                            if (!CloneWorkspaceTemplateSettings.SaveDeletedDocuments && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;

                        // VersionModifiedDocuments false with a stored "T" picks the record.
                        case "DOC_VERSIONING":
                            if (!CloneWorkspaceTemplateSettings.VersionModifiedDocuments && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;

                        // DRMEnabled false with a stored "T" picks the PDF-protection record.
                        case "DOC_PDF_PROTECTION":
                            if (!CloneWorkspaceTemplateSettings.DRMEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // AllowPDFPrintScreen false with a stored "T" picks the record.
                        case "DOC_PDF_PREVENT_PRINTSCREEN":
                            if (!CloneWorkspaceTemplateSettings.AllowPDFPrintScreen && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // PDFRestrictIdToPC false with a stored "T" picks the record.
                        case "DOC_PDF_RESTRICT_ID_TO_PC":
                            if (!CloneWorkspaceTemplateSettings.PDFRestrictIdToPC && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // BulkDownloadEnabled false with a stored "T" picks the record.
                        case "DOC_BULK_DOWNLOAD_ENABLED":
                            if (!CloneWorkspaceTemplateSettings.BulkDownloadEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // BinderEnabled false with a stored "T" picks the record.
                        case "BINDER_ENABLED":
                            if (!CloneWorkspaceTemplateSettings.BinderEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // OCREnable false with a stored "T" picks the record.
                        case "OCR_ENABLED":
                            if (!CloneWorkspaceTemplateSettings.OCREnable && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // DocumentOwnershipEnabled false with a stored "T" picks the record.
                        case "ARC_DOCUMENT_OWNER_ENABLED":
                            if (!CloneWorkspaceTemplateSettings.DocumentOwnershipEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // NamingRuleEnabled false with a stored "T" picks the record.
                        case "ARC_NAMING_RULE_ENABLED":
                            if (!CloneWorkspaceTemplateSettings.NamingRuleEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // FolderPermissioningEnabled false with a stored "T" picks the record.
                        case "FOLDER_LEVEL_PERMISSION":
                            if (!CloneWorkspaceTemplateSettings.FolderPermissioningEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // Flp_with_Restriction_On_Doc_Permission false with a stored "T" picks the
                        // record.
                        case "FLP_WITH_RESTRICTION_ON_DOC_PERMISSION":
                            if (!CloneWorkspaceTemplateSettings.Flp_with_Restriction_On_Doc_Permission && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // The limited-publisher records are again each matched against their own
                        // flag, so they can be picked one at a time.
                        case "LIMITED_PUBLISHER":
                            if (!CloneWorkspaceTemplateSettings.LimitedPublishingEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        case "LIMITED_PUBLISHER_FOLDER":
                            if (!CloneWorkspaceTemplateSettings.LimitedPublisherFolderEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        case "LIMITED_PUBLISHER_CF":
                            if (!CloneWorkspaceTemplateSettings.LimitedPublisherCFEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // Not negated, as in the disable method:
                        // AllParticipantPermissioningEnabled true with a stored "T" picks the
                        // record.
                        case "DISABLE_ALL_PART_PERM":
                            if (CloneWorkspaceTemplateSettings.AllParticipantPermissioningEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // QAEnabled false with a stored "T" picks the record.
                        case "QA_ENABLED":
                            if (!CloneWorkspaceTemplateSettings.QAEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // CollaborationGroupEnabled false with a stored "T" picks the record.
                        case "COLLABORATION_GROUP":
                            if (!CloneWorkspaceTemplateSettings.CollaborationGroupEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // BuyerGroupEnabled false with a stored "T" picks the record.
                        case "BUYER_GROUP":
                            if (!CloneWorkspaceTemplateSettings.BuyerGroupEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // Here the template flag is negated, unlike in the disable method.
                        // RestrictConcurrentLogin false with a stored "T" picks the record. That
                        // is the same combination the enable method picks, so on a shared list
                        // whichever of the two runs first takes it.
                        case "CORE_RESTRICT_CONCURRENT_LOGIN":
                            if (!CloneWorkspaceTemplateSettings.RestrictConcurrentLogin && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // IsGroupMemberRolesEnabled false with a stored "T" picks the record.
                        case "GROUP_MEMBER_ROLES_ENABLED":
                            if (!CloneWorkspaceTemplateSettings.IsGroupMemberRolesEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // CustomFieldEnabled false with a stored "T" picks the record.
                        case "CUSTOM_FIELD_ENABLED":
                            if (!CloneWorkspaceTemplateSettings.CustomFieldEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // The stored value is not read. The test reads as (template workflow off
                        // and workspace workflow on) or (template BPM off and workspace BPM on).
                        // Example: template WorkflowEnabled false with workspace WorkflowEnabled
                        // true picks the record whatever the BPM flags are. If the workspace has
                        // both flags off, this case never picks it.
                        case "WORKFLOW_ENABLED":
                            if (!CloneWorkspaceTemplateSettings.WorkflowEnabled && WorkspaceSettings.WorkflowEnabled
                                || !CloneWorkspaceTemplateSettings.BPMEnabled && WorkspaceSettings.BPMEnabled)
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // WSBEnabled false with a stored "T" picks the record.
                        case "WSB_ENABLED":
                            if (!CloneWorkspaceTemplateSettings.WSBEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // ILCDropBoxEnable false with a stored "T" picks the record.
                        case "ILC_DROPBOX_ENABLED":
                            if (!CloneWorkspaceTemplateSettings.ILCDropBoxEnable && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // EFormEnable false with a stored "T" picks the record.
                        case "EFORMS_ENABLED":
                            if (!CloneWorkspaceTemplateSettings.EFormEnable && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // IRMEnabled false with a stored "T" picks the watermark-option record.
                        case "IRM_WATERMARK_OPTION":
                            if (!CloneWorkspaceTemplateSettings.IRMEnabled && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                        // IsPluginFreeIRMProtectionEnabled false with a stored "T" picks the
                        // record.
                        case "PLUGINLESS_IRM_ENABLED":
                            if (!CloneWorkspaceTemplateSettings.IsPluginFreeIRMProtectionEnabled
                                && wsSetting.WorkspaceSettingData.SettingValue == "T")
                            {
                                tDisableWorkspaceSettings.Add(wsSetting);
                                tRemoveWorkspaceSettings.Add(wsSetting);
                            }
                            break;
                    }
                }
            }

            // Deferred removal applies here too. Nothing is touched when no record was picked or
            // the list was null.
            if (tRemoveWorkspaceSettings.Count > 0)
            {
                foreach (WorkspaceSetting wsSetting in tRemoveWorkspaceSettings)
                {
                    // Deletes each picked record from the caller's list in place.
                    wsSettings.Remove(wsSetting);
                }
            }
           
            // Returns the records that are on in storage but off in the template, in list order.
            // The result is empty when nothing matched.
            return tDisableWorkspaceSettings;
        }  
    }
}
