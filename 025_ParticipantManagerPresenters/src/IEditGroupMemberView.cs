/*
 * View contract for a dialog showing a group member's group, user and organization names and the
 * member-role choices; ShowEditGroupMemberView opens it in single or bulk mode.
 */
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities.Logging;

namespace ParticipantManager.Presenters
{
    using Lanvivio.Client.BaseUI;
    using Lanvivio.Common;
    public interface IEditGroupMemberView : IView
    {
        string GroupName { set; }
        string UserName { set; }
        string OrganizationName { set; }

        string[] MemberRoles { set; }
        string[] SelectedMemberRoles { get; set; }
        bool ShowEditGroupMemberView(bool bulkMode);
    }
}
