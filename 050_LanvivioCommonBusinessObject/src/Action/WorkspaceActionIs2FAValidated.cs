using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Represents the action to perform to await two factor authentication validate.
    /// </summary>
    [Serializable]
    public class WorkspaceActionIs2FAValidated : AbstractAction
    { 
        /// <summary>
        /// Has no payload; the handler reports whether 2FA has been validated.
        /// </summary>
        public WorkspaceActionIs2FAValidated(ObjectId id) : base(id)
        { }
    }
}
