/*
 * Keeps configuration files in step with runtime values. Both UpdateLogfilesPath overloads read a
 * LogfilesPath setting, expand its %NAME% tokens from environment variables, and write the result
 * into the logging listener entry of the config copy under the data-storage folder, but only when
 * the expanded path passes IsValidPath. The SSO, redirect-URL and storage-path updates write one
 * appSetting into the business configuration file and then call ApplyCRC on it. Every write first
 * points AppConfigUpdate at a file with setAppConfigFile and then calls SetValue, so the target is
 * shared state set just before each write.
 */
using Lanvivio.Common.Utilities.Exceptions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;

namespace Lanvivio.Common.Utilities.ConfigurationUpdate
{
    public class ConfigurationUpdateHelper
    {
        private static bool IsValidPath(string path)
        {
            // Accepts a path that starts with a drive letter and colon or with a backslash, then
            // either a lone backslash or backslash-led segments free of / : * ? < > " |. For
            // example "C:\Logs\app" and "C:\" match, while "C:/Logs" and the relative "Logs\app"
            // do not.
            Regex regex = new Regex(@"^(([a-zA-Z]\:)|(\\))(\\{1}|((\\{1})[^\\]([^/:*?<>""|]*))+)$");
            return regex.IsMatch(path);
        }

        private static string GetNamedValueFromXml(XmlDocument xmlDocument, string configurationKey)
        {
            XmlNode node = xmlDocument.SelectSingleNode("/configuration/appSettings/add[@key='" + configurationKey + "']");
            // A missing key gives null, which callers treat the same as an empty setting.
            if (node == null)
            {
                return null;
            }
            return node.Attributes["value"].Value;
        }

