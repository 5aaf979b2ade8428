// Stands in for the Enterprise Library logging block (Logging, Logging.Configuration).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Configuration
{
    public class TraceListenerData
    {
        public string Name { get; set; }

        public string Formatter { get; set; }

        public string Header { get; set; }

        public string Footer { get; set; }
    }

    public class FlatFileTraceListenerData : TraceListenerData
    {
        public string FileName { get; set; }
    }

    /// <summary>
    /// The loggingConfiguration section: listeners, formatter templates and the listeners of each category.
    /// </summary>
    public class LoggingSettings
    {
        public LoggingSettings()
        {
            TraceListeners = new List<TraceListenerData>();
            Formatters = new Dictionary<string, string>();
            CategorySources = new Dictionary<string, List<string>>();
            AllEvents = new List<string>();
            NotProcessed = new List<string>();
        }

        public List<TraceListenerData> TraceListeners { get; private set; }

        public Dictionary<string, string> Formatters { get; private set; }

        public Dictionary<string, List<string>> CategorySources { get; private set; }

        public List<string> AllEvents { get; private set; }

        public List<string> NotProcessed { get; private set; }

        public string DefaultCategory { get; set; }

        internal static LoggingSettings Read(XElement section)
        {
            LoggingSettings settings = new LoggingSettings();
            // Only defaultCategory is read from the section element; logFilters and attributes
            // such as tracingEnabled are not, so no filter ever drops an entry in this stub,
            // unlike Enterprise Library.
            settings.DefaultCategory = (string)section.Attribute("defaultCategory");
            foreach (XElement add in Adds(section.Element("listeners")))
            {
                TraceListenerData listener = add.Attribute("fileName") != null ? new FlatFileTraceListenerData { FileName = (string)add.Attribute("fileName") } : new TraceListenerData();
                listener.Name = (string)add.Attribute("name");
                listener.Formatter = (string)add.Attribute("formatter");
                listener.Header = (string)add.Attribute("header");
                listener.Footer = (string)add.Attribute("footer");
                settings.TraceListeners.Add(listener);
            }
            foreach (XElement add in Adds(section.Element("formatters")))
            {
                settings.Formatters[(string)add.Attribute("name")] = (string)add.Attribute("template");
            }
            foreach (XElement add in Adds(section.Element("categorySources")))
            {
                settings.CategorySources[(string)add.Attribute("name")] = ListenerNames(add);
            }
            XElement special = section.Element("specialSources");
            if (special != null)
            {
                settings.AllEvents.AddRange(ListenerNames(special.Element("allEvents")));
                settings.NotProcessed.AddRange(ListenerNames(special.Element("notProcessed")));
            }
            return settings;
        }

        private static IEnumerable<XElement> Adds(XElement parent)
        {
            return parent == null ? Enumerable.Empty<XElement>() : parent.Elements("add");
        }

        private static List<string> ListenerNames(XElement source)
        {
            return source == null ? new List<string>() : Adds(source.Element("listeners")).Select(l => (string)l.Attribute("name")).ToList();
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public class LogEntry
    {
        public LogEntry()
        {
            TimeStamp = DateTime.UtcNow;
            Message = string.Empty;
            Title = string.Empty;
            Priority = -1;
            Severity = TraceEventType.Information;
            Categories = new List<string>();
            ExtendedProperties = new Dictionary<string, object>();
        }

        public DateTime TimeStamp { get; set; }

        public string Message { get; set; }

        public string Title { get; set; }

        public int Priority { get; set; }

        public TraceEventType Severity { get; set; }

        public ICollection<string> Categories { get; set; }

        public IDictionary<string, object> ExtendedProperties { get; set; }
    }

    /// <summary>
    /// Sends each entry to the flat files of the listeners its categories name.
    /// </summary>
    public class LogWriter
    {
        private const string DefaultTemplate = "Timestamp: {timestamp}{newline}Message: {message}{newline}Category: {category}{newline}Priority: {priority}{newline}Severity: {severity}{newline}Title: {title}{newline}Machine: {machine}{newline}Process Id: {processId}{newline}Extended Properties: {dictionary({key} - {value}{newline})}";

        private static readonly object fileLock = new object();

        private readonly LoggingSettings settings;

        internal LogWriter(LoggingSettings settings)
        {
            this.settings = settings ?? new LoggingSettings();
        }

        public void Write(LogEntry log)
        {
            List<string> categories = log.Categories.Count > 0 ? log.Categories.ToList() : new List<string> { settings.DefaultCategory };
            List<string> listenerNames = new List<string>();
            foreach (string category in categories)
            {
                List<string> names;
                if (category != null && settings.CategorySources.TryGetValue(category, out names))
                {
                    listenerNames.AddRange(names);
                }
            }
            if (listenerNames.Count == 0)
            {
                listenerNames.AddRange(settings.NotProcessed);
            }
            listenerNames.AddRange(settings.AllEvents);

            // Only flat-file listeners receive entries in this stub, while Enterprise Library also
            // writes to its other listener types, such as event log or database listeners.
            foreach (FlatFileTraceListenerData listener in settings.TraceListeners.OfType<FlatFileTraceListenerData>().Where(l => listenerNames.Contains(l.Name)))
            {
                string template;
                if (listener.Formatter == null || !settings.Formatters.TryGetValue(listener.Formatter, out template) || template == null)
                {
                    template = DefaultTemplate;
                }
                StringBuilder text = new StringBuilder();
                if (!string.IsNullOrEmpty(listener.Header))
                {
                    text.AppendLine(listener.Header);
                }
                text.AppendLine(Format(template, log, categories));
                if (!string.IsNullOrEmpty(listener.Footer))
                {
                    text.AppendLine(listener.Footer);
                }
                Append(listener.FileName, text.ToString());
            }
        }

        private static void Append(string fileName, string text)
        {
            string path = Environment.ExpandEnvironmentVariables(fileName ?? string.Empty);
            if (!Path.IsPathRooted(path))
            {
                path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
            }
            lock (fileLock)
            {
                string folder = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                // An I/O failure here escapes from Write to the caller in this stub, whereas
                // Enterprise Library reports listener failures through its errors special source.
                File.AppendAllText(path, text);
            }
        }

        internal static string Format(string template, LogEntry log, IEnumerable<string> categories)
        {
            string text = Regex.Replace(template, @"\{dictionary\((.*?)\)\}", m =>
                string.Concat(log.ExtendedProperties.Select(p => m.Groups[1].Value.Replace("{key}", p.Key).Replace("{value}", Convert.ToString(p.Value, CultureInfo.CurrentCulture)))), RegexOptions.Singleline);
            // Only these tokens are replaced; tokens that Enterprise Library's text formatter also
            // knows, such as {eventid}, {appDomain}, {processName} or {timestamp(local)}, stay in
            // the text as written.
            return text
                .Replace("{timestamp}", log.TimeStamp.ToString(CultureInfo.CurrentCulture))
                .Replace("{category}", string.Join(", ", categories))
                .Replace("{priority}", log.Priority.ToString(CultureInfo.InvariantCulture))
                .Replace("{severity}", log.Severity.ToString())
                .Replace("{title}", log.Title)
                .Replace("{machine}", Environment.MachineName)
                .Replace("{processId}", Process.GetCurrentProcess().Id.ToString(CultureInfo.InvariantCulture))
                .Replace("{newline}", Environment.NewLine)
                .Replace("{tab}", "\t")
                .Replace("{message}", log.Message);
        }
    }

    public class LogWriterFactory
    {
        private readonly IConfigurationSource configurationSource;

        public LogWriterFactory(IConfigurationSource configurationSource)
        {
            this.configurationSource = configurationSource;
        }

        public LogWriter Create()
        {
            return new LogWriter(configurationSource.GetSection("loggingConfiguration") as LoggingSettings);
        }
    }

    /// <summary>
    /// Writes through the logging configuration of the application's own config file.
    /// </summary>
    public static class Logger
    {
        private static LogWriter writer;

        public static void Write(LogEntry log)
        {
            if (writer == null)
            {
                writer = new LogWriterFactory(FileConfigurationSource.Default).Create();
            }
            writer.Write(log);
        }
    }
}
