using Lanvivio.Common;

namespace ParticipantManager.Presenters.BulkJob
{
    using System;
    using Lanvivio.Common.BusinessObject.PM;

	/// <summary>
	/// Contract each wizard tab presenter keeps; the wizard calls Activate when showing a tab and
	/// GoNext before leaving it.
	/// </summary>
	public interface IBulkBasePresenter
	{
		bool CanGoBack { get; }
		/// <summary>
		/// Read by the wizard to decide whether the Next button may be used.
		/// </summary>
		bool CanGoNext { get; }

		/// <summary>
		/// perform consistency check and call the view to be updated with the information needed
		/// for the next action.
		/// </summary>
		void Activate();

		/// <summary>
		/// perform consistency check and call the view to be updated with the information needed
		/// for the next action.
		/// </summary>
		bool GoNext();

		/// <summary>
		/// Determines whether the specified tab should be skipped
		/// </summary>
		/// <returns>Whether the tab should be skipped</returns>
		bool Skip();
	}

	public interface IWizardTab
	{
		IBulkJobWizard ParentView { get; }
		/// <summary>
		/// Every tab view must also implement this interface, since presenters cast their view to
		/// it to reach the wizard.
		/// </summary>
		IBulkBasePresenter Presenter { get; }

		string StepName { get;}
		string StepDescription { get; }

		event EventHandler<Lanvivio.Client.ClientCommon.StatusEventArgs> EnableNext;
		event EventHandler<Lanvivio.Client.ClientCommon.StatusEventArgs> EnableBack;
	}


	public interface IBulkJobWizard
	{
		event EventHandler<EventArgs> NextTab;
		event EventHandler<EventArgs> PreviousTab;
		event EventHandler<EventArgs> Cancel;

		BulkJobWizardPresenter Presenter { get; }
		/// <summary>
		/// Steps are numbered from 0 to StepCount - 1.
		/// </summary>
		int StepCount { get; }
		void ShowStep( int step );
		void EnableNextBtn ( bool enable );
		void EnableBackBtn ( bool enable );
		IWizardTab CurrentTab { get; }
		void SetNextBtnText(bool isLast);
		/// <summary>
		/// Setting this to true marks the wizard as having errors.
		/// </summary>
		bool HasErrors { set; }

		/// <summary>
		/// Show a prompt to the user if want to start over based on WS request.
		/// </summary>
		void RequestStartOver();

		/// <summary>
		/// close the bulk job wizard.
		/// </summary>
		/// <param name="accepted">if true, changes to server should be applied</param>
		void CloseForm(bool accepted);

		/// <summary>
		/// should skip the tab in the specified step.
		/// </summary>
		/// <param name="step">the number of the step (0 based)</param>
		/// <returns>true when to skip this step when next called</returns>
		bool SkipTab(int step);

		/// <summary>
		/// Shows or hides the busy indicator while server calls run.
		/// </summary>
		void ShowProgress(bool visible);
		/// <summary>
		/// See Control.InvokeRequired. Use this when performing events on background threads which require UI updates
		/// </summary>
		bool ViewInvokeRequired { get; }
		/// <summary>
		/// See Control.Invoke(). Use this when performing events on background threads which require UI updates
		/// </summary>
		object ViewInvoke(Delegate method, params Object[] args);
	}
}
