/*
 * Checks whether the remote services are under maintenance by downloading a JavaScript file from a
 * configured host and reading flag and time variables out of its text. Both public checks build
 * the same URL from the URLScheme and ArcHostName configuration values and fetch it through the
 * optional proxy. They parse the reply with the string-scanning helpers at the bottom.
 * IsILServicesInMaintenance also stores readable active or scheduled windows in two public
 * properties, so a caller reads those after the call that filled them; all of this state sits on
 * the one shared instance.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Common.Utilities
{
    public sealed class MaintenanceModeUtility
    {
        /// <summary>
        /// The only instance; the private constructor keeps other code from creating more, so
        /// callers reach it through Instance.
        /// </summary>
        private static readonly MaintenanceModeUtility instance = new MaintenanceModeUtility();

        private const string URLSCHEME = "URLScheme";
        private const string HOSTNAME = "ArcHostName";
        private const string URLFORMAT = "{0}://{1}";
        
        /// <summary>
        /// Proxy used by both checks when set; while null, WebClient keeps its own default proxy
        /// setting.
        /// </summary>
        private WebProxy commProxy = null;
        
        private MaintenanceModeUtility() { }

        public static MaintenanceModeUtility Instance
        {
            get
            {
                return instance;
            }            
        }

        public void SetProxy(WebProxy webProxy)
        {
            commProxy = webProxy;
        }

        /// <summary>
        /// Holds the end time and time zone of a running maintenance window, filled only by
        /// IsILServicesInMaintenance; it keeps its previous value when a later call finds no active
        /// window.
        /// </summary>
        public string ILServicesInActiveMaintenance { get; set; }

        /// <summary>
        /// Holds the formatted upcoming maintenance window; like the active property, it is not
        /// cleared by calls that find no scheduled window.
        /// </summary>
        public string ILServicesInScheduleMaintenance { get; set; }

        /// <summary>
        /// Returns true only when the script sets both show_maintenance_message and
        /// maintenance_in_progress. A scheduled window that has not started fills
        /// ILServicesInScheduleMaintenance but still returns false, and any download or parse
        /// failure is logged and yields false.
        /// </summary>
        public bool IsILServicesInMaintenance()
        {
            bool isInMaintenanceMode = false;
            try
            {
                string urlScheme = BusinessConfiguration.GetConfigurationValue(URLSCHEME);
                string hostName = BusinessConfiguration.GetConfigurationValue(HOSTNAME);
                string arcURL = string.Format(URLFORMAT, urlScheme, hostName);

                // The timestamp is milliseconds since the Unix epoch, so each request uses a
                // different URL.
                string maintenanceUrl = string.Format("{0}/maintenance/showmaintenance.js?timestamp={1}", arcURL, GetCurrentJavaMilliseconds().ToString());
                string maintenanceMessageJS = string.Empty;

                WebClient webClient = new WebClient();
                if (commProxy != null)
                {
                    webClient.Proxy = commProxy;
                }

                maintenanceMessageJS = webClient.DownloadString(maintenanceUrl);
                if (!string.IsNullOrEmpty(maintenanceMessageJS))
                {
                    bool show_maintenance_message = GetGlobalVariableBoolValue("var show_maintenance_message", maintenanceMessageJS);
                    bool maintenance_in_progress = GetGlobalVariableBoolValue("var maintenance_in_progress", maintenanceMessageJS);
                    bool warning_override = GetGlobalVariableBoolValue("var warning_override", maintenanceMessageJS);

                    string maintenance_begin_time = string.Empty;
                    string maintenance_end_time = string.Empty;
                    string maintenance_time_zone = string.Empty;

                    // String values are read the same way, with the name, quotes and equals signs
                    // stripped; a missing variable comes back empty.
                    maintenance_begin_time = GetGlobalVariableStringValue("var maintenance_begin_time", maintenanceMessageJS);
                    maintenance_end_time = GetGlobalVariableStringValue("var maintenance_end_time", maintenanceMessageJS);
                    maintenance_time_zone = GetGlobalVariableStringValue("var maintenance_time_zone", maintenanceMessageJS);

                    if (show_maintenance_message && maintenance_in_progress)
                    {
                        ILServicesInActiveMaintenance = string.Empty;
                        ILServicesInActiveMaintenance = maintenance_end_time + " " + maintenance_time_zone;
                        isInMaintenanceMode = true;
                    }
                    else if (show_maintenance_message && !maintenance_in_progress)
                    {
                        ILServicesInScheduleMaintenance = string.Empty;
                        
                        if (maintenance_begin_time.Length > 0)
                        {
                            // Drops the last character of the begin time, so a five-character
                            // value keeps its first four; the Length check keeps an empty value
                            // from reaching Remove with a negative index.
                            maintenance_begin_time = maintenance_begin_time.Remove(maintenance_begin_time.Length - 1);
                        }

                        ILServicesInScheduleMaintenance = string.Empty;
                        // Builds "begin zone-end zone" so the hyphen separates the two halves for
                        // the split below.
                        ILServicesInScheduleMaintenance = maintenance_begin_time + " " + maintenance_time_zone + "-" + maintenance_end_time + " " + maintenance_time_zone;

                        var data = ILServicesInScheduleMaintenance.Split('-');
                        // Exactly two parts means no value contained its own hyphen; otherwise the
                        // property keeps the raw joined text instead of the resource-formatted
                        // message.
                        if (data.Length == 2)
                        {
                            // The OMV_Schedule_ILServices resource text receives the start part as
                            // {0} and the end part as {1}.
                            ILServicesInScheduleMaintenance = string.Format(Common.ILResources.ILResources.GetString("OMV_Schedule_ILServices"), data[0], data[1]);
                        }
                    }
                }
            }
            catch(Exception excLocal)
            {
                // Exceptions from configuration, the download or the parsing are logged and
                // swallowed, so the caller gets false.
                ILCLogging.LogError("Exception in IsILServicesInMaintenance()" + excLocal.Message);
            }

            ILCLogging.LogDebug("Exiting IsILServicesInMaintenance() - " + isInMaintenanceMode.ToString());
            return isInMaintenanceMode;
        }

        /// <summary>
        /// Reports true unless the script can be fetched and both show_maintenance_message and
        /// maintenance_in_progress read false, so a failed download, an empty reply or either flag
        /// being set all count as not reachable.
        /// </summary>
        public bool IsILServicesNotReachable()
        {
            bool isInMaintenanceMode = true;
            try
            {
                string urlScheme = BusinessConfiguration.GetConfigurationValue(URLSCHEME);
                string hostName = BusinessConfiguration.GetConfigurationValue(HOSTNAME);
                string arcURL = string.Format(URLFORMAT, urlScheme, hostName);

                string maintenanceUrl = string.Format("{0}/maintenance/showmaintenance.js?timestamp={1}", arcURL, GetCurrentJavaMilliseconds().ToString());
                string maintenanceMessageJS = string.Empty;

                WebClient webClient = new WebClient();
                if (commProxy != null)
                {
                    webClient.Proxy = commProxy;
                }

                maintenanceMessageJS = webClient.DownloadString(maintenanceUrl);
                if (!string.IsNullOrEmpty(maintenanceMessageJS))
                {
                    bool show_maintenance_message = GetGlobalVariableBoolValue("var show_maintenance_message", maintenanceMessageJS);
                    bool maintenance_in_progress = GetGlobalVariableBoolValue("var maintenance_in_progress", maintenanceMessageJS);
                    
                    if (show_maintenance_message == false && maintenance_in_progress == false)
                    {
                        isInMaintenanceMode = false;
                    }
                }
            }
            catch (Exception excLocal)
            {
                ILCLogging.LogError("Exception in IsILServicesInMaintenance()" + excLocal.Message);
            }

            ILCLogging.LogDebug("Exiting IsILServicesInMaintenance() - " + isInMaintenanceMode.ToString());
            return isInMaintenanceMode;
        }

        /// <summary>
        /// Converts the current UTC time to milliseconds since the Unix epoch, the count Java uses;
        /// the cast drops the fractional part.
        /// </summary>
        private long GetCurrentJavaMilliseconds()
        {
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            long currentJavaMilliseconds = (long)((DateTime.UtcNow - epoch).TotalMilliseconds);
            return currentJavaMilliseconds;
        }

        /// <summary>
        /// Finds the first occurrence of the name at or after startIndex and slices up to the next
        /// semicolon; the value is true when that slice contains "true" in any letter case, so "var
        /// a = true;" gives the slice "var a = true" and true. A missing name returns false, and a
        /// missing semicolon makes Substring throw, which is logged and also gives false.
        /// </summary>
        private bool GetGlobalVariableBoolValue(string variableName, string maintenanceJS, int startIndex = 0)
        {
            bool retval = false;
            if (!string.IsNullOrEmpty(maintenanceJS))
            {
                try
                {
                    int startPos = maintenanceJS.IndexOf(variableName, startIndex);
                    if (startPos >= 0)
                    {
                        int endPos = maintenanceJS.IndexOf(";", startPos);
                        string maintenancevariable = maintenanceJS.Substring(startPos, endPos - startPos);
                        if (!string.IsNullOrEmpty(maintenancevariable) && maintenancevariable.ToLower().Contains("true"))
                        {
                            retval = true;
                        }
                    }
                }
                catch (Exception excLocal)
                {
                    ILCLogging.LogError(excLocal);
                }
            }

            return retval;
        }

        /// <summary>
        /// Takes the same slice as the bool helper, then strips the name, semicolons, double
        /// quotes, every " = " and then every other "=", including any inside the value. For var tz
        /// = "X"; the slice var tz = "X" becomes = "X", then = X, then X.
        /// </summary>
        private string GetGlobalVariableStringValue(string variableName, string maintenanceJS, int startIndex = 0)
        {
            string retval = string.Empty;
            if (!string.IsNullOrEmpty(maintenanceJS))
            {
                try
                {
                    int startPos = maintenanceJS.IndexOf(variableName, startIndex);
                    if (startPos >= 0)
                    {
                        int endPos = maintenanceJS.IndexOf(";", startPos);
                        string maintenancevariable = maintenanceJS.Substring(startPos, endPos - startPos);
                        if (!string.IsNullOrEmpty(maintenancevariable))
                        {
                            retval = maintenancevariable.Replace(variableName, "");
                            retval = retval.Replace(";", "");
                            retval = retval.Replace("\"", "");
                            retval = retval.Replace(" = ", "");
                            retval = retval.Replace("=", "");
                        }
                    }
                }
                catch (Exception excLocal)
                {
                    ILCLogging.LogError(excLocal);
                }
            }

            return retval;
        }

        /// <summary>
        /// Reads an object-literal style entry, ending the slice at the next comma or, if none
        /// follows, at the next closing brace; it is true when the slice contains "true" in any
        /// case. If neither terminator exists, endPos stays -1 and false is returned.
        /// </summary>
        private bool GetApplicationVariableBoolValue(string variableName, string maintenanceJS, int startIndex = 0)
        {
            bool retval = false;
            if (!string.IsNullOrEmpty(maintenanceJS))
            {
                try
                {
                    int startPos = maintenanceJS.IndexOf(variableName, startIndex);
                    if (startPos >= 0)
                    {
                        int endPos = maintenanceJS.IndexOf(",", startPos);
                        if (endPos < 0)
                        {
                            endPos = maintenanceJS.IndexOf("}", startPos);
                        }
                        if (endPos > 0)
                        {
                            string maintenancevariable = maintenanceJS.Substring(startPos, endPos - startPos);
                            if (!string.IsNullOrEmpty(maintenancevariable) && maintenancevariable.ToLower().Contains("true"))
                            {
                                retval = true;
                            }
                        }
                    }
                }
                catch (Exception excLocal)
                {
                    ILCLogging.LogError(excLocal);
                }
            }

            return retval;
        }

        /// <summary>
        /// Takes the same slice as the bool helper above, then strips the name, every ": " and
        /// every double quote; for tz: "X", the slice tz: "X" becomes X.
        /// </summary>
        private string GetApplicationVariableStringValue(string variableName, string maintenanceJS, int startIndex = 0)
        {
            string retval = string.Empty;
            if (!string.IsNullOrEmpty(maintenanceJS))
            {
                try
                {
                    int startPos = maintenanceJS.IndexOf(variableName, startIndex);
                    if (startPos >= 0)
                    {
                        int endPos = maintenanceJS.IndexOf(",", startPos);
                        if (endPos < 0)
                        {
                            endPos = maintenanceJS.IndexOf("}", startPos);
                        }
                        if (endPos > 0)
                        {
                            string maintenancevariable = maintenanceJS.Substring(startPos, endPos - startPos);
                            if (!string.IsNullOrEmpty(maintenancevariable))
                            {
                                retval = maintenancevariable.Replace(variableName, "");
                                retval = retval.Replace(": ", "");
                                retval = retval.Replace("\"", "");

                            }
                        }
                    }
                }
                catch (Exception excLocal)
                {
                    ILCLogging.LogError(excLocal);
                }
            }

            return retval;
        }
    }
}
