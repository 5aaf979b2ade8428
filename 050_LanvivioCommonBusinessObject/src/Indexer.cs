using System;
using System.Diagnostics.CodeAnalysis;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Lanvivio.Common.BusinessObject
{
    /// <summary>
    /// Indexer class Store the indexing information for the contents (documents)  
    /// </summary>
    [Serializable]
    public class Indexer : ISerializable
    {
        #region Instance variables 

        /// <summary>
        /// IsIndexed property will mark the document as indexed or not
        /// </summary>
        public bool IsIndexed;
        
        /// <summary>
        /// Index property stores the index number which ideally will be a unique number 
        /// to identify the file
        /// </summary>
        public string Index;

        /// <summary>
        /// OriginalIndex property store the indexing before review..This properties only gets updated in Advanced view mode.
        /// </summary>
        public string OriginalIndex;

        /// <summary>
        /// IndexingDisabled returns F if IsIndexed is true, returns T if IsIndexed is false
        /// </summary>
        /// <returns>F, if IsIndexed is true
        /// T, if IsIndexed is false</returns>
        public string IndexingDisabled
        {
            get
            {
                // This is the inverse of IsIndexed as a "T" or "F" flag, for example IsIndexed
                // false gives "T".
                if (!this.IsIndexed)
                {
                    return "T";
                }
                else
                {
                    return "F";
                }
            }
        }

        #endregion

        #region methods
        /// <summary>
        /// RemoveIndex method remove the index
        /// </summary>
        /// <returns>returns void</returns>
        public void RemoveIndex()
        {
            // The index text is cleared along with the flag, but OriginalIndex is left as it was.
            this.IsIndexed = false;
            this.Index = string.Empty;
        }

        /// <summary>
        /// SetIndex method set the index
        /// </summary>
        /// <param name="IndexValue">Index value</param>
        /// <returns>returns void</returns>
        public void SetIndex(string IndexValue)
        {
            // Setting an index always marks the document as indexed, even when the value is empty
            // or null.
            this.IsIndexed = true;
            this.Index = IndexValue;
        }
        #endregion

        #region ISerializable Members
        /// <summary>
        /// GetObjectData method will get invoked thru .NET  Serializable - IFormatter Serialize method
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                // These keys must match the ones read in the serialization constructor.
                info.AddValue("IsIndexed", this.IsIndexed);
                info.AddValue("Index", this.Index);
                info.AddValue("OriginalIndex", this.OriginalIndex);
            }
            catch (Exception exc)
            {
                ILCException.HandleException(exc);
                throw new SaveRetrievePersistedDataException("Error saving Indexer", exc);
            }
        }

        #endregion

        #region constructor
        /// <summary>
        /// No param constructor
        /// </summary>
        public Indexer()
        {
            ;
        }

        /// <summary>
        /// Seriaiable constructor
        /// </summary>  
        public Indexer(SerializationInfo info, StreamingContext context)
        {
            try
            {
                this.Index = PersistenceUtility.GetStringPropertyValue(info, "Index");
                // A missing flag reads as false, that is, not indexed.
                this.IsIndexed = PersistenceUtility.SetSerializedBoolValue(info, "IsIndexed", false);
                this.OriginalIndex = PersistenceUtility.GetStringPropertyValue(info, "OriginalIndex");
            }
            catch (Exception exc)
            {
                ILCException.HandleException(exc);
                throw new SaveRetrievePersistedDataException("Error retrieving Indexer", exc);
            } 
        }
        #endregion

    }
}
