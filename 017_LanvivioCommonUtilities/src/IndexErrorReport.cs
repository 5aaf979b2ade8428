/*
 * Collects per-item indexing errors in a private list and exposes them both as a mutable
 * collection and as counts by item kind. Callers either build entries through CreateIndexError or
 * add ready IndexError objects, and both paths end in the same list. The enumerators, the
 * ICollection members and the three category counters all read that list. IndexError is a plain
 * record of four strings, and both types are marked serializable so a report can be persisted or
 * binary-cloned as a whole.
 */
using System;
using System.Collections.Generic;

namespace Lanvivio.Common.Utilities
{
    [Serializable]
    public class IndexErrorReport : IEnumerable<IndexError>, System.Collections.IEnumerable, System.Collections.Generic.ICollection<IndexError>
    {
        /// <summary>
        /// Sole store for the report; every member reads or changes this list, and insertion order
        /// is what enumeration returns.
        /// </summary>
        private List<IndexError> listOfIndexErrors = new List<IndexError>();

        #region IEnumerable Members

        public int GetTotalItems()
        {
            return listOfIndexErrors.Count;
        }

        public int GetTotalFolders()
        {
            int folders = 0;

            foreach (IndexError no in listOfIndexErrors)
            {
                // The match is exact and case-sensitive, so only the literal folder label counts
                // here.
                if (no.ItemType.Equals("File Folder"))
                {
                    folders++;
                }
            }

            return folders;
        }

        public int GetTotalPubs()
        {
            int pubs = 0;

            foreach (IndexError no in listOfIndexErrors)
            {
                if (no.ItemType.Equals("Publication"))
                {
                    pubs++;
                }
            }

            return pubs;
        }

        /// <summary>
        /// Anything that is neither the folder nor the publication label counts here, including an
        /// empty type, so the three counters split the list between them: with 5 entries of which 2
        /// are folders and 1 is a publication, this returns 2, and the three totals add up to
        /// Count.
        /// </summary>
        public int GetTotalAttachs()
        {
            int attachs = 0;

            foreach (IndexError no in listOfIndexErrors)
            {
                if (!no.ItemType.Equals("Publication") && !no.ItemType.Equals("File Folder"))
                {
                    attachs++;
                }
            }

            return attachs;
        }


        /// <summary>
        /// Fills one IndexError and routes it through Add, so any change to Add also applies here;
        /// displayType becomes ItemType, which is what the category counters test.
        /// </summary>
        public void CreateIndexError(string newName, string oldName, string errorCode, string displayType)
        {
            IndexError error = new IndexError();
            error.NewName = newName;
            error.OldName = oldName;
            error.ErrorCode = errorCode;
            error.ItemType = displayType;

            this.Add(error);

        }

        /// <summary>
        /// Yields straight from the live list, so adding or removing entries while a foreach is
        /// running makes the list enumerator throw InvalidOperationException.
        /// </summary>
        public System.Collections.Generic.IEnumerator<IndexError> GetEnumerator()
        {
            foreach (IndexError no in this.listOfIndexErrors)
            {
                yield return no;
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(IndexError item)
        {
            listOfIndexErrors.Add(item);
        }

        public void Clear()
        {
            listOfIndexErrors.Clear();
        }

        /// <summary>
        /// IndexError does not override Equals, so Contains and Remove match by reference: a new
        /// entry with identical field values is not found.
        /// </summary>
        public bool Contains(IndexError item)
        {
            return listOfIndexErrors.Contains(item);
        }

        public void CopyTo(IndexError[] array, int arrayIndex)
        {
            listOfIndexErrors.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return this.listOfIndexErrors.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(IndexError item)
        {
            return listOfIndexErrors.Remove(item);
        }

        #endregion
    }

    [Serializable]
    public  class IndexError 

    {
        private String itemType = String.Empty;

        private String oldName = String.Empty;

        private String newName = String.Empty;

        private String errorCode = String.Empty;

        #region Getters/Setters
        public string ItemType
        {
            get
            {
                return this.itemType;
            }
            set
            {
                this.itemType = value;
            }
        }

        public string OldName
        {
            get
            {
                return this.oldName;
            }
            set
            {
                this.oldName = value;
            }
        }

        public string NewName
        {
            get
            {
                return this.newName;
            }
            set
            {
                this.newName = value;
            }
        }

        public string ErrorCode
        {
            get
            {
                return this.errorCode;
            }
            set
            {
                this.errorCode = value;
            }
        }
        #endregion
    }
}