        /// <summary>
        /// Takes LogfilesPath from the loaded business configuration. An empty value changes
        /// nothing, and any exception goes to ILCException.HandleException instead of reaching the
        /// caller.
        /// </summary>
        public static void UpdateLogfilesPath()
        {
            string filePath = string.Empty;
            string value = string.Empty;
            Dictionary<string, string> dic = new Dictionary<string, string>();
            try
            {
                filePath = BusinessConfiguration.GetConfigurationValue("LogfilesPath");
                if (!string.IsNullOrEmpty(filePath))
                {
                    // Matches a name wrapped in one or more percent signs, so in "%APPDATA%\Logs"
                    // the match is "%APPDATA%".
                    string pattern = @"%+[A-Z][0-9a-zA-Z]*%+|%+[0-9]*[0-9a-zA-Z]*%+|%+[0-9a-zA-Z]*[_]*[0-9a-zA-Z]*%+";
                    Regex regx = new Regex(pattern);
                    Match match = regx.Match(filePath);

                    while (match.Success)
                    {
                        value = string.Empty;

                        // The start is one past the first '%' and the length is the last '%' index
                        // minus one. For "%APPDATA%" that gives start 1 and length 8 - 1 = 7,
                        // which is "APPDATA".
                        string varValue = match.Value.Substring(match.Value.IndexOf('%')+1, match.Value.LastIndexOf('%')-1);

                        if (!string.IsNullOrEmpty(varValue))
                        {
                            // Process scope is tried first, then user, then machine, and the first
                            // non-empty value wins. A token with no value in any scope stays in
                            // the path as literal text.
                            value = System.Environment.GetEnvironmentVariable(varValue, EnvironmentVariableTarget.Process);
                            if (string.IsNullOrEmpty(value))
                            {
                                value = Environment.GetEnvironmentVariable(varValue, EnvironmentVariableTarget.User);
                            }
                            if (string.IsNullOrEmpty(value))
                            {
                                value = Environment.GetEnvironmentVariable(varValue, EnvironmentVariableTarget.Machine);
                            }
                            if (!string.IsNullOrEmpty(value))
                            {
                                // If the same resolvable token appears twice, as in
                                // "%TEMP%\%TEMP%", Add throws on the duplicate key. The catch then
                                // handles it and nothing is written.
                                dic.Add(match.Value, value);
                            }
                        }
                        match = match.NextMatch();
                    }
                    string formatedPath = filePath;
                    foreach (KeyValuePair<string, string> pair in dic)
                    {
                        // Replace substitutes every occurrence of the token, so one dictionary
                        // entry covers repeats.
                        formatedPath = formatedPath.Replace(pair.Key, pair.Value);
                    }
                    // A path that fails the check is dropped silently, leaving the existing
                    // listener fileName unchanged.
                    if (IsValidPath(formatedPath))
                    {
                        AppConfigUpdate.setAppConfigFile(GetAppConfigFilePath());
                        // The write goes to the data-storage copy from GetAppConfigFilePath, not
                        // to the business configuration file.
                        AppConfigUpdate.SetValue("//loggingConfiguration/listeners", "add", "fileName", formatedPath);
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }

        public static void UpdateDataStoragePath()
        {
            // Runs only when WSB_Storage_Path is missing or empty. It then writes the relative
            // default ".\" and reapplies the CRC after the file has changed.
            if (string.IsNullOrEmpty(BusinessConfiguration.GetConfigurationValue("WSB_Storage_Path")))
            {
                string configFilePath = BusinessConfiguration.GetConfigurationFilePath();
                AppConfigUpdate.setAppConfigFile(configFilePath);
                AppConfigUpdate.SetValue("WSB_Storage_Path", ".\\");
                // ApplyCRC receives the edited file and the directory of the executing assembly.
                CommonUtilities.ApplyCRC(configFilePath, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            }
        }

        public static void UpdateSSOPartnerIdpId(string value)
        {
            string sSOPartnerIdpId = CommonUtilities.SsoPartnerIdpId;
            // The comparison ignores case, so "ABC" against "abc" triggers no write.
            if (string.Compare(value, sSOPartnerIdpId, true) != 0)
            {
                string configFilePath = BusinessConfiguration.GetConfigurationFilePath();
                AppConfigUpdate.setAppConfigFile(configFilePath);
                AppConfigUpdate.SetValue("SSOPartnerIdpId", value);
                CommonUtilities.ApplyCRC(configFilePath, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            }
        }

        public static void UpdateIAMSSORedirectUrl(string value)
        {
            string iAMSSORedirectUrl = CommonUtilities.IAMSSORedirectUrl;
            if (string.Compare(value, iAMSSORedirectUrl, true) != 0)
            {
                // The in-memory value is set before the file write, so it keeps the new value even
                // if the write throws.
                CommonUtilities.IAMSSORedirectUrl = value;
                string configFilePath = BusinessConfiguration.GetConfigurationFilePath();
                AppConfigUpdate.setAppConfigFile(configFilePath);
                AppConfigUpdate.SetValue("IAMSSORedirectUrl", value);
                CommonUtilities.ApplyCRC(configFilePath, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            }
        }

        /// <summary>
        /// This function will copy the contents of the product app config to the data storage config directory
        /// </summary>
        public static void CopyAppConfigToAppData()
        {
            StreamReader instream = null;
            StreamWriter outstream = null;
            // Any failure is swallowed, so callers get no sign that the copy did not happen.
            try
            {
                // Calling this also creates the Config folder, which the StreamWriter needs to
                // exist. The false argument overwrites any existing file.
                string outFilePath = GetAppConfigFilePath();
                instream = new StreamReader(CommonUtilities.GetProductAppConfig());
                outstream = new StreamWriter(outFilePath, false);
                outstream.Write(instream.ReadToEnd());
                outstream.Flush();
            }
            catch (Exception)
            {
            }
            finally
            {
                // Each stream is closed only if it was opened, which covers a failure partway
                // through setup.
                if (outstream != null)
                {
                    outstream.Close();
                }
                if (instream != null)
                {
                    instream.Close();
                }
            }
        }

        public static string GetAppConfigFilePath()
        {
            // Builds the folder as the data-storage path plus ILClient\Config and creates it, so
            // callers can write into it straight away.
            string outputFolderPath = IOHelper.Path_Combine(BusinessConfiguration.GetDataStoragePath(), "ILClient\\Config");
            CommonUtilities.createDirectory(outputFolderPath);

            // GetProductAppConfig supplies both the source that is read when copying and the
            // output file name.
            return IOHelper.Path_Combine(outputFolderPath, CommonUtilities.GetProductAppConfig());
        }

        /// <summary>
        /// Reads LogfilesPath from the given file rather than from the loaded configuration. It
        /// writes to the user-data copy of the config, as the parameterless overload does.
        /// </summary>
        public static void UpdateLogfilesPath(string WSBConfigPath)
        {
            string filePath = string.Empty;
            string value = string.Empty;
            Dictionary<string, string> dic = new Dictionary<string, string>();
            try
            {
                XmlDocument xDoc = new XmlDocument();
                // A missing file or malformed XML throws here, and the catch below handles it the
                // same way as a failed update.
                xDoc.Load(WSBConfigPath);

                // Reads the raw appSettings value straight from the given file through
                // GetNamedValueFromXml, skipping the loaded configuration.
                filePath = GetNamedValueFromXml(xDoc, "LogfilesPath");
                if (!string.IsNullOrEmpty(filePath))
                {
                    string pattern = @"%+[A-Z][0-9a-zA-Z]*%+|%+[0-9]*[0-9a-zA-Z]*%+|%+[0-9a-zA-Z]*[_]*[0-9a-zA-Z]*%+";
                    Regex regx = new Regex(pattern);
                    Match match = regx.Match(filePath);

                    while (match.Success)
                    {
                        value = string.Empty;

                        string varValue = match.Value.Substring(match.Value.IndexOf('%') + 1, match.Value.LastIndexOf('%') - 1);

                        if (!string.IsNullOrEmpty(varValue))
                        {
                            value = Environment.GetEnvironmentVariable(varValue, EnvironmentVariableTarget.Process);
                            if (string.IsNullOrEmpty(value))
                            {
                                value = Environment.GetEnvironmentVariable(varValue, EnvironmentVariableTarget.User);
                            }
                            if (string.IsNullOrEmpty(value))
                            {
                                value = Environment.GetEnvironmentVariable(varValue, EnvironmentVariableTarget.Machine);
                            }
                            if (!string.IsNullOrEmpty(value))
                            {
                                // As in the parameterless overload, a repeated token makes Add
                                // throw and stops the whole update.
                                dic.Add(match.Value, value);
                            }
                        }
                        match = match.NextMatch();
                    }
                    string formatedPath = filePath;
                    foreach (KeyValuePair<string, string> pair in dic)
                    {
                        formatedPath = formatedPath.Replace(pair.Key, pair.Value);
                    }

                    // The expanded path must pass the same drive-or-backslash check before
                    // anything is written.
                    if (IsValidPath(formatedPath))
                    {
                        AppConfigUpdate.setAppConfigFile(GetAppConfigFilePath());
                        AppConfigUpdate.SetValue("//loggingConfiguration/listeners", "add", "fileName", formatedPath);
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }
    }
}
