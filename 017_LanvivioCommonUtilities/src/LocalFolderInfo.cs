/*
 * Folder node of the local file tree whose DirectoryInfo constructor loads the whole subtree
 * eagerly, recursing into every subdirectory. Children are linked through addChild, which sets
 * each child's Parent so IsAncestorOf can walk upward from any node.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Common.Utilities
{
    [Serializable]
    public class LocalFolderInfo : LocalInfo
    {
        private List<LocalInfo> children;

        #region Getters
        public List<LocalInfo> Children
        {
            get
            {
                return this.children;
            }
        }
        #endregion
        public LocalFolderInfo()
        {
            children = new List<LocalInfo>();
        }


        /// <summary>
        /// Only this path sets Parent; items added directly through the Children list have no
        /// parent link and are invisible to IsAncestorOf.
        /// </summary>
        public void addChild(LocalInfo child)
        {
            child.Parent = this;
            children.Add(child);
        }


        public LocalFolderInfo(DirectoryInfo info)
            : this()
        {
            Name = info.Name;
            Path = info.FullName;
            // Files are added before subfolders, so within Children all files come first, each
            // group in the order GetFiles and GetDirectories return.
            FileInfo[] files = info.GetFiles(); ;
            if (files != null && files.Length > 0)
            {
                foreach (FileInfo file in files)
                {
                    this.addChild(new LocalFileInfo(file));
                }
            }
            DirectoryInfo[] dirs = info.GetDirectories(); ;
            if (dirs != null && dirs.Length > 0)
            {
                foreach (DirectoryInfo dir in dirs)
                {
                    addChild(new LocalFolderInfo(dir));
                }
            }
        }


        /// <summary>
        /// Walks from target's parent up to the root comparing references, so a folder is not its
        /// own ancestor; for root/a/b.txt, root.IsAncestorOf(b.txt) checks a, then root, and
        /// returns true.
        /// </summary>
        public override bool IsAncestorOf(LocalInfo target)
        {
            bool result = false;

            if (target != null)
            {
                for (LocalFolderInfo parent = target.Parent; parent != null; parent = parent.Parent)
                {

                    //if info is an ancestor of target
                    if (parent == this)
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }
    }
}
