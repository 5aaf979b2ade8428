/*
 * Wizard tab that shows imported groups and the available group types, reports group edits and
 * custom-field edit requests, and controls its Next button.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.PM;

namespace ParticipantManager.Presenters.BulkJob
{
	public interface IGroupResultsTab : IWizardTab
	{
		event EventHandler<EventArgs> GroupUpdated;
		event EventHandler<EventArgs> EditGroupCustomFields;

		IUIImportGroup[] Groups
		{
			set;
		}

		void EnableNextBtn(bool enable);
		bool GroupsCustomFieldsEnabled { set; }

		void ShowMessage(string message);
		List<WorkspaceUserGroupType> GroupTypes { set; }
	}
}
