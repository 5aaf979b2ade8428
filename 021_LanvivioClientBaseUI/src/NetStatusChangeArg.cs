/*
 * Event data holding an IUser passed to the constructor. Unlike JobSelectArgs, the user can later
 * be replaced through the setter.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using System;

namespace Lanvivio.Client.BaseUI
{
    public class NetStatusChangeArg : System.EventArgs 
    {
        private IUser m_User;

        public NetStatusChangeArg(IUser user)
        {
            m_User = user;
        }

        public IUser User
        {
            get { return m_User; }
            set { m_User = value; }
        }
    }
}
