/*
 * Declares an adapter as an AdapterType tag plus a collection of config options that
 * GetConfigOption looks up by a System.Type.
 */
namespace GARRORIX.AdminSettings.Platform.Interfaces
{
    using System.Collections.Generic;
    using Lanvivio.Common;

    public interface IAdapter
    {
        AdapterType AdapterType { get; set; }

        ICollection<IConfigOption> ConfigOptionList { get; set; }

        IConfigOption GetConfigOption(System.Type configType);
    }
}
