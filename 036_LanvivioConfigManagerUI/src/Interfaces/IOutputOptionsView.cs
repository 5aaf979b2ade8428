/*
 * Output options view contract. It holds a read-write output path, an old-file removal flag and
 * day count, valid and invalid file-name choices, four write-only error texts and three
 * StatusEventArgs events for new path, file and invalid-file values.
 */
namespace Lanvivio.ConfigManagerUI.Interfaces
{
	using Lanvivio.Client.BaseUI;
	using Lanvivio.Client.ClientCommon;
	using GARRORIX.AdminSettings.Platform.Interfaces;
	using System;

	public interface IOutputOptionsView : IBaseOptionsView, IView
	{
		event EventHandler<StatusEventArgs> NewOutputPath;
		event EventHandler<StatusEventArgs> NewOutputFile;
		event EventHandler<StatusEventArgs> NewInvalidOutputFile;

		string ViewTitle
		{
			set;
		}

		string OutputFilePath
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

		/// <summary>
		/// Held as a plain int, while the invalid-name choice below uses the
		/// InvalidOutputFileNameOptions type.
		/// </summary>
		int ValidOutputFileNameOption
		{
			get;
			set;
		}

		string ValidStaticOutputFileName
		{
			get;
			set;
		}

		string InvalidStaticOutputFileName
		{
			get;
			set;
		}

		InvalidOutputFileNameOptions InvalidOutputFileNameOption
		{
			get;
			set;
		}

		string OutputPathError
		{
			set;
		}

		string OutputFileError
		{
			set;
		}

		string OutputOldDaysError
		{
			set;
		}

		string OutputInvalidFileError
		{
			set;
		}
	}
}
