/*
 * Wraps one local file or folder in a staged node that carries its parsed index, its display name
 * and a ProcessStatus record, and turns that node into a workspace peer. A node is built by create
 * and Construct. GetIndexStatus then checks its index against the workspace, and Ingest calls
 * Convert, which asks the subclass's CreatePeer for a peer and then indexes, names, registers and
 * brings that peer online. GetIndexStatus must run before the placement decisions in Ingest,
 * because it fills the target parent or peer that Ingest reads. A node that fails is marked
 * deleted and recorded once, on the root's exception or duplicate list, unless a failing local
 * ancestor already stands for it.
 */
using System;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.ObjectImpl;
using IWshRuntimeLibrary;


namespace Lanvivio.Platform.Preprocess
{
    [Serializable]
    public abstract class StagedContent
    {
        /// <summary>
        /// Per-node record of the search outcome, the chosen target parent or peer, and the
        /// deleted, exception and duplicate flags; it is created in the constructor, so it is never
        /// null.
        /// </summary>
        private ProcessStatus processStatus;

        protected Index index;
        private LocalInfo localInfo;
        protected bool isPlaceHolder;

        private StagedFolder parent;
        /// <summary>
        /// Public field read through the virtual Root property; StagedRoot passes null here and
        /// overrides Root to return itself.
        /// </summary>
        public StagedRoot root;

        /// <summary>
        /// Name is built from these two fields: the prefix alone, or the prefix plus a counter in
        /// parentheses once the suffix is above 1.
        /// </summary>
        private string namePrefix;
        private int nameSuffix;

        protected abstract AbstractContent CreatePeer(AbstractWorkspace workspace);

        public abstract AbstractContent CreateEmptyPeer(AbstractWorkspace workspace);

        internal ProcessStatus ProcessStatus
        {
            get { return processStatus; }
        }

        public Index Index
        {
            get { return index; }
            set { index = value; }
        }

        public StagedFolder Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        public virtual StagedRoot Root
        {
            get { return root; }
        }

        public bool IsPlaceHolder
        {
            get { return isPlaceHolder; }
            set { isPlaceHolder = value; }
        }

        public LocalInfo LocalInfo
        {
            get { return localInfo; }
            set { localInfo = value; }
        }

        public string Name
        {
            get
            {
                // For the prefix "Report", a suffix of 0 or 1 gives "Report" and a suffix of 3
                // gives "Report (3)".
                return nameSuffix > 1 ? namePrefix + " (" + nameSuffix + ")" : namePrefix;
            }
        }

        public string NamePrefix
        {
            get { return namePrefix; }
            set { namePrefix = value; }
        }

        public int NameSuffix
        {
            get { return nameSuffix; }
            set { nameSuffix = value; }
        }


        public StagedContent(StagedRoot root)
        {
            this.root = root;
            this.processStatus = new ProcessStatus();
        }

        public virtual void Construct(LocalInfo localInfo)
        {
            this.localInfo = localInfo;

            // split[0] is used as the index text and split[1] as the rest of the name; when the
            // index cannot be parsed (IllegalIndex), the whole local name is kept as the prefix so
            // no part of it is lost.
            string[] split = Index.parseFileName(localInfo.Name);
            index = Index.Create(split[0]);
            this.namePrefix = index is IllegalIndex ? localInfo.Name : split[1];
            this.isPlaceHolder = false;
        }

