/*
 * Builds X5Publication objects in a workspace from a plain name, a file path, a folder path or a
 * group of content items, and fills them from files on disk. CreatePublication and
 * CreateGroupPublication both validate the name and mark the publication private, created, online
 * and registered under the workspace id. Any exception is passed to ILCException.HandleException.
 * If that call returns, the publication is still returned with only the steps before the failure
 * applied. The folder routines pair this helper with X5AttachmentHelper and turn each file that
 * GetFiles yields into an attachment.
 */
using System;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.X5.ObjectImpl
{
    [Serializable]
    class X5PublicationHelper
    {
        /// <summary>
        /// The name is validated before registration, so the publication is registered under the
        /// validated name rather than the raw input.
        /// </summary>
        internal X5Publication CreatePublication(string publicationName, X5Workspace workspace)
        {
            var publication = new X5Publication(workspace);
            try
            {
                publication.Name = publication.ValidatePublicationName(publicationName);
                publication.PrivateContent = true;
                publication.setDisplayType(TypeCollection.PUBLICATION_TYPE);
                publication.setStatus(ChangeStatus.Created);
                publication.online();
                publication.register(workspace.Id.WorkspaceId);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }

            return publication;
        }

        /// <summary>
        /// The publication is named after the file without its extension. For example,
        /// "report.final.pdf" gives "report.final".
        /// </summary>
        internal X5Publication CreatePublicationFromFilePath(string filePath, X5Workspace workspace)
        {
            var fileInfo = new LongPaths.FileInfo(filePath);
            string pubName = LongPaths.Path.GetFileNameWithoutExtension(fileInfo.Name);
            return CreatePublication(pubName, workspace);
        }

        /// <summary>
        /// The publication takes the folder's own name, which is the last segment of the path.
        /// </summary>
        internal X5Publication CreatePublicationFromFolderPath(string folderPath, X5Workspace workspace)
        {
            var folderInfo = new LongPaths.DirectoryInfo(folderPath);
            string pubName = folderInfo.Name;
            return CreatePublication(pubName, workspace);
        }

        /// <summary>
        /// Links the publication under the parent and copies the parent's indexing flag and its
        /// Index value onto the publication's indexer, so both report the same index until it is
        /// changed elsewhere.
        /// </summary>
        internal void WireNewPublicationWithParent(AbstractFolder parentFolder, X5Publication newPublication)
        {
            newPublication.setParent(parentFolder);
            newPublication.ParentID = parentFolder.CurrentID;
            newPublication.Indexer.IsIndexed = parentFolder.Indexer.IsIndexed;
            newPublication.Indexer.Index = parentFolder.Indexer.Index;
        }

        /// <summary>
        /// Chooses the name from contentInfo. With one entry, the name is that path's file name
        /// without its extension. With several, a non-empty contentName is used, or else the
        /// destination's Name when it is content, or its DisplayName when it is a workspace. With
        /// zero entries, or any other destination type, no name is set before validation.
        /// </summary>
        internal X5Publication CreateGroupPublication(string contentName, string[] contentInfo, IBusinessObject destinationObject, X5Workspace workspace)
        {
            X5Publication publication = new X5Publication(workspace);
            try
            {
                publication.setDisplayType(Common.TypeCollection.PUBLICATION_TYPE);

                if (contentInfo.Length == 1)
                {
                    publication.Name = LongPaths.Path.GetFileNameWithoutExtension(contentInfo[0]);
                }
                else if (contentInfo.Length > 1)
                {
                    if (string.IsNullOrEmpty(contentName))
                    {
                        if (destinationObject is AbstractContent)
                        {
                            publication.Name = (destinationObject as AbstractContent).Name;
                        }
                        else if (destinationObject is AbstractWorkspace)
                        {
                            publication.Name = (destinationObject as AbstractWorkspace).DisplayName;
                        }
                    }
                    else
                    {
                        publication.Name = contentName;
                    }
                }

                // Validation runs on whichever name was chosen above, including an unset one.
                publication.Name = publication.ValidatePublicationName(publication.Name);
                publication.setLastUpdatedDate(DateTime.Now);
                publication.PrivateContent = true;
                publication.register(workspace.Id.WorkspaceId);
                publication.online();
                publication.setStatus(ChangeStatus.Created);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }

            return publication;
        }

        /// <summary>
        /// Each file becomes its own publication holding exactly one attachment made from that same
        /// file. For example, a folder with three files adds three publications to folderObject.
        /// </summary>
        internal void CreateIndividualPublicationsForFolder(X5Folder folderObject, string folderPath, X5Workspace workspace)
        {
            var parentDir = new LongPaths.DirectoryInfo(folderPath);
            var attachmentHelper = new X5AttachmentHelper();
            foreach (var childFile in parentDir.GetFiles())
            {
                X5Publication newPublication = this.CreatePublicationFromFilePath(childFile.FullName, workspace);
                X5Attachment newAttachment = attachmentHelper.CreateAttachmentFromFilePath(childFile.FullName, workspace);
                newPublication.addAttachment(newAttachment);
                folderObject.addChild(newPublication);
            }
        }

        /// <summary>
        /// Unlike CreateIndividualPublicationsForFolder, every file in the folder is attached to
        /// the single publication passed in.
        /// </summary>
        internal void CreateAttachmentsForPublication(X5Publication newPublication, string folderPath, X5Workspace workspace)
        {
            var parentDir = new LongPaths.DirectoryInfo(folderPath);
            var attachmentHelper = new X5AttachmentHelper();
            foreach (var childFile in parentDir.GetFiles())
            {
                X5Attachment newAttachment = attachmentHelper.CreateAttachmentFromFilePath(childFile.FullName, workspace);
                newPublication.addAttachment(newAttachment);
            }
        }
    }
}
