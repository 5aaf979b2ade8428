using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common.Utilities.Exceptions;
using System;
using System.Collections.Generic;

namespace Lanvivio.Platform.X5.ObjectImpl
{
    [Serializable]
    class X5FolderHelper
    {
        /// <summary>
        /// (helper class) creates an X5Folder with the specified folder name for the specified workspace
        /// </summary>
        /// <param name="folderName">name of the folder</param>
        /// <param name="workspace">workspace the folder is for</param>
        internal X5Folder CreateFolder(String folderName, X5Workspace workspace)
        {
            // Errors while setting up the folder are handled here, so callers may get back a
            // folder that is only partly initialised instead of an exception.
            X5Folder folder = new X5Folder(workspace);
            try
            {
                folder.Name = folder.ValidateFolderName(folderName);
                folder.setDisplayType(TypeCollection.FOLDER_TYPE);
                folder.setStatus(ChangeStatus.Added);
                folder.setLastUpdatedDate(DateTime.Now);
                folder.Workspace = workspace;
                folder.online();
                // Registration comes last so the folder is registered with its name, type, ADDED
                // status and workspace already set.
                folder.register(workspace.Id.WorkspaceId);
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
            }
            return folder;
        }

        /// <summary>
        /// (helper method) creates an X5Folder based on the folder at the specified path for the specified workspace
        /// </summary>
        /// <param name="folderPath">path of the folder</param>
        /// <param name="workspace">workspace the folder is for</param>
        internal X5Folder CreateFolderFromPath(String folderPath, X5Workspace workspace)
        {
            // Only the last segment of the path becomes the folder name; for example a path ending
            // in Reports\2023 gives the name "2023".
            String folderName = new DirectoryInfo(folderPath).Name;

            X5Folder folder = CreateFolder(folderName, workspace);

            return folder;
        }

        /// <summary>
        /// (helper method) wires a folder to its parent folder
        /// sets parent folder information for the new folder
        /// sets new folder information for the parent folder
        /// </summary>
        /// <param name="parentFolder">folder that is the parent of the new folder</param>
        /// <param name="childFolder">folder that is being created and placed under the parent folder</param>
        /// <param name="isIndexed">boolean has the useIndexingOption been used</param>
        internal void WireNewFolderWithParent(X5Folder parentFolder, X5Folder childFolder, Boolean isIndexed)
        {
            childFolder.setParent(parentFolder);
            childFolder.ParentID = parentFolder.CurrentID;

            // wire it for indexing
            childFolder.Indexer.IsIndexed = isIndexed;
            // An indexed child takes the parent's index unchanged; it does not get its own
            // position here.
            childFolder.Indexer.Index = (isIndexed) ? parentFolder.Indexer.Index : string.Empty;

            // no need to update the parent folder information - it should already have this folder in its children if it's an existing parent
            // if the parent is a new folder it will be wired to the workspace which tracks the hierarchy
        }

        /// <summary>
        /// (helper method) wires a top level folder to the workspace
        /// sets new folder information for the parent folder
        /// </summary>
        /// <param name="topLevelFolder">folder that is a top level item is being wired to the workspace</param>
        /// <param name="workspace">folder that is a top level item is being wired to the workspace</param>
        /// <param name="isIndexed">boolean has the useIndexingOption been used</param>
        internal void WireNewFolderWithWorkspace(X5Folder topLevelFolder, X5Workspace workspace, Boolean isIndexed)
        {
            AbstractFolder folder = null;
            // Top-level folders have no parent folder; the null is typed as AbstractFolder so the
            // setParent overload resolves.
            topLevelFolder.setParent(folder);

            // wire it for indexing
            topLevelFolder.Indexer.IsIndexed = isIndexed;
            // Indexed top-level folders start from "0.0"; unindexed ones get an empty index.
            topLevelFolder.Indexer.Index = (isIndexed) ? "0.0" : string.Empty;  // default the .0 for top level items
        }

        /// <summary>
        /// (helper method) wire new content with parent
        /// sets parent folder information for the new content
        /// </summary>
        /// <param name="parentContent">content that is the parent of the new content</param>
        /// <param name="newContent">content that is being placed in under the parent content</param>
        internal void WireNewContentWithParent(AbstractFolder parentContent, AbstractContent newContent)
        {
            newContent.setParent(parentContent);
            newContent.ParentID = parentContent.CurrentID;

            // wire it for indexing
            newContent.Indexer.IsIndexed = parentContent.Indexer.IsIndexed;
            newContent.Indexer.Index = parentContent.Indexer.Index;
        }

