/*
 * Mutable bag of settings for one persistence request: the object to save plus a file name, user
 * and client names, a user-defined path, a default-path flag and a folder path. It holds no logic.
 * Every string field starts as an empty string, the flag starts false, and the object reference
 * stays null until set.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanvivio.Common.BusinessObject
{
    /// <summary>
    /// Property where the object to be persisted is kept
    /// </summary>
    [Serializable]
    public class PersistenceManagerobject
    {
        /// <summary>
        /// Typed as object, so any value can be stored; this class does not serialize or inspect
        /// it.
        /// </summary>
        private object objectToPersist;

        private string fileName = string.Empty;

        private string userName = string.Empty;

        private string clientName = string.Empty;

        private string userDefinePath = string.Empty;

        /// <summary>
        /// Changing this flag does not alter UserDefinePath or FolderPath here; each setter stores
        /// its value independently.
        /// </summary>
        private bool setDefaultPath = false;

        /// <summary>
        /// folder path 
        /// </summary>
        private string folderPath = string.Empty;

        public object ObjectToPersist
        {
            get { return this.objectToPersist; }
            set { this.objectToPersist = value; }
        }

        public string FileName
        {
            get { return this.fileName; }
            set { this.fileName = value; }
        }

        public string UserName
        {
            get { return this.userName; }
            set { this.userName = value; }
        }

        public string ClientName
        {
            get { return this.clientName; }
            set { this.clientName = value; }
        }

        public string UserDefinePath
        {
            get { return this.userDefinePath; }
            set { this.userDefinePath = value; }
        }

        public bool SetDefaultPath
        {
            get { return this.setDefaultPath; }
            set { this.setDefaultPath = value; }
        }

        /// <summary>
        /// get/set the folder path 
        /// </summary>
        public string FolderPath
        {
            get { return this.folderPath; }
            set { this.folderPath = value; }
        }
    }
}
