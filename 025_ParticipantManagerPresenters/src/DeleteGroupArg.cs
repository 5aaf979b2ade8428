/*
 * Event argument naming a group to delete and a flag for whether its users are deleted too. Both
 * values can be set in the constructor or later through the properties.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace ParticipantManager.Presenters
{
    public class DeleteGroupArg : EventArgs
    {
        IWorkspaceUserGroup m_group = null;
        bool m_delUsers = false;

        /// <summary>
        /// The parameterless form leaves Group null and DeleteUsers false until the properties are
        /// assigned.
        /// </summary>
        public DeleteGroupArg()
        {
        }

        public DeleteGroupArg(IWorkspaceUserGroup group, bool delUsers)
        {
            m_group = group;
            m_delUsers = delUsers;
        }

        public IWorkspaceUserGroup Group 
        {
            get { return m_group; }
            set { m_group = value; }
        }
        public bool DeleteUsers
        {
            get { return m_delUsers; }
            set { m_delUsers = value; }
        }
    }
}