        /// <summary>
        ///  (helper class) Converts the content info into business objects. Content info should be list of content paths.
        /// </summary>
        /// <param name="contentName">Name used for a group publication</param>
        /// <param name="contentInfo">Paths of the content to be created</param>
        /// <param name="destinationObject"> Directory/ workspace, where the content is to be created.</param>
        /// <param name="contentLocation">Defines the target folder's level for the content to be created.</param>
        /// <param name="workspace">X5 workspace object.</param>
        /// <param name="workspacePreferences"> Workspace preferences to use to how content will be created.</param>
        /// <returns>Created business objects</returns>
        internal List<AbstractContent> ConvertContentInfoToBusinessObjects(String contentName, string[] contentInfo, IBusinessObject destinationObject, ContentLocation contentLocation, X5Workspace workspace, WorkspacePreferences workspacePreferences)
        {
            List<AbstractContent> listOfContents = new List<AbstractContent>();
            try
            {
                X5PublicationHelper publicationHelper = new X5PublicationHelper();
                X5AttachmentHelper attachmentHelper = new X5AttachmentHelper();
                X5Publication grpPublication = null;
                // Each path is handled on its own, except that loose files in the non-individual
                // case share one group publication.
                foreach (String path in contentInfo)
                {
                    // check if path is directory
                    if (Directory.Exists(path))
                    {
                        // check if there are only files in the directory
                        if (IsDirectoryWithOnlyFiles(path))
                        {
                            // A folder with only files becomes either a folder of one-file
                            // publications or one publication holding all files, based on this
                            // preference.
                            if (workspacePreferences.CreatePublicationForEachFolderFile)
                            {
                                // creating folder and for each file under it creating separate publication with one attachment
                                X5Folder folder = CreateFolderFromPath(path, workspace);
                                publicationHelper.CreateIndividualPublicationsForFolder(folder, path, workspace);
                                listOfContents.Add(folder);
                            }
                            else
                            {
                                //creating publication with all files under the directory as attachments
                                X5Folder wrapperFolder = CreateWrapperFolderForPublication( path, destinationObject, contentLocation, workspace);
                                
                                X5Publication publication = null;
                                // The path was already confirmed to be a directory above, so the
                                // file-path branch is only taken if the directory disappears in
                                // between.
                                if (Directory.Exists(path))
                                {
                                    publication = publicationHelper.CreatePublicationFromFolderPath(path, workspace);
                                }
                                else
                                {
                                    publication = publicationHelper.CreatePublicationFromFilePath(path, workspace);
                                }
                                publicationHelper.CreateAttachmentsForPublication(publication, path, workspace);

                                // A wrapper folder is only created when the publication would land
                                // directly at workspace level; then the wrapper, not the
                                // publication, is returned.
                                if (wrapperFolder != null)
                                {
                                    wrapperFolder.addChild(publication);
                                    listOfContents.Add(wrapperFolder);
                                }
                                else
                                {
                                    listOfContents.Add(publication);
                                }
                            }
                        }// End of if there are only files in the directory
                        else
                        {
                            X5Folder folder = CreateFolderFromPath(path, workspace);
                            CreateContentForFolder(folder, path, workspace, workspacePreferences, true);
                            listOfContents.Add(folder);
                        }

                    }//End of  if check if path is directory

                    else // creating publication with the file as attachment
                    {
                        // Loose files need the resolved parent: under a publication they become
                        // bare attachments, under a folder they become publications.
                        AbstractFolder parentFolder = GetParentFolder(destinationObject, contentLocation);

                        if (parentFolder is X5Publication)
                        {
                            X5Attachment attachment = attachmentHelper.CreateAttachmentFromFilePath(path, workspace);
                            if (attachment != null)
                            {
                                listOfContents.Add(attachment);
                            }
                        }
                        else if (parentFolder is X5Folder)
                        {
                            if (workspacePreferences.CreatePublicationForEachFile)
                            {
                                X5Publication publication = publicationHelper.CreatePublicationFromFilePath(path, workspace);
                                X5Attachment attachment = attachmentHelper.CreateAttachmentFromFilePath(path, workspace);
                                publication.addAttachment(attachment);
                                listOfContents.Add(publication);
                            }
                            else
                            {
                                // The group publication is created on the first loose file and
                                // reused for the rest, and it is added to the result only once.
                                if (grpPublication == null)
                                {
                                    grpPublication = publicationHelper.CreateGroupPublication(contentName, contentInfo, destinationObject, workspace);
                                    listOfContents.Add(grpPublication);
                                }
                                X5Attachment attachment = attachmentHelper.CreateAttachmentFromFilePath(path, workspace);
                                grpPublication.addAttachment(attachment);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure is handled and the contents converted so far are still returned, so
                // the result can be partial.
                ILCException.HandleException(e);
            }

            return listOfContents;
        }

        /// <summary>
        /// Returns parent folder for the content be added.
        /// 
        /// </summary>
        /// <param name="destinationObject"> the directory, where content is to be added. </param>
        /// <param name="contentLocation"> the directory level,where the content is to be added.</param>
        /// <returns> the actual parent folder.</returns>
        private AbstractFolder GetParentFolder(IBusinessObject destinationObject, ContentLocation contentLocation)
        {
            AbstractFolder parentFolder = null;
            // With Here the destination itself is the parent; otherwise it is the destination's
            // parent, and it is null if that is not a folder.
            if (contentLocation == ContentLocation.Into)
            {
                parentFolder = destinationObject as AbstractFolder;
            }
            else if (destinationObject is AbstractFolder)
            {
                parentFolder = (destinationObject as AbstractFolder).Parent as AbstractFolder;
            }
            else if (destinationObject is AbstractDocument)
            {
                parentFolder = (destinationObject as AbstractDocument).Parent as AbstractFolder;
            }

            return parentFolder;
        }

        /// <summary>
        ///  Creates content for the folder the folder with all its attachments 
        /// </summary>
        /// <param name="folderObject"> Folder to which the content is to be added.</param>
        /// <param name="folderPath"> Folder path from which the content is to be created.</param>
        /// <param name="workspace"> X5 workspace object.</param>
        /// <param name="workspacePreferences"> Workspace preferences to use to how content will be created.</param>
        /// <param name="isToCreateIndividualPublications"> Create individual publication for each file.</param>
        private void CreateContentForFolder(X5Folder folderObject, String folderPath, X5Workspace workspace, WorkspacePreferences workspacePreferences, Boolean isToCreateIndividualPublications)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(folderPath);
           
            X5PublicationHelper publicationHelper = new X5PublicationHelper();

            //check if the folder has sub directories
            foreach (DirectoryInfo dir in dirInfo.GetDirectories())
            {
                // Each subdirectory falls into one branch: nested folders recurse, file-only
                // folders become folders or publications, empty ones become empty folders.
                if ((dir.GetDirectories().Length != 0) && !workspacePreferences.CreatePublicationForEachFolderFilesFolders)//If directory has directories in it 
                {
                    X5Folder newFolder = CreateFolderFromPath(dir.FullName, workspace);
                    // Nested folders pass on CreatePublicationForEachFile as their own default for
                    // loose files.
                    CreateContentForFolder(newFolder, dir.FullName, workspace, workspacePreferences, workspacePreferences.CreatePublicationForEachFile);
                    folderObject.addChild(newFolder);
                }
                // check if the folder has files in it
                else if ((dir.GetDirectories().Length == 0) && (dir.GetFiles().Length != 0) && workspacePreferences.CreatePublicationForEachFolderFile)
                {
                    X5Folder folder = CreateFolderFromPath(dir.FullName,workspace );
                    publicationHelper.CreateIndividualPublicationsForFolder(folder, dir.FullName, workspace);
                    folderObject.addChild(folder);
                }
                else if ((dir.GetDirectories().Length == 0) && (dir.GetFiles().Length != 0) && !workspacePreferences.CreatePublicationForEachFolderFile)
                {
                    //Create publication for the folder. Attach all the files present in the folder as the attachments for the attachement
                    X5Publication publication = publicationHelper.CreatePublicationFromFolderPath(dir.FullName, workspace);
                    publicationHelper.CreateAttachmentsForPublication(publication, dir.FullName, workspace);
                    folderObject.addChild(publication);
                }
                else if ((dir.GetDirectories().Length == 0) && (dir.GetFiles().Length == 0))// no folder and files in it
                {
                    X5Folder folder = CreateFolderFromPath(dir.FullName, workspace);
                    folderObject.addChild(folder);
                }
                else if (workspacePreferences.CreatePublicationForEachFolderFilesFolders) //If directory has directories in it 
                {
                    X5Folder newFolder = CreateFolderFromPath(dir.FullName, workspace);
                    CreateContentForFolder(newFolder, dir.FullName, workspace, workspacePreferences, true);
                    folderObject.addChild(newFolder);
                }
            }

            // The caller's default is overridden only when this directory holds both files and
            // subdirectories.
            isToCreateIndividualPublications = IsToCreateIndividualPublications(dirInfo, workspacePreferences, isToCreateIndividualPublications);

            //check if the workspace preferences will create individual publication for a file
            if (isToCreateIndividualPublications)
            {
                publicationHelper.CreateIndividualPublicationsForFolder(folderObject, dirInfo.FullName, workspace);
            }
            else if (dirInfo.GetFiles().Length != 0) // create a publication with all files as its attachments
            {
                // Loose files go into one publication named after the directory, for example
                // "Docs" gives "Docs Files".
                String publicationName = dirInfo.Name + " Files";
                X5Publication publication = publicationHelper.CreatePublication(publicationName, workspace);
                publicationHelper.CreateAttachmentsForPublication(publication, dirInfo.FullName, workspace);
                folderObject.addChild(publication);
            }
        }

        /// <summary>
        /// Returns the  bool value stating whether the content items to be added are to be added individually or all together as attachments.
        /// </summary>
        /// <param name="directoryInfo"> The  folder object in which the content items are to be added.</param>
        /// <param name="workspacePreferences"> Workspace preferences to use to how content will be created.</param>
        /// <param name="initialValue"> The initial stage of the required bool value. The final required bool value is obtained after evaluating this value in the funcion.</param>
        /// <returns> Bool value stating whether content items are to be added individually .(true) / all together as attachments (false) .  </returns>
        private bool IsToCreateIndividualPublications(DirectoryInfo directoryInfo, WorkspacePreferences workspacePreferences, Boolean initialValue)
        {

            Boolean isToCreateIndividualPublications = initialValue;


            // With no files or no subdirectories, the initial value is returned unchanged.
            if (directoryInfo.GetFiles().Length != 0 && directoryInfo.GetDirectories().Length != 0)
            {

                if (workspacePreferences.CreatePublicationForEachFolderFilesFolders)
                {
                    isToCreateIndividualPublications = true;
                }
                else if (!workspacePreferences.CreatePublicationForEachFolderFilesFolders && !workspacePreferences.CreatePublicationForEachFolderFile)
                {
                    isToCreateIndividualPublications = false;
                }
                else if (!workspacePreferences.CreatePublicationForEachFolderFilesFolders && workspacePreferences.CreatePublicationForEachFolderFile)
                {
                    isToCreateIndividualPublications = true;
                }
            }

            return isToCreateIndividualPublications;
        }


        /// <summary>
        /// Create a wrapper folder if publication is created from a folder having the same name as the folder.
        /// This is to maintain run time consistency and platform integrity .
        /// </summary>
        /// <param name="folderPath"> The folder in which publication is created.</param>
        /// <param name="destinationObject">The parent directory or workspace</param>
        /// <param name="contentLocation">Defines the target folder's level for the content to be created.</param>
        /// <param name="workspace"> X5 workspace object.</param>
        /// <returns>X5 folder object .</returns>
        private X5Folder CreateWrapperFolderForPublication(String folderPath, IBusinessObject destinationObject, ContentLocation contentLocation, X5Workspace workspace)
        {
            X5Folder folder = null;
            Boolean isToCreateWrapFolder = false;
            // A wrapper is needed when the target is the workspace itself, or the parent level of
            // a top-level folder, which is also workspace level.
            if (destinationObject is X5Workspace)
            {
                isToCreateWrapFolder = true;
            }
            else if (contentLocation != ContentLocation.Into && destinationObject is AbstractFolder && (destinationObject as AbstractFolder).Parent == null)
            {
                isToCreateWrapFolder = true;
            }

            if (isToCreateWrapFolder)
            {
                folder = CreateFolderFromPath(folderPath, workspace);
            }
            return folder;
        }

        /// <summary>
        /// Returns bool value stating whether the path provided for the folder is a folder with only files in it(will be used to create publication   )
        /// </summary>
        /// <param name="directoryPath"> The path to be considered </param>
        /// <returns>(true/false) .</returns>
        private Boolean IsDirectoryWithOnlyFiles(String directoryPath)
        {
            Boolean isDirWithOnlyFiles = false;
            DirectoryInfo dirInfo = new DirectoryInfo(directoryPath);
            // A directory that is missing gives false, and an empty directory gives true because
            // it has no subdirectories.
            if (dirInfo.Exists && dirInfo.GetDirectories().Length == 0) // exists and there are no directories
            {
                isDirWithOnlyFiles = true;
            }
            return isDirWithOnlyFiles;
        }

    }
}
