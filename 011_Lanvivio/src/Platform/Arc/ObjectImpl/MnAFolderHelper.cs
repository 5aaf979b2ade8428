/*
 * Turns paths on the local disk into workspace business objects, either creating new folders and
 * documents or matching ones that already exist under a parent. ConvertFileInfoToBusinessObjects
 * is the entry point. It keeps only paths that exist, sorts folders and files separately with
 * FileFolderComparer, and handles folders before files. Each directory is then walked depth-first
 * by CreateFolderContent, which attaches subfolders and documents to their parent and sets change
 * statuses on them. The illegal-character arrays live in instance fields and are filled lazily by
 * SetupNotAllowedChars. Exceptions are caught and passed to ILCException.HandleException, and the
 * caller still gets whatever was built before the failure.
 */
using Lanvivio.Common.BusinessObject.Interface;
using System;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.ObjectImpl;
using System.Collections.Generic;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Platform.Arc.ObjectImpl
{
    /// <summary>
    /// Holds no workspace state of its own. Its only fields are the cached character arrays, so the
    /// same instance can be reused for several conversions.
    /// </summary>
    [Serializable]
    internal class MnAFolderHelper
    {
        // ReSharper disable once InconsistentNaming
        private char[] notAllowedStartChars = null, notAllowedChars = null;

        /// <summary>
        /// Builds a folder named exactly folderName, without the name validation or index trimming
        /// that CreateFolderFromDirInfo applies. It marks the folder Created, timestamps it, brings
        /// it online and registers it under the workspace id. If any step throws, the exception is
        /// handled and the partly set-up folder is still returned, so it may not be registered.
        /// </summary>
        internal MnAFolder CreateFolder(String folderName, ArcWorkspace workspace)
        {
            MnAFolder mnAFolder = new MnAFolder(workspace);

            try
            {   
                mnAFolder.Name = folderName;  
                mnAFolder.setDisplayType(TypeCollection.FOLDER_TYPE);
                mnAFolder.setStatus(ChangeStatus.Created);
                mnAFolder.setLastUpdatedDate(DateTime.Now);
                mnAFolder.Workspace = workspace;
                mnAFolder.online();
                mnAFolder.register((workspace).Id.WorkspaceId);
            }
            catch (Exception err)
            {
                ILCException.HandleException(err);
            }

            return mnAFolder;
        }

        /// <summary>
        /// Links a new child under its parent and copies the parent's index only when indexing is
        /// on; otherwise the index is set to an empty string. For example, with isIndexed true and
        /// a parent index of "1.2", the child also gets "1.2". Any further numbering happens
        /// outside this method.
        /// </summary>
        internal void WireNewFolderWithParent(MnAFolder parentFolder,MnAFolder childFolder, bool isIndexed)
        {
            childFolder.setParent(parentFolder);
            childFolder.ParentID = parentFolder.CurrentID;
            childFolder.Indexer.IsIndexed = isIndexed;
            childFolder.Indexer.Index = isIndexed ? parentFolder.Indexer.Index : String.Empty;
        }

        /// <summary>
        /// Prepares a folder that sits directly in the workspace, so it gets a null parent and no
        /// ParentID. When indexed, it starts from the index "0.0"; otherwise its index is empty.
        /// </summary>
        internal void WireNewFolderWithWorkspace(MnAFolder topLevelFolder, ArcWorkspace workspace, bool isIndexed)
        {
            // A typed null local, so setParent receives an AbstractFolder-typed null and the
            // top-level folder ends up with no parent.
            AbstractFolder parentFolder = null;

            topLevelFolder.setParent(parentFolder);
            topLevelFolder.Indexer.IsIndexed = isIndexed;
            topLevelFolder.Indexer.Index = isIndexed ? "0.0" : String.Empty;
        }

        /// <summary>
        /// New content takes both the indexing flag and the index unchanged from its folder, so a
        /// document sits at the same index as the folder that holds it.
        /// </summary>
        internal void WireNewContentWithParent(MnAFolder parentFolder, AbstractContent newContent)
        {
            newContent.setParent(parentFolder);
            newContent.ParentID = parentFolder.CurrentID;
            newContent.Indexer.IsIndexed = parentFolder.Indexer.IsIndexed;
            newContent.Indexer.Index = parentFolder.Indexer.Index;
        }

        /// <summary>
        /// Builds the cached arrays from the document validation settings. The forbidden-character
        /// array is NotAllowedChars followed by the characters of NotAllowedStr2. For example,
        /// {'&lt;','&gt;'} plus "|?" gives the four characters '&lt;','&gt;','|','?'. If
        /// NotAllowedChars is null, NotAllowedStr2 is ignored and the field keeps its previous
        /// value.
        /// </summary>
        private void SetupNotAllowedChars()
        {

            if (!String.IsNullOrEmpty(ArcDocumentValidation.NotAllowedStartingStr))
            {
                notAllowedStartChars = ArcDocumentValidation.NotAllowedStartingStr.ToCharArray();
            }

            if (ArcDocumentValidation.NotAllowedChars != null && !String.IsNullOrEmpty(ArcDocumentValidation.NotAllowedStr2))
            {
                // Sized to hold both sources, so the two CopyTo calls below fill it exactly with
                // no gaps.
                notAllowedChars = new char[ArcDocumentValidation.NotAllowedChars.Length + ArcDocumentValidation.NotAllowedStr2.Length];
                ArcDocumentValidation.NotAllowedChars.CopyTo(notAllowedChars, 0);
                ArcDocumentValidation.NotAllowedStr2.ToCharArray().CopyTo(notAllowedChars, ArcDocumentValidation.NotAllowedChars.Length);
            }
            else if (ArcDocumentValidation.NotAllowedChars != null)
            {
                notAllowedChars = ArcDocumentValidation.NotAllowedChars;
            }


        }

       /// <summary>
       /// Converts a list of disk paths into objects paired with a flag that is true when the
       /// object was newly created and false when it was matched under parentObject. Matching is
       /// tried only when replaceContent is true; otherwise every path becomes a new object. The
       /// two ref flags report whether anything new appeared anywhere in the tree, including inside
       /// matched folders.
       /// </summary>
       internal List<Tuple <AbstractContent, Boolean>> ConvertFileInfoToBusinessObjects(String[] contentInfo,
                                                     ArcWorkspace workspace,
                                                     AbstractBusinessObject parentObject,
                                                     Boolean trimIndexes,
                                                     Boolean replaceContent, ref Boolean anyNewFolder, ref Boolean anyNewDoc)
       {
          // The flags are reset here, so afterwards they describe only this call and never carry
          // over from an earlier one.
          anyNewDoc = false;
          anyNewFolder = false;
          List<Tuple<AbstractContent, Boolean>> tuplesList = new List<Tuple<AbstractContent, bool>>();

          // Fill the cached character arrays before the first document name has to be cleaned.
          if (notAllowedChars == null || notAllowedChars == null)
          {
              SetupNotAllowedChars();
          }

         try
         {
            // A null or empty input skips all work, and an empty list is returned.
            if (contentInfo != null && contentInfo.Length > 0)
            {

               //sort so that folders appear first so we can keep the same order, but folders appear first
               string[] folderStrs = Array.FindAll(contentInfo, folderStr => Lanvivio.Common.Utilities.LongPaths.Directory.Exists(folderStr));

               // A path that is neither an existing directory nor an existing file is dropped by
               // these two filters.
               string[] fileStrs = Array.FindAll(contentInfo, fileStr => Lanvivio.Common.Utilities.LongPaths.File.Exists(fileStr));

               List<string> sortedContentInfo = new List<string>();
                  // If sorting throws, processing falls back to the raw input order, which can
                  // include paths that were filtered out above; the existence checks in the loop
                  // then decide what happens to them.
                  try
                  {
                    if (folderStrs != null && folderStrs.Length > 0)
                    {
                        Array.Sort(folderStrs, new FileFolderComparer());
                        sortedContentInfo.AddRange(folderStrs);
                    }
                    if (fileStrs != null && fileStrs.Length > 0)
                    {
                        Array.Sort(fileStrs, new FileFolderComparer());
                        sortedContentInfo.AddRange(fileStrs);
                    }
                  }
                  catch (Exception e)
                  {
                    ILCException.HandleException(e);
                    sortedContentInfo.AddRange(contentInfo);
                  }

                foreach (String fileInfoPath in sortedContentInfo)
                {
                    // Empty entries are skipped rather than treated as the current directory.
                    if (!String.IsNullOrEmpty(fileInfoPath))
                    {
                        if (replaceContent)
                        {
                            // System.IO is not imported, so Directory, DirectoryInfo, FileInfo and
                            // File here resolve to the LongPaths types from the using list.
                            if (Directory.Exists(fileInfoPath))
                            {
                                // An existing non-deleted folder with the same cleaned name is
                                // reused and paired with false. The recursive walk then merges the
                                // directory's contents into it.
                                MnAFolder matchingFolder = GetMatchingFolder(parentObject,
                                                                             fileInfoPath,
                                                                             trimIndexes);
                                if (matchingFolder != null)
                                {
                                    // A match that has not been saved yet (still Created) still
                                    // counts as new content for the caller.
                                    if (matchingFolder.hasStatus(ChangeStatus.Created))
                                        anyNewFolder = true;

                                    DirectoryInfo dirInfo = new DirectoryInfo(fileInfoPath);
                                    // The result is the same folder object, now holding any added
                                    // subfolders and documents.
                                    matchingFolder = CreateFolderContent(matchingFolder, dirInfo, workspace, trimIndexes, replaceContent, ref anyNewFolder, ref anyNewDoc);
                                    tuplesList.Add(new Tuple<AbstractContent, bool>(matchingFolder, false));
                                }
                                else
                                {
                                    // No match, so a fresh folder is built. It is not attached to
                                    // parentObject in this method; only its contents get wired
                                    // beneath it.
                                    anyNewFolder = true;
                                    DirectoryInfo dirInfo = new DirectoryInfo(fileInfoPath);
                                    MnAFolder mnAFolder = CreateFolderFromDirInfo(dirInfo, workspace, trimIndexes);
                                    if (mnAFolder != null)
                                    {
                                        mnAFolder = CreateFolderContent(mnAFolder, dirInfo, workspace, trimIndexes, replaceContent, ref anyNewFolder, ref anyNewDoc);
                                        tuplesList.Add(new Tuple<AbstractContent, bool>(mnAFolder, true));
                                    }
                                }

                            }
                            else if (Lanvivio.Common.Utilities.LongPaths.File.Exists(fileInfoPath))
                            {

                                // Looks for a document with the same cleaned name and extension
                                // among the parent's non-deleted children.
                                MnADocument matchingDoc = GetMatchingDocument(parentObject,
                                                                              fileInfoPath,
                                                                              notAllowedChars,
                                                                              notAllowedStartChars,
                                                                              trimIndexes);
                                if (matchingDoc != null)
                                {
                                    if (matchingDoc.hasStatus(ChangeStatus.Created))
                                        anyNewDoc = true;

                                    FileInfo fInfo = new FileInfo(fileInfoPath);

                                    // A zero-length file leaves the matched document untouched,
                                    // but it is still added to the result with false.
                                    if (fInfo.Length > 0)
                                    {
                                        matchingDoc.setSize(fInfo.Length);
                                        if (!String.IsNullOrEmpty(fInfo.Extension))
                                        {
                                            // The dot is removed only for the display-type lookup;
                                            // for example, ".pdf" becomes "pdf". The mime type and
                                            // Extension keep the dotted form.
                                            matchingDoc.setDisplayType(ExtensionToDisplayType.GetExtensionToDisplayType(fInfo.Extension.Replace(".", "")));
                                            matchingDoc.setMimeType(fInfo.Extension);
                                            matchingDoc.Extension = fInfo.Extension;
                                        }

                                        matchingDoc.SysFilePath = fileInfoPath;
                                        // Marks the reused document as changed, so its new size,
                                        // path and type are picked up later.
                                        matchingDoc.setStatus(ChangeStatus.Updated);

                                    }

                                    tuplesList.Add(new Tuple<AbstractContent, bool>(matchingDoc, false));

                                }
                                else
                                {
                                    // Set before creation is attempted; if the file has
                                    // disappeared, CreateDocumentFromFileInfo returns null and
                                    // nothing is added to the list.
                                    anyNewDoc = true;
                                    FileInfo fInfo = new FileInfo(fileInfoPath);

                                    MnADocument mnADocument = CreateDocumentFromFileInfo(fInfo, workspace, trimIndexes);
                                    if (mnADocument != null)
                                        tuplesList.Add(new Tuple<AbstractContent, bool>(mnADocument, true));
                                }
                            }
                        }
                        else
                        {
                            // Without replaceContent, every directory becomes a new folder, even
                            // if one with the same name already exists under the parent.
                            if (Directory.Exists(fileInfoPath))
                            {
                                anyNewFolder = true;

                                DirectoryInfo dirInfo = new DirectoryInfo(fileInfoPath);
                                MnAFolder matchingFolder = CreateFolderFromDirInfo(dirInfo, workspace, trimIndexes);

                                if (matchingFolder != null)
                                {
                                    matchingFolder = CreateFolderContent(matchingFolder, dirInfo, workspace, trimIndexes, replaceContent, ref anyNewFolder, ref anyNewDoc);
                                    tuplesList.Add(new Tuple<AbstractContent, bool>(matchingFolder, true));
                                }
                            }
                            else
                            {
                                // Any path that is not a directory is treated as a file here; a
                                // path that does not exist yields null from
                                // CreateDocumentFromFileInfo and is skipped.
                                anyNewDoc = true;
                                FileInfo fInfo = new FileInfo(fileInfoPath);

                                MnADocument mnADocument = CreateDocumentFromFileInfo(fInfo, workspace, trimIndexes);
                                if (mnADocument != null)
                                    tuplesList.Add(new Tuple<AbstractContent, bool>(mnADocument, true));
                            }
                        }
                    }
                } //foreach string
            }
         }
         catch (Exception err)
         {
             ILCException.HandleException(err);
         }

         return tuplesList;
       }

        /// <summary>
        /// Returns the first non-deleted document child of a folder whose name matches the file on
        /// disk, ignoring case. Saved documents are compared by base name and Extension separately,
        /// while still-Created ones are compared by their full name including the extension. A
        /// workspace parent or a missing file yields null.
        /// </summary>
        private Lanvivio.Platform.Arc.ObjectImpl.MnADocument GetMatchingDocument(AbstractBusinessObject parentObject, String filePath, char[] illegalChars, char[] illegalStartChars, Boolean trimIndexes)
       {
         MnADocument matchingDoc = null;
         
         if (parentObject != null && Lanvivio.Common.Utilities.LongPaths.File.Exists(filePath))
         {
            string fileName = Lanvivio.Common.Utilities.LongPaths.Path.GetFileNameWithoutExtension(filePath); 
            string fileExt = Lanvivio.Common.Utilities.LongPaths.Path.GetExtension(filePath);

            // The disk name is cleaned the same way new document names are, so that "a?b.txt" can
            // match a stored "ab" when '?' is a forbidden character.
            fileName = Common.Utilities.CommonUtilities.DocumentNameRemoveIllegalChars(fileName, illegalChars, illegalStartChars, trimIndexes);

            string fileNameWithExt = fileName + fileExt;

            if (parentObject is IFolder)
            {
               var children = (parentObject as IFolder).Children;

               if (children != null && children.Length > 0)
               {
                  //this will return the first matching object
                  matchingDoc = (MnADocument)Array.Find(children, x => x is IDocument
                                                                       && (!x.hasStatus(ChangeStatus.Deleted) &&
                                                                       ((!x.hasStatus(ChangeStatus.Created) &&
                                                                       string.Compare((x as IDocument).Extension, fileExt, true) == 0
                                                                       && string.Compare(x.getName(), fileName, true) == 0) 
                                                                       || (x.hasStatus(ChangeStatus.Created) &&
                                                                       string.Compare(x.getName(), fileNameWithExt, true) == 0))));
               }
            }
         }

         return matchingDoc;
       }

        /// <summary>
        /// Finds a non-deleted folder with the directory's cleaned name, ignoring case. For a
        /// workspace parent it searches the top-level folders; for a folder parent it searches the
        /// children that are folders. Any other parent, or a missing directory, yields null.
        /// </summary>
        private Lanvivio.Platform.Arc.ObjectImpl.MnAFolder GetMatchingFolder(AbstractBusinessObject parentObject, String folderPath, Boolean trimIndexes)
       {
         MnAFolder matchingFolder = null;

         if (parentObject != null && Lanvivio.Common.Utilities.LongPaths.Directory.Exists(folderPath))
         {
            var dirInfo = new Lanvivio.Common.Utilities.LongPaths.DirectoryInfo(folderPath);
            String dirName = dirInfo.Name; 

            // Folder names use the folder validation set, not the cached document characters, so a
            // character allowed in one kind of name can still be forbidden in the other.
            dirName = CommonUtilities.FolderNameRemoveIllegalChars(dirName, ArcFolderValidation.NotAllowedChars, trimIndexes);

            if (parentObject is IWorkspace)
            {
                IFolder[] topLevelFolders = (parentObject as IWorkspace).getTopLevelFolders();

                if (topLevelFolders != null && topLevelFolders.Length > 0)
                {
                    //this will return the first matching object
                    matchingFolder = (MnAFolder)Array.Find(topLevelFolders, x =>  !x.hasStatus(ChangeStatus.Deleted) &&
                                                           string.Compare(x.getName(), dirName, true) == 0);
                }
            }
            else if (parentObject is IFolder)
            {
                var children = (parentObject as IFolder).Children;

                if (children != null && children.Length > 0)
                {
                    //this will return the first matching object
                    matchingFolder = (MnAFolder)Array.Find(children, x => x is IFolder
                                                                        && !x.hasStatus(ChangeStatus.Deleted) &&
                                                                        string.Compare(x.getName(), dirName, true) == 0);
                }
            }
         }

         return matchingFolder;
       }

       /// <summary>
       /// Reports whether the paths contain at least one existing file (checkForFile true) or at
       /// least one existing directory (false). It stops at the first hit, and a null or empty
       /// input gives false.
       /// </summary>
       internal Boolean HasContentInfoAnyFileFolder(String[] contentInfo, Boolean checkForFile)
       {
          Boolean anyFile = false;
          if (contentInfo != null && contentInfo.Length > 0)
          {
             foreach (string fileInfoPath in contentInfo)
             {
                if (!String.IsNullOrEmpty(fileInfoPath))
                {
                   if (checkForFile)
                   {
                      if (Lanvivio.Common.Utilities.LongPaths.File.Exists(fileInfoPath))
                      {
                         anyFile = true;
                         break;
                      }
                   }
                   else
                   {
                      if (Lanvivio.Common.Utilities.LongPaths.Directory.Exists(fileInfoPath))
                      {
                         anyFile = true;
                         break;
                      }
                   }
                }
             }
          }

          return anyFile;
       }

        /// <summary>
        /// Creates an unattached folder for an existing directory and returns null if the directory
        /// no longer exists. Its name is validated first and, when requested, has its index trimmed
        /// afterwards. The folder is marked Created and registered, and its ILname is set to the
        /// same value as its Name.
        /// </summary>
        private MnAFolder CreateFolderFromDirInfo(DirectoryInfo dirInfo, ArcWorkspace workspace, Boolean trimIndexes = false)
        {
            if (!dirInfo.Exists)
                return null;

            MnAFolder mnAFolder = new MnAFolder(workspace);
            mnAFolder.setDisplayType(TypeCollection.FOLDER_TYPE);
            if (trimIndexes)
            {
                mnAFolder.Name = CommonUtilities.TrimIndexNumberFromContentName(mnAFolder.ValidateFolderName(dirInfo.Name));

                
            }
            else
            {
                mnAFolder.Name = mnAFolder.ValidateFolderName(dirInfo.Name);
            }
            mnAFolder.ILname = mnAFolder.Name;
            mnAFolder.setLastUpdatedDate(DateTime.Now);
            mnAFolder.setStatus(ChangeStatus.Created);
            mnAFolder.register((workspace).Id.WorkspaceId);
            mnAFolder.online();

            return mnAFolder;

        }

        /// <summary>
        /// Walks a directory depth-first and mirrors it under parentFolder: all subdirectories
        /// first, each recursed into right away, then the files. With replaceContent, existing
        /// children are matched and updated rather than duplicated. The same parentFolder instance
        /// is returned.
        /// </summary>
        private MnAFolder CreateFolderContent(MnAFolder parentFolder,
                                              DirectoryInfo parentDirInfo,
                                              ArcWorkspace workspace,
                                              Boolean trimIndexes,
                                              Boolean replaceContent,
                                              ref Boolean anyNewFolder,
                                              ref Boolean anyNewDoc)
		{
          // Repeats the lazy setup, because this method recurses and can run without going through
          // ConvertFileInfoToBusinessObjects.
          if (notAllowedChars == null || notAllowedStartChars == null)
          {
              SetupNotAllowedChars();
          }

          string[] dirPaths = Lanvivio.Common.Utilities.LongPaths.Directory.GetDirectories(parentDirInfo.FullName);

            if (dirPaths != null && dirPaths.Length > 0)
            {

              try
              {
                 // A failed sort is handled and the directories are processed in the order they
                 // were listed.
                 Array.Sort(dirPaths, new FileFolderComparer());
              }
              catch (Exception err)
              {
                ILCException.HandleException(err);
              }

              foreach (string dirPath in dirPaths)
              {
                  if (Lanvivio.Common.Utilities.LongPaths.Directory.Exists(dirPath))
                  {
                      var directory = new Lanvivio.Common.Utilities.LongPaths.DirectoryInfo(dirPath);

                     MnAFolder subFolder = null;
                     // A matched folder is already a child of parentFolder, so this flag prevents
                     // adding it a second time.
                     Boolean alreadyHookedToParent = false;

                              // Without replaceContent, every subdirectory becomes a new folder.
                              if (!replaceContent)
                              {
                                 subFolder = CreateFolderFromDirInfo(directory, workspace, trimIndexes);
                                 anyNewFolder = true;
                              }
                              else
                              {
                                 subFolder = GetMatchingFolder(parentFolder, dirPath, trimIndexes);
                                 if (subFolder == null)
                                 {
                                    subFolder = CreateFolderFromDirInfo(directory, workspace, trimIndexes);
                                    anyNewFolder = true;
                                 }
                                 else
                                 {
                                    alreadyHookedToParent = true;
                                    //if ANYThing is new, the anynew flag gets set
                                    if (subFolder.hasStatus(ChangeStatus.Created))
                                       anyNewFolder = true;

                                 }
                              }

                              if (subFolder != null)
                              {
                                 if (!alreadyHookedToParent)
                                 {
                                    subFolder.setParent(parentFolder);
                                    parentFolder.addChild(subFolder);
                                 }
                                 // Recursion depth equals the directory nesting, and the flags are
                                 // passed by ref, so new items found deep down still reach the
                                 // caller.
                                 subFolder = CreateFolderContent(subFolder, directory, workspace, trimIndexes, replaceContent, ref anyNewFolder, ref anyNewDoc);
                           }
                  }
              }
            }

            // Files are handled only after all subfolders have been processed.
            string[] filePaths = Lanvivio.Common.Utilities.LongPaths.Directory.GetFiles(parentDirInfo.FullName);
            if (filePaths != null && filePaths.Length > 0)
            {
               try
               {
                  Array.Sort(filePaths, new FileFolderComparer());
               }
               catch (Exception err)
               {
                  ILCException.HandleException(err);
               }

               foreach (string filePath in filePaths)
               {
                   var fileInfo = new Lanvivio.Common.Utilities.LongPaths.FileInfo(filePath);

                  if (fileInfo.Exists)
                  {

                     MnADocument mnADocument = null;
                     Boolean alreadyHookedToParent = false;

                     if (replaceContent)
                     {
                        // Only with replaceContent is an existing document looked up; a match is
                        // already attached to this folder.
                        mnADocument = GetMatchingDocument(parentFolder, filePath, notAllowedChars, notAllowedStartChars, trimIndexes);

                        if (mnADocument != null)
                           alreadyHookedToParent = true;
                     }

                     if (!alreadyHookedToParent)
                     {
                         // When PDF link remapping is on for the workspace, .pdf, .xsl, .dtd and
                         // .xml files are compared case-insensitively through ToUpper. They become
                         // placeholders, with no SysFilePath or Extension set.
                         if (workspace.PDFLinkRemappingEnabled && (fileInfo.Extension.ToUpper() == ".PDF"
                                                                 || fileInfo.Extension.ToUpper() == ".XSL"
                                                                 || fileInfo.Extension.ToUpper() == ".DTD"
                                                                 || fileInfo.Extension.ToUpper() == ".XML"))
                        {
                            mnADocument = CreateLinkRemappingPlaceHolderFromFileInfo(fileInfo, workspace);
                           // A file that disappeared between the listing and this point is
                           // skipped.
                           if (mnADocument == null)
                              continue;

                           anyNewDoc = true;

                           mnADocument.setParent(parentFolder);
                           // A new child under an existing tree is marked Added, which replaces
                           // the Created status set when it was built.
                           mnADocument.setStatus(ChangeStatus.Added);
                           //
                           // This should set the parent folder as CHANGED so it will be submitted and the child holder will get the parent id. 
                           //
                           mnADocument.setParentStatus(ChangeStatus.Updated);
                           parentFolder.addChild(mnADocument);
                        }
                        else
                        {
                           mnADocument = CreateDocumentFromFileInfo(fileInfo, workspace, trimIndexes);
                           if (mnADocument != null)
                           {
                              anyNewDoc = true;

                              mnADocument.setParent(parentFolder);
                              mnADocument.setStatus(ChangeStatus.Added);
                              //
                              // This should set the parent folder as CHANGED so it will be submitted and the child holder will get the parent id. 
                              //
                              mnADocument.setParentStatus(ChangeStatus.Updated);
                              parentFolder.addChild(mnADocument);
                           }
                        }
                     }
                     else
                     {
                        // A matched document is refreshed only when the file on disk has content;
                        // an empty file leaves its stored data as it was.
                        if (fileInfo.Length > 0 && mnADocument != null)
                        {
                           if (mnADocument.hasStatus(ChangeStatus.Created))
                              anyNewDoc = true;

                           mnADocument.setSize(fileInfo.Length);
                           if (!string.IsNullOrEmpty(fileInfo.Extension))
                           {
                               mnADocument.setDisplayType(ExtensionToDisplayType.GetExtensionToDisplayType(fileInfo.Extension.Replace(".", "")));
                               mnADocument.setMimeType(fileInfo.Extension);
                               mnADocument.Extension = fileInfo.Extension;
                           }

                           // The full path is stored, so the later upload reads from the exact
                           // file found during the walk.
                           mnADocument.SysFilePath = fileInfo.FullName;
                           mnADocument.setStatus(ChangeStatus.Updated);
                        }
                     }
                  }
               }
            }

            return parentFolder;
        }

       /// <summary>
       /// Builds a placeholder for a link-remapped file and returns null when the file is gone. Its
       /// size is recorded but no file path is stored. Its final name is the validated file name
       /// including the extension, unlike CreatePlaceHolderFromFileInfo, which drops the extension.
       /// </summary>
       private MnADocument CreateLinkRemappingPlaceHolderFromFileInfo(Lanvivio.Common.Utilities.LongPaths.FileInfo fileInfo, ArcWorkspace workspace)
        {
            if (!fileInfo.Exists)
                return null;

           MnADocument mnADocument = new MnADocument((workspace));
           mnADocument.Name = fileInfo.Name;

           String extn = Lanvivio.Common.Utilities.LongPaths.Path.GetExtension(fileInfo.FullName);
            mnADocument.setDisplayType(TypeCollection.PLACEHOLDER_TYPE);
            
            mnADocument.setSize(fileInfo.Length);
            mnADocument.setLastUpdatedDate(DateTime.Now);
            // Marked Created here; CreateFolderContent changes this to Added once the document is
            // attached.
            mnADocument.setStatus(ChangeStatus.Created);

            // DE53326
            // For Clients having Doc Level Pvp as "No Declaration" and PvP switched off, the files will be tagged as Public only.
            if ((workspace.IsPublicPrivateEnabled() == Response.Failure) && (workspace.IsUserLimitedPublisher() == true)
                && (workspace.GetContentDeclaration().ContentDeclaration == UserPvPDeclaration.None))
            {
                mnADocument.IsPrivate = false;
            }
           
            // This replaces the raw name assigned above with the validated one.
            mnADocument.Name = mnADocument.ValidateDocumentName(Lanvivio.Common.Utilities.LongPaths.Path.GetFileName(fileInfo.FullName));
            mnADocument.register((workspace).Id.WorkspaceId);
            mnADocument.online();

            return mnADocument;
        }

        /// <summary>
        /// Builds a document for an existing file, or returns null if the file is missing. An empty
        /// file becomes a placeholder named without its extension, with no size or path. A
        /// non-empty file gets a display type from its extension (or DOCUMENT_TYPE when it has
        /// none), plus size, path, mime type and a validated base name with the extension appended.
        /// For example, "02 Spec.docx" becomes ValidateDocumentName("02 Spec") + ".docx", and is
        /// then index-trimmed if requested.
        /// </summary>
        private MnADocument CreateDocumentFromFileInfo(Lanvivio.Common.Utilities.LongPaths.FileInfo fileInfo, ArcWorkspace workspace, Boolean trimIndexes = false)
        {
            if (!fileInfo.Exists)
                return null;

            MnADocument mnADocument = new MnADocument((workspace));

            mnADocument.Name = fileInfo.Name;
            string extn = Lanvivio.Common.Utilities.LongPaths.Path.GetExtension(fileInfo.FullName);
            if (fileInfo.Length <= 0)
            {
                // For a placeholder, the name is taken from the base name only, so the later name
                // match for a still-Created placeholder compares it without its extension.
                mnADocument.Name =  mnADocument.ValidateDocumentName(Lanvivio.Common.Utilities.LongPaths.Path.GetFileNameWithoutExtension(fileInfo.FullName));
                if (trimIndexes)
                {
                    mnADocument.Name = CommonUtilities.TrimIndexNumberFromContentName(mnADocument.Name);
                }
                mnADocument.setDisplayType(TypeCollection.PLACEHOLDER_TYPE);
                // DE53326
                // For Clients having Doc Level Pvp as "No Declaration" and PvP switched off, the files will be tagged as Public only.
                if ((workspace.IsPublicPrivateEnabled() == Response.Failure) && (workspace.IsUserLimitedPublisher() == true)
                    && (workspace.GetContentDeclaration().ContentDeclaration == UserPvPDeclaration.None))
                {
                    mnADocument.IsPrivate = false;
                }
                mnADocument.setStatus(ChangeStatus.Created);
                mnADocument.online();

                mnADocument.register((workspace).Id.WorkspaceId);
            }
            else
            {
                // With no extension there is nothing to look up, so the generic document type is
                // used.
                if (String.IsNullOrEmpty(extn))
                {
                    mnADocument.setDisplayType(TypeCollection.DOCUMENT_TYPE);
                }
                else
                {
                    mnADocument.setDisplayType(ExtensionToDisplayType.GetExtensionToDisplayType(extn.Replace(".", "")));
                }
                mnADocument.setSize(fileInfo.Length);
                mnADocument.setLastUpdatedDate(DateTime.Now);
                mnADocument.SysFilePath = fileInfo.FullName;
                mnADocument.setMimeType(extn);
                mnADocument.Extension = extn;
                mnADocument.setStatus(ChangeStatus.Created);
                // The extension is appended after validation, so validation never alters the
                // extension itself.
                mnADocument.Name = mnADocument.ValidateDocumentName(Lanvivio.Common.Utilities.LongPaths.Path.GetFileNameWithoutExtension(fileInfo.FullName)) + extn;

                if (trimIndexes)
                {
                    mnADocument.Name = CommonUtilities.TrimIndexNumberFromContentName(mnADocument.Name);
                }
                // DE53326
                // For Clients having Doc Level Pvp as "No Declaration" and PvP switched off, the files will be tagged as Public only.
                if ((workspace.IsPublicPrivateEnabled() == Response.Failure) && (workspace.IsUserLimitedPublisher() == true)
                    && (workspace.GetContentDeclaration().ContentDeclaration == UserPvPDeclaration.None))
                {
                    mnADocument.IsPrivate = false;
                }
                mnADocument.register((workspace).Id.WorkspaceId);
                mnADocument.online();
            }

            return mnADocument;
        }

        /// <summary>
        /// Wraps a single document in a one-element array, so the workspace's bulk custom-field
        /// method can be used for it.
        /// </summary>
        private void ApplyCustomFieldValues(IWorkspace workspace, MnADocument businessObject)
        {
           IBusinessObject[] bos = new IBusinessObject[1];
           bos[0] = businessObject;

           workspace.ApplyContentCustomFieldValues(bos);
        }

        /// <summary>
        /// Builds a plain placeholder from an existing file and returns null if the file is
        /// missing. Its name is the validated base name without the extension. No path or extension
        /// is stored, and the public/private rule used by the other builders is not applied.
        /// </summary>
        private MnADocument CreatePlaceHolderFromFileInfo(Lanvivio.Common.Utilities.LongPaths.FileInfo fileInfo, ArcWorkspace workspace)
        {
           if (!fileInfo.Exists)
              return null;

           MnADocument mnADocument = new MnADocument(workspace);
           mnADocument.Name = fileInfo.Name;

            String extn = Lanvivio.Common.Utilities.LongPaths.Path.GetExtension(fileInfo.FullName);
           mnADocument.setDisplayType(TypeCollection.PLACEHOLDER_TYPE);
            
           mnADocument.setSize(fileInfo.Length);
           mnADocument.setLastUpdatedDate(DateTime.Now);
           mnADocument.setStatus(ChangeStatus.Created);
           mnADocument.Name = mnADocument.ValidateDocumentName(Lanvivio.Common.Utilities.LongPaths.Path.GetFileNameWithoutExtension(fileInfo.FullName));
           mnADocument.register(workspace.Id.WorkspaceId);
           mnADocument.online();

           return mnADocument;
        }
    }
}
