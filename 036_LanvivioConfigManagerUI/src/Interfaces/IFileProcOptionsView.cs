/*
 * File processing view contract: two read-write flags and a write-only visibility switch for the
 * create-folders option.
 */
namespace Lanvivio.ConfigManagerUI.Interfaces
{
	using Lanvivio.Client.BaseUI;

	public interface IFileProcOptionsView : IBaseOptionsView, IView
	{	
		bool CreateFolders
		{
			get;
			set;
		}

		bool DeleteUploadLocalFiles
		{
			get;
			set;
		}

		bool CreateFoldersVisible
		{
			set;
		}
	}
}
