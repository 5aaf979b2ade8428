using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies.UserManagerService
{
    /// <summary>
    /// Client of the UserManagerService web service. The caller sets Url before the first call.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "UserManagerServiceSoapBinding", Namespace = "http://data.cgl.lanvivio.com")]
    public partial class UserManagerService : SoapHttpClientProtocol
    {
        [SoapDocumentMethod(RequestNamespace = "http://data.cgl.lanvivio.com", ResponseNamespace = "http://data.cgl.lanvivio.com")]
        public UserManagementResponse syncUsers(UserManagementRequest request)
        {
            object[] results = this.Invoke("syncUsers", new object[] { request });
            return (UserManagementResponse)results[0];
        }
    }
}
