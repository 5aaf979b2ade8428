/*
 * Wraps a System.IO.DirectoryInfo held in the base class's systemInfo field and reads it back
 * through the SystemDirectoryInfo cast. Every directory or file it returns is rewrapped as this
 * namespace's DirectoryInfo or FileInfo, so callers never handle System.IO info objects.
 */
using System.IO;
using System.Linq;

namespace Lanvivio.Common.Utilities.LongPaths
{
    public class DirectoryInfo : FileSystemInfo
    {
        public DirectoryInfo(string path) : base(new System.IO.DirectoryInfo(path))
        {
        }

        /// <summary>
        /// Wraps an existing System.IO object instead of building one from a path; being internal,
        /// only this assembly can hand such objects in.
        /// </summary>
        internal DirectoryInfo(System.IO.DirectoryInfo directoryInfo) : base(directoryInfo)
        {
        }

        private System.IO.DirectoryInfo SystemDirectoryInfo
        {
            get { return (System.IO.DirectoryInfo)systemInfo; }
        }

        public DirectoryInfo Parent
        {
            // System.IO gives null for a root such as C:\, so the null is passed on instead of
            // being wrapped.
            get { return SystemDirectoryInfo.Parent == null ? null : new DirectoryInfo(SystemDirectoryInfo.Parent); }
        }

        public DirectoryInfo Root
        {
            get { return new DirectoryInfo(SystemDirectoryInfo.Root); }
        }

        public void Create()
        {
            SystemDirectoryInfo.Create();
        }

        public void Delete(bool recursive)
        {
            SystemDirectoryInfo.Delete(recursive);
        }

        public FileInfo[] GetFiles()
        {
            return GetFiles("*", SearchOption.TopDirectoryOnly);
        }

        public FileInfo[] GetFiles(string searchPattern)
        {
            return GetFiles(searchPattern, SearchOption.TopDirectoryOnly);
        }

        public FileInfo[] GetFiles(string searchPattern, SearchOption searchOption)
        {
            // Each result is rebuilt from its FullName through the public FileInfo constructor,
            // since FileInfo has no constructor taking a System.IO.FileInfo.
            return SystemDirectoryInfo.GetFiles(searchPattern, searchOption).Select(f => new FileInfo(f.FullName)).ToArray();
        }

        public DirectoryInfo[] GetDirectories()
        {
            return GetDirectories("*", SearchOption.TopDirectoryOnly);
        }

        public DirectoryInfo[] GetDirectories(string searchPattern, SearchOption searchOption)
        {
            return SystemDirectoryInfo.GetDirectories(searchPattern, searchOption).Select(d => new DirectoryInfo(d)).ToArray();
        }
    }
}
