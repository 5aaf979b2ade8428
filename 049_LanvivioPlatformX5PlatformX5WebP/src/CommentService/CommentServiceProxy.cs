/*
 * Wraps three read operations of the comment service as synchronous SOAP calls, each taking the
 * ilContext type from this namespace. getCommentForView fetches one comment by URI. The two
 * workspace calls take a workspace URI and a version and return arrays: one of partial records,
 * the other of full records that add attachments and body text. Every method passes its arguments
 * to Invoke in their declared order and casts element zero of the result.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies.CommentService
{
    /// <summary>
    /// Client of the CommentService web service. The caller sets Url before the first call.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "CommentServiceSoapBinding", Namespace = "https://webservices.lanvivio.com/")]
    public partial class CommentService : SoapHttpClientProtocol
    {
        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiCommentData getCommentForView(ilContext context, string commentURI)
        {
            // The string must match the operation name. The cast throws if the reply deserializes
            // to another type, and a null reply casts to null.
            object[] results = this.Invoke("getCommentForView", new object[] { context, commentURI });
            return (apiCommentData)results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiCommentPartial[] getCommentsInWorkspace(ilContext context, string workspaceURI, string version)
        {
            object[] results = this.Invoke("getCommentsInWorkspace", new object[] { context, workspaceURI, version });
            return (apiCommentPartial[])results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiCommentData[] getCommentsWithAttachmentsInWorkspace(ilContext context, string workspaceURI, string version)
        {
            object[] results = this.Invoke("getCommentsWithAttachmentsInWorkspace", new object[] { context, workspaceURI, version });
            return (apiCommentData[])results[0];
        }
    }
}
