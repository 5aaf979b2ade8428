/*
 * Declares what an archive options view exposes: a read-write archive path and old-file removal
 * settings, write-only title and error text, and a path-change event.
 */
namespace Lanvivio.ConfigManagerUI.Interfaces
{
	using Lanvivio.Client.ClientCommon;
	using System;
	using Lanvivio.Client.BaseUI;

	public interface IArchiveOptionsView : IBaseOptionsView, IView
	{
		event EventHandler<StatusEventArgs> NewArchivePath;

		string ViewTitle
		{
			set;
		}

		string ArchiveFilePath
		{
			get;
			set;
		}

		bool RemoveOldFiles
		{
			get;
			set;
		}

		int RemoveOldFilesDays
		{
			get;
			set;
		}

		string ArchivePathError
		{
			set;
		}

		string OldFileDaysError
		{
			set;
		}
	}
}
