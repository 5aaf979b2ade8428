/*
 * Declares the contract for a document inside a folder: file metadata, creator and submission
 * details, custom fields, privacy, and ownership by a workspace user or group. Calls that change
 * the document return a Response or WSBResponse.
 */
using System.Collections.Generic;
using Lanvivio.DAL.Client;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.DMS;

namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface IDocument : IContent
    {
        #region Properties

        IFolder Parent { get; }
        /// <summary>
        /// MIME type and extension are each available as both a method and a property, so an
        /// implementer must keep getMimeType with MimeType, and getExtension with Extension,
        /// consistent.
        /// </summary>
        string getMimeType();
        string getExtension();
        string SysFilePath { get; set; }
        string MimeType { get; }
        string Extension { get; }
        string WorkspacePath { get; }
        string PDFProtection { get; }
        string Note { get; }
        string CreatedBy { get; }
        string CreatedById { get; }
        string CreatedOn { get; }
        string SubmittedBy { get; }
        string SubmittedOn { get; }
        /// <summary>
        /// PageCount, CreatedOn and SubmittedOn are typed as string, so a caller that needs a
        /// number or date has to parse them itself.
        /// </summary>
        string PageCount { get; }
        Dictionary<string, string> CustomFieldsList { get; }
        IWorkspaceUser OwningUser { get; }
        IWorkspaceUserGroup OwningGroup { get; }

        DocumentOwnershipType OwnershipType { get; }

        #endregion Properties

        #region Methods

        Response UpdateAttachment(string localSystemPath);
        void SetNote(string note, bool noteRequired);
        DocumentOwnership GetDocumentOwnership();
        WSBResponse SetOwnershipType(DocumentOwnershipType ownershipType);
        WSBResponse SetOwningGroup(IWorkspaceUserGroup owningGroup);
        WSBResponse SetOwningUser(IWorkspaceUser owningUser);
        bool IsProtectionNotSupported();

        bool IsPrivate { get; }

        WSBResponse SetContentDeclaration(bool isPrivate);

        string VersionNumber { get; }

        #endregion Methods
    }
}
