/*
 * Long-path FileInfo over a System.IO.FileInfo that adds file size, parent directory, open, copy
 * and move; copies come back wrapped as new FileInfo objects.
 */
using System.IO;

namespace Lanvivio.Common.Utilities.LongPaths
{
    public class FileInfo : FileSystemInfo
    {
        public FileInfo(string fileName) : base(new System.IO.FileInfo(fileName))
        {
        }

        private System.IO.FileInfo SystemFileInfo
        {
            get { return (System.IO.FileInfo)systemInfo; }
        }

        public long Length
        {
            get
            {
                // Refresh comes first because System.IO caches the size at its first read; without
                // it, a file written since then would report its old length.
                systemInfo.Refresh();
                return SystemFileInfo.Length;
            }
        }

        public string DirectoryName
        {
            get { return SystemFileInfo.DirectoryName; }
        }

        public DirectoryInfo Directory
        {
            get { return new DirectoryInfo(SystemFileInfo.DirectoryName); }
        }

        public FileStream OpenRead()
        {
            return SystemFileInfo.OpenRead();
        }

        public FileStream Open(FileMode mode, FileAccess access, FileShare share)
        {
            return SystemFileInfo.Open(mode, access, share);
        }

        public FileInfo CopyTo(string destFileName)
        {
            // Returns a wrapper for the copy, while this instance still refers to the source.
            return new FileInfo(SystemFileInfo.CopyTo(destFileName).FullName);
        }

        public FileInfo CopyTo(string destFileName, bool overwrite)
        {
            return new FileInfo(SystemFileInfo.CopyTo(destFileName, overwrite).FullName);
        }

        public void MoveTo(string destFileName)
        {
            // System.IO updates the wrapped object to the new path, so FullName and Name
            // afterwards name the destination.
            SystemFileInfo.MoveTo(destFileName);
        }
    }
}
