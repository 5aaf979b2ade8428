/*
 * Synchronous SOAP client for publications in a workspace. Create and update send a full
 * publication together with its permission records. The view and update readers fetch one full
 * publication by URI. The list calls return partial records for a workspace, optionally with
 * attachments or limited to changes since a given time. Every call passes the session context
 * first, packs its arguments for Invoke in parameter order, and casts the first element of the
 * result array.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies.PublicationService
{
    /// <summary>
    /// Client of the PublicationService web service. The caller sets Url before the first call.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "PublicationServiceSoapBinding", Namespace = "https://webservices.lanvivio.com/")]
    public partial class PublicationService : SoapHttpClientProtocol
    {
        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiPublicationData createPublication(ilContext context, apiPublicationData publicationData, apiPermissionData[] permissionData)
        {
            // The publication and its permissions go together in one call; the result is a new
            // object deserialized from the response, not the one passed in.
            object[] results = this.Invoke("createPublication", new object[] { context, publicationData, permissionData });
            return (apiPublicationData)results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiPublicationData updatePublication(ilContext context, apiPublicationData publicationData, apiPermissionData[] permissionData)
        {
            // Takes the same three arguments as createPublication and also returns a freshly
            // deserialized record.
            object[] results = this.Invoke("updatePublication", new object[] { context, publicationData, permissionData });
            return (apiPublicationData)results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiPublicationData getPublicationForView(ilContext context, string publicationURI)
        {
            object[] results = this.Invoke("getPublicationForView", new object[] { context, publicationURI });
            return (apiPublicationData)results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiPublicationData getPublicationForUpdate(ilContext context, string publicationURI)
        {
            // Same signature and result type as getPublicationForView; only the operation name
            // sent to the service differs.
            object[] results = this.Invoke("getPublicationForUpdate", new object[] { context, publicationURI });
            return (apiPublicationData)results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiArchivedPublicationPartial[] getPastUpdates(ilContext context, string publicationURI)
        {
            // Returns archived snapshots, which hold attachments and change details but no title
            // or body.
            object[] results = this.Invoke("getPastUpdates", new object[] { context, publicationURI });
            return (apiArchivedPublicationPartial[])results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiPublicationPartial[] getPublicationsInWorkspace(ilContext context, string workspaceURI, string version, bool includeAttachments)
        {
            // includeAttachments is a value type, so it is always sent as a boolean element.
            object[] results = this.Invoke("getPublicationsInWorkspace", new object[] { context, workspaceURI, version, includeAttachments });
            return (apiPublicationPartial[])results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiPublicationPartial[] getPublicationsAndAttachmentsInWorkspace(ilContext context, string workspaceURI, string version)
        {
            // Unlike getPublicationsInWorkspace, this call takes no attachment flag; both return
            // the same partial record type.
            object[] results = this.Invoke("getPublicationsAndAttachmentsInWorkspace", new object[] { context, workspaceURI, version });
            return (apiPublicationPartial[])results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiPublicationPartial[] getPublicationsUpdatedSince(ilContext context, string workspaceURI, string version, DateTime updatedSince)
        {
            // updatedSince is a non-nullable DateTime, so a default value is sent as
            // DateTime.MinValue rather than being omitted. Its Kind decides whether XmlSerializer
            // writes a time zone offset.
            object[] results = this.Invoke("getPublicationsUpdatedSince", new object[] { context, workspaceURI, version, updatedSince });
            return (apiPublicationPartial[])results[0];
        }
    }
}
