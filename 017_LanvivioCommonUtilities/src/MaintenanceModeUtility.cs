/*
 * Works out maintenance status by downloading a script from a host whose scheme and name come from
 * BusinessConfiguration, then pulling JavaScript-style global variables out of the text with plain
 * string searches. There is one shared instance, so the proxy given to SetProxy and the two status
 * strings are common to every caller. IsILServicesInMaintenance fills those strings as a side
 * effect, so callers read them after the call. IsILServicesNotReachable fetches the same script
 * but reads only two flags. Both check methods log and swallow exceptions, so a failure returns
 * the starting result: false for the first and true for the second.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanvivio.Common.Utilities.Logging;
using System.Net;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// This singleton Utility class is used to check the environment maintenance mode
    /// </summary>
    public sealed class MaintenanceModeUtility
    {
        /// <summary>
        /// Created once when the type is initialized; the private constructor leaves Instance as
        /// the only way to reach it.
        /// </summary>
        private static readonly MaintenanceModeUtility instance = new MaintenanceModeUtility();

        /// <summary>
        /// Configuration keys read on every check; URLFORMAT joins their values as scheme, then
        /// "://", then host name.
        /// </summary>
        const string URLSCHEME = "URLScheme";
        const string HOSTNAME = "X5HostName";
        const string URLFORMAT = "{0}://{1}";

        /// <summary>
        /// Stays null until SetProxy is called; while it is null, each WebClient keeps its own
        /// default proxy.
        /// </summary>
        private WebProxy commProxy = null;

        private MaintenanceModeUtility()
        {
        }

        public static MaintenanceModeUtility Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Affects every later check from any caller, because the instance is shared; passing null
        /// goes back to the WebClient default.
        /// </summary>
        public void SetProxy(WebProxy webProxy)
        {
            this.commProxy = webProxy;
        }

        /// <summary>
        /// Set only when the script shows maintenance as in progress, to the end time and time zone
        /// joined by a space; other outcomes leave the earlier value in place.
        /// </summary>
        public string ILServicesInActiveMaintenance { get; set; }

        /// <summary>
        /// Set only when maintenance is shown but not in progress; holds the resource-formatted
        /// range, or the raw "start zone-end zone" text when the split does not give two parts.
        /// </summary>
        public string ILServicesInScheduleMaintenance { get; set; }

        /// <summary>
        /// Returns true only when show_maintenance_message and maintenance_in_progress both read as
        /// true. A window that is shown but not running returns false and fills the schedule text
        /// instead; an empty response, a failed download or a parsing exception also returns false.
        /// </summary>
        public bool IsILServicesInMaintenance()
        {
            bool retVal = false;
            try
            {
                string urlScheme = BusinessConfiguration.GetConfigurationValue(URLSCHEME);
                string hostname = BusinessConfiguration.GetConfigurationValue(HOSTNAME);
                string urlForLoginInfo = string.Format(URLFORMAT, urlScheme, hostname);
                // The timestamp is the current millisecond count, so each request carries a
                // different query string.
                string urlMaintenance = string.Format("{0}/maintenance/showmaintenance.js?timestamp={1}", urlForLoginInfo, GetCurrentJavaMilliseconds().ToString());
                string urlResponse = string.Empty;
                WebClient webClient = new WebClient();

                if (this.commProxy != null)
                {
                    webClient.Proxy = this.commProxy;
                }

                // DownloadString blocks until the whole response arrives; network or HTTP errors
                // throw and end in the catch below.
                urlResponse = webClient.DownloadString(urlMaintenance);

                if (!string.IsNullOrEmpty(urlResponse))
                {
                    // A flag is true when the text between its declaration and the next semicolon
                    // contains "true" in any case; a missing declaration reads as false.
                    bool showMaintenanceFlag = GetGlobalVariableBoolValue("var show_maintenance_message", urlResponse);
                    bool maintenanceInProcessFlag = GetGlobalVariableBoolValue("var maintenance_in_progress", urlResponse);
                    bool warningOverrideFlag = GetGlobalVariableBoolValue("var warning_override", urlResponse);

                    string maintenanceStartTime = string.Empty;
                    string maintenanceEndTime = string.Empty;
                    string maintenanceTimeZone = maintenanceStartTime;
                    maintenanceEndTime = maintenanceStartTime;
                    // These reads overwrite the placeholder values set just above; a variable
                    // absent from the script becomes an empty string.
                    maintenanceStartTime = GetGlobalVariableStringValue("var maintenance_begin_time", urlResponse);
                    maintenanceEndTime = GetGlobalVariableStringValue("var maintenance_end_time", urlResponse);
                    maintenanceTimeZone = GetGlobalVariableStringValue("var maintenance_time_zone", urlResponse);

                    // When show_maintenance_message is false, neither branch runs and both status
                    // properties keep their earlier values.
                    if (showMaintenanceFlag && maintenanceInProcessFlag)
                    {
                        ILServicesInActiveMaintenance = string.Empty;
                        ILServicesInActiveMaintenance = maintenanceEndTime + " " + maintenanceTimeZone;
                        retVal = true;
                    }
                    else if (showMaintenanceFlag && (!maintenanceInProcessFlag))
                    {
                        ILServicesInScheduleMaintenance = string.Empty;
                        // Drops only the final character of the start value; the length check
                        // keeps Remove from getting -1 when the value is empty.
                        if (maintenanceStartTime.Length > 0)
                        {
                            maintenanceStartTime = maintenanceStartTime.Remove(maintenanceStartTime.Length - 1);
                        }
                        ILServicesInScheduleMaintenance = string.Empty;
                        ILServicesInScheduleMaintenance = maintenanceStartTime + " " + maintenanceTimeZone + "-" + maintenanceEndTime + " " + maintenanceTimeZone;
                        // With start "S", zone "Z" and end "E", the text "S Z-E Z" splits into "S
                        // Z" and "E Z", which fill the two placeholders of the resource format.
                        // Any '-' inside the values gives more than two parts, and then the
                        // unformatted text is kept.
                        string[] arrByDateTime = ILServicesInScheduleMaintenance.Split('-');

                        if (arrByDateTime.Length == 2)
                        {
                            ILServicesInScheduleMaintenance = string.Format(ILResources.ILResources.GetString("OMV_Schedule_ILServices"), arrByDateTime[0], arrByDateTime[1]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure leaves retVal false, so errors read as not in maintenance.
                ILCLogging.LogError("Exception in IsILServicesInMaintenance()" + ex.Message);
            }
            ILCLogging.LogDebug("Exiting IsILServicesInMaintenance() - " + retVal.ToString());
            return retVal;
        }

        /// <summary>
        /// Starts from true and turns false only when the script downloads, is non-empty, and has
        /// show_maintenance_message and maintenance_in_progress both false. A failed download, an
        /// empty response or either flag set therefore returns true.
        /// </summary>
        public bool IsILServicesNotReachable()
        {
            bool retVal = true;
            try
            {
                string urlScheme = BusinessConfiguration.GetConfigurationValue(URLSCHEME);
                string hostname = BusinessConfiguration.GetConfigurationValue(HOSTNAME);
                string urlForLoginInfo = string.Format(URLFORMAT, urlScheme, hostname);
                string urlMaintenance = string.Format("{0}/maintenance/showmaintenance.js?timestamp={1}", urlForLoginInfo, GetCurrentJavaMilliseconds().ToString());
                string urlResponse = string.Empty;
                WebClient webClient = new WebClient();

                if (this.commProxy != null)
                {
                    webClient.Proxy = this.commProxy;
                }

                urlResponse = webClient.DownloadString(urlMaintenance);

                if (!string.IsNullOrEmpty(urlResponse))
                {
                    bool showMaintenanceFlag = GetGlobalVariableBoolValue("var show_maintenance_message", urlResponse);
                    bool maintenanceInProcessFlag = GetGlobalVariableBoolValue("var maintenance_in_progress", urlResponse);    

                    if (showMaintenanceFlag==false && maintenanceInProcessFlag==false)
                    {
                        retVal = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ILCLogging.LogError("Exception in IsILServicesInMaintenance()" + ex.Message);
            }
            ILCLogging.LogDebug("Exiting IsILServicesInMaintenance() - " + retVal.ToString());
            return retVal;
        }

        /// <summary>
        /// Milliseconds since the Unix epoch in UTC, truncated toward zero by the cast; used only
        /// to vary the script URL.
        /// </summary>
        private long GetCurrentJavaMilliseconds()
        {
            DateTime currentTime = DateTime.UtcNow;
            DateTime beginTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

            TimeSpan javaTime = currentTime - beginTime;

            return (long)javaTime.TotalMilliseconds;
        }

        /// <summary>
        /// Finds the first occurrence of variableName at or after startIndex, takes the text up to
        /// the next semicolon and tests it for "true", ignoring case. For "var warning_override =
        /// true;" the slice is "var warning_override = true" and the result is true. With no
        /// semicolon after the name, IndexOf gives -1, Substring throws on the negative length, and
        /// the logged exception leaves false.
        /// </summary>
        private bool GetGlobalVariableBoolValue(string variableName, string maintenanceJS, int startIndex = 0)
        {
            bool returnBoolValue = false;
            if (!string.IsNullOrEmpty(maintenanceJS))
            {
                try
                {
                    int variableStartIndex = maintenanceJS.IndexOf(variableName, startIndex);
                    if (variableStartIndex >= 0)
                    {
                        int variableValueEndIndex = maintenanceJS.IndexOf(";", variableStartIndex);
                        string variableValueString = maintenanceJS.Substring(variableStartIndex, (variableValueEndIndex - variableStartIndex));
                        if (!string.IsNullOrEmpty(variableValueString))
                        {
                            if (variableValueString.ToLower().Contains("true"))
                            {
                                returnBoolValue = true;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ILCLogging.LogError(ex);
                }
            }
            return returnBoolValue;
        }

        private string GetGlobalVariableStringValue(string variableName, string maintenanceJS, int startIndex = 0)
        {
            string returnStringValue = string.Empty;
            if (!string.IsNullOrEmpty(maintenanceJS))
            {
                try
                {
                    int variableStartIndex = maintenanceJS.IndexOf(variableName, startIndex);
                    if (variableStartIndex >= 0)
                    {
                        int variableValueEndIndex = maintenanceJS.IndexOf(";", variableStartIndex);
                        string variableValueString = maintenanceJS.Substring(variableStartIndex, (variableValueEndIndex - variableStartIndex));
                        if (!string.IsNullOrEmpty(variableValueString))
                        {
                            // For "var maintenance_time_zone = "Z";" the slice is "var
                            // maintenance_time_zone = "Z"". Removing the name leaves " = "Z"",
                            // removing the quotes leaves " = Z", and removing " = " leaves "Z".
                            // Every '=' and '"' in the slice is removed, including any inside the
                            // value.
                            returnStringValue = variableValueString.Replace(variableName, "");
                            returnStringValue = returnStringValue.Replace(";", "");
                            returnStringValue = returnStringValue.Replace("\"", "");
                            returnStringValue = returnStringValue.Replace(" = ", "");
                            returnStringValue = returnStringValue.Replace("=", "");
                        }
                    }
                }
                catch (Exception ex)
                {
                    ILCLogging.LogError(ex);
                }
            }
            return returnStringValue;
        }


        /// <summary>
        /// Reads object-literal style text: the slice ends at the first ',' after the name or, when
        /// there is none, at the first '}'. When neither exists the end index is -1, the check
        /// below skips the slice and the result is false.
        /// </summary>
        private bool GetApplicationVariableBoolValue(string variableName, string maintenanceJS, int startIndex = 0)
        {
            bool returnBoolValue = false;
            if (!string.IsNullOrEmpty(maintenanceJS))
            {
                try
                {
                    int variableStartIndex = maintenanceJS.IndexOf(variableName, startIndex);
                    if (variableStartIndex >= 0)
                    {
                        int variableValueEndIndex = maintenanceJS.IndexOf(",", variableStartIndex);
                        if (variableValueEndIndex < 0)
                        {
                            variableValueEndIndex = maintenanceJS.IndexOf("}", variableStartIndex);
                        }

                        if (variableValueEndIndex > 0)
                        {
                            string variableValueString = maintenanceJS.Substring(variableStartIndex, (variableValueEndIndex - variableStartIndex));
                            if (!string.IsNullOrEmpty(variableValueString))
                            {
                                if (variableValueString.ToLower().Contains("true"))
                                {
                                    returnBoolValue = true;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ILCLogging.LogError(ex);
                }
            }
            return returnBoolValue;
        }

        /// <summary>
        /// Uses the same slice as the boolean reader, then removes the name, every ": " and every
        /// quote. With name key and text "key: x}", the slice "key: x" becomes "x".
        /// </summary>
        private string GetApplicationVariableStringValue(string variableName, string maintenanceJS, int startIndex = 0)
        {
            string returnStringValue = string.Empty;
            if (!string.IsNullOrEmpty(maintenanceJS))
            {
                try
                {
                    int variableStartIndex = maintenanceJS.IndexOf(variableName, startIndex);
                    if (variableStartIndex >= 0)
                    {
                        int variableValueEndIndex = maintenanceJS.IndexOf(",", variableStartIndex);
                        if (variableValueEndIndex < 0)
                        {
                            variableValueEndIndex = maintenanceJS.IndexOf("}", variableStartIndex);
                        }

                        if (variableValueEndIndex > 0)
                        {
                            string variableValueString = maintenanceJS.Substring(variableStartIndex, (variableValueEndIndex - variableStartIndex));
                            if (!string.IsNullOrEmpty(variableValueString))
                            {
                                returnStringValue = variableValueString.Replace(variableName, "");
                                returnStringValue = returnStringValue.Replace(": ", "");
                                returnStringValue = returnStringValue.Replace("\"", "");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ILCLogging.LogError(ex);
                }
            }
            return returnStringValue;
        }
    }
}
