/*
 * Wraps the remote WorkspaceService as synchronous SOAP calls in the same way as the user service
 * client: a method name and an ordered argument array go to Invoke, and the first returned element
 * is cast to the result type. The listing calls return arrays of partial workspaces, while the
 * view and update calls return a full record for one workspace URI. Void methods send a request
 * and discard Invoke's result. getWorkspaceDataForUpdate returns the same apiWorkspaceData type
 * that updateWorkspaceData accepts, so a record read with one can be changed and sent back with
 * the other under the same ilContext.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies.WorkspaceService
{
    /// <summary>
    /// Client of the WorkspaceService web service. The caller sets Url before the first call.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "WorkspaceServiceSoapBinding", Namespace = "https://webservices.lanvivio.com/")]
    public partial class WorkspaceService : SoapHttpClientProtocol
    {
        /// <summary>
        /// This call, like the two publication lists and the template list, sends only the context,
        /// so which workspaces come back is decided by the server from that session.
        /// </summary>
        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiWorkspacePartial[] getWorkspaces(ilContext context)
        {
            object[] results = this.Invoke("getWorkspaces", new object[] { context });
            return (apiWorkspacePartial[])results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiWorkspacePartial[] getWorkspacesWhereCanCreatePublication(ilContext context)
        {
            object[] results = this.Invoke("getWorkspacesWhereCanCreatePublication", new object[] { context });
            return (apiWorkspacePartial[])results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiWorkspacePartial[] getAllWorkspacesWhereCanUpdatePublication(ilContext context)
        {
            object[] results = this.Invoke("getAllWorkspacesWhereCanUpdatePublication", new object[] { context });
            return (apiWorkspacePartial[])results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiWorkspacePartial[] getWorkspaceTemplates(ilContext context)
        {
            object[] results = this.Invoke("getWorkspaceTemplates", new object[] { context });
            return (apiWorkspacePartial[])results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiWorkspacePartial[] searchWorkspaces(ilContext context, apiWorkspaceFilterCriteria filterCriteria)
        {
            // The filter object is serialized through its public properties as the second request
            // element.
            object[] results = this.Invoke("searchWorkspaces", new object[] { context, filterCriteria });
            return (apiWorkspacePartial[])results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiWorkspaceData createWorkspace(ilContext context, string templateURI, string workspaceName, string hostName)
        {
            // The arguments go in the order template, name, host; because all three are plain
            // strings, swapping two would still compile but would send wrong values.
            object[] results = this.Invoke("createWorkspace", new object[] { context, templateURI, workspaceName, hostName });
            return (apiWorkspaceData)results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiWorkspaceData getWorkspaceDataForView(ilContext context, string workspaceURI)
        {
            object[] results = this.Invoke("getWorkspaceDataForView", new object[] { context, workspaceURI });
            return (apiWorkspaceData)results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiWorkspaceData getWorkspaceDataForUpdate(ilContext context, string workspaceURI)
        {
            object[] results = this.Invoke("getWorkspaceDataForUpdate", new object[] { context, workspaceURI });
            return (apiWorkspaceData)results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public void updateWorkspaceData(ilContext context, apiWorkspaceData workspaceData)
        {
            // The result array is ignored because the operation returns nothing; success shows
            // only as Invoke returning without throwing.
            this.Invoke("updateWorkspaceData", new object[] { context, workspaceData });
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiWorkspacePublicData getWorkspacePublicDataForView(ilContext context, string workspaceURI)
        {
            object[] results = this.Invoke("getWorkspacePublicDataForView", new object[] { context, workspaceURI });
            // The result is the derived public data type, which carries the partial workspace
            // fields plus the feature flags.
            return (apiWorkspacePublicData)results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiRolePartial[] getWorkspaceRoles(ilContext context, string workspaceURI)
        {
            object[] results = this.Invoke("getWorkspaceRoles", new object[] { context, workspaceURI });
            return (apiRolePartial[])results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiSplashPageData getWorkspaceAgreement(ilContext context, string workspaceURI)
        {
            object[] results = this.Invoke("getWorkspaceAgreement", new object[] { context, workspaceURI });
            // The agreement comes back as apiSplashPageData, so its text, image and button title
            // are read from the splash fields.
            return (apiSplashPageData)results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public bool needToAcceptWorkspaceAgreement(ilContext context, string workspaceURI)
        {
            object[] results = this.Invoke("needToAcceptWorkspaceAgreement", new object[] { context, workspaceURI });
            // The bool is unboxed from the response; acceptWorkspaceAgreement below takes the same
            // context and URI.
            return (bool)results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public void acceptWorkspaceAgreement(ilContext context, string workspaceURI)
        {
            this.Invoke("acceptWorkspaceAgreement", new object[] { context, workspaceURI });
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public bool needToSetViewPrivatePreference(ilContext context, string workspaceURI)
        {
            object[] results = this.Invoke("needToSetViewPrivatePreference", new object[] { context, workspaceURI });
            // This pairs with setViewPrivatePreference below, which sends the chosen preference as
            // a string.
            return (bool)results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public int getMyPVPPreferences(ilContext context, string workspaceURI)
        {
            object[] results = this.Invoke("getMyPVPPreferences", new object[] { context, workspaceURI });
            // Stored preferences are read back as an int, not as the string that
            // setViewPrivatePreference sends.
            return (int)results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public void setViewPrivatePreference(ilContext context, string workspaceURI, string preference)
        {
            // The preference travels as a plain string, so nothing on this side checks the value
            // passed.
            this.Invoke("setViewPrivatePreference", new object[] { context, workspaceURI, preference });
        }
    }
}
