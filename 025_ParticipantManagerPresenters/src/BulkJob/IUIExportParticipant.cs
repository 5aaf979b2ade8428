/*
 * Wraps a workspace user for export. It shows the key-contact flag as "Y" or "N" and the role as a
 * raw role string whose spelling follows the isArc value given at construction.
 */
using Lanvivio.Client.BaseUI;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;

namespace ParticipantManager.Presenters.BulkJob
{
    public class IUIExportParticipant: IUIParticipant
    {
        private bool m_IsArc;

        public IUIExportParticipant(IWorkspaceUser user, bool isArc)
            : base(user)
        {
            m_IsArc = isArc;
        }

        public string KeyContactStr
        {
            get
            {
                return KeyContact ? "Y" : "N";
            }
        }

        public string WorkspaceRoleStr
        {
            get
            {
                return UserRoleConvert.ConvertRoleToWorkspaceRoleString(Role, m_IsArc);
            }
        }
    }
}
