using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Platform.X5.PlatformX5WebProxies.PublicationService;

namespace Lanvivio.Platform.X5.CommunicationManager.ModifiedPublicationService
{
    /// <summary>
    /// Client of the PublicationService web service for the call that creates a publication
    /// together with its file. The caller sets Url before the first call.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "PublicationServiceSoapBinding", Namespace = "https://webservices.lanvivio.com/")]
    public class ModifiedPublicationService : SoapHttpClientProtocol
    {
        /// <summary>
        /// Creates the publication with the file at filePath, named fileName, as its one attachment.
        /// </summary>
        public apiPublicationData createPublicationWithAttachment(ilContext context, apiPublicationData publicationData, apiPermissionData[] permissionData, string filePath, string fileName)
        {
            return createPublicationWithAttachmentContent(context, publicationData, permissionData, fileName, File.ReadAllBytes(filePath));
        }

        /// <summary>
        /// The createPublicationWithAttachment operation as sent: the file content travels in the message.
        /// </summary>
        [SoapDocumentMethod(RequestElementName = "createPublicationWithAttachment", RequestNamespace = "https://webservices.lanvivio.com/", ResponseElementName = "createPublicationWithAttachmentResponse", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiPublicationData createPublicationWithAttachmentContent(ilContext context, apiPublicationData publicationData, apiPermissionData[] permissionData, string fileName, byte[] content)
        {
            object[] results = this.Invoke("createPublicationWithAttachmentContent", new object[] { context, publicationData, permissionData, fileName, content });
            return (apiPublicationData)results[0];
        }
    }
}
