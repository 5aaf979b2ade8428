/*
 * Converts platform data into ARC shapes. AddResponseHeaders copies HTTP response headers into an
 * ARCResponse after each reply is parsed. CreateDocumentPermission builds a document's permission
 * payload from its group permissions, mapping see and control rights and, when the workspace
 * enables DRM, a protection level. Neither method keeps state, and the constants are the literal
 * values written into the payload.
 */
#region Imports
using Lanvivio.Platform.Arc.ObjectImpl;
using System;
using System.Collections.Generic;
using Enum = System.Enum;
using IGroupPermission = Lanvivio.Common.BusinessObject.Interface.IGroupPermission;
using IUserGroup = Lanvivio.Common.BusinessObject.Interface.IUserGroup;
using ILCException = Lanvivio.Common.Utilities.Exceptions.ILCException;
using System.Net;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using CommonSerializeClass = Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using CommonUtilities = Lanvivio.Common.Utilities.CommonUtilities;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
#endregion
namespace Lanvivio.Platform.Arc.CommunicationManager
{
	#region CommunicatorUtility
	/// <summary>
	/// Holds only static helpers and the string constants placed in each grantee entry.
	/// </summary>
	public class CommunicatorUtility
    {
        #region private member variables - drm values
        /// <summary>
        /// Drm value for a Protect group on a valid protection document.
        /// </summary>
        private const string DRM_NOSAVENOPRINT = "NOSAVENOPRINT";
        /// <summary>
        /// Drm value for any protection type other than Protect or Do_Not_Protect on a valid
        /// protection document.
        /// </summary>
        private const string DRM_NOSAVE = "NOSAVE";
        /// <summary>
        /// Drm value for Do_Not_Protect, or for a document that is not a valid protection document.
        /// </summary>
        private const string DRM_NONE = "NONE";
        #endregion

        #region private member variables - permission specific
        /// <summary>
        /// Grantee type given to every group entry built below.
        /// </summary>
        const string GRANTEETYPE_WORKSPACE = "WORKSPACE";
        const string PERMISSION = "SEE";
        /// <summary>
        /// Sent when control is fully allowed; it takes the place of SEE.
        /// </summary>
        const string PERMISSION_CONTROL = "CONTROL";
        /// <summary>
        /// Sent when see is not fully allowed; such entries carry no Drm or IsInherited value.
        /// </summary>
        const string PERMISSION_REVOKED = "REVOKED";
        #endregion

        #region public member variables - Convert API Responses to Dictionary

