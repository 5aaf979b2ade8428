/*
 * Declares a folder node in a content tree, with its parent, child contents, custom fields and the
 * flags for creating content and folders.
 */
using System.Collections.Generic;

namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface IFolder : IContent
    {
        #region Properties

        IFolder Parent { get; }
        IContent[] Children { get; }
        /// <summary>
        /// Declaration is nullable, so a folder may hold no PubsDeclaration value and callers must
        /// check HasValue.
        /// </summary>
        PubsDeclaration? Declaration { get; }
        bool CreateAllowed { get; }
        bool FolderCreateAllowed { get; }
        bool FolderCFUpdateAllowed { get; }

        #endregion Properties

        #region Methods

        WSBResponse SetNote(string note);
        IDocument FindDocument(string docID, string docName);
        IContent[] GetFolderContents();

        bool HasFolders { get; }

        bool IsLoaded { get; }
        Dictionary<string, string> CustomFieldsList { get; }
        IWorkspace GetWorkspace();
        #endregion Methods
    }
}
