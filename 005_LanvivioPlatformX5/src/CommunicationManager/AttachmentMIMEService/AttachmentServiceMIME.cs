using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Platform.X5.PlatformX5WebProxies.AttachmentService;

namespace Lanvivio.Platform.X5.CommunicationManager.AttachmentMIMEService
{
    /// <summary>
    /// Client of the AttachmentService web service for calls that carry file content.
    /// The caller sets Url before the first call.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "AttachmentServiceSoapBinding", Namespace = "https://webservices.lanvivio.com/")]
    public class AttachmentServiceMIME : SoapHttpClientProtocol
    {
        /// <summary>
        /// Sends the file at filePath under fileName as a new attachment of the parent and returns
        /// the URI the service gives the attachment.
        /// </summary>
        public string uploadAttachment(ilContext context, string filePath, string fileName, string parentURI)
        {
            return uploadAttachmentContent(context, fileName, parentURI, File.ReadAllBytes(filePath));
        }

        /// <summary>
        /// The uploadAttachment operation as sent: the file content travels in the message.
        /// </summary>
        [SoapDocumentMethod(RequestElementName = "uploadAttachment", RequestNamespace = "https://webservices.lanvivio.com/", ResponseElementName = "uploadAttachmentResponse", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public string uploadAttachmentContent(ilContext context, string fileName, string parentURI, byte[] content)
        {
            object[] results = this.Invoke("uploadAttachmentContent", new object[] { context, fileName, parentURI, content });
            return (string)results[0];
        }

        /// <summary>
        /// Returns the content of the attachment.
        /// </summary>
        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public byte[] downloadAttachment(ilContext context, string attachmentURI)
        {
            object[] results = this.Invoke("downloadAttachment", new object[] { context, attachmentURI });
            return (byte[])results[0];
        }
    }
}
