/*
 * Describes a file-split distribution by name, stage, status, workspace, timestamps, flags and
 * size, and gathers such descriptions in a mutable collection. Identity rests only on the numeric
 * Id: Equals and GetHashCode use it alone, and the collection's Contains and Remove follow that
 * rule through them. Id and WsId are left out of runtime serialization, so a deserialized instance
 * comes back with both at 0, and any two such copies compare equal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.FileSplit
{
    [Serializable]
    public class DistributionPartial
    {
        /// <summary>
        /// Represents distribution id
        /// </summary>
        [NonSerialized]
        public long Id;

        /// <summary>
        /// Represents related workspace id
        /// </summary>
        [NonSerialized]
        public long WsId;

        /// <summary>
        /// These are the backing fields for the serialized part of the object. The nullable
        /// DateTime fields stay null until a time is assigned, and the bool flags start false.
        /// </summary>
        private string name;
        private DistributionStage stage;
        private DistributionStatus status;
        private string workspaceId;
        private DateTime? lastProcessingDateTime;
        private DateTime? lastLoginDateTime;
        private DateTime? lastUpdateDateTime;
        private DateTime? createDateTime;
        private bool isAnyError;
        private bool hasAnyUpload;
        /// <summary>
        /// Size is stored as text, so this class enforces no unit or numeric range.
        /// </summary>
        private string size;
        private bool isValid;
        private DistributionType distributionType;

        /// <summary>
        /// Distribution name.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Returns the BatchID of this Distribution.
        /// </summary>
        public string BatchID { get; set; }

        /// <summary>
        /// Distribution stage.
        /// </summary>
        public DistributionStage Stage
        {
            get
            {
                return stage;
            }
            set
            {
                stage = value;
            }
        }

        /// <summary>
        /// Distribution Status
        /// </summary>
        public DistributionStatus Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }
        /// <summary>
        /// Contains the workspace Id information.
        /// </summary>
        public string WorkspaceId
        {
            get { return workspaceId; }
            set { workspaceId = value; }
        }
        /// <summary>
        /// Last processing date value in UTC.
        /// </summary>
       
        public DateTime? LastProcessingDateTime
        {
            get
            {
                return lastProcessingDateTime;
            }
            set
            {
                lastProcessingDateTime = value;
            }
        }
        /// <summary>
        /// Last Login date value in UTC.
        /// </summary>
        public DateTime? LastLoginDateTime
        {
            get
            {
                return lastLoginDateTime;
            }
            set
            {
                lastLoginDateTime = value;
            }
        }
        /// <summary>
        /// Last update date value in UTC.
        /// </summary>
        public DateTime? LastUpdateDateTime
        {
            get
            {
                return lastUpdateDateTime;
            }
            set
            {
                lastUpdateDateTime = value;
            }
        }
        /// <summary>
        /// Creation date values converted in UTC.
        /// </summary>
        public DateTime? CreateDateTime
        {
            get
            {
                return createDateTime;
            }
            set
            {
                createDateTime = value;
            }
        }
        public bool IsAnyError
        {
            get
            {
                return isAnyError;
            }
            set
            {
                isAnyError = value;
            }
        }
        public bool HasAnyUpload
        {
            get
            {
                return hasAnyUpload;
            }
            set
            {
                hasAnyUpload = value;
            }
        }
        /// <summary>
        /// Contains the size of the Distribution.
        /// </summary>
        public string Size
        {
            get
            {
                return size;
            }
            set
            {
                size = value;
            }
        }

        /// <summary>
        /// Checks whether the distribution is valid or not, this parameter is required to clean up/batch 
        /// distributions.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return isValid;
            }
            set
            {
                isValid = value;
            }
        }

        /// <summary>
        /// Returns the type of the Distribution.
        /// </summary>
        public DistributionType DistributionType
        {
            get
            {
                return distributionType;
            }
            set
            {
                distributionType = value;
            }
        }
        /// <summary>
        /// Two distributions are equal when their Id values match, whatever their names, status or
        /// dates. Null, or an object of another type, gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // The as-cast also succeeds for a derived DistributionPartial, so a subclass instance
            // with the same Id compares equal.
            DistributionPartial dt = obj as DistributionPartial;
            if (dt == null)
                return false;

            if (this.Id.Equals(dt.Id))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Hashes the same Id that Equals compares, which keeps equal objects in one bucket.
        /// Changing Id while the object sits in a hash-based set or dictionary would lose it there.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
        /// <summary>
        /// This is an auto-property, so unlike Id its hidden backing field is serialized with the
        /// rest of the object.
        /// </summary>
        public bool IsUnfreezed
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Wraps a private List&lt;DistributionPartial&gt;. Insertion order is kept, duplicates and
    /// null may be added, and enumeration, copying and counting are passed straight to that list.
    /// </summary>
    [Serializable]
    public class DistributionCollection : IEnumerable<DistributionPartial>, ICollection<DistributionPartial>
    {
        private List<DistributionPartial> listDistributionPartial;
        public DistributionCollection()
        {
            listDistributionPartial = new List<DistributionPartial>();
        }
        /// <summary>
        /// Implemented explicitly, so a foreach over the collection goes through this typed
        /// iterator. Changing the collection mid-loop makes the underlying list's enumerator throw
        /// InvalidOperationException.
        /// </summary>
        IEnumerator<DistributionPartial> IEnumerable<DistributionPartial>.GetEnumerator()
        {
            foreach (DistributionPartial distribPartial in listDistributionPartial)
                yield return distribPartial;
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return listDistributionPartial.GetEnumerator();
        }

        #region ICollection<DistributionPartial> Members

        public void Add(DistributionPartial item)
        {
            this.listDistributionPartial.Add(item);
        }

        /// <summary>
        /// Removes every element. The Count check only skips the call when the list is already
        /// empty, and the end result is the same either way.
        /// </summary>
        public void Clear()
        {
            if (this.listDistributionPartial.Count > 0)
            {
                this.listDistributionPartial.RemoveRange(0, this.listDistributionPartial.Count);
            }
        }

        /// <summary>
        /// List.Contains goes through the overridden Equals, so this reports whether any element
        /// shares the item's Id, not whether this exact instance is stored.
        /// </summary>
        public bool Contains(DistributionPartial item)
        {
            return this.listDistributionPartial.Contains(item);
        }

        public void CopyTo(DistributionPartial[] array, int arrayIndex)
        {
            this.listDistributionPartial.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return this.listDistributionPartial.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Returns false when no element shares the item's Id. Otherwise it removes only the first
        /// such element and returns true. Example: with elements of Id 5, 7 and 5, removing any
        /// instance with Id 5 leaves 7 and 5.
        /// </summary>
        public bool Remove(DistributionPartial item)
        {
            if (listDistributionPartial.Contains(item))
            {
                listDistributionPartial.RemoveAt(listDistributionPartial.FindIndex(dgItem => item.Equals(dgItem)));
                return true;
            }
            return false;

        }

        #endregion
    }
}
