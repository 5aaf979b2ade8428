/*
 * Wraps a List<BackupFolder> as an ICollection so callers can enumerate, add, find and remove
 * backup folders. Lookups go through BackupFolder.Equals, so membership is decided by folder name
 * rather than by instance. Add does not reject duplicates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;


namespace Lanvivio.Common.BusinessObject
{
    [Serializable]
    public class BackupFolderCollection : IEnumerable<BackupFolder>, ICollection<BackupFolder>
    {
        List<BackupFolder> listBackupFolder = new List<BackupFolder>();

        public BackupFolderCollection()
        {
            listBackupFolder = new List<BackupFolder>();
        }

        #region IEnumerable<BackupFolder> Members

        /// <summary>
        /// Yields items in insertion order. Changing the collection while this enumeration runs
        /// makes the underlying List enumerator throw InvalidOperationException.
        /// </summary>
        IEnumerator<BackupFolder> IEnumerable<BackupFolder>.GetEnumerator()
        {
            foreach (BackupFolder item in listBackupFolder)
            {
                yield return item;
            }
        }
        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return listBackupFolder.GetEnumerator();
        }

        #endregion




        public void Add(BackupFolder item)
        {
            listBackupFolder.Add(item);
        }

        public void Clear()
        {
            if (listBackupFolder.Count > 0)
            {
                listBackupFolder.RemoveRange(0, listBackupFolder.Count);
            }

        }

        public bool Contains(BackupFolder item)
        {

            return listBackupFolder.Contains(item);

        }

        public void CopyTo(BackupFolder[] array, int arrayIndex)
        {
            listBackupFolder.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return listBackupFolder.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Removes only the first folder whose name equals item's name, and that may be a different
        /// instance from item. With two folders both named A, removing A leaves one of them. The
        /// method returns false when no name matches.
        /// </summary>
        public bool Remove(BackupFolder item)
        {
            if (listBackupFolder.Contains(item))
            {
                listBackupFolder.RemoveAt(listBackupFolder.FindIndex(dgItem =>
                                     item.Equals(dgItem)));
                return true;
            }
            return false;
        }
    }
}
