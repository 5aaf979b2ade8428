/*
 * View for a list of imported participants that reports edits and takes role names and the Next
 * button state.
 */
using System.Collections.Generic;

namespace ParticipantManager.Presenters.BulkJob
{
    using System;
    using Lanvivio.Common.BusinessObject.PM;

    public interface IMatchResultsTab
    {
        event EventHandler<EventArgs> ParticipantUpdated;

        IUIImportParticipant[] Participants
        {
            set;
        }

        void EnableNextBtn(bool enable);
        void SetRoleTypes(List<string> roleTypes);
    }
}
