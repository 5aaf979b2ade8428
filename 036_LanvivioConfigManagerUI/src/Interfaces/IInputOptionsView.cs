/*
 * Input options view contract covering an input file name, an input path and a high-priority path.
 * Each has a write-only error text setter and a StatusEventArgs event for a new value, and the
 * title is write-only.
 */
namespace Lanvivio.ConfigManagerUI.Interfaces
{
	using Lanvivio.Client.BaseUI;
	using Lanvivio.Client.ClientCommon;
	using System;

	public interface IInputOptionsView : IBaseOptionsView, IView
	{
		string ViewTitle
		{
			set;
		}

		string InputFileName
		{
			get;
			set;
		}
		
		string InputFilePath
		{
			get;
			set;
		}

		string InputPathError
		{
			set;
		}
		string InputFileError
		{
			set;
		}

		string HiPriorityPath
		{
			get;
			set;
		}

		string HiPriorityPathError
		{
			set;
		}

		event EventHandler<StatusEventArgs> NewInputPath;
		event EventHandler<StatusEventArgs> NewInputFile;
		event EventHandler<StatusEventArgs> NewHiPriorityPath;
	}
}
