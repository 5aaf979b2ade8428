using System;
using Lanvivio.Common.BusinessObject.PM;

namespace ParticipantManager.Presenters.BulkJob
{
	public interface IMatchFieldsTab
	{
		/// <summary>
		/// the user changed an import field - should update the data.
		/// </summary>
		event EventHandler<EventArgs> ImportFieldChanged;
		/// <summary>
		/// get or set the list of match fields.
		/// setting the list will switch into edit state as needed.
		/// getting the list will retun the edited state.
		/// </summary>
        IUIMappingField[] MatchFields { get; set;}

		/// <summary>
		/// set the options for the match field.
		/// setting the list will switch into edit state as needed.
		/// setting the list will set the first item (empty) as the selected one.
		/// </summary>
        string[] ImportFields { set; }
		/// <summary>
		/// eanble or disable the next button
		/// </summary>
		/// <param name="enable">true to enable</param>
		void EnableNextBtn( bool enable );

		void ShowNoChangesMessage();

		/// <summary>
		/// Returns the user's choice; the presenter refreshes workspaces only when this is true.
		/// </summary>
		bool ShowWrkspcInQueError(string errorCode);

		/// <summary>
		/// The error code is passed as is; the view turns it into the message shown.
		/// </summary>
		void ShowError(string errorCode);
	}
}
