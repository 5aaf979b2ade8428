/*
 * Helpers that shape communicator output. One copies HTTP reply headers into an ARCResponse. The
 * other turns a document's group permissions into the serialisable permission payload, mapping the
 * See and Control flags, DRM protection and folder inheritance to fixed string values.
 */
using System;
using System.Net;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.Arc.ObjectImpl;
using System.Collections.Generic;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public class CommunicatorUtility
    {
        private const string DRM_NOSAVENOPRINT = "NOSAVENOPRINT";
        private const string DRM_NOSAVE = "NOSAVE";
        private const string DRM_NONE = "NONE";
        private const string GRANTEETYPE_WORKSPACE = "WORKSPACE";
        private const string PERMISSION = "SEE";
        private const string PERMISSION_CONTROL = "CONTROL";
        private const string PERMISSION_REVOKED = "REVOKED";

        /// <summary>
        /// Replaces the response's header collection with a copy of the HTTP headers, so any
        /// headers already on arcResponse are discarded. arcResponse must not be null because its
        /// Headers property is assigned before any check.
        /// </summary>
        public static void AddResponseHeaders(HttpWebResponse webResponse, ARCResponse arcResponse)
        {
            arcResponse.Headers = new WebHeaderCollection();
            arcResponse.Headers.Clear();

            if (webResponse != null && webResponse.Headers != null && webResponse.Headers.Count > 0)
            {
                for (int index = 0; index < webResponse.Headers.Count; index++)
                {
                    // Headers are copied by position, pairing each key with the value at the same
                    // index.
                    arcResponse.Headers.Add(webResponse.Headers.Keys[index], webResponse.Headers[index]);
                }
            }
        }

        // GMP : 945 Implementing the folder level permissioning not only if workspace has folder permissioing enabled but also need to check the object has inheritance on (isInheritedContentPermission) on document object
        public static CommonSerializeClass.permission CreateDocumentPermission(MnADocument documentObject)
        {
            CommonSerializeClass.permission documentPermission = new CommonSerializeClass.permission();
            try
            {
                // Because && binds tighter than ||, the GroupPermissionList checks apply only to
                // the IsInheritedContentPermission case. An Add or GroupPermChange status alone is
                // enough to build the list.
                if ((documentObject.hasStatus(ChangeStatus.Add) || documentObject.hasStatus(ChangeStatus.GroupPermChange) || documentObject.hasStatus(ChangeStatus.IsInheritedContentPermission) && documentObject.GroupPermissionList != null && documentObject.GroupPermissionList.Count > 0)) // GMP_648 : Add isInheritedContentPermission
                {
                    IGroupPermission[] gp = documentObject.GetGroupPermissions();

                    List<CommonSerializeClass.permissionInfo> permissionInfoList = new List<CommonSerializeClass.permissionInfo>();

                    if (gp != null && gp.Length > 0)
                    {
                        foreach (IGroupPermission g in gp)
                        {
                            // Groups marked for deletion are left out, so they get no entry in the
                            // payload.
                            if (!g.WorkspaceUserGroup.hasStatus(ChangeStatus.Delete))
                            {
                                CommonSerializeClass.permissionInfo permInfo = new CommonSerializeClass.permissionInfo();
                                CommonSerializeClass.GranteeInfo granteeInfo = new CommonSerializeClass.GranteeInfo();
                                // Every grantee is sent as a WORKSPACE grantee identified by the
                                // group's CurrentID converted to Int64.
                                granteeInfo.GranteeId = Convert.ToInt64(g.WorkspaceUserGroup.CurrentID);
                                granteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
                                permInfo.GranteeInfo = granteeInfo;

                                // NOSAVENOPRINT/NOSAVE/NONE
                                if (g.Permission.IsSeeAllowed != PermissionApplied.Yes)
                                {
                                    // A group that cannot See gets REVOKED, and its Drm and
                                    // IsInherited fields are left unset.
                                    permInfo.Permission = PERMISSION_REVOKED;
                                }
                                else
                                {
                                    permInfo.Permission = (g.Permission.IsControlAllowed == PermissionApplied.Yes)
                                                                                     ? PERMISSION_CONTROL
                                                                                     : PERMISSION;

                                    // DRM is set only when the workspace has DRM enabled.
                                    // Unrestricted protection maps to NONE.
                                    if (documentObject.Workspace.IsDRMEnabled)
                                    {
                                        if (g.Permission.ProtectionType == ProtectionType.Unrestricted)
                                        {
                                            permInfo.Drm = DRM_NONE; //none
                                        }
                                        else
                                        {
                                            if (documentObject.Workspace.IsDRMEnabled && CommonUtilities.IsValidProtectionDocument(documentObject.MimeType, documentObject.Workspace.IsIRMEnabled))
                                            {
                                                // Protection applies only to a valid protection
                                                // document type; otherwise DRM falls back to NONE.
                                                // For example, a NoSave group on a document type
                                                // that fails the check gets NONE, not NOSAVE.
                                                permInfo.Drm = (g.Permission.ProtectionType == ProtectionType.NoSaveNoPrint) ? DRM_NOSAVENOPRINT : DRM_NOSAVE;//no/print or no/save
                                            }
                                            else
                                            {
                                                permInfo.Drm = DRM_NONE;
                                            }
                                        }
                                    }

                                    if (documentObject.Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                                    {
                                        // Produces "T" or "F" only when folder permissioning is
                                        // on. The cast requires the workspace to be an
                                        // ArcWorkspace.
                                        permInfo.IsInherited = ((ArcWorkspace)documentObject.Workspace).IsInheritedContentPermission(documentObject, g as GroupPermission) ? "T" : "F";
                                    }
                                }
                                permissionInfoList.Add(permInfo);
                            }
                        }

                    }

                    // PermissionInfo is set only when at least one entry was built. An empty list
                    // leaves the payload's default value in place.
                    if (permissionInfoList != null && permissionInfoList.Count > 0)
                    {
                        documentPermission.PermissionInfo = permissionInfoList.ToArray();
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure is logged rather than thrown. Since PermissionInfo is assigned only
                // after the loop, a failure inside the loop returns a payload without entries.
                ILCException.HandleException(e);
            }
            return documentPermission;
        }

    }
}
