/*
 * Adapts a workspace for the UI, giving its display name as text and answering feature checks
 * without throwing when no workspace is wrapped. Every feature check except IsArc also requires
 * ArcEnabled, so a secured or HTML-view workspace without it reports false.
 */
using Lanvivio.Client.BaseUI;
using Lanvivio.Common.BusinessObject.Interface;

namespace ParticipantManager.Presenters
{
    public class IUIWorkspace : IUIObject
    {
        private IWorkspace m_workspace;

        public IUIWorkspace(IWorkspace workspace)
        {
            m_workspace = workspace;
        }
        /// <summary>
        /// A null workspace gives an empty string, not null.
        /// </summary>
        public override string ToString()
        {
            if (m_workspace == null)
                return string.Empty;


            return m_workspace.DisplayName;
        }

        public IWorkspace Workspace
        {
            get
            {
                return m_workspace;
            }
        }

        public bool IsArc()
        {
            if (m_workspace == null)
                return false;

            return m_workspace.ArcEnabled;
        }

        public bool IsArcSecure()
        {
            if (m_workspace == null)
                return false;

            return m_workspace.ArcEnabled && m_workspace.IsSecuredWorkspace;
        }

        public bool IsHtmlViewEnabled()
        {
            if (m_workspace == null)
                return false;

            return m_workspace.ArcEnabled && m_workspace.IsHTMLViewEnabledWorkspace;
        }

        public bool IsSecureHtmlView()
        {
            if (m_workspace == null)
                return false;

            return m_workspace.ArcEnabled && m_workspace.IsHTMLViewEnabledSecuredWorkspace;
        }
    }
}
