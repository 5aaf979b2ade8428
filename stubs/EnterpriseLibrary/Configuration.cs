// Stands in for the Enterprise Library configuration source (Common.Configuration).
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    public interface IConfigurationSource
    {
        object GetSection(string sectionName);
    }

    /// <summary>
    /// Reads the loggingConfiguration and exceptionHandling sections of a config file. Each section is
    /// read once and kept, so changes made to it in memory are seen by the factories built later.
    /// </summary>
    public class FileConfigurationSource : IConfigurationSource
    {
        private readonly XElement root;
        private readonly Dictionary<string, object> sections = new Dictionary<string, object>();

        public FileConfigurationSource(string configurationFilepath)
        {
            root = XDocument.Load(configurationFilepath).Root;
        }

        private FileConfigurationSource(XElement root)
        {
            this.root = root;
        }

        /// <summary>
        /// The configuration file of the running application; empty when it has none.
        /// </summary>
        internal static FileConfigurationSource Default
        {
            get
            {
                if (defaultSource == null)
                {
                    string file = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
                    defaultSource = File.Exists(file) ? new FileConfigurationSource(file) : new FileConfigurationSource(new XElement("configuration"));
                }
                return defaultSource;
            }
        }

        private static FileConfigurationSource defaultSource;

        public object GetSection(string sectionName)
        {
            lock (sections)
            {
                object section;
                if (!sections.TryGetValue(sectionName, out section))
                {
                    XElement element = root == null ? null : root.Element(sectionName);
                    if (element != null && sectionName == "loggingConfiguration")
                    {
                        section = LoggingSettings.Read(element);
                    }
                    else if (element != null && sectionName == "exceptionHandling")
                    {
                        section = ExceptionHandlingSettings.Read(element);
                    }
                    sections[sectionName] = section;
                }
                return section;
            }
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ConfigurationElementTypeAttribute : Attribute
    {
        public ConfigurationElementTypeAttribute(Type configurationType)
        {
            ConfigurationType = configurationType;
        }

        public Type ConfigurationType { get; private set; }
    }
}
