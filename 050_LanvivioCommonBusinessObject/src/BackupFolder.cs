/*
 * Describes a local folder kept for backup by its name, full local path and last backup time.
 * Equality and hashing depend on the name alone, and BackupFolderCollection relies on that for
 * Contains and Remove.
 */
using System;


namespace Lanvivio.Common.BusinessObject
{
    [Serializable]
    public class BackupFolder
    {
        private string name;
        

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string fullLocalPath;


        public string FullLocalPath
        {
            get { return fullLocalPath; }
            set { fullLocalPath = value; }
        }

        private DateTime lastBackupDateTime;


        public DateTime LastBackupDateTime
        {
            get { return lastBackupDateTime; }
            set { lastBackupDateTime = value; }
        }

        /// <summary>
        /// Two folders are equal when their names match by ordinal, case-sensitive string
        /// comparison. FullLocalPath and LastBackupDateTime are ignored, so two folders with one
        /// name but different paths count as the same folder.
        /// </summary>
        public override bool Equals(object obj)
        {

            if (obj == null)
                return false;

            BackupFolder backupFolderObj = obj as BackupFolder;

            if (backupFolderObj == null)
                return false;

            if (this.name.Equals(backupFolderObj.name))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Hashes Name, the same field Equals compares, so equal folders get equal hashes.
        /// A null name hashes to zero.
        /// </summary>
        public override int GetHashCode()
        {
            return name == null ? 0 : name.GetHashCode();
        }

    
    }
}
