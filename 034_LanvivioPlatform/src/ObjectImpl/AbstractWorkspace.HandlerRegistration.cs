/*
 * Builds the workspace's table of which method serves each action type. addHandlers first lets the
 * base business object register its own handlers, then pairs each action Type with an
 * ActionHandler delegate made from a method of this class, and ends by calling
 * addExchangeHandlers. Grouped by feature, the pairings cover workspace identity, users and
 * groups, folders, indexing, copy and move, local storage, permissions, custom fields, cloning,
 * ownership, reports and multi-factor entry. Order among these registrations only matters if
 * addHandler treats a repeated type specially, since every key here is distinct.
 */
#region Using directives
using System;
using System.Runtime.Serialization.Formatters.Binary;


using Lanvivio.Platform;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Action.PM;
using Lanvivio.Common.BusinessObject.Action.FileSplit;
using Lanvivio.Common.BusinessObject.Action.LinkRemapping;
using Lanvivio.Common.BusinessObject.Action.CustomFields;
using System.Collections.Concurrent;



#endregion Using directives

namespace Lanvivio.Platform.ObjectImpl
{
    public abstract partial class AbstractWorkspace : AbstractBusinessObject, IWorkspace
    {
        /// <summary>
        /// Overrides the base registration hook so a workspace answers both the inherited actions
        /// and the workspace-specific ones below; each registration is keyed by the exact Type
        /// passed to typeof.
        /// </summary>
        protected override void addHandlers()
        {
            // Runs before any workspace registration, so the inherited handlers are in place
            // first; whether a later pairing for the same type would replace an earlier one is
            // decided by addHandler, not here.
            base.addHandlers();

            // Basic identity and membership queries: name, all groups versus only active groups,
            // and users who removed themselves.
            addHandler(typeof(WorkspaceActionGetName), new ActionHandler(handleGetName));
            addHandler(typeof(WorkspaceActionGetWorkspaceGroups), new ActionHandler(handleGetWorkspaceGroups));
            addHandler(typeof(WorkspaceActionGetWorkspaceActiveGroups), new ActionHandler(handleGetWorkspaceActiveGroups));
            addHandler(typeof(WorkspaceActionGetSelfDeletedUsers), new ActionHandler(handleGetSelfDeletedUsers));
            // The plural form fetches the user list and the singular form one user; handler names
            // do not always mirror action names, so this table is where to look up which method
            // serves a type.
            addHandler(typeof(WorkspaceActionGetWorkspaceUsers), new ActionHandler(handleGetWorkspaceUsers));
            addHandler(typeof(WorkspaceActionGetWorkspaceUser), new ActionHandler(handleGetWorkspaceUser));
            // The action type says UserRole while the handler says WorkspaceUserRole; both refer
            // to the same pairing.
            addHandler(typeof(WorkspaceActionCanUpdateUserRole), new ActionHandler(handleCanUpdateWorkspaceUserRole));
            // Cloning setup: these read the users, groups and group types that can be carried into
            // a clone, and the two Cancel actions discard pending edits to those selections.
            addHandler(typeof(WorkspaceActionGetCloneableWorkspaceUsers), new ActionHandler(handleGetCloneableWorkspaceUsers));
            addHandler(typeof(WorkspaceActionGetCloneableWorkspaceGroups), new ActionHandler(handleGetCloneableWorkspaceGroups));
            addHandler(typeof(WorkspaceActionGetCloneableGroupTypes), new ActionHandler(handleGetCloneableGroupTypes));
            addHandler(typeof(WorkspaceActionCancelChangesCloneableWorkspaceGroups), new ActionHandler(handleCancelChangesCloneableWorkspaceGroups));
            addHandler(typeof(WorkspaceActionCancelChangesCloneableWorkspaceUsers), new ActionHandler(handleCancelChangesCloneableWorkspaceUsers));
            // Bulk updates for entries not yet assigned: users get a role and groups get a type.
            addHandler(typeof(WorkspaceActionUpdateUnassignedUsersRole), new ActionHandler(handleUpdateUnassignedUsersRole));
            addHandler(typeof(WorkspaceActionUpdateUnassignedGroupsType), new ActionHandler(handleUpdateUnassignedGroupsType));
            addHandler(typeof(WorkspaceActionGetRemovedUsers), new ActionHandler(handleGetRemovedUsers));
            addHandler(typeof(WorkspaceActionGetWorkspaceRoles), new ActionHandler(handleGetWorkspaceRoles));
            // The handler name repeats the full action name, unlike most entries around it.
            addHandler(typeof(WorkspaceActionGetLanguagePreferences), new ActionHandler(handleWorkspaceActionGetLanguagePreferences));
            // Folder retrieval comes in several variants (top level, time-bound, folders only,
            // lazy, backup, download), each with its own action type so callers pick the loading
            // mode by the type they send.
            addHandler(typeof(WorkspaceActionGetTopLevelFolders), new ActionHandler(handleGetTopLevelFolders));

            // The action type is singular ("Folder") while the handler is plural ("Folders").
            addHandler(typeof(WorkspaceActionGetTopLevelFolderForTimeBound), new ActionHandler(handleGetTopLevelFoldersForTimeBound));

            addHandler(typeof(WorkspaceActionGetOnlyFolders), new ActionHandler(handleGetOnlyFolders));
            addHandler(typeof(WorkspaceActionLazyGetTopLevelFolders), new ActionHandler(handleLazyGetTopLevelFolders));
            addHandler(typeof(WorkspaceActionGetBackupFolders), new ActionHandler(handleGetBackupFolders));
            addHandler(typeof(WorkspaceActionGetTopLevelFoldersForDownload), new ActionHandler(handleGetTopLevelFoldersForDownload));
            // Delete and undelete are paired; unindexing removes folders from the index without
            // deleting them, judging by the handler it is routed to.
            addHandler(typeof(WorkspaceActionDelete), new ActionHandler(handleDeleteItem));
            addHandler(typeof(WorkspaceActionUndelete), new ActionHandler(handleUndeleteItem));
            addHandler(typeof(WorkspaceActionUnindex), new ActionHandler(handleUnindexFolders));

            // Freeze-index actions: set the freeze, mark that a rollback is required, and query
            // whether the index is frozen.
            addHandler(typeof(WorkspaceActionFreezeIndex), new ActionHandler(handleFreezeIndex));
            addHandler(typeof(WorkspaceActionSetFreezeIndexRollbackRequired), new ActionHandler(handleSetFreezeIndexRollbackRequired));
            addHandler(typeof(WorkspaceActionIsFreezeIndex), new ActionHandler(handleIsFreezeIndex));            
            // Resets the loaded workspace settings.
            addHandler(typeof(WorkspaceActionResetWorkSpaceSettingLoad), new ActionHandler(handleWorkspaceActionResetWorkSpaceSettingLoad));
            // Copy-paste has matching CanCopy and CanPaste checks, so callers can test before
            // acting with the same workspace object.
            addHandler(typeof(WorkspaceActionCopyPaste), new ActionHandler(handleWorkspaceCopyPaste));
            addHandler(typeof(WorkspaceActionCanCopy), new ActionHandler(handleWorkspaceCanCopy));
            addHandler(typeof(WorkspaceActionCanPaste), new ActionHandler(handleWorkspaceCanPaste));
            addHandler(typeof(WorkspaceActionUpdateWorkspace), new ActionHandler(handleWorkspaceUpdate));
            // DCM settings are set through a handler named for the settings rather than for the
            // action.
            addHandler(typeof(WorkspaceActionSetDCM), new ActionHandler(handleDCMSettings));
            // Local storage trio: save the workspace locally, retrieve it, and ask whether a local
            // copy exists.
            addHandler(typeof(WorkspaceActionSaveWorkspace), new ActionHandler(handleSaveWorkspaceToLocally));
            addHandler(typeof(WorkspaceActionRetrieveWorkspace), new ActionHandler(handleRetrieveWorkspacefromLocally));
            addHandler(typeof(WorkspaceActionIsAvailableLocally), new ActionHandler(handleIsWorkspaceAvailableLocally));
            // A document-named action type is registered on the workspace, so an internal rename
            // of this type is routed to the workspace's own handler.
            addHandler(typeof(DocumentActionInternalRename), new ActionHandler(handleDocumentActionInternalRename));
            // Phase name lookup and the per-workspace flag that suppresses the welcome alert.
            addHandler(typeof(WorkspaceActionGetPhaseName), new ActionHandler(handleGetWorkspacePhaseName));
            addHandler(typeof(WorkspaceActionSuppressWelcomeAlert), new ActionHandler(handleSetWorkspaceSuppressWelcomeAlert));
            // Move is paired with a CanMove check, the same pattern as copy and paste above.
            addHandler(typeof(WorkspaceActionMove), new ActionHandler(handleMoveItem));
            addHandler(typeof(WorkspaceActionCanMove), new ActionHandler(handleCanMoveItem));
            // Option actions drop the Workspace prefix: save, retrieve, and retrieve the default
            // option.
            addHandler(typeof(SaveWorkspaceOptionAction), new ActionHandler(handleSaveWorkspaceOption));
            addHandler(typeof(RetrieveWorkspaceOptionAction), new ActionHandler(handleRetrieveWorkspaceOption));
            addHandler(typeof(RetrieveDefaultWorkspaceOptionAction), new ActionHandler(handleRetrieveDefaultWorkspaceOption));
            // Change-tracking queries: whether contained items changed and whether anything is
            // still waiting to be uploaded.
            addHandler(typeof(WorkspaceActionIsContainChanged), new ActionHandler(handleWorkspaceActionIsContainChanged));
            addHandler(typeof(WorkspaceActionHasAnyChangesToBeUploaded), new ActionHandler(handleWorkspaceActionHasAnyChangesToBeUploaded));
            // Cache and server retrieval paths; the download variant is registered separately from
            // the plain server retrieval.
            addHandler(typeof(WorkspaceActionRemoveWorkspaceFromCache), new ActionHandler(handleRemoveWorkspaceFromCache));
            addHandler(typeof(WorkspaceActionRetrieveWorkspaceFromServer), new ActionHandler(handleRetrieveWorkspaceFromServer));
            addHandler(typeof(WorkspaceActionRetrieveWorkspaceForDownload), new ActionHandler(handleRetrieveWorkspaceForDownload));

            // Index error handling: cancel pending changes and fetch the error report.
            addHandler(typeof(WorkspaceActionCancelIndexErrorChanges), new ActionHandler(handleCancelIndexErrorChanges));
            addHandler(typeof(WorkspaceActionGetIndexErrorReport), new ActionHandler(handleGetIndexErrorReport));

            // Pre-processing has three steps: enable it, ask whether it is enabled, and run it.
            addHandler(typeof(WorkspaceActionPreProcessingEnable), new ActionHandler(handlePreProcessingEnable));
            addHandler(typeof(WorkspaceActionIsPreProcessingEnable), new ActionHandler(handleIsPreProcessingEnable));
            addHandler(typeof(WorkspaceActionPreProcessing), new ActionHandler(handlePreProcessing));

			// PDF link remapping: enable, run, poll status, fetch the generated and sync report
			// paths, and cancel.
			addHandler(typeof(WorkspaceActionEnablePDFLinkRemapping), new ActionHandler(handleEnablePDFLinkRemapping));
            addHandler(typeof(WorkspaceActionPDFLinkRemapping), new ActionHandler(handlePDFLinkRemapping));
            addHandler(typeof(WorkspaceActionGetLinkRemappingStatus), new ActionHandler(handleWorkspaceActionGetLinkRemappingStatus));
            addHandler(typeof(WorkspaceActionGetLinkRemappingGeneratedReportPath), new ActionHandler(handleWorkspaceActionGetLinkRemappingGeneratedReportPath));
            addHandler(typeof(WorkspaceActionGetLinkRemappingGeneratedSyncReportPath), new ActionHandler(handleWorkspaceActionGetLinkRemappingGeneratedSyncReportPath));
            addHandler(typeof(WorkspaceActionCancelLinkRemapping), new ActionHandler(handleWorkspaceActionCancelLinkRemapping));


			// Index and sync-queue state: add an index, check the sync queue, report indexed
			// state, and read saved workspace details.
			addHandler(typeof(WorkspaceActionAddIndex), new ActionHandler(handleAddIndex));
            addHandler(typeof(WorkspaceActionIsInSynchQueue), new ActionHandler(handleIsInSynchQueue));
            addHandler(typeof(WorkspaceActionIndexed), new ActionHandler(handleIndexed));
            addHandler(typeof(WorkspaceActionGetSavedWorkspaceDetail), new ActionHandler(handleGetSavedWorkspaceDetail));

            // Feature flags read by callers: effective date, public/private, and whether the
            // workspace can be cloned.
            addHandler(typeof(WorkspaceActionIsEffectiveDateEnabled), new ActionHandler(handleEffectiveDateEnabled));
            addHandler(typeof(WorkspaceActionIsPublicPrivateEnabled), new ActionHandler(handlePublicPrivateEnabled));
            addHandler(typeof(WorkspaceActionGetIsCloneable), new ActionHandler(handleIsCloneable));
            
            // Content creation on the server and locally, plus separate permission checks for
            // folders, placeholders and publications.
            addHandler(typeof(CreateContentAction), new ActionHandler(handleCreateContent));
            addHandler(typeof(CreateLocalContentAction), new ActionHandler(handleCreateLocalContent));
            addHandler(typeof(CanCreateFolderAction), new ActionHandler(handleCanCreateFolder));
            addHandler(typeof(CanCreatePlaceholderAction), new ActionHandler(handleCanCreatePlaceholder));
            addHandler(typeof(CanCreatePublicationAction), new ActionHandler(handleCanCreatePublication));
            
            // Preference and agreement flow: read and write personal preferences, then fetch,
            // accept or cancel the workspace agreement.
            addHandler(typeof(WorkspaceActionGetMyPVPPreferences), new ActionHandler(handleGetMyPreferences));
            addHandler(typeof(WorkspaceActionSetMyPVPPreferences), new ActionHandler(handleSetMyPreferences));
            addHandler(typeof(WorkspaceActionGetWorkspaceAgreementData), new ActionHandler(handleGetAgreementData));
            addHandler(typeof(WorkspaceActionAcceptWorkspaceAgreement), new ActionHandler(handleAcceptAgreement));
            addHandler(typeof(WorkspaceActionCancelWorkspaceAgreement), new ActionHandler(handleCancelAgreement));
            // Effective-date sorting state and the document list share this block.
            addHandler(typeof(WorkspaceActionHasSortedForEffectiveDate), new ActionHandler(handleWorkspaceActionHasSortedForEffectiveDate));
            addHandler(typeof(WorkspaceActionGetDocumentList), new ActionHandler(handleGetDocumentList));

            // Group permission staging: staged permissions are added, removed or reverted before
            // being saved, and the Is* queries report on new, any, or conflicting permissions.
            addHandler(typeof(WorkspaceActionGetNonPermissionedGroups), new ActionHandler(handleGetNonPermissionedGroups));
            addHandler(typeof(WorkspaceActionGetGroupPermissions), new ActionHandler(handleGetGroupPermissions));
            addHandler(typeof(WorkspaceActionSetContentGroupPermission), new ActionHandler(handleSetContentGroupPermissions));
            addHandler(typeof(WorkspaceActionAddStagedGroupPermissions), new ActionHandler(handleAddStagedGroupPermissions));
            addHandler(typeof(WorkspaceActionRemoveStagedGroupPermissions), new ActionHandler(handleRemoveStagedGroupPermissions));
            addHandler(typeof(WorkspaceActionRevertStagedPermissions), new ActionHandler(handleRevertStagedGroupPermissions));
            addHandler(typeof(WorkspaceActionIsAnyNewContentPermissioned), new ActionHandler(handleIsAnyNewContentPermissioned));
            addHandler(typeof(WorkspaceActionIsAnyContentPermissioned), new ActionHandler(handleIsAnyContentPermissioned));
            addHandler(typeof(WorkspaceActionIsConflictingPermission), new ActionHandler(handleIsConflictingPermission));
            addHandler(typeof(WorkspaceActionGetAllPermissionedGroups), new ActionHandler(handleGetAllPermissionedGroups));
            // Alert recipients are set and read as groups, alongside staging permissions.
            addHandler(typeof(WorkspaceActionSetGroupsToSendAlert), new ActionHandler(handleSetGroupsToSendAlert));
            addHandler(typeof(WorkspaceActionGetGroupsToSendAlert), new ActionHandler(handleGetGroupsToSendAlert));
            addHandler(typeof(WorkspaceActionSetStagingPermissions), new ActionHandler(handleSetStagingPermissions));

            // Saving commits content permissions, and applying pushes group permissions onto
            // content; the data source query sits with them.
            addHandler(typeof(WorkspaceActionSaveContentPermission), new ActionHandler(handleSaveContentPermission));
            addHandler(typeof(WorkspaceActionApplyGroupPermissions), new ActionHandler(handleApplyContentGroupPermissions));
            addHandler(typeof(WorkspaceActionGetDataSource), new ActionHandler(handleWorkspaceActionGetDataSource));
            
            // Creating a workspace user has a second form, registered below, that does not add the
            // user.
            addHandler(typeof(WorkspaceActionCreateWorkspaceUser), new ActionHandler(handleCreateWorkspaceUser));
            // AvID and deal currency each come as a Set/Get pair.
            addHandler(typeof(WorkspaceActionSetAvID), new ActionHandler(handleWorkspaceActionSetAvID));
            addHandler(typeof(WorkspaceActionGetAvID), new ActionHandler(handleWorkspaceActionGetAvID));
            addHandler(typeof(WorkspaceActionSetDealCurrency), new ActionHandler(handleWorkspaceActionSetDealCurrency));
            addHandler(typeof(WorkspaceActionGetDealCurrency), new ActionHandler(handleWorkspaceActionGetDealCurrency));
            
            // User lookups by id and by user id are separate actions, followed by delete and group
            // create, add, delete and undelete.
            addHandler(typeof(WorkspaceActionCreateWorkspaceUserWithoutAdd), new ActionHandler(handleCreateWorkspaceUserWithoutAdd));
            addHandler(typeof(WorkspaceActionGetUserById), new ActionHandler(handleGetUserById));
            addHandler(typeof(WorkspaceActionGetUserByUserId), new ActionHandler(handleGetUserByUserId));
            addHandler(typeof(WorkspaceActionDeleteWorkspaceUser), new ActionHandler(handleDeleteWorkspaceUser));
            addHandler(typeof(WorkspaceActionCreateWorkspaceGroup), new ActionHandler(handleCreateWorkspaceGroup));
            addHandler(typeof(WorkspaceActionAddWorkspaceGroup), new ActionHandler(handleAddWorkspaceGroup));
            addHandler(typeof(WorkspaceActionDeleteWorkspaceGroups), new ActionHandler(handleDeleteWorkspaceGroups));
            addHandler(typeof(WorkspaceActionUnDeleteWorkspaceGroups), new ActionHandler(handleUnDeleteWorkspaceGroups));


            // Content notes are read and written; the effective date is read only.
            addHandler(typeof(WorkspaceActionGetContentNote), new ActionHandler(handleGetContentNote));
            addHandler(typeof(WorkspaceActionSetContentNote), new ActionHandler(handleSetContentNote));
            addHandler(typeof(WorkspaceActionGetEffectiveDate), new ActionHandler(handleGetEffectiveDate));


            // New-content cleanup, collaboration and buyer group flags, and the size of newly
            // created content.
            addHandler(typeof(WorkspaceActionDeleteNewContent), new ActionHandler(handleDeleteNewContent));
            addHandler(typeof(WorkspaceActionCollaborationGroupEnabled), new ActionHandler(handleCollaborationGroupEnabled));
            addHandler(typeof(WorkspaceActionBuyerGroupEnabled), new ActionHandler(handleBuyerGroupEnabled));
            addHandler(typeof(WorkspaceActionGetNewlyCreatedContentSize), new ActionHandler(handleGetNewContentSize));
            // Protection queries: whether DRM is on, whether any content needs protecting, whether
            // the agreement must be accepted, and converting IRM documents to PDF.
            addHandler(typeof(WorkspaceActionIsDRMEnabled), new ActionHandler(handleIsDRMEnabled));
            addHandler(typeof(WorkspaceActionIsAnyContentToProtect), new ActionHandler(handleIsAnyContentToProtect));
            addHandler(typeof(WorkspaceActionNeedToAcceptWorkspaceAgreement), new ActionHandler(handleNeedToAcceptWorkspaceAgreement));
            addHandler(typeof(WorkspaceActionConvertIRMDocsToPDF), new ActionHandler(handleConvertIRMDocsToPDF));

            // Synchronization and a check for whether every participant permission is disabled.
            addHandler(typeof(WorkspaceActionSynchronize), new ActionHandler(handleSynchronize));
            addHandler(typeof(WorkspaceActionHasAllParticipantPermissionDisabled), new ActionHandler(handleWorkspaceActionHasAllParticipantPermissionDisabled));

            // Retrieval of workspace data filtered by date.
            addHandler(typeof(WorkspaceActionRetrieveWSByDate), new ActionHandler(handleRetrieveWSByDate));

            // Settings read and entry-state lookup used when a user enters the workspace.
            addHandler(typeof(WorkspaceActionGetWorkspaceSettings), new ActionHandler(handleGetWorkspaceSettings));
            addHandler(typeof(WorkspaceActionGetWorkspaceEntryState), new ActionHandler(handleWorkspaceActionGetWorkspaceEntryState));

			// Multi-factor entry: challenge answers and one-time passwords are validated, and
			// delivery methods, mobile numbers and email supply where a password can be sent.
			addHandler(typeof(WorkspaceActionValidateChallengeAnswer), new ActionHandler(handleWorkspaceActionValidateChallengeAnswer));
			
			addHandler(typeof(WorkspaceActionValidateOneTimePassword), new ActionHandler(handleWorkspaceActionValidateOneTimePassword));
			addHandler(typeof(WorkspaceActionValidateOneTimePasswordByDeliveryMethod), new ActionHandler(handleWorkspaceActionValidateOneTimePasswordByDeliveryMethod));
			addHandler(typeof(WorkspaceActionGetDeliveryMethodsToSendOneTimePassword), new ActionHandler(handleWorkspaceActionGetDeliveryMethodsToSendOneTimePassword));
            // Asset location is set and the geo mount point is read, registered among the
            // multi-factor actions.
            addHandler(typeof(WorkspaceActionSetAssetLocation), new ActionHandler(handleWorkspaceActionSetAssetLocation));
            addHandler(typeof(WorkspaceActionGetGeoMountPoint), new ActionHandler(handleWorkspaceActionGetGeoMountPoint));
			addHandler(typeof(WorkspaceActionSendDeliveryMethodValue), new ActionHandler(handleWorkspaceActionSendDeliveryMethodValue));
			addHandler(typeof(WorkspaceActionGetMultiFactorChallengeQuestion), new ActionHandler(handleWorkspaceActionGetMultiFactorChallengeQuestion));
			addHandler(typeof(WorkspaceActionGetUserMobileNumbers), new ActionHandler(handleWorkspaceActionGetUserMobileNumbers));
			addHandler(typeof(WorkspaceActionGetUserEmail), new ActionHandler(handleWorkspaceActionGetUserEmail));

			// Custom field definitions: read all or by type, create, report status, add, delete,
			// save changes, and toggle active status.
			addHandler(typeof(WorkspaceActionGetFieldDefinitions), new ActionHandler(handleWorkspaceActionGetFieldDefinitions));
            addHandler(typeof(WorkspaceActionCreateFieldDefinition), new ActionHandler(handleWorkspaceActionCreateFieldDefinition));
            addHandler(typeof(WorkspaceActionGetFieldDefinitionsForType), new ActionHandler(handleWorkspaceActionGetFieldDefinitionsForType));
            addHandler(typeof(WorkspaceActionGetCustomFieldsStatus), new ActionHandler(handleWorkspaceActionGetCustomFieldsStatus));
            addHandler(typeof(WorkspaceActionAddCustomField), new ActionHandler(handleWorkspaceActionAddCustomField));
            addHandler(typeof(WorkspaceActionDeleteCustomFields), new ActionHandler(handleWorkspaceActionDeleteCustomFields));
            addHandler(typeof(WorkspaceActionSaveCustomFieldChanges), new ActionHandler(handleWorkspaceActionSaveCustomFieldChanges));
            // CustomFieldActiveStatusAction has no Workspace prefix but is still served by a
            // workspace handler.
            addHandler(typeof(CustomFieldActiveStatusAction), new ActionHandler(handleWorkspaceActionCustomFieldActiveStatus));

            // Per-field settings (default, enable, required, read-only) are edited, then either
            // discarded or saved, with preferences handled the same way.
            addHandler(typeof(WorkspaceActionSetDefaultCF), new ActionHandler(handleWorkspaceActionSetDefaultCF));
            addHandler(typeof(WorkspaceActionUpdateCustomFieldsEnable), new ActionHandler(handleWorkspaceActionUpdateCustomFieldsEnable));
            addHandler(typeof(WorkspaceActionUpdateCustomFieldIsRequire), new ActionHandler(handleWorkspaceActionUpdateCustomFieldIsRequire));
            addHandler(typeof(WorkspaceActionUpdateCustomFieldIsReadOnly), new ActionHandler(handleWorkspaceActionUpdateCustomFieldIsReadOnly));
            addHandler(typeof(WorkspaceActionDiscardCustomFieldChanges), new ActionHandler(handleWorkspaceActionDiscardCustomFieldChanges));
            addHandler(typeof(WorkspaceActionSaveCustomFieldPreferences), new ActionHandler(handleWorkspaceActionSaveCustomFieldPreferences));
            addHandler(typeof(WorkspaceActionDiscardCustomFieldPreferences), new ActionHandler(handleWorkspaceActionDiscardCustomFieldPreferences));

            // Custom field values on content: fetch content as a business object, apply values for
            // create or edit, apply group values, or discard them.
            addHandler(typeof(WorkspaceActionGetContentAsBusinessObject), new ActionHandler(handleWorkspaceActionGetContentAsBusinessObject));
            addHandler(typeof(WorkspaceActionApplyCustomFieldValues), new ActionHandler(handleWorkspaceActionApplyCustomFieldValues));
            addHandler(typeof(WorkspaceActionApplyCustomFieldValuesForEdit), new ActionHandler(handleWorkspaceActionApplyCustomFieldValuesForEdit));
            addHandler(typeof(WorkspaceActionApplyGroupCustomFieldValues), new ActionHandler(handleWorkspaceActionApplyGroupCustomFieldValues));
            addHandler(typeof(WorkspaceActionDiscardCustomFieldValues), new ActionHandler(handleWorkspaceActionDiscardCustomFieldValues));

            // Queries for which folders, content or groups still have required custom fields.
            addHandler(typeof(WorkspaceActionGetFolderWhereCustomFieldsRequire), new ActionHandler(handleWorkspaceActionGetFolderWhereCustomFieldsRequire));
            addHandler(typeof(WorkspaceActionGetContentWhereCustomFieldsRequire), new ActionHandler(handleWorkspaceActionGetContentWhereCustomFieldsRequire));
            addHandler(typeof(WorkspaceActionGetGroupWhereCustomFieldsRequire), new ActionHandler(handleWorkspaceActionGetGroupWhereCustomFieldsRequire));
            // The namespace-qualified type fixes which WorkspaceActionPopulateDeletedDocs is
            // registered, independent of the other imported namespaces.
            addHandler(typeof(Lanvivio.Common.BusinessObject.Action.WorkspaceActionPopulateDeletedDocs), new ActionHandler(handlePopulateDeletedDocs));
            addHandler(typeof(WorkspaceActionGetCustomFieldStatusServerPublished), new ActionHandler(handleWorkspaceActionGetCustomFieldStatusServerPublished));
            addHandler(typeof(WorkspaceActionGetIsCustomFieldEnabled), new ActionHandler(handleWorkspaceActionGetIsCustomFieldEnabled));
            // Common resolves against the enclosing Lanvivio namespace, so this names
            // Lanvivio.Common.BusinessObject.Action.CustomFields.
            addHandler(typeof(Common.BusinessObject.Action.CustomFields.WorkspaceActionGetActivePublishedCustomFields), new ActionHandler(handleWorkspaceActionGetActivePublishedCustomFields));
            addHandler(typeof(WorkspaceActionIsAnyRequiredCustomField), new ActionHandler(handleWorkspaceActionIsAnyRequiredCustomFields));
            addHandler(typeof(WorkspaceActionGetOrganizationName), new ActionHandler(handleGetWorkspaceOrganizationName));
            addHandler(typeof(WorkspaceActionGetActivePublishedCustomFieldsForType), new ActionHandler(handleWorkspaceActionGetActivePublishedCustomFieldsForType));
            // Create, create-folder and folder custom-field update permission checks registered
            // together.
            addHandler(typeof(WorkspaceActionCanApplyCreatePermission), new ActionHandler(handleCanApplyCreatePermission));
            addHandler(typeof(WorkspaceActionCanApplyCreateFolderPermission), new ActionHandler(handleCanApplyCreateFolderPermission));
            addHandler(typeof(WorkspaceActionCanApplyUpdateFolderCFPermission), new ActionHandler(handleCanApplyUpdateFolderCFPermission));

            // Finders for a workspace group, a single user by id, and a set of users.
            addHandler(typeof(WorkspaceActionFindWorkspaceGroup), new ActionHandler(handleFindWorkspaceGroup));
            addHandler(typeof(WorkspaceActionFindUserByID), new ActionHandler(handleFindUser));
            addHandler(typeof(WorkspaceActionFindUsers), new ActionHandler(handleFindUsers));

            // Content rollback and the cloning options that apply to this workspace.
            addHandler(typeof(WorkspaceActionRollbackContent), new ActionHandler(handleRollbackContent));

            addHandler(typeof(WorkspaceActionGetApplicableCloningOptions), new ActionHandler(handleGetApplicableCloningOptions));

            
            // Business processes can be listed and cloned.
            addHandler(typeof(WorkspaceActionGetBusinessProcesses), new ActionHandler(handleWorkspaceActionGetBusinessProcesses));
            addHandler(typeof(WorkspaceActionCloneBusinessProcesses), new ActionHandler(handleWorkspaceActionCloneBusinessProcesses));
            

            addHandler(typeof(WorkspaceActionGetTagDefinitions), new ActionHandler(handleWorkspaceActionGetTagDefinitions));

            // Workspace data and settings reads; two of the types are namespace-qualified to
            // Lanvivio.Common.BusinessObject.Action.
            addHandler(typeof(Common.BusinessObject.Action.WorkspaceActionGetWorkspaceData), new ActionHandler(handleGetWorkspaceData));
            addHandler(typeof(WorkspaceActionGetWorkspaceSettingsData), new ActionHandler(handleGetWorkspaceSettingsData));
            addHandler(typeof(Common.BusinessObject.Action.WorkspaceActionGetWorkspaceSettingsWithCopyStatus), new ActionHandler(handleGetWorkspaceSettingsWithCopyStatus));
            
            // Saving data, saving or cancelling settings changes, and reading contents together
            // with their custom field values.
            addHandler(typeof(WorkspaceActionSaveWorkspaceData), new ActionHandler(handleSaveWorkspaceData));
            addHandler(typeof(WorkspaceActionSaveWorkspaceSettingsChanges), new ActionHandler(handleSaveWorkspaceSettingsChanges));
            addHandler(typeof(WorkspaceActionGetContentsWithCustomFieldValues), new ActionHandler(handleGetContentsWithCustomFieldValues));

            addHandler(typeof(WorkspaceActionCancelWorkspaceSettingsChanges), new ActionHandler(handleCancelWorkspaceSettingsChanges));

            // Document criteria list plus document-centric and document-access reports.
            addHandler(typeof(WorkspaceActionGetDocumentCriteriaList), new ActionHandler(handleGetDocumentCriteriaList));

            addHandler(typeof(WorkspaceActionGetDocCentricReport), new ActionHandler(handleGetDocCentricReport));

            addHandler(typeof(WorkspaceActionGetDocAccessReport), new ActionHandler(handleGetDocAccessReport));

            // Cloning selection is saved, cancelled, set to clone everything, or queried for an
            // all-selected state.
            addHandler(typeof(WorkspaceActionSaveCloningSelection), new ActionHandler(handleSaveCloningSelection));

            addHandler(typeof(WorkspaceActionCancelCloningSelection), new ActionHandler(handleCancelCloningSelection));

            addHandler(typeof(WorkspaceActionSetForCloneAll), new ActionHandler(handleSetForCloneAll));

            addHandler(typeof(WorkspaceActionIsSelectedAllForCloning), new ActionHandler(handleIsSelectedAllForCloning));

            // Upload comparison report generation.
            addHandler(typeof(WorkspaceActionGenerateUploadCompReport), new ActionHandler(handleGenerateUploadCompReport));

            // Document ownership: read it, list owning groups and users, then set the ownership
            // type and the owning group or user.
            addHandler(typeof(WorkspaceActionGetDocumentOwnership), new ActionHandler(handleGetDocumentOwnership));
            addHandler(typeof(WorkspaceActionGetAvailableOwningGroups), new ActionHandler(handleGetOwningGroups));
            addHandler(typeof(WorkspaceActionGetAvailableOwningUsers), new ActionHandler(handleGetOwningUsers));
            addHandler(typeof(WorkspaceActionSetOwnershipType), new ActionHandler(handleSetOwnershipType));
            addHandler(typeof(WorkspaceActionSetOwningGroup), new ActionHandler(handleSetOwningGroup));
            addHandler(typeof(WorkspaceActionSetOwningUser), new ActionHandler(handleSetOwningUser));
            // Member roles within a workspace group.
            addHandler(typeof(WorkspaceActionGetWorkspaceGroupMemberRoles), new ActionHandler(handleGetWorkspaceGroupUserRoles));

            // Copies custom field values onto their definitions.
            addHandler(typeof(WorkspaceActionApplyCFValuesToCFDefinitions), new ActionHandler(handleApplyCFValuesToCFDefinitions));

            // Documents that protection does not support, and the permission-applied flag read and
            // written as a pair.
            addHandler(typeof(WorkspaceActionGetProtectionNonSupportedDocuments), new ActionHandler(handleGetProtectionNonSupportedDocuments));
            addHandler(typeof(WorkspaceActionGetPermissionApplied), new ActionHandler(handleGetPermissionApplied));

            addHandler(typeof(WorkspaceActionSetPermissionApplied), new ActionHandler(handleSetPermissionApplied));
            // Document alert subject, wrapper, saving alert details, and the list of failed
            // alerts.
            addHandler(typeof(WorkspaceActionGetDocumentAlertSubjectMessage), new ActionHandler(handleGetDocumentAlertSubjectMessage));
            addHandler(typeof(WorkspaceActionGetDocumentAlertWrapper), new ActionHandler(handleWorkspaceActionGetDocumentAlertWrapper));
            addHandler(typeof(WorkspaceActionSaveDocumentAlertDetails), new ActionHandler(handleWorkspaceActionSaveDocumentAlertDetails));
            addHandler(typeof(WorkspaceActionGetFailedAlerts), new ActionHandler(handleWorkspaceActionGetFailedAlerts));

            // Sets custom field values directly on a business object.
            addHandler(typeof(WorkspaceActionSetCFValuesOnBO), new ActionHandler(handleWorkspaceActionSetCFValuesOnBO));
        
            // A content-named action type answered by the workspace.
            addHandler(typeof(ContentActionHasStatus), new ActionHandler(handleHasStatus));

            // Content declaration can be read, updated or set.
            addHandler(typeof(WorkspaceActionGetContentDeclaration), new ActionHandler(handleGetContentDeclaration));
            addHandler(typeof(WorkspaceActionUpdateContentDeclaration), new ActionHandler(handleUpdateContentDeclaration));
            addHandler(typeof(WorkspaceActionSetContentDeclaration), new ActionHandler(handleSetContentDeclaration));
            
            // Splash and footer data each have a save-changes and a read action.
            addHandler(typeof(WorkspaceActionSaveSplashDataChanges), new ActionHandler(handleSaveSplashDataChanges));
            addHandler(typeof(WorkspaceActionGetSplashData), new ActionHandler(handleGetSplashData));
            addHandler(typeof(WorkspaceActionSaveFooterDataChanges), new ActionHandler(handleSaveFooterDataChanges));
            addHandler(typeof(WorkspaceActionGetFooterData), new ActionHandler(handleGetFooterData));

            // Entering the workspace and validating its limits.
            addHandler(typeof(WorkspaceActionEnterWorkspace), new ActionHandler(handleEnterWorkspace));

            addHandler(typeof(WorkspaceActionValidateLimits), new ActionHandler(handleValidateLimits));

            // Custom fields for value editing, lazy loading of definitions, and document metadata
            // export.
            addHandler(typeof(WorkspaceActionGetCFsForValueEdit), new ActionHandler(handleGetCustomFieldsForValueEdit));
            addHandler(typeof(WorkspaceActionLazyLoadCFDefinitions), new ActionHandler(handleLazyLoadCFDefinitions));
            addHandler(typeof(ExportDocumentMetaDataIWorkspaceAction), new ActionHandler(HandleExportDocumentMetaDataIWorkspaceAction));

            // User comparison report, group permission-applied flag, and pasting content
            // permissions.
            addHandler(typeof(WorkspaceActionGenerateUserComparisonReport), new ActionHandler(handleGenerateUserComparisonReport));

            addHandler(typeof(WorkspaceActionSetGroupPermissionApplied), new ActionHandler(handleSetGroupPermissionApplied));

            addHandler(typeof(WorkspaceActionPasteContentPermissions), new ActionHandler(handlePasteContentPermissions));

            // Custom field permissions are updated, read, and checked before applying.
            addHandler(typeof(WorkspaceActionUpdateCustomFieldPermissions), new ActionHandler(handleWorkspaceActionUpdateCustomFieldPermissions));
            addHandler(typeof(WorkspaceActionGetCustomFielPermissions), new ActionHandler(handleWorkspaceActionGetCustomFielPermissions));
            addHandler(typeof(WorkspaceActionCanApplyCustomFieldPermissions), new ActionHandler(handleWorkspaceActionCanApplyCustomFieldPermissions));

            // Tranche group sync, deal report, AV flag, and the tranche group relationship.
            addHandler(typeof(WorkspaceActionSynchronizeTrancheGroups), new ActionHandler(handleWorkspaceActionSynchronizeTrancheGroups));
    
            addHandler(typeof(WorkspaceActionGenerateDealReport), new ActionHandler(handleWorkspaceActionGenerateDealReport));
			
            addHandler(typeof(WorkspaceActionGetIsAVEnabled), new ActionHandler(handleWorkspaceActionGetIsAVEnabled));
			
            addHandler(typeof(WorkspaceActionGetTrancheGroupRelationship), new ActionHandler(handleWorkspaceActionGetTrancheGroupRelationship));
			
            // An AVM-named action for vote commitments, registered on the workspace.
            addHandler(typeof(AVMActionGetVoteCommitments), new ActionHandler(handleAVMActionGetVoteCommitments));

            // Pre-call check, source workspace id, and the copy-document review result set as a
            // custom field and read back.
            addHandler(typeof(WorkspaceActionPreCallCheck), new ActionHandler(handleWorkspaceActionPreCallCheck));
            addHandler(typeof(WorkspaceActionGetSourceWorkspaceId), new ActionHandler(handleWorkspaceActionGetSourceWorkspaceId));
            addHandler(typeof(WorkSpaceActionSetCopyDocumentReviewResultCF), new ActionHandler(handleWorkSpaceActionSetCopyDocumentReviewResultCF));
            addHandler(typeof(WorkspaceActionGetCopyDocumentReviewResult), new ActionHandler(handleWorkspaceActionGetCopyDocumentReviewResult));

            // Two-factor validation state, multi-factor entry data, maximum folder name length,
            // and download initialization.
            addHandler(typeof(WorkspaceActionIs2FAValidated), new ActionHandler(handleWorkspaceActionIs2FAValidated));
            addHandler(typeof(WorkspaceActionGetMultiFactorEntry), new ActionHandler(handleWorkspaceActionGetMultiFactorEntry));
            addHandler(typeof(WorkspaceActionGetMaxFolderNameLength), new ActionHandler(handleWorkspaceActionGetMaxFolderNameLength));
            addHandler(typeof(WorkspaceActionInitializeDownload), new ActionHandler(handleWorkspaceActionInitializeDocumentDownload));

            // Drag-and-drop creates content and assigns custom fields through its own action
            // types.
            addHandler(typeof(WSActionCreateContentWithDnD), new ActionHandler(handleWSActionCreateContentWithDnD));
            addHandler(typeof(WSActionAssignCFWithDnD), new ActionHandler(handleWSActionAssignCFWithDnD));

            // A second pre-call check variant, registered separately from the one above.
            addHandler(typeof(WorkspaceActionPreCallCheckForDL), new ActionHandler(handleWorkspaceActionPreCallCheckForDL));
            // Runs after every registration above, so anything it adds comes last in order.
            addExchangeHandlers();
        }

    }
}
