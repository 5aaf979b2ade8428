using System.Security.Permissions;
using System;
using System.Runtime.Serialization;

using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Common.BusinessObject
{
    /// <summary>
    /// Persists whether content gatekeeping blocks the item, under the key "BlockedByCG".
    /// </summary>
    [Serializable]
    public class ContentGatekeeperDetails : ISerializable
    {

        private bool blockedByCG;
 
        public bool BlockedByCG
        {
            get { return blockedByCG; }
            set { blockedByCG = value; }
        }
 

        #region ISerializable Members

        /// <summary>
        /// Special method that is a part of the ISerializable interface.
        /// This method is reponsible for serialization/persisting to the disk
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                //create entry for each field to be serialized
                info.AddValue("BlockedByCG", BlockedByCG);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error saving ContentGatekeeperDetails", ex);
            }
        }

        public ContentGatekeeperDetails() { }

        /// <summary>
        /// Constructor to deserialize the content gatekeeper details
        /// Need this for the ISerializable interface implementation
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public ContentGatekeeperDetails(SerializationInfo info, StreamingContext context) 
        {
            try
            {
                // A missing key reads as true, so data without this entry is treated as blocked.
                BlockedByCG = PersistenceUtility.SetSerializedBoolValue(info, "BlockedByCG", true);              
            }
            catch (Exception ex)
            {
                // Handled, then wrapped, like the save path.
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving ContentGatekeeperDetails", ex);
            }
        }
        #endregion
    }
}
