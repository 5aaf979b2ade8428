/*
 * Declares two read-write file handling flags plus a set-only switch for whether the folder option
 * shows.
 */
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Client.BaseUI;

namespace Lanvivio.ConfigManagerUI.Interfaces
{
    public interface IFileProcOptionsView : IBaseOptionsView
    {
        bool CreateFolders { get; set; }
        bool DeleteUploadLocalFiles { get; set; }

        //- set by the presenter if on Box
        bool CreateFoldersVisible { set; }

    }
}
