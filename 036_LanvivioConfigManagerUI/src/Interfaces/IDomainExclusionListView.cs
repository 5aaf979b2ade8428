/*
 * Domain exclusion list view contract. The excluded list is only settable, so a caller replaces it
 * whole, and CurrentDomain is only readable. The add and remove events carry StatusEventArgs.
 */
namespace Lanvivio.ConfigManagerUI.Interfaces
{
	using System;
	using System.Collections.Generic;

	using Lanvivio.Client.BaseUI;
	using Lanvivio.Client.ClientCommon;

	public interface IDomainExclusionListView : IBaseOptionsView, IView
	{
		event EventHandler<StatusEventArgs> AddDomain;
		event EventHandler<StatusEventArgs> RemoveDomain;

		string CurrentDomain
		{
			get;
		}

		List<string> ExcludedDomains
		{
			set;
		}
	}
}
