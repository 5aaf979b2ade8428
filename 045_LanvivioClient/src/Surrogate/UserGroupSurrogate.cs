/*
 * Wraps a core IUserGroup and exposes its id and name, and it serves as the base for
 * WorkspaceUserGroupSurrogate.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.Surrogate
{
    [Serializable()]
    public class UserGroupSurrogate : AbstractSurrogate, IUserGroup
    {
        public UserGroupSurrogate()
        {
        }

        public UserGroupSurrogate(IUserGroup core)
            : base(core)
        {
        }

        private IUserGroup getCore()
        {
            // This is private, so subclasses declare their own typed cast over the same core
            // field.
            return core as IUserGroup;
        }

        public string CurrentID
        {
            get { return getCore().CurrentID; }
        }

        public string Name
        {
            get { return getCore().Name; }
        }
    }
}
