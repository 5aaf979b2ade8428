/*
 * Holds the System.IO info object passed in by FileInfo or DirectoryInfo and exposes its names,
 * attributes and times. Exists, LastWriteTime and every Get...Time method call Refresh before
 * reading. The Get...Time methods share ReadTime, which turns a missing item or a failed read into
 * the caller's default.
 */
using System;
using System.IO;

namespace Lanvivio.Common.Utilities.LongPaths
{
    /// <summary>
    /// Base of the long-path FileInfo and DirectoryInfo, over the System.IO object of the same path.
    /// Exists and the times are read from disk on every call.
    /// </summary>
    public abstract class FileSystemInfo
    {
        /// <summary>
        /// Set once by the constructor; subclasses cast it to their own System.IO type, so it must
        /// always be the matching kind.
        /// </summary>
        protected readonly System.IO.FileSystemInfo systemInfo;

        protected FileSystemInfo(System.IO.FileSystemInfo systemInfo)
        {
            this.systemInfo = systemInfo;
        }

        public string FullName
        {
            get { return systemInfo.FullName; }
        }

        public string Name
        {
            get { return systemInfo.Name; }
        }

        public string Extension
        {
            get { return systemInfo.Extension; }
        }

        public bool Exists
        {
            get
            {
                // Without Refresh, System.IO would keep the state from its first read, so a
                // deleted item could still report true.
                systemInfo.Refresh();
                return systemInfo.Exists;
            }
        }

        public FileAttributes Attributes
        {
            // Unlike Exists, no Refresh is done here, so the value may be the one cached at an
            // earlier read.
            get { return systemInfo.Attributes; }
            set { systemInfo.Attributes = value; }
        }

        public DateTime LastWriteTime
        {
            get
            {
                systemInfo.Refresh();
                return systemInfo.LastWriteTime;
            }
        }

        public void Delete()
        {
            systemInfo.Delete();
        }

        /// <summary>
        /// The Get...Time methods give defaultValue when the item is missing or its time cannot be read.
        /// </summary>
        public DateTime GetCreationTime(DateTime defaultValue)
        {
            return ReadTime(i => i.CreationTime, defaultValue);
        }

        public DateTime GetCreationTimeUtc(DateTime defaultValue)
        {
            return ReadTime(i => i.CreationTimeUtc, defaultValue);
        }

        public DateTime GetLastAccessTime(DateTime defaultValue)
        {
            return ReadTime(i => i.LastAccessTime, defaultValue);
        }

        public DateTime GetLastAccessTimeUtc(DateTime defaultValue)
        {
            return ReadTime(i => i.LastAccessTimeUtc, defaultValue);
        }

        public DateTime GetLastWriteTime(DateTime defaultValue)
        {
            return ReadTime(i => i.LastWriteTime, defaultValue);
        }

        public DateTime GetLastWriteTimeUtc(DateTime defaultValue)
        {
            return ReadTime(i => i.LastWriteTimeUtc, defaultValue);
        }

        private DateTime ReadTime(Func<System.IO.FileSystemInfo, DateTime> time, DateTime defaultValue)
        {
            try
            {
                systemInfo.Refresh();
                // The Exists test picks the default for a missing item, and the two catches cover
                // Refresh or the time read failing; other exceptions still propagate. For example,
                // GetCreationTime(DateTime.MinValue) on a deleted file gives DateTime.MinValue.
                return systemInfo.Exists ? time(systemInfo) : defaultValue;
            }
            catch (IOException)
            {
                return defaultValue;
            }
            catch (UnauthorizedAccessException)
            {
                return defaultValue;
            }
        }

        public override string ToString()
        {
            return systemInfo.ToString();
        }
    }
}
