/*
 * Carries a participant selection between the list view and its presenter, along with container
 * selections and an Allow flag. Participants are kept in an internal list, so the getter returns a
 * new array on each read.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Client.BaseUI;

namespace ParticipantManager.Presenters
{
    public class GroupSelectedArg : EventArgs
    {
        public IUIParticipant[] Participants
        {
            get
            {
                return m_selObjs.ToArray();
            }
            // Appends to the existing list rather than replacing it; a null value is ignored, and
            // assigning twice keeps both sets.
            set
            {
                if (value == null)
                    return;
                foreach (IUIParticipant user in value)
                    m_selObjs.Add(user);
            }
        }

        public IUIObject[] ContainerSelections
        {
            get
            {
                return m_container;
            }
            set
            {
                m_container = value;
            }
        }

        public void AddParticipant(IUIParticipant user)
        {
            if (user != null)
                m_selObjs.Add(user);
        }

        public bool Allow
        {
            get
            {
                return m_allow;
            }

            set
            {
                m_allow = value;
            }
        }

        List<IUIParticipant> m_selObjs = new List<IUIParticipant>();
        IUIObject[] m_container;
        bool m_allow;
    }
}
