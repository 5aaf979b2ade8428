/*
 * Serializable action carrying no payload, only the ObjectId given to its base constructor.
 */
using System;



namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class PermissionActionIsFolderCFUpdateAllowed : AbstractAction
    {
        #region Constructors
        public PermissionActionIsFolderCFUpdateAllowed(ObjectId id)
            : base(id)
        { }
        #endregion
    }
}
