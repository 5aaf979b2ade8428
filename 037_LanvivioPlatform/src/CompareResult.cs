/*
 * Records the outcome of comparing one object: an ObjectId plus eight independent yes/no flags for
 * being new, deleted, moved, changed, tranche-relation changed, copied, permission changed or
 * reordered. Each property reads and writes its own backing field with no checks, so any mix of
 * flags can be set together and every flag starts false.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.BusinessObject;
using Lanvivio.Platform.Properties;

namespace Lanvivio.Platform
{
	/// <summary>
	/// Formatters that honor this attribute work on the private fields, so renaming them changes
	/// the serialized shape.
	/// </summary>
	[System.Serializable]
	public class CompareResult
	{
		private ObjectId objId;
		private bool m_isNew;
		private bool m_isDeleted;
		private bool m_isMoved;
		private bool m_isChanged;
		private bool m_isTrancheChanged;
		private bool m_isCopied;
		private bool m_isPermissionChanged;
		private bool m_isReOrdered;

        public ObjectId ObjId
        {
            get { return objId; }
            set { objId = value; }
        }

        public bool IsNew
        {
            get { return this.m_isNew; }
            set { this.m_isNew = value; }
        }
        
        public bool IsDeleted
        {
            get { return this.m_isDeleted; }
            set { this.m_isDeleted = value; }
        }
        
        public bool IsMoved
        {
            get { return this.m_isMoved; }
            set { this.m_isMoved = value; }
        }
        
        public bool IsChanged
        {
            get { return this.m_isChanged; }
            set { this.m_isChanged = value; }
        }

        /// <summary>
        /// The property name differs from its backing field m_isTrancheChanged.
        /// </summary>
        public bool IsTranchesRelationChanged
        {
            get { return this.m_isTrancheChanged; }
            set { this.m_isTrancheChanged = value; }
        }
                
        public bool IsCopied
        {
            get { return this.m_isCopied; }
            set { this.m_isCopied = value; }
        }

        public bool IsPermissionChanged
        {
            get { return this.m_isPermissionChanged; }
            set { this.m_isPermissionChanged = value; }
        }

        public bool IsReOrdered
        {
            get { return this.m_isReOrdered; }
            set { this.m_isReOrdered = value; }
        }

        /// <summary>
        /// Leaves ObjId at its default until the setter assigns it.
        /// </summary>
        public CompareResult()
		{
		}
		
		/// <summary>
		/// Sets only the id, so all eight flags stay false.
		/// </summary>
		public CompareResult(ObjectId id)
		{
			this.objId = id;
		}
	}
}