        public IndexStatus GetIndexStatus(AbstractWorkspace workspace)
        {
            WorkspacePreferences workspaceOptions = workspace.RetrieveWorkspaceOption();

            SearchResult result = workspace.SearchIndex(Index);

            // In replacement mode every result is turned into INDEX_AVAIL: an occupied index
            // records the existing content as the peer to replace, and any other result records
            // the found folder as the parent.
            if (workspaceOptions.ReplacementOption)
            {
                //We have to replace the original
                //If the target result is valid then it will be deleted by the workspace
                //and we create a new one with the same index
                if (result.Status == IndexStatus.INDEX_TAKEN)
                {
                    processStatus.targetPeer = result.Target;
                }
                else
                {
                    processStatus.targetParent = result.Target as AbstractFolder;
                }
                result.Status = IndexStatus.INDEX_AVAIL;
            }
            else if (result.Status == IndexStatus.INDEX_AVAIL)
            {
                //The index is free, the content will be attached to the found parent
                processStatus.targetParent = result.Target as AbstractFolder;
            }
            else if (result.Status == IndexStatus.INDEX_TAKEN)
            {
                //There is a place whose index is the same as the content
                processStatus.targetPeer = result.Target;
            }
            else if (result.Status == IndexStatus.INDEX_ILLEGAL)
            {
                //It can be a non-prefixed sub doc in a doc which its place holder is created in this session
                foreach (StagedContent content in Root.Children)
                {
                    //Find parent
                    if (content.Index != null && content.Index.IndexNumbers.Count > 0)
                    {
                        // An illegal index is still accepted when a direct child of the root is
                        // its ancestor and that child was already searched and found available.
                        // Only the stored indexStatus is read, so this works only if the
                        // ancestor's GetIndexStatus ran first.
                        Index idx = Index.Create(content.Index.ToString());
                        if (index.IsDecendentOf(idx) && content.ProcessStatus.indexStatus == IndexStatus.INDEX_AVAIL)
                        {
                            result.Status = IndexStatus.INDEX_AVAIL;
                        }
                    }
                }
            }

            // The outcome is cached in processStatus, which Ingest and IngestOverridePlaceHolder
            // read afterwards.
            processStatus.indexStatus = result.Status;
            processStatus.indexSearched = true;

            return processStatus.indexStatus;
        }

        public void Ingest(AbstractWorkspace workspace)
        {
            // Used for content that becomes a top-level folder of the workspace; the new peer is
            // stored as the target so later steps can reach it.
            AbstractFolder peer = Convert(workspace) as AbstractFolder;
            workspace.addTopLevelFolder(peer);

            this.processStatus.targetPeer = peer;

            // Marking the local item as ingested lets trash conversion skip it later.
            if (LocalInfo != null)
            {
                this.LocalInfo.IsIngested = true;
            }

            workspace.MarkDirty();
        }

        protected virtual void IngestOverridePlaceHolder()
        {
            //Do nothing
        }

        public void Ingest(AbstractFolder folder, AbstractWorkspace workspace)
        {
            //If the index is already used, do not create a peer but update the existing placeholder
            if (GetIndexStatus(workspace) == IndexStatus.INDEX_TAKEN)
            {
                // The base implementation does nothing; StagedDocument overrides it. Either way no
                // new peer is created here.
                IngestOverridePlaceHolder();
                return;
            }

            // Conversion happens after the status check, so GetIndexStatus has already stored the
            // targetParent that is used below.
            AbstractContent newPeer = this.Convert(workspace);

            // A folder passed in by the caller takes precedence; the searched parent is only a
            // fallback.
            if (ProcessStatus.targetParent != null && folder == null)
            {
                folder = ProcessStatus.targetParent;
            }

            if (folder != null)
            {
                folder.addChild(newPeer);

                this.processStatus.targetPeer = newPeer;

                folder.MarkDirty();
            }
            else
            {
                // Without any parent a document has nowhere to go and is reported and removed,
                // while a folder is attached at the top level of the workspace.
                if (newPeer is AbstractDocument)
                {
                    AddToExceptionList("Parent folder is unresolved!");
                }
                else
                {
                    workspace.addTopLevelFolder(((AbstractFolder)newPeer));

                    this.processStatus.targetPeer = newPeer;
                    workspace.MarkDirty();
                }
            }

            if (LocalInfo != null)
            {
                this.LocalInfo.IsIngested = true;
            }
        }

        private AbstractContent Convert(AbstractWorkspace workspace)
        {
            AbstractContent peer = CreatePeer(workspace);

            // Without a workspace id the peer is returned bare: it gets no index, no name, no
            // registration and no online step.
            if (peer != null && workspace.getWorkSpaceID() != null)
            {
                peer.Indexer.SetIndex(this.Index.ToString());

                // Names are chosen by priority. In replacement mode without local folder names, a
                // real folder is named "Folder " plus its index. Placeholders get fixed names.
                // Anything else keeps the staged Name, including any " (n)" suffix.
                if (!workspace.RetrieveWorkspaceOption().UseLocalFolderName && peer is AbstractFolder && !IsPlaceHolder && workspace.RetrieveWorkspaceOption().ReplacementOption)
                {
                    peer.Name = "Folder " + peer.Indexer.Index;
                }
                else if (IsPlaceHolder)
                {
                    peer.Name = peer is AbstractFolder ? "Untitled Folder" : "PlaceHolder";
                }
                else
                {
                    peer.Name = Name;
                    peer.setDisplayName(peer.getDisplayName());
                }
                peer.setStatus(ChangeStatus.Added);
                // The peer is registered and brought online only after its index, name and Added
                // status are set.
                ObjectRegistry.getInstance().register(workspace.Id.WorkspaceId, peer);
                peer.online();
            }

            return peer;
        }

