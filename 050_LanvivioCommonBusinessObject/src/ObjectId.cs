/*
 * Identifies an object by a workspace number and an index within it, both longs that default to
 * zero. Two instances are equal when both numbers match, and ToString joins them with a dot.
 * Custom serialization writes the values under capitalized keys. The deserializing constructor
 * reads those keys first and falls back to lowercase names that match the field names. Failures in
 * either direction go to ILCException.HandleException and are rethrown wrapped in
 * SaveRetrievePersistedDataException.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Lanvivio.Common.BusinessObject
{
    /// <summary>
    /// Containing WorkspaceId and index used for generating a URL required to view the object
    /// </summary>
    
    [Serializable]
    public class ObjectId : ISerializable
    {
        #region Private Members
        private long workspaceId = 0;
        private long index = 0;
        #endregion

        #region Constructors
        public ObjectId(long workspaceId, long index)
        {
            this.workspaceId = workspaceId;
            this.index = index;
        }

        public ObjectId()
        {
            
        }

        #endregion

        #region Public Properties

        public long WorkspaceId
        {
            set { this.workspaceId = value; }
            get { return this.workspaceId; }
        }

        public long Index
        {
            set { this.index = value; }
            get { return this.index; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns false for null or any argument that is not an ObjectId; otherwise both fields
        /// must match, so (3, 7) equals (3, 7) but not (3, 8).
        /// </summary>
        public override bool Equals(Object obj)
        {
            bool equal = false;

            ObjectId objectIdObj = obj as ObjectId;
            if (objectIdObj != null)
            {
                equal = this.workspaceId == objectIdObj.workspaceId && this.index == objectIdObj.index;
            }

            return equal;

        }

        /// <summary>
        /// Adds the two long hashes, so equal ObjectIds always produce equal hash codes, consistent
        /// with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return workspaceId.GetHashCode() + index.GetHashCode();
        }

        /// <summary>
        /// Workspace 3 with index 7 gives "3.7".
        /// </summary>
        public override string ToString()
        {
            return this.workspaceId + "." + this.Index;
        }
        #endregion
        #region ISerializable Members
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                // These key names must match the first reads in the deserializing constructor.
                info.AddValue("WorkspaceId", this.WorkspaceId);
                info.AddValue("Index", this.Index);
            }
            catch (Exception exc)
            {
                ILCException.HandleException(exc);
                throw new SaveRetrievePersistedDataException("Error saving ObjectId", exc);
            }   
        }
        #endregion
        /// <summary>
        /// Constructor to serialize ObjectId
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public ObjectId(SerializationInfo info, StreamingContext context)
        {
            try
            {
                this.WorkspaceId = PersistenceUtility.GetLongPropertyValue(info, "WorkspaceId");
                this.Index = PersistenceUtility.GetLongPropertyValue(info, "Index");

                // A long.MinValue result is treated as a miss on "WorkspaceId", so the lowercase
                // "workspaceId" key is read instead.
                if(this.WorkspaceId == long.MinValue)
                {
                    this.WorkspaceId = PersistenceUtility.GetLongPropertyValue(info, "workspaceId");
                }

                // The same fallback for the index is applied on its own, so either value can come
                // from either spelling.
                if(this.Index == long.MinValue)
                {
                    this.Index = PersistenceUtility.GetLongPropertyValue(info, "index");
                }  
            }
            catch (Exception exc)
            {
                ILCException.HandleException(exc);
                throw new SaveRetrievePersistedDataException("Error retrieving ObjectId", exc);
            } 
        }
    }
}
