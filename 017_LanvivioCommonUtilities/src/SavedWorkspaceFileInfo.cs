using System;

namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Marked [Serializable] so binary serialization can store it. Every member is a public
    /// auto-property with no checks, and the parameterless constructor leaves them null or
    /// DateTime.MinValue.
    /// </summary>
    [Serializable]
    public class SavedWorkspaceFileInfo
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets the last write time.
        /// </summary>
        /// <value>The last write time.</value>
        public DateTime LastWriteTime { get; set; }

        public string FullName { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime CreationTimeUtc { get; set; }
        public DateTime LastWriteTimeUtc { get; set; }
        public DateTime LastAccessTime { get; set; }
        public DateTime LastAccessTimeUtc { get; set; }
        public string Extension { get; set; }

        public SavedWorkspaceFileInfo()
        {

        }

    }
}
