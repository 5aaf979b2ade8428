/*
 * Leaf node of the local file tree that copies a long-path FileInfo's extension, name, full path,
 * length and last write time when it is built. LocalFolderInfo creates these while walking a
 * directory, and since a file has no children it never reports itself as an ancestor.
 */
using System;
using Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Common.Utilities
{
    [Serializable]
    public class LocalFileInfo : LocalInfo
    {

        private long size;
        private string ext;
        private string nameWithoutExt;
        private DateTime lastModified;

        #region Getters and Setters
        public long Size
        {
            get
            {
                return this.size;
            }
            set
            {
                size = value;
            }
        }
        public string Ext
        {
            get
            {
                return this.ext;
            }
            set
            {
                ext = value;
            }
        }

        public string NameWithoutExt
        {
            get
            {
                return this.nameWithoutExt;
            }
            set
            {
                this.nameWithoutExt = value;
            }
        }

        public DateTime LastModified
        {
            get
            {
                return this.lastModified;
            }
            set
            {
                this.lastModified = value;
            }
        }

        #endregion
        public LocalFileInfo()
        {
        }

        /// <summary>
        /// Values are copied once here; later changes on disk are not reflected unless a new
        /// instance is built.
        /// </summary>
        public LocalFileInfo(FileInfo info)
            : this()
        {
            this.ext = info.Extension;
            Name = info.Name;
            Path = info.FullName;
            size = info.Length;
            lastModified = info.GetLastWriteTime(DateTime.MinValue);
            // The static class is fully qualified because inside this type the bare name Path
            // resolves to the inherited Path property.
            nameWithoutExt = Lanvivio.Common.Utilities.LongPaths.Path.GetFileNameWithoutExtension(info.FullName);
           
        }

        public override bool IsAncestorOf(LocalInfo target)
        {
            return false;
        }
    }
}
