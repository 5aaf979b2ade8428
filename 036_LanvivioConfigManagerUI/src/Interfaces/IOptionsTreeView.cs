/*
 * Options tree contract that stands alone rather than extending IView: selection and validation
 * events plus a write-only title.
 */
namespace Lanvivio.ConfigManagerUI.Interfaces
{
	using System;

	using Lanvivio.Client.ClientCommon;
	using Lanvivio.Common.ILResources;

	public interface IOptionsTreeView 
	{
		event EventHandler<EventArgs> OptionSelected;
		event EventHandler<StatusEventArgs> ValidateOption;
		
		string ViewTitle
		{
			set;
		}
	}
}
