#region using


using System;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.ILResources;
using Lanvivio.Common;
using Lanvivio.Platform.Arc.CommunicationManager;
using Lanvivio.Platform.Arc.Security;
using Lanvivio.Platform.ObjectImpl;
using System.Linq;

#endregion

namespace Lanvivio.Platform.Arc.ObjectImpl
{
    /// <summary>
    /// This class contains helper methods on TypeModification
    /// </summary>
    [Serializable]
    internal class MnADocumentHelper
    {
        #region internal methods

        #region Placeholder documents Methods

        /// <summary>
        /// Creates the placeholder.
        /// </summary>
        /// <returns></returns>
        internal MnADocument CreatePlaceholder(ArcWorkspace workspace)
        {
            MnADocument newPlaceholder = new MnADocument(workspace);
            try
            {
                // Make sure that the Name must be before the SetDateRegion due to tokun SetDateRegion will
                // crawl the name to do the update because at this time the Digital Signature is null.
                newPlaceholder.Name = ILResources.GetString(Strings.TC_PLACEHOLDER);
                newPlaceholder.setDisplayType(TypeCollection.PLACEHOLDER_TYPE);
                // The checks short-circuit left to right, so the later workspace queries run only
                // when the earlier ones are true. Otherwise IsPrivate keeps the value MnADocument
                // gives it.
                if (workspace.IsPublicPrivateEnabled() == Response.Success && workspace.IsUserLimitedPublisher()
                    && workspace.GetContentDeclaration().ContentDeclaration == UserPvPDeclaration.DEFAULT_PUBLIC)
                {
                    newPlaceholder.IsPrivate = false;
                }

                newPlaceholder.setStatus(ChangeStatus.Added);
                newPlaceholder.online();
                // Registration is under the owning workspace's WorkspaceId, the last step after
                // status and online state are set.
                newPlaceholder.register(workspace.Id.WorkspaceId);
            }
            catch (Exception exception) { ILCException.HandleException(exception); }
            // If HandleException returns, the placeholder is returned even when a step above
            // threw, so it may be only partly set up.
            return newPlaceholder;
        }
        /// <summary>
        /// Wires the new placeholder with it's parent.
        /// </summary>
        /// <param name="parentFolder">The parent folder.</param>
        /// <param name="newPlaceholder">The new placeholder.</param>
        internal void WireNewPlaceholderWithParent(MnAFolder parentFolder, MnADocument newPlaceholder)
        {

            newPlaceholder.setParent(parentFolder);
            // The parent object and its id are both set. A null parentFolder fails here at the
            // latest, after setParent has already run.
            newPlaceholder.ParentID = parentFolder.CurrentID;
            // from the parent folder update the indexer fields in newplace holder
            newPlaceholder.Indexer.IsIndexed = parentFolder.Indexer.IsIndexed;
            newPlaceholder.Indexer.Index = parentFolder.Indexer.Index;
        }
        #endregion Placeholder Methods


        #endregion internal methods
    }
}
