/*
 * Top of the staged tree. It reads a local folder hierarchy and builds a staged node for each
 * item. It then orders the nodes by index, hangs each under its closest preceding ancestor folder,
 * and keeps lists of the items that failed or had duplicate indexes. Construct must run first; it
 * also stores the workspace that the sort comparison queries. flatten returns the nodes in
 * breadth-first order, and the Convert methods later turn failed and duplicate local items into
 * detached workspace documents and folders, marking each as ingested as trash so it is converted
 * once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common;

namespace Lanvivio.Platform.Preprocess
{
    public class StagedRoot : StagedFolder
    {
        //Stores a list of files that couldn't be ingested due to exceptions
        private List<StagedContent> exceptionList;
        /// <summary>
        /// Set in Construct before sorting, because the sort delegate searches this workspace.
        /// </summary>
        private AbstractWorkspace workspace;

        //Stores a list of files that couldn't be ingested due to duplicate indices
        private List<StagedContent> duplicateList;

        ///Stores a list of directories that couldn't be ingested due to duplicate indices
        ///during tree construction.
        private List<LocalInfo> earlyDuplicates;

        /// <summary>
        /// Filled by AddToExceptionList with each failing node that has no failing local ancestor.
        /// </summary>
        public List<StagedContent> ExceptionList
        {
            get { return exceptionList; }
        }

        public List<StagedContent> DuplicateList
        {
            get { return duplicateList; }
        }


        public List<LocalInfo> EarlyDuplicates
        {
            get { return earlyDuplicates; }
        }

        public StagedRoot() : base(null)
        {
            // The root has no parent and uses a RootIndex instead of a parsed index; it counts as
            // a placeholder.
            this.index = new RootIndex();
            this.exceptionList = new List<StagedContent>();
            this.duplicateList = new List<StagedContent>();
            this.earlyDuplicates = new List<LocalInfo>();
            this.isPlaceHolder = true;
        }

        public void Construct(LocalInfo info, AbstractWorkspace workspace)
        {
            // Any input other than a folder leaves the root empty.
            if (info == null || !(info is LocalFolderInfo))
            {
                return;
            }


            // breadth first search to iteratively collect the local tree
            List<LocalInfo> fileNameList = new List<LocalInfo>();
            fileNameList.Add(info);
            // The list grows while it is walked, so each folder's children are appended and
            // visited in turn, which gives breadth-first order.
            for (int i = 0; i < fileNameList.Count; i++)
            {
                LocalInfo li = fileNameList[i];
                if (li is LocalFolderInfo)
                {
                    LocalFolderInfo lf = li as LocalFolderInfo;
                    if (lf.Children != null)
                    {
                        foreach (LocalInfo lc in lf.Children)
                        {
                            fileNameList.Add(lc);
                        }
                    }
                }
            }

            List<StagedContent> children = new List<StagedContent>();
            foreach (LocalInfo localInfo in fileNameList)
            {
                //Create a StagedContent for each file/folder to upload
                StagedContent child = create(localInfo, this);
                // When the top folder has no local parent, create returns a new StagedRoot for it;
                // that node is dropped because this object plays the root's role.
                if (!(child is StagedRoot))
                    children.Add(child);
            }

            this.workspace = workspace;

            if (children.Count > 0)
            {
                //Sort the array
                children.Sort(
                    delegate(StagedContent a, StagedContent b)
                     {
                         // When a document and a folder share an index and the workspace already
                         // holds a placeholder at that index, the document is sorted ahead of the
                         // folder.
                         if (a.Index != null && b.Index != null &&
                             a.Index.CompareTo(b.Index) == 0 &&
                             a is StagedDocument &&
                             b is StagedFolder)
                         {
                             SearchResult result = this.workspace.SearchIndex(a.Index);
                             if (result.Target != null && result.Target.DisplayType == "Placeholder")
                             {
                                 return -1;
                             }
                         }
                         if (a.Index != null && b.Index != null &&
                             a.Index.CompareTo(b.Index) == 0 &&
                             a is StagedFolder &&
                             b is StagedDocument)
                         {
                             SearchResult result = this.workspace.SearchIndex(b.Index);
                             if (result.Target != null && result.Target.DisplayType == "Placeholder")
                             {
                                 return 1;
                             }
                         }

                         //Case 1 and 2: If a.index is null, a < b
                         if (a.Index == null && b.Index == null)
                         {
                             return 0;
                         }
                         else if (a.Index == null)
                         {
                             return -1;
                         }
                         else if (b.Index == null)
                         {
                             return 1;
                         }
                         else if ((a.Index is IllegalIndex) && (b.Index is IllegalIndex))
                         {
                             return 0;
                         }
                         else if (a.Index is IllegalIndex)//Comparing null works differently from comparing IllegalIndex
                         {
                             return -1;
                         }
                         else if (b.Index is IllegalIndex)
                         {
                             return 1;
                         }

                         return a.Index.CompareTo(b.Index);
                     });

                //Figure out parent child relation
                if (children.Count > 0)
                {
                    // Only earlier entries are searched, so each node is linked to the closest
                    // preceding non-deleted folder that its index descends from, and nodes without
                    // one go to the root. Rejected duplicate folders are already deleted and are
                    // skipped, so their would-be children look further back.
                    for (int i = 0; i < children.Count; i++)
                    {
                        bool found = false;

                        StagedContent x = (StagedContent)children[i];
                        for (int j = i - 1; j >= 0; j--)
                        {
                            StagedContent y = (StagedContent)children[j];
                            if ((y is StagedFolder) && !y.IsDeleted && x.Index.IsDecendentOf(y.Index))
                            {
                                ((StagedFolder)y).AddChild(x);
                                found = true;
                                break;
                            }
                        }

                        if (!found)
                        {
                            AddChild(x);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Flatten a tree to a list of StagedContent, using breadth-first search.
        /// </summary>
        /// <returns> The flattened list without root.</returns>
        public List<StagedContent> flatten()
        {
            List<StagedContent> array = new List<StagedContent>();
            array.Add(this);
            for (int i = 0; i < array.Count; i++)
            {
                StagedContent c = array[i];
                if (c is StagedFolder)
                {
                    StagedFolder f = c as StagedFolder;
                    if (f.Children != null)
                    {
                        foreach (StagedContent k in f.Children)
                        {
                            array.Add(k);
                        }
                    }
                }
            }
            // The root was only the breadth-first seed and is removed before returning.
            array.RemoveAt(0);
            return array;
        }


        public override StagedRoot Root
        {
            // The root passed null to the base constructor, so this override returns the object
            // itself.
            get { return this; }
        }

        public static string validateContentName(AbstractContent target, String name)
        {
            String newName = null;

            // Returns null for a null name or an UnKnown validation result; the trash converters
            // treat null as a reason to leave the item out.
            if (name != null)
            {
                NameValidation result = target.validateRename(name).result;

                switch (result)
                {
                    case NameValidation.UnKnown:
                        break;
                    case NameValidation.InvalidCharacters:
                        AbstractWorkspace workspace = target.Workspace;
                        if (target is AbstractDocument)
                        {
                            newName = workspace.replaceDocumentInvalidCharacters(name);
                        }
                        else if (target is AbstractFolder)
                        {
                            newName = workspace.replaceFolderInvalidCharacters(name);
                        }
                        break;
                    case NameValidation.TooLong:
                        // Cuts the name to MaxNameLength characters; for example, with a limit of
                        // 5, "Reports" becomes "Repor".
                        newName = name.Substring(0, (int)target.MaxNameLength);
                        break;
                    default:
                        newName = name;
                        break;
                }
            }

            return newName;
        }

        private AbstractDocument convertFileTrash(AbstractWorkspace workspace, LocalFileInfo fileInfo)
        {
            AbstractDocument doc = workspace.ObjectFactory.createDocument(workspace);
            doc.Name = validateContentName(doc, fileInfo.Name);
            // A name that could not be validated leaves the file out of the trash output.
            if (doc.Name == null)
            {
                return null;
            }
            doc.setSize(fileInfo.Size);
            doc.setStatus(ChangeStatus.Added);
            doc.setMimeType(fileInfo.Ext);
            string extension = doc.MimeType.Replace(".", "");
            doc.setDisplayType(ExtensionToDisplayType.GetExtensionToDisplayType(extension));
            doc.setLastUpdatedDate(DateTime.Now);
            doc.SysFilePath = fileInfo.Path;

            // The workspace id string is parsed as a 64-bit number here; a non-numeric id throws
            // FormatException.
            ObjectRegistry.getInstance().register(Int64.Parse(workspace.getWorkSpaceID()), doc);
            doc.online();

            return doc;
        }

        private AbstractFolder convertFolderTrash(AbstractWorkspace workspace, LocalFolderInfo folderInfo)
        {
            AbstractFolder folder = workspace.ObjectFactory.createFolder(workspace);
            folder.Name = validateContentName(folder, folderInfo.Name);
            if (folder.Name == null)
            {
                return null;
            }
            // Recurses through the local tree, not the staged tree, so the whole failed folder is
            // rebuilt; children that were already ingested normally are left out so they do not
            // appear twice.
            if (folderInfo.Children != null)
            {
                foreach (LocalInfo li in folderInfo.Children)
                {
                    // skip children that have already been ingested
                    if (!li.IsIngested)
                    {
                        AbstractContent child = convertTrash(workspace, li);
                        if (child != null)
                        {
                            folder.addChild(child);
                        }
                    }
                }
            }
            folder.setDisplayType(TypeCollection.FOLDER_TYPE);
            folder.setStatus(ChangeStatus.Added);

            ObjectRegistry.getInstance().register(Int64.Parse(workspace.getWorkSpaceID()), folder);
            folder.online();

            return folder;
        }

        private AbstractContent convertTrash(AbstractWorkspace workspace, LocalInfo localInfo)
        {
            AbstractContent peer = null;
            if (localInfo is LocalFileInfo)
            {
                peer = convertFileTrash(workspace, localInfo as LocalFileInfo);
            }
            else if (localInfo is LocalFolderInfo)
            {
                peer = convertFolderTrash(workspace, localInfo as LocalFolderInfo);
            }

            // Flagged even when conversion returned null, so ConvertDuplicates does not try it
            // again.
            localInfo.IsIngestedAsTrash = true;

            return peer;
        }

        private List<AbstractContent> getConvertedTrash(AbstractWorkspace workspace, List<StagedContent> list)
        {
            List<AbstractContent> result = new List<AbstractContent>();
            foreach (StagedContent content in list)
            {
                // Nodes without local info have nothing to convert and are skipped.
                if (content.LocalInfo != null)
                {
                    AbstractContent converted = convertTrash(workspace, content.LocalInfo);
                    if (converted != null)
                    {
                        result.Add(converted);
                    }
                }
            }
            return result;
        }

        public List<AbstractContent> ConvertExceptions(AbstractWorkspace workspace)
        {
            return getConvertedTrash(workspace, exceptionList);
        }

        public List<AbstractContent> ConvertDuplicates(AbstractWorkspace workspace)
        {
            //Folder converted in the ConvertDuplicates will not be added into the workspace
            //and only be created as a virtual Content (LocalFolderInfo)
            List<AbstractContent> result = getConvertedTrash(workspace, duplicateList);

            //We also need to add early duplicates
            foreach (LocalInfo localInfo in earlyDuplicates)
            {
                //Skip the ones that have already been converted as trash
                if (!localInfo.IsIngestedAsTrash)
                {
                    // An early duplicate inside a folder already converted above was flagged by
                    // convertTrash's recursion, so it is not added a second time.
                    AbstractContent converted = convertTrash(workspace, localInfo);
                    if (converted != null)
                    {
                        result.Add(converted);
                    }
                }
            }
            return result;
        }
    }
}
