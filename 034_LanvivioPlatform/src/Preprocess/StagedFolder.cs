/*
 * Staged form of a local folder. It keeps its staged children keyed and ordered by Index and
 * accepts a child only when the child's index is legal and unused among its siblings. It also
 * answers lookups by index and by name prefix. When converted it normally yields a workspace
 * folder, but a childless placeholder below the top level becomes a placeholder document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common;

namespace Lanvivio.Platform.Preprocess
{
    [Serializable]
    public class StagedFolder : StagedContent
    {
        /// <summary>
        /// SortedList rejects duplicate keys, so AddChild checks IsChildIndexAvailable before
        /// adding.
        /// </summary>
        private SortedList<Index, StagedContent> children;

        public ICollection<StagedContent> Children
        {
            get { return children.Values; }
        }


        public StagedFolder(StagedRoot root)
            : base(root)
        {
            this.children = new SortedList<Index, StagedContent>();
        }

        protected override AbstractContent CreatePeer(AbstractWorkspace workspace)
        {
            AbstractContent peer = null;

            // Typical document case
            if (IsPlaceHolder && Children.Count == 0 && index.IndexNumbers.Count != 1 && NamePrefix != "Untitled Folder")
            {
                peer = workspace.ObjectFactory.createDocument(workspace);
                peer.setDisplayType("Placeholder");
                peer.Name = "PlaceHolder";
            }
            else // normal folder case
            {
                peer = CreateEmptyPeer(workspace);
                peer.setDisplayType(TypeCollection.FOLDER_TYPE);
            }
            return peer;
        }

        public override AbstractContent CreateEmptyPeer(AbstractWorkspace workspace)
        {
            return workspace.ObjectFactory.createFolder(workspace);
        }

        public void AddChild(StagedContent child)
        {
            if (child != null)
            {
                // An illegal index is never attached; the child has no parent yet, so its ancestor
                // walk is empty and it is always listed on the exception list.
                if (child.Index is IllegalIndex)
                {
                    child.AddToExceptionList("Illegal index");
                }
                else
                {
                    if (IsChildIndexAvailable(child.Index))
                    {
                        children.Add(child.Index, child);
                        child.Parent = this;
                    }
                    else
                    {
                        // A sibling already holds this index, so the local item is queued as an
                        // early duplicate and the child is flagged deleted; Delete has no parent
                        // to detach it from here.
                        this.Root.EarlyDuplicates.Add(child.LocalInfo);
                        child.Delete();
                    }
                }
            }
        }

        public void RemoveChild(StagedContent child)
        {
            if (child != null)
            {
                // Removal is by index key, so it removes whichever child holds that index.
                children.Remove(child.Index);

                child.Parent = null;
            }
        }

        public bool IsChildIndexAvailable(Index idx)
        {
            bool isAvailable = false;

            if (idx != null)
            {
                isAvailable = true;
                foreach (StagedContent child in Children)
                {
                    if (child.Index.Equals(idx))
                    {
                        isAvailable = false;
                        break;
                    }
                }
            }
            return isAvailable;
        }

        public int CheckChildNameConflict(string name)
        {
            // Returns the highest NameSuffix among children whose prefix equals name, or 0 when
            // none match or name is null; for example, siblings "A" with suffixes 1 and 3 give 3.
            int conflictCount = 0;

            if (name != null)
            {

                foreach (StagedContent child in Children)
                {
                    if (name.Equals(child.NamePrefix))
                    {
                        if (child.NameSuffix > conflictCount)
                        {
                            conflictCount = child.NameSuffix;
                        }
                    }
                }
            }

            return conflictCount;
        }

        public StagedContent GetDecendentByIndex(Index index)
        {
            StagedContent found = null;

            foreach (StagedContent child in children.Values)
            {
                // Depth-first: an exact match ends the search, and a child folder that is an
                // ancestor of the index is searched recursively.
                if (child.Index.Equals(index))
                {
                    found = child;
                    break;
                }

                if (index.IsDecendentOf(child.Index) && child is StagedFolder)
                {
                    found = (child as StagedFolder).GetDecendentByIndex(index);
                }
            }

            return found;
        }
    }
}
