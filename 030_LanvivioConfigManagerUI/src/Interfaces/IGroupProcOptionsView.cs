using System;

using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Client.BaseUI;


namespace Lanvivio.ConfigManagerUI.Interfaces
{
    /// <summary>
    /// Group handling choices; the delete flags come with reconciliation settings and an event when
    /// deletion changes.
    /// </summary>
    public interface IGroupProcOptionsView : IBaseOptionsView
    {
        //The events
        event EventHandler<EventArgs> DeleteGroupChanged;

        //The data
        bool CreateGroups { get; set; }
        bool RemoveEmptyGroups { get; set; }
        bool RemoveWorkspaceGroups { get; set; }
        bool RemoveBuyerGroups { get; set; }
        bool RemoveCollabGroups { get; set; }
        GroupReconciliationSettings GroupReconcileSettings { get; set; }

        // VisibleOrNot - Set by the presenter based on filter etc - not by the user
        bool ShowGroupReconciliationOptions { set; }
    }
}