        public static StagedContent create(LocalInfo localInfo, StagedRoot root)
        {
            StagedContent stagedContent = null;
            // Returns null for a null input or for a LocalInfo that is neither a file nor a
            // folder.
            if (localInfo != null)
            {
                if (localInfo is LocalFileInfo)
                {
                    stagedContent = new StagedDocument(root);
                }
                else if (localInfo is LocalFolderInfo)
                {
                    // A folder without a local parent is the top of the tree and becomes a new
                    // StagedRoot. That root is not passed to Construct here, because StagedRoot
                    // has its own Construct that also takes the workspace.
                    if (localInfo.Parent == null)
                    {
                        stagedContent = new StagedRoot();
                    }
                    else
                    {
                        stagedContent = new StagedFolder(root);
                    }
                }

                if (stagedContent != null && !(stagedContent is StagedRoot))
                {
                    stagedContent.Construct(localInfo);
                }

            }
            return stagedContent;
        }


        /// <summary>
        /// Tests if the LocalInfo manifestation of this content is local
        /// descended of the LocalInfo manifestation of the given staged
        /// folder. If either this content or the given staged folder has
        /// no LocalInfo, the method returns false.
        /// </summary>
        /// <param name="folder">folder to test</param>
        /// <returns>true if this content is local descendent of the given folder</returns>
        public bool IsLocalDescendentOf(StagedFolder folder)
        {
            bool isDescendent = false;
            if (folder.LocalInfo != null && this.LocalInfo != null)
            {
                isDescendent = folder.LocalInfo.IsAncestorOf(this.LocalInfo);
            }
            return isDescendent;
        }

        public bool IsDeleted
        {
            get { return processStatus.deleted; }
        }

        public void Delete()
        {
            //This content should not be ingested
            processStatus.deleted = true;
            // RemoveChild also clears Parent, so the deleted node leaves its folder's sorted
            // children.
            if (parent != null)
                parent.RemoveChild(this);
            
        }

        public void AddToExceptionList(string reason)
        {
            processStatus.exception = true;
            processStatus.deleteReason = reason;

            // check if any of the local ancestors already failed, if so, don't report this one
            bool ancestorAlreadyFailed = false;
            // Walks the staged parent chain and counts an ancestor only if it also contains this
            // item locally and has already failed.
            StagedFolder anc = this.parent;
            while (anc != null)
            {
                if (this.IsLocalDescendentOf(anc) && anc.processStatus.exception)
                {
                    ancestorAlreadyFailed = true;
                    break;
                }
                anc = anc.parent;
            }
            
            // Only the highest failing item is listed and detached; its descendants are just
            // flagged deleted, because converting the listed folder to trash walks its local
            // children. Example: if folder F fails first and its document D fails later, D is
            // flagged but not listed.
            if (!ancestorAlreadyFailed)
            {
                Root.ExceptionList.Add(this);
                Delete();
            }
            else
            {
                processStatus.deleted = true;
            }
        }

        public void AddToDuplicateList(string reason)
        {
            processStatus.duplicate = true;
            processStatus.deleteReason = reason;

            // check if any of the local ancestors already failed, if so, don't report this one
            bool ancestorAlreadyFailed = false;
            StagedFolder anc = this.parent;
            while (anc != null)
            {
                // Same rule as for the exception list, but it checks the duplicate flag.
                if (this.IsLocalDescendentOf(anc) && anc.processStatus.duplicate)
                {
                    ancestorAlreadyFailed = true;
                    break;
                }
                anc = anc.parent;
            }

            if (!ancestorAlreadyFailed)
            {
                Root.DuplicateList.Add(this);
                Delete();
            }
            else
            {
                processStatus.deleted = true;
            }
        }
    }
}
