/*
 * Extends the base exception with a workspace id, a list of mobile numbers and an email address
 * for a multi-factor authentication failure. Of these three, only WorkspaceId is written during
 * serialization, under its own key next to the base fields.
 */
using System;
using System.Runtime.Serialization;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Common.Utilities.WSBException.CustomException
{
    [Serializable]
    public class MultiFactorAuthenticationException : ILCBaseApplicationException
    {
        public MultiFactorAuthenticationException()
        { }
        public MultiFactorAuthenticationException(string message)
            : base(message)
        { }

        public MultiFactorAuthenticationException(string message, Exception exception)
            : base(message, exception)
        { }

        protected MultiFactorAuthenticationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads the key that GetObjectData writes. MobileNumbers and Email are never stored,
            // so a deserialized copy has both null.
            workspaceId = (string)info.GetValue("_WORKSPACEID", typeof(string));
        }

        private string workspaceId;
        public string WorkspaceId
        {
            get
            {
                return workspaceId;
            }
            set
            {
                workspaceId = value;
            }
        }

        public string[] MobileNumbers { get; set; }
        public string Email { get; set; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The "_WORKSPACEID" key differs from the five base keys, so base.GetObjectData can
            // add its values without a duplicate-name error.
            info.AddValue("_WORKSPACEID", WorkspaceId);
            base.GetObjectData(info, context);
        }
    }
}
