using System;
using System.Collections.Generic;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Common.BusinessObject.Interface
{
    /// <summary>
    /// A document within a folder, with its metadata and ownership.
    /// </summary>
    public interface IDocument : IContent, IBusinessObject
    {
        IFolder Parent { get; }
        
        string getMimeType();
        string getExtension();

        /// <summary>
        /// The only settable member: the local file path of the document.
        /// </summary>
        string SysFilePath { set; get; }

        string MimeType { get; }
        string Extension { get; }

        string WorkspacePath { get; }
        string PDFProtection { get; }
        string Note { get; }
        string CreatedBy { get; }
        string CreatedById { get; }
        /// <summary>
        /// CreatedOn, SubmittedOn and PageCount are strings, not typed values.
        /// </summary>
        string CreatedOn{ get; }
        string SubmittedBy { get; }
        string SubmittedOn { get; }
        string PageCount { get; }

        /// <summary>
        /// Gets the custom fields list.
        /// </summary>
        /// <value>The custom fields list.</value>
        Dictionary<string, string> CustomFieldsList { get; }

        /// <summary>
        /// Gets the owning user.
        /// </summary>
        /// <value>The owning user.</value>
        IWorkspaceUser OwningUser { get; }

        /// <summary>
        /// Gets the owning group.
        /// </summary>
        /// <value>The owning group.</value>
        IWorkspaceUserGroup OwningGroup { get; }

        /// <summary>
        /// Gets the ownership type.
        /// </summary>
        /// <value>The ownership type.</value>
        DocumentOwnershipType OwnershipType { get; }

        /// <summary>
        /// Updates the physical document that belong to this document.
        /// </summary>
        /// <param name="localSystemPath">The local system path.</param>
        /// <returns></returns>
        Response UpdateAttachment( String localSystemPath );

        /// <summary>
        /// Sets the note on this document.
        /// </summary>
        /// <param name="note">The note.</param>
        /// <param name="noteRequired">if set to <c>true</c> [note required].</param>
        void SetNote( String note, bool noteRequired );

        /// <summary>
        /// Ownership details. The Set* methods below change one part each.
        /// </summary>
        DocumentOwnership GetDocumentOwnership();
        
        WSBResponse SetOwnershipType(DocumentOwnershipType ownershipType);

        WSBResponse SetOwningGroup(IWorkspaceUserGroup owningGroup);

        WSBResponse SetOwningUser(IWorkspaceUser owningUser);
        
        /// <summary>
        /// True when protection does not apply to this file type.
        /// </summary>
        bool IsProtectionNotSupported();

        bool IsPrivate { get; }

        /// <summary>
        /// Sets the document as private or public.
        /// </summary>
        WSBResponse SetContentDeclaration(bool isPrivate);

        string VersionNumber { get; }
    }
}
