/*
 * Stores a group's current id and name as plain fields behind the IUserGroup properties. Unlike
 * the other proxies here it builds no actions, so both values start null and change only when a
 * caller sets them.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    [Serializable]
    public class UserGroupProxy : AbstractProxy  ,IUserGroup
    {
        public UserGroupProxy(ObjectId id) : base(id) { }
        
        #region IUserGroup Members
        string currentID = null;
        public string CurrentID
        {
            get
            {
                return currentID;
            }
            set
            {
                currentID = value;
            }
        }
        string name = null;
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        #endregion
    }
}
