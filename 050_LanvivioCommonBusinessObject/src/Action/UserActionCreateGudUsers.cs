/*
 * Action that carries a list of WorkspaceUserDetails besides the ObjectId passed to
 * AbstractAction.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.PM;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionCreateGudUsers: AbstractAction
    {
        /// <summary>
        /// Defaults to null until a list is assigned.
        /// </summary>
        public List<WorkspaceUserDetails> GudUserDetails
        {
            set; get;
        }

        public UserActionCreateGudUsers(ObjectId id) : base(id)
        {}
    }
}
