/*
 * Event data that carries one ManageUser. The parameterless constructor leaves User null until it
 * is assigned.
 */
using System;

namespace Lanvivio.ConfigManagerUI
{
    public class ManageUserEventArgs : EventArgs
    {
        ManageUser m_user;

        public ManageUserEventArgs()
        {
        }

        public ManageUserEventArgs(ManageUser user)
        {
            m_user = user;
        }

        public ManageUser User
        {
            get { return m_user; }
            set { m_user = value; }
        }
    }
}
