using Lanvivio.Common.Utilities;
using System;

namespace Lanvivio.Common.BusinessObject.Interface.FileSplit
{
    /// <summary>
    /// This interface defines the database access methods for any system codes lookup
    /// </summary>
    public interface ISystemCodesLookups
    {
        /// <summary>
        /// Gets or sets SysCodesLookupsType
        /// </summary>
        SystemCodesLookupsType SysCodesLookupsType
        {
            // Lookup type in use.
            get;
            // Set to change the lookup type.
            set;
        }

        /// <summary>
        /// This method will fetch all system codes lookups
        /// </summary>
        /// <param name="sysCodeLookupType">SysCodesLookupsType</param>
        /// <returns>System Codes Lookups XML</returns>
        String GetSystemCodesLookups(SystemCodesLookupsType sysCodeLookupType);
    }
}
