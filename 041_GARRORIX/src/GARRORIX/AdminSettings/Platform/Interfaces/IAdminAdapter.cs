/*
 * Extends IAdapterProvider with a backing adapter file and its existence flag, a config file path,
 * access to the IAdapter, and SaveChanges, which takes one config option and a user name and
 * returns a bool.
 */
namespace GARRORIX.AdminSettings.Platform.Interfaces
{
    using Lanvivio.Common.BusinessObject.Interface.Adapters;

    public interface IAdminAdapter : IAdapterProvider
    {
        string AdapterFile { get; }

        bool AdapterFileExists { get; set; }

        string ConfigFilePath { get; set; }

        IAdapter GetAdapter();

        bool SaveChanges(IConfigOption configOption, string userName);
    }
}
