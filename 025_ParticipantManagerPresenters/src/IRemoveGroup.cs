/*
 * View contract for a group removal dialog that raises RemoveGroup and exposes the RemoveBoth
 * choice.
 */
using System;
using Lanvivio.Common.BusinessObject.PM;

namespace ParticipantManager.Presenters
{
    public interface IRemoveGroup
    {
        event EventHandler<EventArgs> RemoveGroup;

        RemoveGroupPresenter Presenter { get; }

        bool RemoveBoth { get; }
    }
    
}