        /// <summary>
        /// Replaces arcResponse.Headers with a new collection on each call, so earlier headers are
        /// dropped, and a null webResponse leaves it empty. Headers are copied by index, so a
        /// header with several values arrives as one comma-joined value.
        /// </summary>
        public static void AddResponseHeaders(HttpWebResponse webResponse, ARCResponse arcResponse)
        {
            // Logic to Add headers
            arcResponse.Headers = new WebHeaderCollection();
            arcResponse.Headers.Clear();
            if (webResponse != null)
            {
                if (webResponse.Headers != null && webResponse.Headers.Count > 0)
                {
                    for (int i = 0; i < webResponse.Headers.Count; i++)
                    {
                        arcResponse.Headers.Add(webResponse.Headers.Keys[i], webResponse.Headers[i]);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns a permission object with PermissionInfo unset when the document is not new, has
        /// no permission change and is not an update with a non-empty GroupPermissionList, or when
        /// no group entry is built.
        /// </summary>
        public static CommonSerializeClass.permission CreateDocumentPermission(MnADocument documentObject)
        {
            CommonSerializeClass.permission permission = new CommonSerializeClass.permission();
            try
            {
                // Perform operation only for new content or content having GroupPermissionList changes
                if (documentObject.hasStatus(ChangeStatus.Created) || documentObject.hasStatus(ChangeStatus.PermissionChanged) ||
                    (documentObject.hasStatus(ChangeStatus.Updated) && documentObject.GroupPermissionList != null && documentObject.GroupPermissionList.Count > 0))
                {
                    // Get group permissions of current document
                    IGroupPermission[] groupPermission = documentObject.GetGroupPermissions();
                    List<CommonSerializeClass.permissionInfo> permissionInfoList = new List<CommonSerializeClass.permissionInfo>();
                    if (groupPermission != null && groupPermission.Length > 0)
                    {
                        // do operations for perticular group and for perticular content
                        foreach (IGroupPermission grpPermission in groupPermission)
                        {
                            // Groups marked Deleted are left out of the payload entirely.
                            if (!grpPermission.WorkspaceUserGroup.hasStatus(ChangeStatus.Deleted))
                            {
                                CommonSerializeClass.permissionInfo grpPermissionInfo = new CommonSerializeClass.permissionInfo();
                                var granteeInfo = new CommonSerializeClass.GranteeInfo();
                                // Convert.ToInt64 throws for an ID that is not numeric; the catch
                                // below then logs the error and passes it on to the caller.
                                granteeInfo.GranteeId = Convert.ToInt64(grpPermission.WorkspaceUserGroup.CurrentID);
                                granteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
                                grpPermissionInfo.GranteeInfo = granteeInfo;
                                // If permission is 'REVOKED' value of child node will only be set, rest will be set to NULL 
                                if (grpPermission.Permission.IsSeeAllowed != PermissionApplied.Full)
                                {
                                    grpPermissionInfo.Permission = PERMISSION_REVOKED;
                                }
                                else
                                {
                                    // Worked example: see Full with control not Full gives SEE,
                                    // and both Full gives CONTROL.
                                    grpPermissionInfo.Permission = grpPermission.Permission.IsControlAllowed == PermissionApplied.Full ? PERMISSION_CONTROL : PERMISSION;

                                    // Drm is set only when the workspace enables DRM; otherwise it
                                    // stays unset for the group.
                                    if (documentObject.Workspace.IsDRMEnabled)
                                    {
                                        if (grpPermission.Permission.ProtectionType == ProtectionType.Do_Not_Protect)
                                        {
                                            grpPermissionInfo.Drm = DRM_NONE;
                                        }
                                        else
                                        {
                                            // On a valid protection document, Protect gives
                                            // NOSAVENOPRINT and any other protection type gives
                                            // NOSAVE; for example, a Protect group on a mime type
                                            // that fails IsValidProtectionDocument gets NONE.
                                            if (documentObject.Workspace.IsDRMEnabled && CommonUtilities.IsValidProtectionDocument(documentObject.MimeType, documentObject.Workspace.IsIRMEnabled))
                                            {
                                                grpPermissionInfo.Drm = (grpPermission.Permission.ProtectionType == ProtectionType.Protect) ? DRM_NOSAVENOPRINT : DRM_NOSAVE;
                                            }
                                            else
                                            {
                                                // Set 'NONE' if IRM is not used on this portal
                                                grpPermissionInfo.Drm = DRM_NONE;
                                            }
                                        }
                                    }

                                    // With folder permissioning on, IsInherited is "T" when the
                                    // workspace reports the permission as inherited for this
                                    // document, and "F" otherwise.
                                    if (documentObject.Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                                    {
                                        grpPermissionInfo.IsInherited = (documentObject.Workspace as ArcWorkspace).IsInheritedContentPermission(documentObject, grpPermission as Lanvivio.Platform.ObjectImpl.GroupPermission) ? "T" : "F";
                                    }
                                }

                                // add to the list of child node for document permission
                                permissionInfoList.Add(grpPermissionInfo);
                            }
                        }
                    }

                    // add all childs in document permission
                    if (permissionInfoList != null && permissionInfoList.Count > 0)
                    {
                        // PermissionInfo stays unset, rather than an empty array, when no group
                        // qualified.
                        permission.PermissionInfo = permissionInfoList.ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and then passed on to the caller.
                ILCException.HandleException(ex);
                throw;
            }
            return permission;
        }
    }
	#endregion
}
