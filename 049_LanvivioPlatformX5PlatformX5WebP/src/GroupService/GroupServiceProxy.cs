/*
 * Synchronous SOAP client for groups in a workspace. It can create a group together with its
 * initial users, remove a group from a workspace, and read the workspace's groups. Every method
 * takes the session ilContext as its first argument and packs its arguments in parameter order for
 * Invoke. It then casts the first element of the result to the declared type. Groups, users and
 * workspaces are all referred to by URI strings.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies.GroupService
{
    /// <summary>
    /// Client of the GroupService web service. The caller sets Url before the first call.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "GroupServiceSoapBinding", Namespace = "https://webservices.lanvivio.com/")]
    public partial class GroupService : SoapHttpClientProtocol
    {
        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiGroupData createGroup(ilContext context, apiGroupData groupData, apiUserPartial[] users)
        {
            // The group record and its initial users go in one call; the returned apiGroupData is
            // a new object deserialized from the response, not the instance passed in.
            object[] results = this.Invoke("createGroup", new object[] { context, groupData, users });
            return (apiGroupData)results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public void removeGroupFromWorkspace(ilContext context, string groupURI, string workspaceURI, bool removeUsers)
        {
            // No value is returned, so a failure can surface only as an exception from Invoke.
            this.Invoke("removeGroupFromWorkspace", new object[] { context, groupURI, workspaceURI, removeUsers });
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiGroupPartial getAllParticipantGroup(ilContext context, string workspaceURI)
        {
            // Returns a single group record, not an array.
            object[] results = this.Invoke("getAllParticipantGroup", new object[] { context, workspaceURI });
            return (apiGroupPartial)results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiGroupPartial[] getGroupsInWorkspace(ilContext context, string workspaceURI)
        {
            // List calls return only partial records; description and workspaceURI come only with
            // apiGroupData, which createGroup returns.
            object[] results = this.Invoke("getGroupsInWorkspace", new object[] { context, workspaceURI });
            return (apiGroupPartial[])results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiGroupPartial[] getWorkspaceGroupsContainingUser(ilContext context, string workspaceURI, string userURI)
        {
            // Takes a user URI in addition to the workspace URI and returns the same partial
            // record type.
            object[] results = this.Invoke("getWorkspaceGroupsContainingUser", new object[] { context, workspaceURI, userURI });
            return (apiGroupPartial[])results[0];
        }
    }
}
