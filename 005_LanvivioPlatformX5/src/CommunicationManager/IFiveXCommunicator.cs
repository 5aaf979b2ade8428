/*
 * Declares the operations a communicator offers for sessions, workspaces, publications, users,
 * folders, organizer bulk actions and alerts, each typed by the generated proxy classes of the
 * matching service namespace. Only login and loginWithSession use out and ref parameters to report
 * network status, connection target, proxy and service status. The interface declares no member
 * for organizer limits, permissions, workspace groups, session checks or basic profile data, so
 * those helper classes are reached some other way.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform.X5.PlatformX5WebProxies.OrganizerService;
using Lanvivio.Platform.X5.PlatformX5WebProxies.PermissionService;
using System;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    /// <summary>
    /// Without an access modifier, the interface is internal to its assembly.
    /// </summary>
    interface IFiveXCommunicator
    {

        /// <summary>
        /// The proxy is passed by ref, so an implementation can replace the caller's WProxy. C#
        /// requires every out parameter to be assigned before the method returns normally.
        /// </summary>
        PlatformX5WebProxies.SessionService.ilContext login(Credential cred, bool endOtherSessions, out NetWorkStatus NetworkStatus, out string connectedTo, ref Lanvivio.Common.BusinessObject.WProxy proxy, out Lanvivio.Common.ILServicesStatus ilServicesStatus);

        /// <summary>
        /// Same outputs as login, but it takes a Sessions value instead of the endOtherSessions
        /// flag.
        /// </summary>
        PlatformX5WebProxies.SessionService.ilContext loginWithSession(Credential cred, Sessions sessions, out NetWorkStatus NetworkStatus, out string connectedTo, ref Lanvivio.Common.BusinessObject.WProxy proxy, out Lanvivio.Common.ILServicesStatus ilServicesStatus);

        /// <summary>
        /// One of only two members that take an explicit context argument; here it is a
        /// SessionService context.
        /// </summary>
        PlatformX5WebProxies.WorkspaceService.apiWorkspacePartial[] getWorkspaces(PlatformX5WebProxies.SessionService.ilContext p_workspaceServiceILContext);

        PlatformX5WebProxies.WorkspaceService.apiWorkspacePartial[] searchWorkspaces(String p_workspaceName, String p_description, String p_hostName,
                                                                                                   String p_industryCode, String p_phase, String p_viewType);
        PlatformX5WebProxies.PublicationService.apiPublicationData getPublicationForUpdate(string p_publicationURI);

        PlatformX5WebProxies.UserService.apiUserData getUserData();

        PlatformX5WebProxies.UserService.apiUserPartial[] getUsersFromGroup(string p_GroupURI);

        PlatformX5WebProxies.UserService.apiUserPartial[] getUsersFromGroupInWorkspace(string p_WorkspaceURI, string p_GroupURI);

        PlatformX5WebProxies.FolderService.apiFolderPartial[] getFolderFromWorkspace(String p_workspaceURI);

        PlatformX5WebProxies.FolderService.apiFolderData getFolderDetails(string p_workspaceURI, string p_FolderUri);

        PlatformX5WebProxies.PublicationService.apiPublicationData updatePublication(string p_workspaceURI, PlatformX5WebProxies.PublicationService.apiPublicationData p_publicationData, PlatformX5WebProxies.PublicationService.apiPermissionData[] p_permissionData);

        /// <summary>
        /// Returns the updated publication and reports the new attachment's URI through the out
        /// parameter.
        /// </summary>
        PlatformX5WebProxies.PublicationService.apiPublicationData uploadAttachment(string p_parentURI, string p_filePath, string p_fileName, string p_workspaceURI, out string p_newAttachURI);

        void createPubWithOneAttachment(PlatformX5WebProxies.PublicationService.apiPublicationData p_oneAttachmentPublication, string p_workspaceURI, string p_filePath, string p_fileName);

        void savePublication(PlatformX5WebProxies.PublicationService.apiPublicationData p_updatePublicationData, String p_workspaceURI);

        /// <summary>
        /// Takes and returns arrays of organizer types, so several actions for one workspace go in
        /// one call.
        /// </summary>
        PlatformX5WebProxies.OrganizerService.apiOrganizerResultData[] entitiesInBulk(string p_workspaceURI, PlatformX5WebProxies.OrganizerService.apiOrganizerActionData[] p_bulkAction);

        PlatformX5WebProxies.PublicationService.apiPublicationPartial[] getPublicationInWorkspace(string p_workspaceURI);

        /// <summary>
        /// Unlike getWorkspaces, this takes a WorkspaceService context, which is a different
        /// generated type from the SessionService one.
        /// </summary>
        PlatformX5WebProxies.WorkspaceService.apiWorkspaceData getWorkspaceDataForView(PlatformX5WebProxies.WorkspaceService.ilContext p_workspaceServiceILContext, String p_workspaceURI);

        /// <summary>
        /// Takes a workspace URI in addition to the alert data, whereas FiveXSendAlert.sendAlert
        /// takes only the data.
        /// </summary>
        String[] sendAlert(String p_workspaceURI, PlatformX5WebProxies.AlertService.apiAlertData p_alertData);

        /// <summary>
        /// Has the same parameters and result type as FiveXPrepareAlert.prepareAlert, and its
        /// result can be passed to sendAlert.
        /// </summary>
        PlatformX5WebProxies.AlertService.apiAlertData prepareAlert(string p_resourceURI, string p_evenType);

        PlatformX5WebProxies.UserService.apiUserPartial[] getUsersFromWorkspace(string p_workspaceURI);

        PlatformX5WebProxies.UserService.apiUserPartial[] getRemovedUsersFromWorkspace(string p_workspaceURI);

    }
}
