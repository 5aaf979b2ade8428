/*
 * SOAP client whose single operation sends a whole GroupManagementRequest, with its create, update
 * and delete batches, in one synchronous call and returns the service's GroupManagementResponse.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies.GroupManagerService
{
    /// <summary>
    /// Client of the GroupManagerService web service. The caller sets Url before the first call.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "GroupManagerServiceSoapBinding", Namespace = "http://data.cgl.lanvivio.com")]
    public partial class GroupManagerService : SoapHttpClientProtocol
    {
        [SoapDocumentMethod(RequestNamespace = "http://data.cgl.lanvivio.com", ResponseNamespace = "http://data.cgl.lanvivio.com")]
        public GroupManagementResponse syncGroups(GroupManagementRequest request)
        {
            // Invoke returns the response elements as an array, and the single return value sits
            // at index 0.
            object[] results = this.Invoke("syncGroups", new object[] { request });
            return (GroupManagementResponse)results[0];
        }
    }
}
