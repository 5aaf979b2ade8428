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
    /// Whether content needs a declaration and which declaration was chosen, persisted under the
    /// keys below.
    /// </summary>
    [Serializable]
    public class ContentDeclarationDetails : ISerializable
    {

        private bool contentDeclarationRequired;
        private UserPvPDeclaration contentDeclaration;

        public bool ContentDeclarationRequired
        {
            get { return contentDeclarationRequired; }
            set { contentDeclarationRequired = value; }
        }

        public UserPvPDeclaration ContentDeclaration
        {
            get { return contentDeclaration; }
            set { contentDeclaration = value; }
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
                info.AddValue("ContentDeclarationRequired", ContentDeclarationRequired);
                // The enum is stored as a boxed value; the constructor reads it back with
                // GetEnumPropertyValue.
                info.AddValue("ContentDeclaration", ContentDeclaration);


            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error saving ContentDeclarationDetails", ex);
            }
        }

        public ContentDeclarationDetails() { }

        /// <summary>
        /// Constructor to deserialize the content declaration details
        /// Need this for the ISerializable interface implementation
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public ContentDeclarationDetails(SerializationInfo info, StreamingContext context)
        {
            try
            {
                // Defaults to true when the key is absent, unlike most flags here, so older data
                // requires a declaration.
                ContentDeclarationRequired = PersistenceUtility.SetSerializedBoolValue(info, "ContentDeclarationRequired", true);
                // Falls back to UserPvPDeclaration.None when the key is absent.
                ContentDeclaration = (UserPvPDeclaration)PersistenceUtility.GetEnumPropertyValue(info,"ContentDeclaration", typeof(UserPvPDeclaration), UserPvPDeclaration.None);

            }
            catch (Exception ex)
            {
                // Failures are handled and then rethrown wrapped, so a corrupt entry stops
                // deserialization.
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving ContentDeclarationDetails", ex);
            }
        }
        #endregion
    }
}
