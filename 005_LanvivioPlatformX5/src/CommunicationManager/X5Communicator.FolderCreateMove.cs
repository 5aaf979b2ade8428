/*
 * Creates and moves folders and publications in a workspace by turning sync commands into
 * organizer actions sent through a FiveXCommunicator built from the current session, then writing
 * status, progress, times, error reason and error code back onto each command that is handled.
 * createFolder sends one bulk call per command, points pending child commands at each newly
 * created server URI, and for publications calls SetPermissionToPublication, which builds
 * permission and DRM entries (through GetPermission in the single-group case) and updates the
 * publication. Publications that received permissions share one alert after the loop. moveFolder
 * instead splits the commands into chunks, sends one bulk update per chunk, and matches results to
 * commands by position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Web;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.X5.ObjectImpl;
using Lanvivio.Platform.X5.PlatformX5WebProxies.OrganizerService;
using Lanvivio.Platform.X5.PlatformX5WebProxies.PublicationService;
using Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService;
using ilContext = Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService.ilContext;
using Lanvivio.Platform.X5.PlatformX5WebProxies.UserService;
using Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService;
using Lanvivio.Platform.SyncManager;
namespace Lanvivio.Platform.X5.CommunicationManager
{
    public partial class X5Communicator : ICommunicator
    {
        /// <summary>
        /// Updates a newly created publication's folder, effective date, private flag and group
        /// permissions, and returns true only when a permission update was sent; a change of date
        /// or privacy alone is saved but returns false, so createFolder leaves that publication out
        /// of its alert list. Permissions come either from the single group in GroupId, with
        /// GetPermission supplying the DRM value, or from the publication's own group permission
        /// list.
        /// </summary>
        private bool SetPermissionToPublication(string PublicationURI, X5Publication PublicationForPermission,
                FiveXCommunicator fivexImpl, List<Permissions> p_permissions, string groupId)
        {
            // HasChanges tracks non-permission edits that still need saving if no permission
            // update carries them.
            bool HasChanges = false;
            bool HasPermissionChanged = false;
            try
            {
                // The server's current publication data is the base, so fields not set below keep
                // the values the server returned.
                apiPublicationData AP = fivexImpl.getPublicationForUpdate(PublicationURI);
                AP.folderURI = PublicationForPermission.ParentID;
                apiPermissionData[] p_apiPermissionData = null;
                //Also user could have changed publication EffectiveDateTime property
                if (PublicationForPermission.EffectiveDateHasChanged && ((X5Workspace)PublicationForPermission.Workspace).EffectiveDateEnabled)
                {
                    // With the changed flag set but no date value, effectiveDate keeps the fetched
                    // value, yet the update is still sent.
                    if (PublicationForPermission.EffectiveDate.HasValue)
                        AP.effectiveDate = PublicationForPermission.EffectiveDate.Value;
                    HasChanges = true;
                }
                // Whenever the workspace allows public/private content, the flag is copied and
                // counted as a change even if its value is the same.
                if (((X5Workspace)PublicationForPermission.Workspace).PublicPrivateEnabled)
                {
                    AP.privateContent = PublicationForPermission.PrivateContent;
                    HasChanges = true;
                }
                // A GroupId that is null, empty or "0" means no single group was chosen, so the
                // publication's own group permission list is used instead.
                if (PublicationForPermission.GroupId != null && PublicationForPermission.GroupId != String.Empty && PublicationForPermission.GroupId != "0")
                {
                    // GetPermission only sets the DRM value; the grantee, workspace and access
                    // level of its single entry are filled in here.
                    p_apiPermissionData = GetPermission(p_permissions); // for updating publication permission for particular group

                    p_apiPermissionData[0].granteeURI = PublicationForPermission.GroupId; //putting current groupId in permissions
                    p_apiPermissionData[0].workspaceURI = PublicationForPermission.Workspace.ILuri;
                    p_apiPermissionData[0].permissions = 1; //IMPORTANT, even for control
                    // This one call saves the date, privacy and permission edits together, which
                    // is why the plain update at the end is skipped once it has run.
                    AP = fivexImpl.updatePublication(PublicationForPermission.Workspace.ILuri, AP, p_apiPermissionData);
                    HasPermissionChanged = true;
                }
                else if (PublicationForPermission.GetGroupPermissions() != null)
                {
                    IGroupPermission[] changedPerms = PublicationForPermission.GetGroupPermissions();
                    p_apiPermissionData = new apiPermissionData[changedPerms.Length]; //one apiPermissionData for one group

                    // i walks the array in step with the foreach so each group gets its own slot.
                    int i = 0;
                    foreach (IGroupPermission p_groupPermission in changedPerms)
                    {
                        p_apiPermissionData[i] = new apiPermissionData();
                        p_apiPermissionData[i].granteeURI = p_groupPermission.WorkspaceUserGroup.CurrentID;
                        p_apiPermissionData[i].workspaceURI = ((AbstractBusinessObject)PublicationForPermission).Workspace.ILuri;

                        // Access level is 0 when the group may not see the publication, otherwise
                        // 2 with full control and 1 without; for example, view allowed with
                        // partial control gives 1. Below, DRM maps Protect to 2, Do_Not_Protect to
                        // 1 and any other type to 0.
                        if (p_groupPermission.SeeAllowed == PermissionApplied.None) //making view "false" toggles off dom_content option
                            p_apiPermissionData[i].permissions = 0;
                        else
                            p_apiPermissionData[i].permissions = p_groupPermission.Permission.IsControlAllowed == PermissionApplied.Full ? 2 : 1;

                        //populating DRM permission, 0-default,1-allowed,2-not allowed, as discussed with 5.1 team.
                        if (p_groupPermission.Permission.ProtectionType == ProtectionType.Protect)
                            p_apiPermissionData[i].DRMPermissions = 2;
                        else if (p_groupPermission.Permission.ProtectionType == ProtectionType.Do_Not_Protect)
                            p_apiPermissionData[i].DRMPermissions = 1;
                        else
                            p_apiPermissionData[i].DRMPermissions = 0;

                        i++;
                    }

                    // An empty group list gives a zero-length array, so no permission update is
                    // sent and the method returns false unless a date or privacy edit is saved
                    // alone.
                    if (p_apiPermissionData != null && p_apiPermissionData.Length > 0)
                    {
                        AP = fivexImpl.updatePublication(PublicationForPermission.Workspace.ILuri, AP, p_apiPermissionData);
                        HasPermissionChanged = true;
                    }
                }

                if (HasChanges)
                {
                    // Date or privacy edits are sent with no permission array only when neither
                    // permission branch already sent them.
                    if (!HasPermissionChanged)
                        AP = fivexImpl.updatePublication(PublicationForPermission.Workspace.ILuri, AP, null);
                }
            }
            catch (ILCBaseApplicationException ilc)
            {
                // Application exceptions go back to the caller; in createFolder this call sits
                // outside any try, so they end the whole batch.
                throw ilc;
            }
            catch (System.Threading.ThreadAbortException e)
            {
                ILCException.HandleException(e);
            }
            catch (System.Exception e)
            {
                ILCException.HandleException(e, LogMessageType.ERROR);
                // Any other failure is logged and reported as no permission change, so the
                // publication is not alerted but the batch goes on.
                HasPermissionChanged = false;
            }
            return HasPermissionChanged;
        }

        /// <summary>
        /// Builds the single permission entry for the one-group case and sets only its DRM value: a
        /// list whose first item is View gives 2, a list of exactly two items gives 1 and overrides
        /// that, and a null or empty list, or one other single value, leaves the default. For
        /// example, [View] yields 2 and [View, Control] yields 1.
        /// </summary>
        private apiPermissionData[] GetPermission(List<Permissions> p_permissions)
        {
            //This function is specifically cutomized for Publications only.
            apiPermissionData[] apiPermission = new apiPermissionData[1]; //for updating publication's permission for particular group
            apiPermission[0] = new apiPermissionData();

            if (p_permissions != null && p_permissions.Count > 0 && p_permissions.Count >= 1)
            {
                if (p_permissions[0] == Permissions.View)
                    apiPermission[0].DRMPermissions = 2; //not allowed
                // Only the count is checked here, so any two-item list is treated as view plus
                // control.
                if (p_permissions.Count == 2) //view and control both are allowed
                    apiPermission[0].DRMPermissions = 1; //allowed
            }

            return apiPermission;
        }
        public List<ServerReport> updateFolder(List<SyncUpdateFolderCommand> syncFolderCmds, RequestProperty requestP, bool forceImmediateAlert)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// Creates each folder or publication with its own bulk call, in list order, and fills in
        /// one report per command that gets a result. Publications that succeed and get
        /// permissions are collected for a single alert after the loop.
        /// </summary>
        public List<ServerReport> createFolder(List<Lanvivio.Platform.SyncManager.SyncCreateFolderCommand> syncFolderCmds, bool forceImmediateAlert)
        {
            // Publications whose permissions were set; they are alerted together after the loop.
            List<X5Publication> publicationsCreated = new List<X5Publication>();
            ServerReport r = new ServerReport();
            List<ServerReport> report = new List<ServerReport>();
            // Every server call in this method goes through the one FiveXCommunicator built from
            // these session identifiers.
            Context p_context = Context.currentContext;
            ilContext p_ilContext = new ilContext();
            p_ilContext.sessionID = p_context.ClientSession.getSessionID();
            p_ilContext.globalSessionID = p_context.ClientSession.getGlobalSessionID();
            // The IAM access token is preferred, and the other IAM token is used only when the
            // access token is null or empty.
            p_ilContext.authToken = !string.IsNullOrEmpty(p_context.ClientSession.getIAMAccessToken()) ? p_context.ClientSession.getIAMAccessToken() : p_context.ClientSession.getIAMToken();
            p_ilContext.connectSid = p_context.ClientSession.getConnectSid();
            FiveXCommunicator p_fivexImpl = new FiveXCommunicator(p_ilContext);
            List<apiPublicationData> aPub = new List<apiPublicationData>();
            string createdPublicationURI = string.Empty;
            // groupId, xWorkspace, the alert flag, alert text and WSGroupAlerts are overwritten by
            // each publication command, so the alert after the loop uses the settings of the last
            // publication in the list.
            string groupId = string.Empty;
            X5Workspace xWorkspace = null;
            bool shouldSendAlert = false;
            // Carries the error code of a caught application exception to the failure handling
            // below, where it is cleared after use.
            string WSBErrorCode = string.Empty;
            string customAlertBody = string.Empty;
            string customAlertSubject = string.Empty;
            Dictionary<IBusinessObject, CustomAlertBody> WSGroupAlerts = new Dictionary<IBusinessObject, CustomAlertBody>();
            // i is never incremented, so it stays 0 and each command's action fills the single
            // slot of its own one-element array.
            int i = 0;
            foreach (SyncCreateFolderCommand syncCmd in syncFolderCmds)
            {
                // A fresh report per command; commands that fail before any result comes back get
                // no report.
                r = new ServerReport();
                syncCmd.setStatus(SyncCommandStatus.InProgress);
                syncCmd.StartDateTime = System.DateTime.Now;
                // One action per bulk call, so a failed call affects only this command.
                apiOrganizerActionData[] actionData = new apiOrganizerActionData[1];
                // Anything that is not an X5Folder is treated as an X5Publication and cast below,
                // which throws for any other folder type.
                if (syncCmd.Folder is X5Folder)
                {
                    apiOrganizerActionData eData = null;
                    X5Folder xFolder = (X5Folder)syncCmd.Folder;
                    eData = ActionCreator.GetActionDataForCreateEntity(xFolder.getDisplayName(), xFolder.ParentID, xFolder.ILsortOrder, "createfolder", xFolder.ParentID, "EntityType");
                    actionData[i] = eData;
                }
                else
                {
                    // The list is being iterated, so its count is above zero here and this block
                    // runs for every publication.
                    if (syncFolderCmds.Count > 0)
                    {
                        shouldSendAlert = syncCmd.SendAlertForPermissioning;

                        bool convertToPDF = syncCmd.ConvertOfficeDocsToPDF;
                        bool convertImageToPDF = syncCmd.ConvertImagesToPDF;
                        customAlertBody = syncCmd.CustomAlertNote;
                        customAlertSubject = syncCmd.CustomAlertSubject;

                        WSGroupAlerts = syncCmd.WSGroupAlerts;
                        // The key of PermissionedWorkspaceGroup is the group ID later copied to
                        // the created publication's GroupId.
                        groupId = syncCmd.PermissionedWorkspaceGroup.Key;
                        if (syncCmd.PermissionedWorkspaceGroup.Value != null && groupId != null)
                        {
                            string groupDeleted = syncCmd.PermissionedWorkspaceGroup.Value;

                        }

                        // xWorkspace is set only here, so it is non-null whenever a publication
                        // has been created, which the alert check after the loop depends on.
                        xWorkspace = (X5Workspace)syncCmd.Folder.Workspace;

                    }
                    X5Publication xPub = (X5Publication)syncCmd.Folder;
                    apiOrganizerActionData eData = null;
                    // Publications are sent with sort order 0, while folders above keep their own
                    // ILsortOrder.
                    eData = ActionCreator.GetActionDataForCreateEntity(xPub.getDisplayName(), xPub.ParentID, 0, "createpublication", xPub.ParentID, "EntityType");
                    actionData[i] = eData;
                }
                apiOrganizerResultData[] resultData = null;
                string errorMessage = string.Empty;
                try
                {
                    // If this call throws a non-fatal exception, resultData stays null and the
                    // command is marked failed below.
                    resultData = p_fivexImpl.entitiesInBulk(syncCmd.Folder.Workspace.ILuri, actionData);
                    string workspaceUri = syncCmd.Folder.Workspace.ILuri;

                }
                catch (ILCBaseApplicationException ilc)
                {
                    ILCException.HandleException(ilc, LogMessageType.ERROR);
                    // Session expiry and communication failures end the whole batch and leave the
                    // remaining commands untouched; other application errors fail only this
                    // command.
                    if (ilc is SessionExpiredException || ilc is WebServiceCommunicationException)
                        throw ilc;
                    WSBErrorCode = ilc.ErrorCode;
                    errorMessage = ilc.Message;
                }
                catch (System.Threading.ThreadAbortException e)
                {
                    ILCException.HandleException(e);
                }
                catch (System.Exception e)
                {
                    ILCException.HandleException(e, LogMessageType.ERROR);
                    errorMessage = e.Message;
                }

                if (resultData == null)
                {
                    // As in moveFolder, a failed call marks this command failed and the batch goes
                    // on; the error code is cleared so that it is not given to later commands.
                    syncCmd.setStatus(SyncCommandStatus.Error);
                    // With no message, the localized contact-admin text is used; with no code, a
                    // generic code is built from "400" and "GEN_0000".
                    syncCmd.ErrorReason = errorMessage == string.Empty ? ILResources.GetString("SyncRpt_ContactAdmin") : errorMessage;
                    syncCmd.WSBErrorCode = string.IsNullOrEmpty(WSBErrorCode) ? CommonUtilities.ConvertWSBErrorCode("400", "GEN_0000", ErrorCodeDestination.ClientSync) : WSBErrorCode;
                    WSBErrorCode = string.Empty;
                    syncCmd.Progress = 100;
                    syncCmd.EndDateTime = System.DateTime.Now;
                    continue;
                }
                // Only the first result is read because each call carries a single action; fault
                // code "0" means success.
                if (resultData[0].faultCode == "0")
                {
                    r.SubCode = resultData[0].faultCode;
                    r.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode("", resultData[0].faultCode, ErrorCodeDestination.ClientSync);
                    r.Id = resultData[0].resourceURI;
                    r.UploadMessage = ILResources.GetString("SyncRpt_UpdateSuccess");
                    // The new server URI replaces the item's current ID so that the child
                    // relinking and the permission step below can use it.
                    syncCmd.Folder.CurrentID = resultData[0].resourceURI;
                    syncCmd.setStatus(SyncCommandStatus.Complete);
                    syncCmd.Progress = 100;
                    syncCmd.EndDateTime = System.DateTime.Now;
                    syncCmd.ErrorReason = ILResources.GetString("SyncRpt_UpdateSuccess");


                    // Links children to the newly created parent: any command whose folder's
                    // parent has a non-zero Id.Index equal to this folder's Id.Index gets the new
                    // server URI as its ParentID and is added as a child. Because each create
                    // action is built from ParentID when its own turn comes, a parent's command
                    // must come before its children's. For example, once the folder with index 5
                    // is created, a later command whose parent index is 5 is sent under that URI.
                    foreach (SyncCreateFolderCommand createFolderCommand in syncFolderCmds)
                    {
                        if (createFolderCommand.Folder != null)
                        {
                            if (createFolderCommand.Folder.Parent != null)
                            {
                                if (createFolderCommand.Folder.Parent.Id != null)
                                {
                                    // Parents with index 0 are skipped, so their children are
                                    // never relinked.
                                    if (createFolderCommand.Folder.Parent.Id.Index != 0L)
                                    {
                                        if (syncCmd.Folder != null)
                                        {
                                            if (syncCmd.Folder.Id != null)
                                            {
                                                if (createFolderCommand.Folder.Parent.Id.Index.Equals(syncCmd.Folder.Id.Index))
                                                {
                                                    createFolderCommand.Folder.ParentID = syncCmd.Folder.CurrentID;
                                                    syncCmd.Folder.addChild(createFolderCommand.Folder);
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                    //if syncCmd is a creaet publication
                    if (syncCmd.Folder is X5Publication)
                    {
                        // The fault code, "0" on this path, is parsed and mapped by
                        // HttpStatusCodeParser; permissions are set only if it maps to 200.
                        int statusCode = (int)HttpStatusCodeParser.ResponseStatus(System.Int32.Parse(resultData[0].faultCode));

                        if (statusCode == 200)
                        {
                            //creating a new object in order to save permission info.
                            X5Publication createdPublication = new X5Publication((AbstractWorkspace)xWorkspace);
                            // The newly constructed object is replaced at once by the command's
                            // own publication, so the ID, alert flag and group below are set on
                            // that object itself.
                            createdPublication = syncCmd.Folder as X5Publication;
                            createdPublication.CurrentID = resultData[0].resourceURI;
                            createdPublication.Alert = true;
                            createdPublication.GroupId = groupId;
                            // Only publications that received a permission update are added to the
                            // alert list.
                            if (SetPermissionToPublication(resultData[0].resourceURI, createdPublication, p_fivexImpl, syncCmd.Permissions, groupId))
                                publicationsCreated.Add(createdPublication);
                        }
                    }
                }
                else
                {
                    // A non-zero fault code fails only this command; its fault description becomes
                    // the report message, the fault description and the command's error reason.
                    r.SubCode = resultData[0].faultCode;
                    r.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode("", resultData[0].faultCode, ErrorCodeDestination.ClientSync);
                    r.Message = resultData[0].faultDescription;
                    r.FaultDescription = resultData[0].faultDescription;
                    r.UploadMessage = ILResources.GetString("SyncRpt_UpdateFailed");
                    syncCmd.setStatus(SyncCommandStatus.Error);
                    syncCmd.Progress = 100;
                    syncCmd.EndDateTime = System.DateTime.Now;
                    syncCmd.ErrorReason = resultData[0].faultDescription;
                }
                if (string.IsNullOrEmpty(WSBErrorCode))
                {
                    // A publication sent with no ParentID gets this fixed code instead of one
                    // converted from the fault code.
                    if ((syncCmd.Folder is X5Publication) && string.IsNullOrEmpty(((X5Publication)syncCmd.Folder).ParentID))
                    {
                        syncCmd.WSBErrorCode = "IL_FX_1_1_2_Pub";
                    }
                    else
                    {
                        syncCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(resultData[0].faultCode, resultData[0].faultCode, ErrorCodeDestination.ClientSync);
                    }
                }
                else
                {
                    syncCmd.WSBErrorCode = WSBErrorCode;
                }
                // Reports are added only for commands that got a result, so the report list can be
                // shorter than the command list and does not line up with it by index.
                report.Add(r);
            }
            // One alert covers every publication that received permissions, using the workspace
            // and alert settings of the last publication command and the alert groups of the first
            // command in the list.
            if (shouldSendAlert && (publicationsCreated.Count > 0) && xWorkspace.ILuri != null)
            {
                IWorkspaceUserGroup[] groupsToSendAlert = null;

                // When the first command has no alert groups, null is passed to sendAlert.
                if (syncFolderCmds != null && syncFolderCmds.Count > 0 && syncFolderCmds[0].GroupsToSendAlert != null && syncFolderCmds[0].GroupsToSendAlert.Length > 0)
                {
                    groupsToSendAlert = syncFolderCmds[0].GroupsToSendAlert;
                }

                sendAlert(publicationsCreated, xWorkspace.ILuri, groupsToSendAlert, EVENT_TYPE_CREATE, customAlertBody, customAlertSubject, WSGroupAlerts, forceImmediateAlert);
            }
            return report;
        }

        public List<ServerReport> createFolder(List<SyncCreateFolderCommand> syncFolderCmds, RequestProperty requestP, bool forceImmediateAlert)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// Updates the name, parent and sort order of folders and publications, plus publication
        /// effective dates, sending one bulk organizer call per chunk and returning one report per
        /// result received. Result i is matched to command i within its chunk; if a chunk gets no
        /// results, each of its commands is failed with the caught error or a generic one.
        /// </summary>
        public List<ServerReport> moveFolder(List<SyncMoveFolderCommand> syncFolderCmds)
        {
            ServerReport r = new ServerReport();
            List<ServerReport> report = new List<ServerReport>();
            Context p_context = Context.currentContext;
            ilContext p_ilContext = new ilContext();
            p_ilContext.sessionID = p_context.ClientSession.getSessionID();
            p_ilContext.globalSessionID = p_context.ClientSession.getGlobalSessionID();
            p_ilContext.authToken = !string.IsNullOrEmpty(p_context.ClientSession.getIAMAccessToken()) ? p_context.ClientSession.getIAMAccessToken() : p_context.ClientSession.getIAMToken();
            p_ilContext.connectSid = p_context.ClientSession.getConnectSid();
            FiveXCommunicator p_fivexImpl = new FiveXCommunicator(p_ilContext);
            // setOrganizerLimit runs with the first command's workspace before BreakIntoChunks
            // reads OrganizerBulkLimit; an empty list skips it.
            if (syncFolderCmds.Count > 0)
                setOrganizerLimit(syncFolderCmds[0].Folder.Workspace.ILuri, p_fivexImpl);

            apiPublicationData aPub = null;
            // aPerm is never assigned, so each queued publication update below is sent with no
            // permission data.
            apiPermissionData[] aPerm = null;
            string args = null;
            // Publications with a changed effective date are queued here and saved through
            // updatePublication instead of through the bulk action call.
            ArrayList pubUpdateData = new ArrayList();
            string errorMessage = string.Empty;
            string WSBErrorCode = string.Empty;
            List<List<SyncMoveFolderCommand>> chunklist = BreakIntoChunks(syncFolderCmds, OrganizerBulkLimit);

            for (int n = 0; n < chunklist.Count; n++)
            {
                // The parameter is reused to hold the current chunk, so the indexes below are
                // positions within the chunk.
                syncFolderCmds = chunklist[n];
                // One action slot per command in the chunk; the slots of queued effective-date
                // publications stay null.
                apiOrganizerActionData[] actionData = new apiOrganizerActionData[syncFolderCmds.Count];

                for (int k = 0; k <= syncFolderCmds.Count - 1; k++)
                {
                    syncFolderCmds[k].setStatus(SyncCommandStatus.InProgress);
                    syncFolderCmds[k].StartDateTime = System.DateTime.Now;
                    if (syncFolderCmds[k].Folder is X5Folder)
                    {
                        X5Folder xFolder = (X5Folder)syncFolderCmds[k].Folder;
                        apiOrganizerActionData eData = null;
                        // A missing or generic folder display type is replaced with "X5Folder"
                        // before the update action is built from it; publications get the same
                        // treatment with "X5Publication" below.
                        if (xFolder.DisplayType == null || xFolder.DisplayType == "" || xFolder.DisplayType == TypeCollection.FOLDER_TYPE)
                        {
                            xFolder.setDisplayType("X5Folder");
                        }

                        eData = ActionCreator.GetActionDataForUpdateEntity(xFolder.DisplayType, xFolder.getDisplayName(), xFolder.CurrentID, xFolder.ParentID, xFolder.ILsortOrder);
                        actionData[k] = eData;
                    }
                    else
                    {
                        X5Publication xPub = (X5Publication)syncFolderCmds[k].Folder;
                        if (xPub.EffectiveDateHasChanged)
                        {
                            aPub = new apiPublicationData();
                            if (xPub.EffectiveDate.HasValue)
                                aPub.effectiveDate = xPub.EffectiveDate.Value;
                            aPub.folderURI = xPub.ParentID;
                            aPub.URI = xPub.CurrentID;
                            aPub.title = xPub.getDisplayName();
                            // args keeps the workspace URI of the last queued publication, and
                            // every queued update is sent to it.
                            args = xPub.Workspace.ILuri;
                            pubUpdateData.Add(aPub);
                        }
                        else
                        {
                            apiOrganizerActionData eData = null;
                            if (xPub.DisplayType == null || xPub.DisplayType == "" || xPub.DisplayType == TypeCollection.PUBLICATION_TYPE)
                            {
                                xPub.setDisplayType("X5Publication");
                            }
                            eData = ActionCreator.GetActionDataForUpdateEntity(xPub.DisplayType, xPub.getDisplayName(), xPub.CurrentID, xPub.ParentID, 0);
                            actionData[k] = eData;
                        }
                    }
                }
                apiOrganizerResultData[] resultData = null;
                try
                {
                    // The whole chunk is sent to the workspace of its first command.
                    resultData = p_fivexImpl.entitiesInBulk(syncFolderCmds[0].Folder.Workspace.ILuri, actionData);
                }
                catch (ILCBaseApplicationException ilc)
                {
                    ILCException.HandleException(ilc, LogMessageType.ERROR);
                    // Unlike createFolder, permission errors also end the whole move, as do
                    // session and communication errors; other errors fail only this chunk.
                    if (ilc is SessionExpiredException || ilc is PermissionException || ilc is WebServiceCommunicationException)
                        throw ilc;
                    WSBErrorCode = ilc.ErrorCode;
                    errorMessage = ilc.Message;
                }

                catch (System.Threading.ThreadAbortException e)
                {
                    ILCException.HandleException(e);
                }
                catch (System.Exception e)
                {
                    ILCException.HandleException(e, LogMessageType.ERROR);
                    errorMessage = e.Message;
                }
                // Queued effective-date updates run whether or not the bulk call succeeded, and
                // outside the try, so an exception here leaves the method.
                for (int j = 0; j <= pubUpdateData.Count - 1; j++)
                {
                    p_fivexImpl.updatePublication(args, (apiPublicationData)pubUpdateData[j], aPerm);
                }

                // i pairs each result with the command at the same position in the chunk, which
                // relies on the results coming back in action order.
                int i = 0;
                if (resultData != null && resultData.Length > 0)
                {
                    foreach (apiOrganizerResultData ard in resultData)
                    {
                        r = new ServerReport();
                        // Fault code "0" marks success; any other code fails the command with the
                        // server's description.
                        if (ard.faultCode == "0")
                        {
                            r.FaultCode = ard.faultCode;
                            r.Id = ard.resourceURI;
                            r.UploadMessage = ILResources.GetString("SyncRpt_UpdateSuccess");
                            syncFolderCmds[i].setStatus(SyncCommandStatus.Complete);
                            syncFolderCmds[i].ErrorReason = ILResources.GetString("SyncRpt_UpdateSuccess");
                        }
                        else
                        {
                            r.FaultCode = ard.faultCode;
                            r.FaultDescription = ard.faultDescription;
                            r.UploadMessage = ILResources.GetString("SyncRpt_UpdateFailed");
                            syncFolderCmds[i].setStatus(SyncCommandStatus.Error);
                            syncFolderCmds[i].ErrorReason = ard.faultDescription;
                        }
                        syncFolderCmds[i].Progress = 100;
                        // The error code is converted from the fault code for success and failure
                        // alike.
                        syncFolderCmds[i].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(ard.faultCode, ard.faultCode, ErrorCodeDestination.ClientSync);
                        syncFolderCmds[i].EndDateTime = System.DateTime.Now;
                        i++;
                        report.Add(r);
                    }
                }
                else
                {
                    // With no results at all, every command in the chunk is failed and shares one
                    // error reason and one error code.
                    for (int k = 0; k <= syncFolderCmds.Count - 1; k++)
                    {
                        syncFolderCmds[k].setStatus(SyncCommandStatus.Error);
                        // With no caught message the localized contact-admin text is used, and
                        // with no caught code a generic one is built from "400" and "GEN_0000".
                        if (errorMessage == string.Empty)
                        {
                            syncFolderCmds[k].ErrorReason = ILResources.GetString("SyncRpt_ContactAdmin");
                        }
                        else
                        {
                            syncFolderCmds[k].ErrorReason = errorMessage;
                        }

                        if (string.IsNullOrEmpty(WSBErrorCode))
                        {
                            syncFolderCmds[k].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode("400", "GEN_0000", ErrorCodeDestination.ClientSync);
                        }
                        else
                        {
                            syncFolderCmds[k].WSBErrorCode = WSBErrorCode;
                        }

                        syncFolderCmds[k].Progress = 100;
                        syncFolderCmds[k].EndDateTime = System.DateTime.Now;
                    }
                }
            }
            return report;
        }

        public List<ServerReport> moveFolder(List<SyncMoveFolderCommand> syncFolderCmds, RequestProperty requestP)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// Returns true when the folder has a non-empty ParentID and its CurrentID equals this
        /// class's parentURI; a folder with no parent never matches, whatever its ID.
        /// </summary>
        public bool searchInDeleteList(SyncDeleteFolderCommand p_folder)
        {
            if (p_folder.Folder.ParentID != null && p_folder.Folder.ParentID != String.Empty)
            {
                if (p_folder.Folder.CurrentID == parentURI)
                    return true;
            }
            return false;
        }
    }
}
