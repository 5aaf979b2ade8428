/*
 * Download options view contract: a read-write download path and two byte-range flags, a
 * write-only title and path error text, and StatusEventArgs events for a new path and a byte-range
 * support change.
 */
namespace Lanvivio.ConfigManagerUI.Interfaces
{
	using Lanvivio.Client.BaseUI;
	using Lanvivio.Client.ClientCommon;
	using GARRORIX.AdminSettings.Platform.Interfaces;
	using System;

	public interface IFileDownloadOptionsView : IBaseOptionsView, IView
	{
		event EventHandler<StatusEventArgs> NewPath;
		event EventHandler<StatusEventArgs> ByteRangeSupportChange;

		string ViewTitle
		{
			set;
		}

		string DownloadPath
		{
			get;
			set;
		}

		string DownloadPathError
		{
			set;
		}

		bool ByteRangeDownloadSupport
		{
			get;
			set;
		}

        bool EnableByteRangeDownload
        {
            get;
            set;
        }
	}
}
