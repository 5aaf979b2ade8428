/*
 * Holds one adapter's type together with a collection of option objects, and finds an option by
 * its exact runtime type. Both constructors start from an empty list, so lookups work before any
 * option is added.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
using GARRORIX.AdminSettings.Platform.Interfaces;

namespace GARRORIX.AdminSettings.Platform.ObjectImplementation.Adapters
{
    [Serializable]
    class Adapter : GARRORIX.AdminSettings.Platform.Interfaces.IAdapter
    {
        public Adapter()
        {
            this.configOptionList = new List<IConfigOption>();
        }
        public Adapter(AdapterType adapType)
            : this() // constructor chaining
        {
            this.adapterType = adapType;
        }

        AdapterType adapterType;
        public AdapterType AdapterType
        {
            get
            {
                return adapterType;
            }
            set
            {
                adapterType = value;
            }
        }

        ICollection<IConfigOption> configOptionList;
        public ICollection<IConfigOption> ConfigOptionList
        {
            get
            {
                return configOptionList;
            }
            set
            {
                configOptionList = value;
            }
        }

        /// <summary>
        /// Returns the first option whose runtime type equals configType exactly; a subclass does
        /// not match, and null comes back when nothing matches or the list is empty.
        /// </summary>
        public IConfigOption GetConfigOption(Type configType)
        {
            foreach (IConfigOption config in configOptionList)
            {
                if (config.GetType() == configType)
                {
                    return config;
                }
            }
            return null;
        }
    }
}
