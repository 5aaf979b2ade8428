/*
 * Declares the file download page: a read-write download path, an event raised with a new path,
 * and title and path-error strings that can only be set.
 */
using System;

using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using GARRORIX.AdminSettings.Platform.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation;

namespace Lanvivio.ConfigManagerUI.Interfaces
{
    public interface IFileDownloadOptionsView : IBaseOptionsView
    {
        event EventHandler<StatusEventArgs> NewPath;
        string ViewTitle { set; }
        string DownloadPath { get; set; }
        string DownloadPathError { set; }
    }
}
