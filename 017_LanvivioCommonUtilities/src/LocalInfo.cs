/*
 * Abstract base for file and folder nodes of a local tree, holding name, full path, a back-link to
 * the containing folder, ingestion flags, a level and a synchronize status. Every field is a plain
 * settable property, and subclasses supply only the ancestry test. Because Parent and a folder's
 * Children refer to each other, binary serialization of one node carries the whole connected tree
 * with it.
 */
using System;

namespace Lanvivio.Common.Utilities
{
    [Serializable]
    public abstract class LocalInfo
    {

        /// <summary>
        /// Null for a root; set by LocalFolderInfo.addChild, not by the constructors of either
        /// subclass.
        /// </summary>
        private LocalFolderInfo parent;
        private String name;
        private String path;
        /// <summary>
        /// The ingestion flags, Level and Status are not set by the LocalFileInfo or
        /// LocalFolderInfo constructors and keep their defaults until a caller assigns them.
        /// </summary>
        private Boolean isIngestedAsTrash;
        private Boolean isIngested;

        private Int64 level;
        private SynchronizeStatus status;

        public abstract bool IsAncestorOf(LocalInfo target);

        #region Getters/Setters

        public Boolean IsIngestedAsTrash
        {
            get
            {
                return this.isIngestedAsTrash;
            }
            set
            {
                this.isIngestedAsTrash = value;
            }
        }

        public Boolean IsIngested
        {
            get
            {
                return this.isIngested;
            }
            set
            {
                this.isIngested = value;
            }
        }

        public String Path
        {
            get
            {
                return this.path;
            }

            set
            {
                this.path = value;
            }
        }

        public String Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        public LocalFolderInfo Parent
        {
            get
            {
                return this.parent;

            }
            set
            {
                this.parent = value;
            }
        }

        public long Level
        {
            get
            {
                return this.level;
            }
            set
            {
                this.level = value;
            }
        }

        public SynchronizeStatus Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }
        #endregion



    }
}
