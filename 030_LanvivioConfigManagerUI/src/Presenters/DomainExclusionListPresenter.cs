/*
 * Edits the list of excluded domains held by the DomainExclusionOptions object. The view's add and
 * remove events pass the domain currently in the view to the option, report the option's error
 * code back through the event arguments and reload the whole list into the view. There is no
 * SaveChanges override, so each change lands on the option as it happens.
 */
using GARRORIX.AdminSettings.Platform.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.ConfigManagerUI.Interfaces;
using System;

namespace Lanvivio.ConfigManagerUI.Presenters
{
	public class DomainExclusionListPresenter : BaseConfigPresenter
	{
		public DomainExclusionListPresenter(
			IDomainExclusionListView view,
			MainOptionsPresenter mainPresenter)
			: base(view, mainPresenter)
		{
			m_configOption = m_mainOptPresenter.GetConfigOption(typeof(DomainExclusionOptions));
			((IDomainExclusion)m_configOption).ExcludedEDomainsErrorCd = String.Empty;
			view.ExcludedDomains = ((IDomainExclusion)m_configOption).ExcludedEDomains;

			view.AddDomain += OnAddDomain;
			view.RemoveDomain += OnRemoveDomain;
		}

		private void OnAddDomain(object sender, StatusEventArgs e)
		{
			ILCLogging.HandleLogging("OnAddDomain Start:", LogMessageType.DEBUG);
			string currentDomain = ((IDomainExclusionListView)m_view).CurrentDomain;
			ILCLogging.HandleLogging("Current Domain:" + currentDomain, LogMessageType.DEBUG);
			// A false result from the add marks the event failed; the error code is copied into
			// Message whether the add succeeded or not, so it may be empty.
			if (!((IDomainExclusion)m_configOption).AddExcludedEDomain(currentDomain))
			{
				e.Status = false;
			}

			string errorCode = ((IDomainExclusion)m_configOption).ExcludedEDomainsErrorCd;
			e.Message = errorCode;
			ILCLogging.HandleLogging("ExcludedEDomainsErrorCd:" + errorCode, LogMessageType.DEBUG);

			((IDomainExclusionListView)m_view).ExcludedDomains = ((IDomainExclusion)m_configOption).ExcludedEDomains;
			ILCLogging.HandleLogging("OnAddDomain End:", LogMessageType.DEBUG);
		}

		private void OnRemoveDomain(object sender, StatusEventArgs e)
		{
			ILCLogging.HandleLogging("OnRemoveDomain Start:", LogMessageType.DEBUG);
			string currentDomain = ((IDomainExclusionListView)m_view).CurrentDomain;
			ILCLogging.HandleLogging("Current Domain:" + currentDomain, LogMessageType.DEBUG);

			if (!((IDomainExclusion)m_configOption).RemoveExcludeEDomain(currentDomain))
			{
				e.Status = false;
			}

			// As with adding, the list in the view is replaced from the option after either
			// outcome, so a refused removal still refreshes the display.
			string errorCode = ((IDomainExclusion)m_configOption).ExcludedEDomainsErrorCd;
			e.Message = errorCode;
			ILCLogging.HandleLogging("ExcludedEDomainsErrorCd:" + errorCode, LogMessageType.DEBUG);
			((IDomainExclusionListView)m_view).ExcludedDomains = ((IDomainExclusion)m_configOption).ExcludedEDomains;
			ILCLogging.HandleLogging("OnRemoveDomain End:", LogMessageType.DEBUG);
		}
	}
}
