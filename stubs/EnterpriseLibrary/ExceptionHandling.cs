// Stands in for the Enterprise Library exception handling block (ExceptionHandling, its Configuration and Logging).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Logging;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Configuration
{
    public enum PostHandlingAction
    {
        None,
        NotifyRethrow,
        ThrowNewException
    }

    /// <summary>
    /// One handler of an exception type: its class and the remaining attributes of its element.
    /// </summary>
    public class CustomHandlerData
    {
        public string Name { get; set; }

        public Type Type { get; set; }

        public NameValueCollection Attributes { get; set; }
    }

    public class ExceptionTypeData
    {
        public Type Type { get; set; }

        public PostHandlingAction PostHandlingAction { get; set; }

        public List<CustomHandlerData> Handlers { get; set; }
    }

    /// <summary>
    /// The exceptionHandling section: for each policy name, its exception types in the order written.
    /// </summary>
    public class ExceptionHandlingSettings
    {
        public ExceptionHandlingSettings()
        {
            Policies = new Dictionary<string, List<ExceptionTypeData>>();
        }

        public Dictionary<string, List<ExceptionTypeData>> Policies { get; private set; }

        internal static ExceptionHandlingSettings Read(XElement section)
        {
            ExceptionHandlingSettings settings = new ExceptionHandlingSettings();
            foreach (XElement policy in Adds(section, "exceptionPolicies"))
            {
                settings.Policies[(string)policy.Attribute("name")] = Adds(policy, "exceptionTypes").Select(type => new ExceptionTypeData
                {
                    Type = Type.GetType((string)type.Attribute("type"), true),
                    PostHandlingAction = (PostHandlingAction)Enum.Parse(typeof(PostHandlingAction), (string)type.Attribute("postHandlingAction") ?? "NotifyRethrow"),
                    Handlers = Adds(type, "exceptionHandlers").Select(ReadHandler).ToList()
                }).ToList();
            }
            return settings;
        }

        private static CustomHandlerData ReadHandler(XElement handler)
        {
            NameValueCollection attributes = new NameValueCollection();
            foreach (XAttribute attribute in handler.Attributes().Where(a => a.Name != "name" && a.Name != "type"))
            {
                attributes.Add(attribute.Name.LocalName, attribute.Value);
            }
            return new CustomHandlerData { Name = (string)handler.Attribute("name"), Type = Type.GetType((string)handler.Attribute("type"), true), Attributes = attributes };
        }

        private static IEnumerable<XElement> Adds(XElement parent, string name)
        {
            XElement list = parent.Element(name);
            return list == null ? Enumerable.Empty<XElement>() : list.Elements("add");
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling
{
    public interface IExceptionHandler
    {
        Exception HandleException(Exception exception, Guid handlingInstanceId);
    }

    /// <summary>
    /// A named policy: the entry for the closest configured base type of the exception runs its
    /// handlers in order, and its post-handling action gives the answer.
    /// </summary>
    public class ExceptionPolicyImpl
    {
        private readonly List<ExceptionTypeData> exceptionTypes;
        private readonly IConfigurationSource configurationSource;

        internal ExceptionPolicyImpl(List<ExceptionTypeData> exceptionTypes, IConfigurationSource configurationSource)
        {
            this.exceptionTypes = exceptionTypes;
            this.configurationSource = configurationSource;
        }

        /// <summary>
        /// Returns true when the caller should rethrow the original exception.
        /// </summary>
        public bool HandleException(Exception exceptionToHandle)
        {
            if (exceptionToHandle == null)
            {
                throw new ArgumentNullException("exceptionToHandle");
            }
            ExceptionTypeData entry = null;
            for (Type type = exceptionToHandle.GetType(); type != null && entry == null; type = type.BaseType)
            {
                entry = exceptionTypes.FirstOrDefault(t => t.Type == type);
            }
            if (entry == null)
            {
                return true;
            }

            Guid handlingInstanceId = Guid.NewGuid();
            Exception current = exceptionToHandle;
            foreach (CustomHandlerData handlerData in entry.Handlers)
            {
                IExceptionHandler handler = handlerData.Type == typeof(LoggingExceptionHandler)
                    ? new LoggingExceptionHandler(handlerData.Attributes, new LogWriterFactory(configurationSource).Create())
                    : (IExceptionHandler)Activator.CreateInstance(handlerData.Type, handlerData.Attributes);
                // A handler that throws lets its own exception escape unchanged in this stub,
                // whereas Enterprise Library wraps a failure inside the handler chain in an
                // ExceptionHandlingException.
                current = handler.HandleException(current, handlingInstanceId);
            }

            if (entry.PostHandlingAction == PostHandlingAction.ThrowNewException)
            {
                throw current;
            }
            return entry.PostHandlingAction == PostHandlingAction.NotifyRethrow;
        }
    }

    public class ExceptionPolicyFactory
    {
        private readonly IConfigurationSource configurationSource;

        public ExceptionPolicyFactory(IConfigurationSource configurationSource)
        {
            this.configurationSource = configurationSource;
        }

        public ExceptionPolicyImpl Create(string name)
        {
            ExceptionHandlingSettings settings = configurationSource.GetSection("exceptionHandling") as ExceptionHandlingSettings;
            List<ExceptionTypeData> exceptionTypes;
            if (settings == null || name == null || !settings.Policies.TryGetValue(name, out exceptionTypes))
            {
                throw new InvalidOperationException("The exception policy '" + name + "' is not configured.");
            }
            return new ExceptionPolicyImpl(exceptionTypes, configurationSource);
        }
    }

    /// <summary>
    /// Runs a policy of the application's own config file.
    /// </summary>
    public static class ExceptionPolicy
    {
        public static bool HandleException(Exception exceptionToHandle, string policyName)
        {
            return new ExceptionPolicyFactory(FileConfigurationSource.Default).Create(policyName).HandleException(exceptionToHandle);
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.ExceptionHandling.Logging
{
    /// <summary>
    /// Writes the exception, with its inner exceptions, as one entry of the configured category.
    /// </summary>
    public class LoggingExceptionHandler : IExceptionHandler
    {
        private readonly NameValueCollection attributes;
        private readonly LogWriter logWriter;

        public LoggingExceptionHandler(NameValueCollection attributes, LogWriter logWriter)
        {
            this.attributes = attributes;
            this.logWriter = logWriter;
        }

        public Exception HandleException(Exception exception, Guid handlingInstanceId)
        {
            StringBuilder message = new StringBuilder();
            message.AppendLine("HandlingInstanceID: " + handlingInstanceId);
            message.AppendLine("An exception of type '" + exception.GetType().FullName + "' occurred and was caught.");
            message.AppendLine(new string('-', 80));
            message.AppendLine(DateTime.Now.ToString(CultureInfo.CurrentCulture));
            int depth = 0;
            for (Exception current = exception; current != null; current = current.InnerException, depth++)
            {
                if (depth > 0)
                {
                    message.AppendLine("Inner Exception");
                    message.AppendLine(new string('-', 15));
                }
                message.AppendLine("Type : " + current.GetType().AssemblyQualifiedName);
                message.AppendLine("Message : " + current.Message);
                message.AppendLine("Source : " + current.Source);
                foreach (object key in current.Data.Keys)
                {
                    message.AppendLine(key + " : " + current.Data[key]);
                }
                message.AppendLine("Stack Trace : " + current.StackTrace);
            }

            LogEntry entry = new LogEntry();
            entry.TimeStamp = DateTime.Now;
            entry.Message = message.ToString();
            entry.Title = attributes["title"] ?? string.Empty;
            // Only the title, logCategory, priority and severity attributes are read, so eventId
            // and formatterType have no effect here, unlike Enterprise Library, whose handler sets
            // the entry's event id and formats the exception with the configured formatter type.
            entry.Categories.Add(attributes["logCategory"]);
            int priority;
            if (int.TryParse(attributes["priority"], out priority))
            {
                entry.Priority = priority;
            }
            TraceEventType severity;
            if (Enum.TryParse(attributes["severity"], out severity))
            {
                entry.Severity = severity;
            }
            logWriter.Write(entry);
            return exception;
        }
    }
}
