using System;
using System.Collections.Generic;

using Lanvivio.Common;


namespace Lanvivio.Common.BusinessObject.Interface
{
    /// <summary>
    /// A folder and its contents.
    /// </summary>
    public interface IFolder : IContent, IBusinessObject
    {
        IFolder Parent { get; }
        IContent[] Children { get; }

        /// <summary>
        /// Null means no declaration has been made.
        /// </summary>
        Nullable<PubsDeclaration> Declaration { get; }

        bool CreateAllowed { get; }

        bool FolderCreateAllowed { get; }

        bool FolderCFUpdateAllowed { get; }

        WSBResponse SetNote(string note);

        /// <summary>
        /// Finds a document by id and name.
        /// </summary>
        IDocument FindDocument(string docID , string docName );

        IContent[] GetFolderContents();

        /// <summary>
        /// Gets a value indicating whether this instance has folders.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has folders; otherwise, <c>false</c>.
        /// </value>
        bool HasFolders { get; }

        /// <summary>
        /// True once the folder contents have been loaded.
        /// </summary>
        bool IsLoaded { get; }

        Dictionary<string, string> CustomFieldsList { get; }

        IWorkspace GetWorkspace();
    }
}
