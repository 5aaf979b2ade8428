/*
 * Carries content declaration and content gatekeeper details and controls its own serialization
 * through ISerializable. GetObjectData writes both values under fixed names, and the
 * (SerializationInfo, StreamingContext) constructor reads them back under the same names. Renaming
 * a key on one side breaks deserialization. Failures on either side go to
 * ILCException.HandleException and are then rethrown wrapped in
 * SaveRetrievePersistedDataException.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Common.BusinessObject
{
    [Serializable()]
    public class EnterWorkspaceFlags : ISerializable
    {
        private ContentDeclarationDetails contentDeclaration;
        private ContentGatekeeperDetails contentGatekeeperDetails;
        public ContentDeclarationDetails ContentDeclaration
        {
            get
            {
                return this.contentDeclaration;
            }
            set
            {
                this.contentDeclaration = value;
            }
        }

        public ContentGatekeeperDetails ContentGatekeeperDetails
        {
            get
            {
                return this.contentGatekeeperDetails;
            }
            set
            {
                this.contentGatekeeperDetails = value;
            }
        }

        /// <summary>
        /// Demands the SerializationFormatter permission of callers, so code without it cannot pull
        /// the object's state through this method.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                info.AddValue("ContentDeclaration", this.ContentDeclaration);
                info.AddValue("ContentGatekeeperDetails", this.ContentGatekeeperDetails);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error saving EnterWorkspaceFlags", ex);
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public EnterWorkspaceFlags() { }

        /// <summary>
        /// Added for deserialization
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        public EnterWorkspaceFlags(SerializationInfo info, StreamingContext context)
        {
            try
            {
                // The results of PersistenceUtility are cast directly, so a stored value of
                // another type raises InvalidCastException, which the catch below wraps.
                this.ContentDeclaration = (ContentDeclarationDetails)PersistenceUtility.GetObjectPropertyValue(info, "ContentDeclaration", typeof(ContentDeclarationDetails));
                this.ContentGatekeeperDetails = (ContentGatekeeperDetails)PersistenceUtility.GetObjectPropertyValue(info, "ContentGatekeeperDetails", typeof(ContentGatekeeperDetails));
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving EnterWorkspaceFlags", ex);
            }
        }
    }

}
