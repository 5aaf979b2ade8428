using Lanvivio.Common.Utilities.ConfigurationUpdate;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Management;
using System.Net;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Shared functions of the client, the platform and the tools: settings read from the
    /// configuration, error code conversion, file names used for persistence, file and path
    /// checks, report cell escaping, validation and encryption. Everything is static except
    /// GetTimeSpan, which callers reach through an instance.
    /// </summary>
    public class CommonUtilities
    {
        #region Constants

        /// <summary>
        /// Name of the server resource bundle that holds the challenge questions.
        /// </summary>
        public const string RESOURCE_BUNDLE_CHALLENGE_QUESTION = "ChallengeQuestions";

        /// <summary>
        /// Code given to a 5.x fault that has no text of its own.
        /// </summary>
        private const string FIVEX_GENERAL_ERROR_CODE = "IL_FX_GENERAL";

        /// <summary>
        /// Alert subjects longer than this are cut, the same limit the alert screens enforce.
        /// </summary>
        private const int ALERT_SUBJECT_MAX_LENGTH = 255;

        /// <summary>
        /// Windows MAX_PATH without the terminating null.
        /// </summary>
        private const int MAX_PATH_LENGTH = 259;
        private const int WORD_PATH_LIMIT = 259;
        private const int EXCEL_PATH_LIMIT = 218;

        private const string DOCUMENT_NAME_TOKEN = "[DOC_NAME]";
        private const string WORKSPACE_NAME_TOKEN = "[WS_NAME]";

        private const string DICTIONARY_FILE_NAME = "WSBDictionary";
        private const string USER_PARAM_PATH_KEY = "StagedWorkspaceSavePath";
        private const string FILESPLIT_SHARED_MODE_KEY = "FileSplitSharedModePath";
        private const string MAIL_MERGE_TEMP_FOLDER = "MailMergeTemp";
        private const string DISTRIBUTIONS_FOLDER = "Distributions";
        private const string DISTRIBUTION_SETTINGS_FOLDER = "DistributionSettings";
        private const string DEFAULT_DIST_SETTING_NAME = "DefaultDistributionSetting";
        private const string LAST_BACKUP_DATE_FILE = "LastBackupDate.dat";
        private const string ILCLIENT_FOLDER = "ILClient";
        private const string ILC_SESSION_MANAGER = "ILC-SessionManager";
        private const string PLATFORM_APP_CONFIG = "PrivoNo.exe.config";
        private const string PLATFORM_LOG_LISTENER = "RollingFile TraceListener for Logging";

        private const string MS_OFFICE_32BIT_DATA_DRIVER_URL = "https://www.microsoft.com/en-us/download/details.aspx?id=13255";

        private const string NDP_REGISTRY_KEY = "SOFTWARE\\Microsoft\\NET Framework Setup\\NDP";
        private const int DOTNET_462_RELEASE = 394802;
        private const int DOTNET_481_RELEASE = 533320;

        private const string RANDOM_STRING_CHARACTERS = "abcdefghijklmnopqrstuvwxyz0123456789";

        /// <summary>
        /// Characters Windows does not allow in a file name.
        /// </summary>
        private static readonly char[] InvalidFileNameCharacters = { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };

        private static readonly string[] IRMExtensions = { ".doc", ".docx", ".xls", ".xlsx", ".ppt", ".pptx" };

        private static readonly string[] IRMMimeTypes =
        {
            "application/msword",
            "application/vnd.openxmlformats-officedocument.wordprocessingml.document",
            "application/vnd.ms-excel",
            "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",
            "application/vnd.ms-powerpoint",
            "application/vnd.openxmlformats-officedocument.presentationml.presentation"
        };

        private static readonly string[] WordExtensions = { ".doc", ".docx", ".docm", ".dot", ".dotx", ".rtf" };
        private static readonly string[] ExcelExtensions = { ".xls", ".xlsx", ".xlsm", ".csv" };
        private static readonly string[] PowerPointExtensions = { ".ppt", ".pptx", ".pps", ".ppsx" };

        #endregion Constants

        #region Shared state

        /// <summary>
        /// Asset locations of smart mount points, keyed by workspace (asset) id. Cleared on logout.
        /// </summary>
        public static Dictionary<string, AssetLocationInfo> assetLocationInfoDictionary = new Dictionary<string, AssetLocationInfo>();

        /// <summary>
        /// .NET Framework versions that IsDotNetVersionInstalled can check for.
        /// </summary>
        public enum DotNetVersion
        {
            /// <summary>
            /// 4.8.1 or a later release.
            /// </summary>
            Above
        }

        private static string iamSSORedirectUrl;

        /// <summary>
        /// Null until the platform has been asked whether the new IAM authentication service is
        /// available.
        /// </summary>
        public static bool? IsNewIAMAuthServiceAvailable { get; set; }

        public static bool IsNetworkRetry { get; set; }

        public static bool EnableCreateDocAPIFailCheck { get; set; }

        /// <summary>
        /// Set while a posting or rollback runs, so no sync state is saved for auto resume.
        /// </summary>
        public static bool IgnoreAutoResumeSet { get; set; }

        /// <summary>
        /// Becomes true once a pause asks the running CRC calculation to stop.
        /// </summary>
        public static bool CRCCalculationStopped { get; private set; }

        public static void RequestStopCRCCalculation()
        {
            CRCCalculationStopped = true;
        }

        public static string AutoUpdate_Error_msg { get; set; }

        public static string AutoUpdate_Warning_Msg { get; set; }

        public static string LastSupportedVersion { get; set; }

        public static string MustUpdateVersion { get; set; }

        public static Version UpdateVersion { get; set; }

        #endregion Shared state

        #region Settings

        /// <summary>
        /// The client name this installation was set up for.
        /// </summary>
        public static string StaticClientName
        {
            get
            {
                return BusinessConfiguration.GetConfigurationValue("DefaultClientName");
            }
        }

        /// <summary>
        /// BusinessConfiguration never caches this key, so a value written after a lookup is seen
        /// straight away.
        /// </summary>
        public static string SsoPartnerIdpId
        {
            get
            {
                return BusinessConfiguration.GetConfigurationValue("SSOPartnerIdpId");
            }
        }

        /// <summary>
        /// Read from the configuration on first use; a value set afterwards is kept in memory.
        /// </summary>
        public static string IAMSSORedirectUrl
        {
            get
            {
                if (iamSSORedirectUrl == null)
                {
                    iamSSORedirectUrl = BusinessConfiguration.GetConfigurationValue("IAMSSORedirectUrl");
                }
                return iamSSORedirectUrl;
            }
            set
            {
                iamSSORedirectUrl = value;
            }
        }

        /// <summary>
        /// Format string of the SSO login page, {0} the ARC host and {1} the partner IdP id.
        /// </summary>
        public static string SsoUrl
        {
            get
            {
                return BusinessConfiguration.GetConfigurationValue("SSOUrl");
            }
        }

        public static string SsoCookieName
        {
            get
            {
                return BusinessConfiguration.GetConfigurationValue("SSOCookieName");
            }
        }

        public static string SsoSessionCompleteUrl
        {
            get
            {
                return BusinessConfiguration.GetConfigurationValue("SSOSessionCompleteUrl");
            }
        }

        public static string IAM_ProviderId
        {
            get
            {
                return BusinessConfiguration.GetConfigurationValue("IAM_ProviderId");
            }
        }

        public static bool IsFileSplitEnabled
        {
            get
            {
                return BusinessConfiguration.GetComparedConfigValue("FileSplitSupport");
            }
        }

        public static bool LogRESTAPIRequestXML
        {
            get
            {
                return BusinessConfiguration.GetComparedConfigValue("LogRESTAPIRequestXML");
            }
        }

        /// <summary>
        /// Taken from the program's own app config, not WSB.config, because logging reads it and
        /// a failing WSB.config read is itself logged.
        /// </summary>
        public static string Custom_Log_Message_Path
        {
            get
            {
                return ConfigurationManager.AppSettings["Custom_Log_Message_Path"];
            }
        }

        public static string Custom_Log_Error_Path
        {
            get
            {
                return ConfigurationManager.AppSettings["Custom_Log_Error_Path"];
            }
        }

        /// <summary>
        /// Sync state is saved for resuming only when AutoResume is true and no posting or
        /// rollback has switched it off for the moment.
        /// </summary>
        public static bool IsAutoResumeSet()
        {
            if (IgnoreAutoResumeSet)
            {
                return false;
            }
            return BusinessConfiguration.GetComparedConfigValue("AutoResume");
        }

        public static bool UseDeviceIdForLogin()
        {
            return BusinessConfiguration.GetComparedConfigValue("UseDeviceIdForLogin");
        }

        public static bool IsPackageSupported()
        {
            return BusinessConfiguration.GetComparedConfigValue("PackageSupport");
        }

        public static bool IsEnableAsyncStreamForUploadRequests()
        {
            return BusinessConfiguration.GetComparedConfigValue("EnableAsyncStreamForUploadRequests");
        }

        /// <summary>
        /// Defaults to true, the HttpWebRequest default, when the setting is absent.
        /// </summary>
        public static bool IsAllowWriteStreamBufferingEnabled()
        {
            return GetBooleanSetting("AllowWriteStreamBuffering", true);
        }

        /// <summary>
        /// Defaults to true, the ServicePoint default, when the setting is absent.
        /// </summary>
        public static bool GetExpect100Continue()
        {
            return GetBooleanSetting("Expect100Continue", true);
        }

        public static bool GetEnableKeepAlive()
        {
            return BusinessConfiguration.GetComparedConfigValue("EnableKeepAlive");
        }

        /// <summary>
        /// Milliseconds of idle time before the first keep-alive probe; two hours, the Windows
        /// default, when not set.
        /// </summary>
        public static int GetKeepAliveTime()
        {
            return GetPositiveIntegerSetting("KeepAliveTime", 7200000);
        }

        /// <summary>
        /// Milliseconds between keep-alive probes; one second, the Windows default, when not set.
        /// </summary>
        public static int GetKeepAliveInterval()
        {
            return GetPositiveIntegerSetting("KeepAliveInterval", 1000);
        }

        /// <summary>
        /// Minutes an asynchronous upload may take. Callers multiply by 60000.
        /// </summary>
        public static int GetUploadTimeout()
        {
            return GetPositiveIntegerSetting("UploadTimeout", 60);
        }

        /// <summary>
        /// CGLServiceURL is a format string like ArcServerURL: {0} takes the scheme and {1} the
        /// host. Empty arguments fall back to URLScheme and ArcHostName of the configuration.
        /// </summary>
        public static string GetCGLServiceURL(string arcHostName, string urlScheme)
        {
            string serviceUrl = BusinessConfiguration.GetConfigurationValue("CGLServiceURL");
            if (string.IsNullOrEmpty(serviceUrl))
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(urlScheme))
            {
                urlScheme = BusinessConfiguration.GetConfigurationValue("URLScheme");
            }
            if (string.IsNullOrEmpty(arcHostName))
            {
                arcHostName = BusinessConfiguration.GetConfigurationValue("ArcHostName");
            }

            return string.Format(serviceUrl, urlScheme, arcHostName);
        }

        /// <summary>
        /// Folder of a fixed-version WebView2 runtime. Null lets WebView2 use the installed
        /// runtime.
        /// </summary>
        public static string GetWebView2RuntimePath()
        {
            string runtimePath = BusinessConfiguration.GetConfigurationValue("WebView2RuntimePath");
            if (string.IsNullOrEmpty(runtimePath))
            {
                return null;
            }

            runtimePath = Environment.ExpandEnvironmentVariables(runtimePath);
            if (!IOHelper.Path_IsPathRooted(runtimePath))
            {
                runtimePath = IOHelper.Path_Combine(GetPlugInBasePath(), runtimePath);
            }
            return runtimePath;
        }

        public static string GetMSOffice32BitSystemDataDriverURL()
        {
            return MS_OFFICE_32BIT_DATA_DRIVER_URL;
        }

        /// <summary>
        /// File name of the running program's app config, for example "PrivoNo.exe.config".
        /// </summary>
        public static string GetProductAppConfig()
        {
            return Path.GetFileName(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
        }

        /// <summary>
        /// Folder of these binaries. A plug-in runs inside another program, so its working folder
        /// is not its own.
        /// </summary>
        public static string GetPlugInBasePath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// Stores the CRC of the edited config file as the last line of Template.dat in the given
        /// folder, so BusinessConfiguration accepts the file again.
        /// </summary>
        public static void ApplyCRC(string configFilePath, string templateFolder)
        {
            uint crc = CRCAlgoritham.FileCRC(configFilePath);
            string templateFile = IOHelper.Path_Combine(templateFolder, "Template.dat");

            List<string> lines = new List<string>();
            if (IOHelper.File_Exists(templateFile))
            {
                lines.AddRange(IOHelper.File_ReadAllLines(templateFile));
            }

            if (lines.Count > 0)
            {
                lines[lines.Count - 1] = crc.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                lines.Add(crc.ToString(CultureInfo.InvariantCulture));
            }

            IOHelper.File_WriteAllText(templateFile, string.Join(Environment.NewLine, lines.ToArray()));
        }

        private static bool GetBooleanSetting(string key, bool defaultValue)
        {
            bool value;
            if (bool.TryParse(BusinessConfiguration.GetConfigurationValue(key), out value))
            {
                return value;
            }
            return defaultValue;
        }

        private static int GetPositiveIntegerSetting(string key, int defaultValue)
        {
            int value;
            if (int.TryParse(BusinessConfiguration.GetConfigurationValue(key), out value) && value > 0)
            {
                return value;
            }
            return defaultValue;
        }

        #endregion Settings

        #region Error codes

        /// <summary>
        /// Converts a server code pair into the code the client shows. ARC servers answer with an
        /// HTTP status and a dashed sub code: ("400", "31-1") gives "IL_ARC_400_31_1", an empty sub
        /// code repeats the status ("200" gives "IL_ARC_200_200") and the general sub code GEN_0000
        /// gives IL_ARC_GEN_0000. 5.x servers answer with a fault code: "1.2" gives "IL_FX_1_2"
        /// when that code has a text, and IL_FX_GENERAL otherwise.
        /// </summary>
        public static string ConvertWSBErrorCode(string errorCode, string subErrorCode)
        {
            return ConvertServerErrorCode(errorCode, subErrorCode, IsArcServerCode(errorCode, subErrorCode));
        }

        /// <summary>
        /// The destination decides the server family when it names one; any other destination
        /// takes the family from the codes as the two-argument overload does.
        /// </summary>
        public static string ConvertWSBErrorCode(string errorCode, string subErrorCode, ErrorCodeDestination destination)
        {
            bool arcCode;
            if (destination == ErrorCodeDestination.ARC || destination == ErrorCodeDestination.Arc)
            {
                arcCode = true;
            }
            else if (destination == ErrorCodeDestination.FiveX)
            {
                arcCode = false;
            }
            else
            {
                arcCode = IsArcServerCode(errorCode, subErrorCode);
            }

            return ConvertServerErrorCode(errorCode, subErrorCode, arcCode);
        }

        /// <summary>
        /// Maps a WebException status to its communication error code. Statuses without a code of
        /// their own give an empty string, and callers then use the general code.
        /// </summary>
        public static string WSBExceptionStatus(WebExceptionStatus status)
        {
            switch (status)
            {
                case WebExceptionStatus.Timeout:
                    return ErrorCodeConstant.CommManagerErrorCode.WEBEXCEPTION_TIMEOUT;
                case WebExceptionStatus.RequestCanceled:
                    return ErrorCodeConstant.CommManagerErrorCode.WEBEXCEPTION_REQUEST_CANCELLED;
                case WebExceptionStatus.ConnectFailure:
                    return ErrorCodeConstant.CommManagerErrorCode.WEBEXCEPTION_CONNECTFAILURE;
                case WebExceptionStatus.ConnectionClosed:
                    return ErrorCodeConstant.CommManagerErrorCode.WEBEXCEPTION_CONNECTIONCLOSED;
                case WebExceptionStatus.KeepAliveFailure:
                    return ErrorCodeConstant.CommManagerErrorCode.WEBEXCEPTION_KEEPALIVEFAILURE;
                case WebExceptionStatus.MessageLengthLimitExceeded:
                    return ErrorCodeConstant.CommManagerErrorCode.WEBEXCEPTION_MESSAGELENGHTLIMITEXCEEDED;
                case WebExceptionStatus.NameResolutionFailure:
                    return ErrorCodeConstant.CommManagerErrorCode.WEBEXCEPTION_NAMERESOLUTIONFAILURE;
                case WebExceptionStatus.Pending:
                    return ErrorCodeConstant.CommManagerErrorCode.WEBEXCEPTION_PENDING;
                case WebExceptionStatus.PipelineFailure:
                    return ErrorCodeConstant.CommManagerErrorCode.WEBEXCEPTION_PIPELINEFAILURE;
                case WebExceptionStatus.ProtocolError:
                    return ErrorCodeConstant.CommManagerErrorCode.WEBEXCEPTION_PROTOCOLERROR;
                case WebExceptionStatus.ProxyNameResolutionFailure:
                    return ErrorCodeConstant.CommManagerErrorCode.WEBEXCEPTION_PROXYNAMERESOLUTIONFAILURE;
                case WebExceptionStatus.ReceiveFailure:
                    return ErrorCodeConstant.CommManagerErrorCode.WEBEXCEPTION_RECEIVEFAILURE;
                case WebExceptionStatus.SecureChannelFailure:
                    return ErrorCodeConstant.CommManagerErrorCode.WEBEXCEPTION_SECURECHANNELFAILURE;
                case WebExceptionStatus.SendFailure:
                    return ErrorCodeConstant.CommManagerErrorCode.WEBEXCEPTION_SENDFAILURE;
                case WebExceptionStatus.ServerProtocolViolation:
                    return ErrorCodeConstant.CommManagerErrorCode.WEBEXCEPTION_SERVERPROTOCOLVIOLATION;
                case WebExceptionStatus.Success:
                    return ErrorCodeConstant.CommManagerErrorCode.WEBEXCEPTION_SUCCESS;
                case WebExceptionStatus.TrustFailure:
                    return ErrorCodeConstant.CommManagerErrorCode.WEBEXCEPTION_TRUSTFAILURE;
                case WebExceptionStatus.UnknownError:
                    return ErrorCodeConstant.CommManagerErrorCode.WEBEXCEPTION_UNKNOWNERROR;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Any 2xx status counts as success.
        /// </summary>
        public static bool IsValidCGLSuccessCode(string statusCode)
        {
            int code;
            if (int.TryParse(statusCode, NumberStyles.Integer, CultureInfo.InvariantCulture, out code))
            {
                return code >= 200 && code < 300;
            }
            return false;
        }

        /// <summary>
        /// Rejects a null argument, and an empty or blank string, before a server call is built.
        /// Empty lists pass.
        /// </summary>
        public static void ValidateParameter(string methodName, object parameter)
        {
            if (parameter == null)
            {
                throw new ValidationException(methodName, methodName + ": parameter is null.");
            }

            string text = parameter as string;
            if (text != null && text.Trim().Length == 0)
            {
                throw new ValidationException(methodName, methodName + ": parameter is empty.");
            }
        }

        /// <summary>
        /// ARC codes start with a three-digit HTTP status. A pair without any code is taken as
        /// ARC, so it gets the general ARC code.
        /// </summary>
        private static bool IsArcServerCode(string errorCode, string subErrorCode)
        {
            string code = (errorCode ?? string.Empty).Trim();
            if (code.Length == 0)
            {
                return string.IsNullOrEmpty(subErrorCode) || subErrorCode.Trim().Length == 0;
            }
            return Regex.IsMatch(code, "^[0-9]{3}$");
        }

        private static string ConvertServerErrorCode(string errorCode, string subErrorCode, bool arcCode)
        {
            string code = (errorCode ?? string.Empty).Trim();
            string subCode = (subErrorCode ?? string.Empty).Trim();

            if (arcCode)
            {
                if ((code.Length == 0 && subCode.Length == 0)
                    || string.Compare(subCode, ErrorCodeConstant.CommManagerErrorCode.ARC_SERVER_GENERAL_EXCEPTION_CODE, true) == 0)
                {
                    return ErrorCodeConstant.CommManagerErrorCode.ARC_SERVER_GENERAL_EXCEPTION_WSBERRORCODE;
                }
                if (subCode.Length == 0)
                {
                    subCode = code;
                }
                if (code.Length == 0)
                {
                    return "IL_ARC_" + ToErrorCodePart(subCode);
                }
                return "IL_ARC_" + code + "_" + ToErrorCodePart(subCode);
            }

            string faultCode = subCode.Length > 0 ? subCode : code;
            string fiveXCode = "IL_FX_" + ToErrorCodePart(faultCode);
            if (faultCode.Length > 0 && HasResourceText(fiveXCode))
            {
                return fiveXCode;
            }
            return FIVEX_GENERAL_ERROR_CODE;
        }

        private static string ToErrorCodePart(string code)
        {
            return code.Replace('-', '_').Replace('.', '_').Replace(' ', '_');
        }

        private static bool HasResourceText(string key)
        {
            try
            {
                return !string.IsNullOrEmpty(global::Lanvivio.Common.ILResources.ILResources.GetString(key));
            }
            catch (System.Resources.MissingManifestResourceException)
            {
                return false;
            }
        }

        #endregion Error codes

        #region Versions and environment

        /// <summary>
        /// Version of the running program. Logging calls this for every entry, so it must not
        /// read the configuration or log.
        /// </summary>
        public static string GetProductVersion()
        {
            return GetexecutedAssemblyVersion();
        }

        public static string GetAppVersion()
        {
            return GetProductVersion();
        }

        public static string GetexecutedAssemblyVersion()
        {
            Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            return assembly.GetName().Version.ToString();
        }

        /// <summary>
        /// User agent sent before a user is signed in, in the form "client-version".
        /// </summary>
        public static string GetClientNameVersion()
        {
            return StaticClientName + "-" + GetAppVersion();
        }

        /// <summary>
        /// Installed .NET Framework versions from the setup registry key, lowest first and comma
        /// separated. Without that key the running runtime version is given.
        /// </summary>
        public static string GetAllFrameWorkVersions()
        {
            List<Version> versions = new List<Version>();
            try
            {
                using (RegistryKey ndpKey = Registry.LocalMachine.OpenSubKey(NDP_REGISTRY_KEY))
                {
                    if (ndpKey != null)
                    {
                        foreach (string versionKeyName in ndpKey.GetSubKeyNames())
                        {
                            if (!versionKeyName.StartsWith("v", StringComparison.OrdinalIgnoreCase))
                            {
                                continue;
                            }
                            using (RegistryKey versionKey = ndpKey.OpenSubKey(versionKeyName))
                            {
                                AddInstalledVersion(versionKey, versionKeyName, versions);
                                if (versionKey != null)
                                {
                                    using (RegistryKey clientKey = versionKey.OpenSubKey("Client"))
                                    {
                                        AddInstalledVersion(clientKey, versionKeyName, versions);
                                    }
                                    using (RegistryKey fullKey = versionKey.OpenSubKey("Full"))
                                    {
                                        AddInstalledVersion(fullKey, versionKeyName, versions);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
            }

            if (versions.Count == 0)
            {
                versions.Add(Environment.Version);
            }
            versions.Sort();

            List<string> versionTexts = new List<string>();
            foreach (Version version in versions)
            {
                versionTexts.Add(version.ToString());
            }
            return string.Join(", ", versionTexts.ToArray());
        }

        public static string GetDotNetVersions()
        {
            return GetAllFrameWorkVersions();
        }

        public static bool IsDotNetFrameWork462OrLaterVersionInstalled()
        {
            return GetDotNetFrameworkRelease() >= DOTNET_462_RELEASE;
        }

        public static bool IsDotNetVersionInstalled(DotNetVersion dotNetVersion)
        {
            switch (dotNetVersion)
            {
                case DotNetVersion.Above:
                    return GetDotNetFrameworkRelease() >= DOTNET_481_RELEASE;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Caption of the operating system, or an empty string where WMI cannot tell.
        /// </summary>
        public static string GetOSFriendlyName()
        {
            string osName = string.Empty;
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Caption FROM Win32_OperatingSystem"))
                {
                    foreach (ManagementObject os in searcher.Get())
                    {
                        osName = Convert.ToString(os["Caption"], CultureInfo.InvariantCulture);
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
            }
            return osName == null ? string.Empty : osName.Trim();
        }

        public static bool Is64BitProcess()
        {
            return Environment.Is64BitProcess;
        }

        public static CultureInfo GetAppCulture()
        {
            return global::Lanvivio.Common.ILResources.ILResources.CurrentCulture ?? Thread.CurrentThread.CurrentUICulture;
        }

        /// <summary>
        /// The machine GUID Windows keeps for this installation, or the machine name where there
        /// is none.
        /// </summary>
        public static string GetUniqueDeviceId()
        {
            try
            {
                using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                using (RegistryKey cryptographyKey = baseKey.OpenSubKey("SOFTWARE\\Microsoft\\Cryptography"))
                {
                    if (cryptographyKey != null)
                    {
                        string machineGuid = Convert.ToString(cryptographyKey.GetValue("MachineGuid"), CultureInfo.InvariantCulture);
                        if (!string.IsNullOrEmpty(machineGuid))
                        {
                            return machineGuid;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
            }
            return Environment.MachineName;
        }

        public static bool IsProcessAlreadyRunning(string processName)
        {
            Process[] processes = Process.GetProcessesByName(processName);
            bool running = processes.Length > 0;
            foreach (Process process in processes)
            {
                process.Dispose();
            }
            return running;
        }

        /// <summary>
        /// The session manager writes its port as the last line of "&lt;user&gt;_ILC-SessionManager.dat"
        /// in the data storage folder, as the platform does with "&lt;user&gt;.dat". 0 when the file
        /// cannot be read.
        /// </summary>
        public static int RetrieveILCSessionMgrPortNumber()
        {
            int port = 0;
            try
            {
                string portFile = IOHelper.Path_Combine(BusinessConfiguration.GetDataStoragePath(), Environment.UserName + "_" + ILC_SESSION_MANAGER + ".dat");
                foreach (string line in IOHelper.File_ReadAllLines(portFile))
                {
                    if (line.Trim().Length > 0)
                    {
                        port = int.Parse(line.Trim(), CultureInfo.InvariantCulture);
                    }
                }
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
            }
            return port;
        }

        private static void AddInstalledVersion(RegistryKey versionKey, string versionKeyName, List<Version> versions)
        {
            if (versionKey == null || Convert.ToString(versionKey.GetValue("Install"), CultureInfo.InvariantCulture) != "1")
            {
                return;
            }

            string versionText = Convert.ToString(versionKey.GetValue("Version"), CultureInfo.InvariantCulture);
            if (string.IsNullOrEmpty(versionText))
            {
                versionText = versionKeyName.Substring(1);
            }

            Version version;
            if (Version.TryParse(versionText, out version) && !versions.Contains(version))
            {
                versions.Add(version);
            }
        }

        /// <summary>
        /// Release value of the installed 4.x framework, 0 when it cannot be read.
        /// </summary>
        private static int GetDotNetFrameworkRelease()
        {
            try
            {
                using (RegistryKey fullKey = Registry.LocalMachine.OpenSubKey(NDP_REGISTRY_KEY + "\\v4\\Full"))
                {
                    if (fullKey != null)
                    {
                        object release = fullKey.GetValue("Release");
                        if (release is int)
                        {
                            return (int)release;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
            }
            return 0;
        }

        #endregion Versions and environment

        #region Log files

        /// <summary>
        /// Folder the platform writes its log to: the folder of LogfilesPath, which the platform
        /// puts into its logging listener at start, or else the folder its app config names.
        /// Empty when neither is known.
        /// </summary>
        public static string GetPlatformLogFilesFolder()
        {
            string logFilePath = BusinessConfiguration.GetConfigurationValue("LogfilesPath");
            if (string.IsNullOrEmpty(logFilePath))
            {
                logFilePath = GetPlatformLogFileFromAppConfig();
            }
            if (string.IsNullOrEmpty(logFilePath))
            {
                return string.Empty;
            }

            logFilePath = Environment.ExpandEnvironmentVariables(logFilePath);
            if (!IOHelper.Path_IsPathRooted(logFilePath))
            {
                logFilePath = IOHelper.Path_Combine(GetPlugInBasePath(), logFilePath);
            }
            return IOHelper.Path_GetDirectoryName(logFilePath);
        }

        /// <summary>
        /// Packs the files of the log folder into one zip in the temp folder, opens a new mail with
        /// the support details and tells the user where the zip is to attach it.
        /// </summary>
        public static void ShowSendLogFilesPopup(string logFilesFolder, string productName, string supportInfo)
        {
            string packageName = RemoveInvalidCharactersFromWorkspaceName(productName) + " Logs " + DateTime.Now.ToString("yyyyMMdd-HHmmss", CultureInfo.InvariantCulture) + ".zip";
            string packagePath = IOHelper.Path_Combine(IOHelper.Path_GetTempPath(), packageName);

            using (FileStream packageStream = IOHelper.File_Create(packagePath))
            using (ZipArchive archive = new ZipArchive(packageStream, ZipArchiveMode.Create))
            {
                foreach (string logFile in IOHelper.Directory_GetFiles(logFilesFolder))
                {
                    ZipArchiveEntry entry = archive.CreateEntry(IOHelper.Path_GetFileName(logFile));
                    // Log files stay open in the writing process, so they are read with sharing.
                    using (Stream source = IOHelper.File_Open(logFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                    using (Stream target = entry.Open())
                    {
                        source.CopyTo(target);
                    }
                }
            }

            string message = supportInfo + Environment.NewLine + Environment.NewLine + packagePath;
            try
            {
                Process.Start("mailto:?subject=" + Uri.EscapeDataString(productName) + "&body=" + Uri.EscapeDataString(message));
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
            }

            MessageBox.Show(message, productName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private static string GetPlatformLogFileFromAppConfig()
        {
            string platformConfig = IOHelper.Path_Combine(GetPlugInBasePath(), PLATFORM_APP_CONFIG);
            if (!IOHelper.File_Exists(platformConfig))
            {
                return string.Empty;
            }

            try
            {
                XmlDocument configDocument = new XmlDocument();
                configDocument.XmlResolver = null;
                configDocument.LoadXml(IOHelper.File_ReadAllText(platformConfig));
                XmlAttribute fileName = configDocument.SelectSingleNode("/configuration/loggingConfiguration/listeners/add[@name='" + PLATFORM_LOG_LISTENER + "']/@fileName") as XmlAttribute;
                if (fileName != null)
                {
                    return fileName.Value;
                }
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
            }
            return string.Empty;
        }

        #endregion Log files

        #region Persistence names

        /// <summary>
        /// Name, without extension, of the per-user file that maps saved items to their paths.
        /// </summary>
        public static string GetDictionaryFileName()
        {
            return DICTIONARY_FILE_NAME;
        }

        /// <summary>
        /// Dictionary key of the folder where staged workspaces are saved.
        /// </summary>
        public static string GetUserParamPathlocation()
        {
            return USER_PARAM_PATH_KEY;
        }

        /// <summary>
        /// Dictionary key of the shared FileSplit folder.
        /// </summary>
        public static string GetFileSplitSharedModeLocation()
        {
            return FILESPLIT_SHARED_MODE_KEY;
        }

        /// <summary>
        /// Saved workspace files must start with "WorkSpace_"; PersistenceManager stores them in
        /// the staged workspace folder because of that prefix.
        /// </summary>
        public static string GetWorkspaceFileName(string workspaceId, string userName)
        {
            return "WorkSpace_" + userName + "_" + workspaceId;
        }

        /// <summary>
        /// The list files live in the user's own folder, so the name is the same for every user
        /// and matches the one PersistenceManager writes.
        /// </summary>
        public static string GetWorkspaceListFileName(string userName)
        {
            return "WorkspaceList";
        }

        public static string GetWorkspaceTemplateListFileName(string userName)
        {
            return "WorkspaceTemplateList";
        }

        public static string GetWorkingSetListFileName(string userName)
        {
            return "WorkingSetList";
        }

        public static string GetWorkspaceTemplateFileName(string workspaceTemplateId, string userName)
        {
            return "WorkspaceTemplate_" + userName + "_" + workspaceTemplateId;
        }

        public static string GetWorkingSetFileName(string workingSetId, string userName)
        {
            return "WorkingSet_" + userName + "_" + workingSetId;
        }

        public static string GetSyncJobsFileName(string userName)
        {
            return "SyncJobs_" + userName;
        }

        /// <summary>
        /// File of one document of a running create; saved and read back with the workspace id
        /// and the document number.
        /// </summary>
        public static string GetSyncCreateDocFileName(string userName, string workspaceId, string documentNumber)
        {
            return "SyncCreateDoc_" + userName + "_" + workspaceId + "_" + documentNumber;
        }

        public static string GetSyncReplaceDocFileName(string userName, string workspaceId, string documentNumber)
        {
            return "SyncReplaceDoc_" + userName + "_" + workspaceId + "_" + documentNumber;
        }

        public static string GetWSBUserOptionFileName(string userName)
        {
            return "UserOptions_" + userName;
        }

        public static string GetWSBWorkspaceOptionFileName(string workspaceId, string userName)
        {
            return "WorkspaceOptions_" + userName + "_" + workspaceId;
        }

        /// <summary>
        /// Each kind of distribution setting is kept in its own folder.
        /// </summary>
        public static string GetFSdistSettingFolderPath(DistributionSettingType distributionSettingType)
        {
            return IOHelper.Path_Combine(DISTRIBUTION_SETTINGS_FOLDER, distributionSettingType.ToString());
        }

        public static string GetDistributionsFolderPath()
        {
            return DISTRIBUTIONS_FOLDER;
        }

        /// <summary>
        /// A folder name, compared by callers with DirectoryInfo.Name.
        /// </summary>
        public static string GetMailMergeTempFolderPath()
        {
            return MAIL_MERGE_TEMP_FOLDER;
        }

        /// <summary>
        /// Dictionary keys of the default distribution setting, one for each kind that keeps its
        /// own default.
        /// </summary>
        public static string GetDefaultDistSettingName()
        {
            return DEFAULT_DIST_SETTING_NAME;
        }

        public static string GetDefaultDistSettingNamePdfDelimiter()
        {
            return DEFAULT_DIST_SETTING_NAME + "_" + DistributionSettingType.PdfDelimited;
        }

        public static string GetDefaultDistSettingNameWordExcel()
        {
            return DEFAULT_DIST_SETTING_NAME + "_" + DistributionSettingType.WordExcel;
        }

        /// <summary>
        /// Ends a folder path with a separator, so "C:" is read as the drive root when combined.
        /// </summary>
        public static string CheckPathWithSlash(string path)
        {
            if (string.IsNullOrEmpty(path) || path.EndsWith("\\") || path.EndsWith("/"))
            {
                return path;
            }
            return path + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// DateTime.MinValue when no backup has been recorded.
        /// </summary>
        public static DateTime RetrieveLastBackupDate()
        {
            DateTime lastBackupDate = DateTime.MinValue;
            string backupDateFile = GetLastBackupDateFilePath();
            if (IOHelper.File_Exists(backupDateFile))
            {
                DateTime.TryParse(IOHelper.File_ReadAllText(backupDateFile).Trim(), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out lastBackupDate);
            }
            return lastBackupDate;
        }

        public static void SaveLastBackupDate()
        {
            IOHelper.File_WriteAllText(GetLastBackupDateFilePath(), DateTime.Now.ToString("o", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Null when the workspace is not a known smart mount point.
        /// </summary>
        public static AssetLocationInfo GetAsssetLocation(string workspaceId)
        {
            AssetLocationInfo assetLocationInfo = null;
            if (!string.IsNullOrEmpty(workspaceId))
            {
                assetLocationInfoDictionary.TryGetValue(workspaceId, out assetLocationInfo);
            }
            return assetLocationInfo;
        }

        private static string GetLastBackupDateFilePath()
        {
            string folder = IOHelper.Path_Combine(BusinessConfiguration.GetDataStoragePath(), ILCLIENT_FOLDER);
            createDirectory(folder);
            return IOHelper.Path_Combine(folder, LAST_BACKUP_DATE_FILE);
        }

        #endregion Persistence names

        #region Files and folders

        /// <summary>
        /// Full path of a path a dialog returned. A path that cannot be resolved throws, which
        /// callers answer with the long path message.
        /// </summary>
        public static string GetFullPathIO(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return path;
            }
            return IOHelper.Path_GetFullPath(path);
        }

        /// <summary>
        /// A random, short path in the temp folder with the given extension. No file is created.
        /// </summary>
        public static string GetTempFileName(string extension)
        {
            string fileName = IOHelper.Path_GetRandomFileName();
            if (IOHelper.Path_HasExtension(fileName))
            {
                fileName = IOHelper.Path_ChangeExtension(fileName, extension);
            }
            else
            {
                fileName = fileName + extension;
            }
            return IOHelper.Path_Combine(IOHelper.Path_GetTempPath(), fileName);
        }

        public static string GetUniquePDFDocumentPath()
        {
            return IOHelper.Path_Combine(IOHelper.Path_GetTempPath(), Guid.NewGuid().ToString() + ".pdf");
        }

        /// <summary>
        /// An existing destination is replaced. A missing source does nothing.
        /// </summary>
        public static void CopyLongFile(string sourceFilePath, string destinationFilePath)
        {
            if (IOHelper.File_Exists(sourceFilePath))
            {
                if (IOHelper.File_Exists(destinationFilePath))
                {
                    IOHelper.File_Delete(destinationFilePath);
                }
                IOHelper.File_Copy(sourceFilePath, destinationFilePath);
            }
        }

        public static void MoveLongFile(string sourceFilePath, string destinationFilePath)
        {
            if (IOHelper.File_Exists(sourceFilePath))
            {
                if (IOHelper.File_Exists(destinationFilePath))
                {
                    IOHelper.File_Delete(destinationFilePath);
                }
                IOHelper.File_Move(sourceFilePath, destinationFilePath);
            }
        }

        /// <summary>
        /// PDF tools take plain Windows paths, so the long path limit of LongPaths.Helper
        /// applies.
        /// </summary>
        public static bool IsLongPathPDF(string filePath)
        {
            return LongPaths.Helper.IsLongPath(filePath);
        }

        /// <summary>
        /// Longer than MSWordFileFolderPathLimit, 259 when not set.
        /// </summary>
        public static bool IsLongPathWord(string filePath)
        {
            return !string.IsNullOrEmpty(filePath) && filePath.Length > GetPositiveIntegerSetting("MSWordFileFolderPathLimit", WORD_PATH_LIMIT);
        }

        /// <summary>
        /// Longer than MSExcelFileFolderPathLimit, 218 when not set.
        /// </summary>
        public static bool IsLongPathExcel(string filePath)
        {
            return !string.IsNullOrEmpty(filePath) && filePath.Length > GetPositiveIntegerSetting("MSExcelFileFolderPathLimit", EXCEL_PATH_LIMIT);
        }

        /// <summary>
        /// True when the file can be opened, or the folder listed, for reading.
        /// </summary>
        public static bool HasReadAccess(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            try
            {
                if (IOHelper.Directory_Exists(path))
                {
                    IOHelper.Directory_GetFileSystemEntries(path);
                    return true;
                }
                if (IOHelper.File_Exists(path))
                {
                    using (IOHelper.File_Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                    }
                    return true;
                }
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (SecurityException)
            {
            }
            catch (IOException)
            {
            }
            return false;
        }

        public static bool HasReadAccessForFolder(string folderPath)
        {
            return !string.IsNullOrEmpty(folderPath) && IOHelper.Directory_Exists(folderPath) && HasReadAccess(folderPath);
        }

        /// <summary>
        /// For a folder, a file is created in it and removed again; for a file, it is opened for
        /// writing without changing it.
        /// </summary>
        public static bool HasWriteAccess(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            try
            {
                if (IOHelper.Directory_Exists(path))
                {
                    string probeFile = IOHelper.Path_Combine(path, IOHelper.Path_GetRandomFileName());
                    using (IOHelper.File_Create(probeFile, 1, FileOptions.DeleteOnClose))
                    {
                    }
                    return true;
                }
                if (IOHelper.File_Exists(path))
                {
                    using (IOHelper.File_Open(path, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
                    {
                    }
                    return true;
                }
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (SecurityException)
            {
            }
            catch (IOException)
            {
            }
            return false;
        }

        public static void createDirectory(string folderPath)
        {
            if (!IOHelper.Directory_Exists(folderPath))
            {
                IOHelper.Directory_CreateDirectory(folderPath);
            }
        }

        public static byte[] FileToByteArray(string filePath)
        {
            return IOHelper.File_ReadAllBytes(filePath);
        }

        /// <summary>
        /// Bytes of all files in the folder and its subfolders.
        /// </summary>
        public static long DirectorySize(LongPaths.DirectoryInfo directoryInfo)
        {
            long size = 0;
            if (directoryInfo != null && directoryInfo.Exists)
            {
                foreach (LongPaths.FileInfo fileInfo in directoryInfo.GetFiles("*", SearchOption.AllDirectories))
                {
                    size += fileInfo.Length;
                }
            }
            return size;
        }

        /// <summary>
        /// Bytes free for the current user on the drive of the folder.
        /// </summary>
        public static long GetDriveFreeSpace(LongPaths.DirectoryInfo directoryInfo)
        {
            DriveInfo drive = new DriveInfo(IOHelper.Path_GetPathRoot(directoryInfo.FullName));
            return drive.AvailableFreeSpace;
        }

        public static string GetDefaultDownloadPath()
        {
            return IOHelper.Path_Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
        }

        /// <summary>
        /// Extension of the entry chosen in the export dialogs, whose filters list Excel (.xlsx),
        /// Excel 97-2003 (.xls) and CSV in that order. FilterIndex is 1-based; 0 means the first.
        /// </summary>
        public static string GetFilterValue(int filterIndex)
        {
            switch (filterIndex)
            {
                case 0:
                case 1:
                    return ".xlsx";
                case 2:
                    return ".xls";
                case 3:
                    return ".csv";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Shortens the workspace name inside a report file name until the whole path fits the
        /// Excel path limit. A path that cannot be shortened that way is returned unchanged.
        /// </summary>
        public static string VerifyFilePathForMSProducts(string filePath, string workspaceName)
        {
            if (string.IsNullOrEmpty(filePath) || string.IsNullOrEmpty(workspaceName))
            {
                return filePath;
            }

            int excess = filePath.Length - GetPositiveIntegerSetting("MSExcelFileFolderPathLimit", EXCEL_PATH_LIMIT);
            int nameIndex = filePath.LastIndexOf(workspaceName, StringComparison.Ordinal);
            if (excess <= 0 || nameIndex < 0 || workspaceName.Length <= excess)
            {
                return filePath;
            }

            return filePath.Substring(0, nameIndex)
                + workspaceName.Substring(0, workspaceName.Length - excess)
                + filePath.Substring(nameIndex + workspaceName.Length);
        }

        /// <summary>
        /// File name, without extension, to save in the folder: invalid characters become "_" and
        /// the name is cut so folder, name and extension fit in MAX_PATH. Empty when no name fits.
        /// </summary>
        public static string ReplaceNTruncateInvalidChars(string fileName, string folderPath, string extension)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return string.Empty;
            }

            string validName = RemoveInvalidCharactersFromWorkspaceName(fileName).Trim();
            int available = MAX_PATH_LENGTH - ((folderPath ?? string.Empty).Length + 1 + (extension ?? string.Empty).Length);
            if (available <= 0)
            {
                return string.Empty;
            }
            if (validName.Length > available)
            {
                validName = validName.Substring(0, available);
            }

            // Windows drops trailing dots and spaces from file names.
            return validName.TrimEnd('.', ' ');
        }

        /// <summary>
        /// Replaces every character that a file name cannot hold with "_", so a workspace name can
        /// be part of a report file name.
        /// </summary>
        public static string RemoveInvalidCharactersFromWorkspaceName(string workspaceName)
        {
            if (string.IsNullOrEmpty(workspaceName))
            {
                return workspaceName;
            }

            StringBuilder validName = new StringBuilder(workspaceName);
            char[] systemInvalidCharacters = IOHelper.Path_GetInvalidFileNameChars();
            for (int i = 0; i < validName.Length; i++)
            {
                if (Array.IndexOf(InvalidFileNameCharacters, validName[i]) >= 0 || Array.IndexOf(systemInvalidCharacters, validName[i]) >= 0)
                {
                    validName[i] = '_';
                }
            }
            return validName.ToString();
        }

        /// <summary>
        /// Converts a Word, Excel or PowerPoint file to PDF. The PDF gets the source's name in the
        /// destination folder (the temp folder when none is given) when useOriginalFileName is
        /// set, and a unique temp name otherwise. Empty when the type is not convertible or the
        /// conversion fails.
        /// </summary>
        public static string ConvertOfficeDocsToPDF(string sourceFilePath, string destinationFolder, bool useOriginalFileName)
        {
            string pdfFilePath;
            if (useOriginalFileName)
            {
                if (string.IsNullOrEmpty(destinationFolder))
                {
                    destinationFolder = IOHelper.Path_GetTempPath();
                }
                createDirectory(destinationFolder);
                pdfFilePath = IOHelper.Path_Combine(destinationFolder, IOHelper.Path_GetFileNameWithoutExtension(sourceFilePath) + ".pdf");
            }
            else
            {
                pdfFilePath = GetUniquePDFDocumentPath();
            }

            try
            {
                string extension = IOHelper.Path_GetExtension(sourceFilePath).ToLowerInvariant();
                if (Array.IndexOf(WordExtensions, extension) >= 0)
                {
                    AsposeConverter.ConvertWordToPdf(sourceFilePath, pdfFilePath);
                }
                else if (Array.IndexOf(ExcelExtensions, extension) >= 0)
                {
                    AsposeConverter.ConvertXlsToPdf(sourceFilePath, pdfFilePath);
                }
                else if (Array.IndexOf(PowerPointExtensions, extension) >= 0)
                {
                    AsposeConverter.ConvertPowerPointToPdf(sourceFilePath, pdfFilePath);
                }
                else
                {
                    return string.Empty;
                }

                if (IOHelper.File_Exists(pdfFilePath))
                {
                    return pdfFilePath;
                }
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
            }
            return string.Empty;
        }

        #endregion Files and folders

        #region Names and report text

        /// <summary>
        /// Doubles the quotes of a cell value. The result can be written as it is or between
        /// quotes.
        /// </summary>
        public static string EscapeCSVCellValue(string cellValue)
        {
            if (cellValue == null)
            {
                return string.Empty;
            }
            return cellValue.Replace("\"", "\"\"");
        }

        /// <summary>
        /// Quotes a value that holds a tab, a quote or a line break, so it stays one cell of a
        /// tab separated report.
        /// </summary>
        public static string EscapeCellValue(string cellValue)
        {
            if (cellValue == null)
            {
                return string.Empty;
            }
            if (cellValue.IndexOfAny(new char[] { '\t', '"', '\r', '\n' }) >= 0)
            {
                return "\"" + cellValue.Replace("\"", "\"\"") + "\"";
            }
            return cellValue;
        }

        /// <summary>
        /// A name starting with =, +, - or @ gets a leading apostrophe, so a spreadsheet opening
        /// the report shows it as text instead of running it as a formula.
        /// </summary>
        public static string EncodeWorkspaceNamesHavingExcelFormula(string workspaceName)
        {
            if (!string.IsNullOrEmpty(workspaceName) && "=+-@".IndexOf(workspaceName[0]) >= 0)
            {
                return "'" + workspaceName;
            }
            return workspaceName;
        }

        public static string TruncateAlertSubject(string alertSubject)
        {
            if (alertSubject != null && alertSubject.Length > ALERT_SUBJECT_MAX_LENGTH)
            {
                return alertSubject.Substring(0, ALERT_SUBJECT_MAX_LENGTH);
            }
            return alertSubject;
        }

        /// <summary>
        /// Fills [DOC_NAME] and [WS_NAME] of a subject template. A subject over the limit loses
        /// the end of the document name first, so the workspace name stays readable.
        /// </summary>
        public static string TruncateAlertSubjectNewDoc(string subjectTemplate, string documentName, string workspaceName)
        {
            if (subjectTemplate == null)
            {
                return null;
            }

            documentName = documentName ?? string.Empty;
            workspaceName = workspaceName ?? string.Empty;
            string subject = subjectTemplate.Replace(DOCUMENT_NAME_TOKEN, documentName).Replace(WORKSPACE_NAME_TOKEN, workspaceName);
            int excess = subject.Length - ALERT_SUBJECT_MAX_LENGTH;
            if (excess > 0 && documentName.Length > excess && subjectTemplate.Contains(DOCUMENT_NAME_TOKEN))
            {
                string shortDocumentName = documentName.Substring(0, documentName.Length - excess);
                subject = subjectTemplate.Replace(DOCUMENT_NAME_TOKEN, shortDocumentName).Replace(WORKSPACE_NAME_TOKEN, workspaceName);
            }
            return TruncateAlertSubject(subject);
        }

        /// <summary>
        /// Size with the largest unit that keeps the value at or above 0.9, for example 1024
        /// bytes as 1 KB.
        /// </summary>
        public static string BytesToString(double bytes)
        {
            string[] suffix =
            {
                GetResourceText("DW_FileSize_Bytes"), GetResourceText("DW_FileSize_KB"), GetResourceText("DW_FileSize_MB"),
                GetResourceText("DW_FileSize_GB"), GetResourceText("DW_FileSize_TB"), GetResourceText("DW_FileSize_PB"),
                GetResourceText("DW_FileSize_EB"), GetResourceText("DW_FileSize_ZB"), GetResourceText("DW_FileSize_YB")
            };
            int unit = 0;
            while (bytes >= 921.6 && unit < suffix.Length - 1)
            {
                bytes /= 1024;
                unit++;
            }
            return string.Format(GetResourceText("DW_FileSizeFormat"), bytes, suffix[unit]);
        }

        /// <summary>
        /// Duration as hours:minutes:seconds, hours counting past a day, for example "26:05:09".
        /// </summary>
        public string GetTimeSpan(TimeSpan timeSpan)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}:{2:00}", (int)timeSpan.TotalHours, Math.Abs(timeSpan.Minutes), Math.Abs(timeSpan.Seconds));
        }

        /// <summary>
        /// True for a name that starts with an index such as "1.2.3 " before the title.
        /// </summary>
        public static bool ContentNameHasIndex(string contentName)
        {
            return !string.IsNullOrEmpty(contentName) && Regex.IsMatch(contentName, @"^\d+(\.\d+)*\.?\s+\S");
        }

        /// <summary>
        /// Removes a leading index, so "1.2 Report.pdf" becomes "Report.pdf".
        /// </summary>
        public static string TrimIndexNumberFromContentName(string contentName)
        {
            if (!ContentNameHasIndex(contentName))
            {
                return contentName;
            }
            return Regex.Replace(contentName, @"^\d+(\.\d+)*\.?\s+", string.Empty);
        }

        /// <summary>
        /// A 5.x index is dotted numbers in braces, for example "{1.2.10}".
        /// </summary>
        public static bool IsValidIndexFor5X(string index)
        {
            return !string.IsNullOrEmpty(index) && Regex.IsMatch(index, @"^\{\d+(\.\d+)*\}$");
        }

        /// <summary>
        /// Removes the characters a folder name cannot hold, as a new folder does. A name made only
        /// of such characters keeps one "_" for each.
        /// </summary>
        public static string FolderNameRemoveIllegalChars(string folderName, char[] notAllowedChars, bool trimIndexes)
        {
            if (string.IsNullOrEmpty(folderName))
            {
                return folderName;
            }

            folderName = RemoveCharacters(folderName, notAllowedChars);
            if (trimIndexes)
            {
                folderName = TrimIndexNumberFromContentName(folderName);
            }
            return folderName;
        }

        /// <summary>
        /// Removes the characters a document name cannot hold and then the characters it cannot
        /// start with, as a new document does. An emptied name becomes "_".
        /// </summary>
        public static string DocumentNameRemoveIllegalChars(string documentName, char[] notAllowedChars, char[] notAllowedStartingChars, bool trimIndexes)
        {
            if (string.IsNullOrEmpty(documentName))
            {
                return documentName;
            }

            documentName = RemoveCharacters(documentName, notAllowedChars);
            if (notAllowedStartingChars != null)
            {
                while (Array.IndexOf(notAllowedStartingChars, documentName[0]) >= 0)
                {
                    documentName = documentName.Remove(0, 1);
                    if (documentName.Length == 0)
                    {
                        documentName = "_";
                    }
                }
            }
            if (trimIndexes)
            {
                documentName = TrimIndexNumberFromContentName(documentName);
            }
            return documentName;
        }

        /// <summary>
        /// True when the name holds an HTML character reference such as "&amp;lt;" or "&amp;#92;".
        /// </summary>
        public static bool HasAnyEncodedCharacters(string name)
        {
            return !string.IsNullOrEmpty(name) && Regex.IsMatch(name, "&(#[0-9]+|#[xX][0-9a-fA-F]+|[a-zA-Z]+);");
        }

        /// <summary>
        /// True when the name holds an encoded form of one of the characters a group name cannot
        /// hold, for example "&amp;lt;" for "&lt;".
        /// </summary>
        public static bool HasGroupnameAnyEncodedCharacters(string groupName, char[] notAllowedChars)
        {
            if (string.IsNullOrEmpty(groupName) || notAllowedChars == null)
            {
                return false;
            }

            foreach (char notAllowed in notAllowedChars)
            {
                foreach (string encodedForm in GetEncodedForms(notAllowed))
                {
                    if (groupName.IndexOf(encodedForm, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Replaces the encoded forms of the given characters with the replacement text.
        /// </summary>
        public static string ReplaceUnsupportedEncodedChars(string name, char[] notAllowedChars, string replacement)
        {
            if (string.IsNullOrEmpty(name) || notAllowedChars == null)
            {
                return name;
            }

            foreach (char notAllowed in notAllowedChars)
            {
                foreach (string encodedForm in GetEncodedForms(notAllowed))
                {
                    name = Regex.Replace(name, Regex.Escape(encodedForm), (replacement ?? string.Empty).Replace("$", "$$"), RegexOptions.IgnoreCase);
                }
            }
            return name;
        }

        /// <summary>
        /// Host part of a URL, for example "example.com" for "https://example.com/services".
        /// </summary>
        public static string GetDomainNameFromURL(string url)
        {
            Uri uri;
            if (!string.IsNullOrEmpty(url) && Uri.TryCreate(url.Trim(), UriKind.Absolute, out uri))
            {
                return uri.Host;
            }
            return string.Empty;
        }

        private static string RemoveCharacters(string name, char[] notAllowedChars)
        {
            if (notAllowedChars == null || name.IndexOfAny(notAllowedChars) < 0)
            {
                return name;
            }

            string[] parts = name.Split(notAllowedChars);
            string cleanName = string.Join(string.Empty, parts);
            if (cleanName.Length == 0)
            {
                cleanName = string.Join("_", parts);
            }
            return cleanName;
        }

        private static IEnumerable<string> GetEncodedForms(char character)
        {
            int code = character;
            List<string> encodedForms = new List<string>();
            encodedForms.Add("&#" + code.ToString(CultureInfo.InvariantCulture) + ";");
            encodedForms.Add("&#x" + code.ToString("x", CultureInfo.InvariantCulture) + ";");
            string htmlEncoded = WebUtility.HtmlEncode(character.ToString());
            if (htmlEncoded.Length > 1)
            {
                encodedForms.Add(htmlEncoded);
            }
            return encodedForms;
        }

        private static string GetResourceText(string key)
        {
            return global::Lanvivio.Common.ILResources.ILResources.GetString(key);
        }

        #endregion Names and report text

        #region Validation

        public static bool IsValidEMail(string emailAddress)
        {
            return !string.IsNullOrEmpty(emailAddress) && Regex.IsMatch(emailAddress.Trim(), @"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$");
        }

        /// <summary>
        /// Sign-in ids are e-mail addresses.
        /// </summary>
        public static bool IsValidUserName(string userName)
        {
            return IsValidEMail(userName);
        }

        /// <summary>
        /// Digits with the usual separators, at least one digit; for example "+1 (212) 555-0100
        /// x12".
        /// </summary>
        public static bool IsValidPhoneNumber(string phoneNumber)
        {
            return !string.IsNullOrEmpty(phoneNumber) && Regex.IsMatch(phoneNumber.Trim(), @"^\+?[0-9 ().\-/]*[0-9][0-9 ().\-/]*((x|ext\.?)\s*[0-9]+)?$", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// An empty link is allowed; anything else must be an absolute http or https URL.
        /// </summary>
        public static bool IsValidURL(string url)
        {
            if (string.IsNullOrEmpty(url) || url.Trim().Length == 0)
            {
                return true;
            }

            Uri uri;
            return Uri.TryCreate(url.Trim(), UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// A domain such as "example.co.uk": labels of letters, digits and inner hyphens, ending
        /// in a top-level domain of letters.
        /// </summary>
        public static bool IsValidDomainName(string domainName)
        {
            return !string.IsNullOrEmpty(domainName)
                && Regex.IsMatch(domainName.Trim(), @"^([a-zA-Z0-9]([a-zA-Z0-9\-]{0,61}[a-zA-Z0-9])?\.)+[a-zA-Z]{2,}$");
        }

        /// <summary>
        /// Whether a document, given by mime type or by extension, can be protected: PDFs always,
        /// Office documents only in a workspace with IRM.
        /// </summary>
        public static bool IsValidProtectionDocument(string mimeTypeOrExtension, bool isIRMEnabled)
        {
            if (string.IsNullOrEmpty(mimeTypeOrExtension))
            {
                return false;
            }

            string type = mimeTypeOrExtension.Trim().ToLowerInvariant();
            if (type == ".pdf" || type == "pdf" || type == "application/pdf")
            {
                return true;
            }
            return isIRMEnabled && (IsValidIRMDocument(type) || Array.IndexOf(IRMMimeTypes, type) >= 0);
        }

        /// <summary>
        /// Whether IRM can protect a file of this extension.
        /// </summary>
        public static bool IsValidIRMDocument(string fileExtension)
        {
            if (string.IsNullOrEmpty(fileExtension))
            {
                return false;
            }

            string extension = fileExtension.Trim().ToLowerInvariant();
            if (!extension.StartsWith("."))
            {
                extension = "." + extension;
            }
            return Array.IndexOf(IRMExtensions, extension) >= 0;
        }

        #endregion Validation

        #region Dates

        /// <summary>
        /// Milliseconds since 1970-01-01 UTC, as the server exchanges dates.
        /// </summary>
        public static long ConvertDateTimeToJavaMiliSecond(DateTime dateTime)
        {
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return (dateTime.ToUniversalTime().Ticks - epoch.Ticks) / TimeSpan.TicksPerMillisecond;
        }

        /// <summary>
        /// Local time of a server date given in milliseconds since 1970-01-01 UTC.
        /// </summary>
        public static DateTime ConvertJavaMiliSecondToDateTime(long javaMilliseconds)
        {
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return epoch.Add(new TimeSpan(javaMilliseconds * TimeSpan.TicksPerMillisecond)).ToLocalTime();
        }

        /// <summary>
        /// Compares two date field values by day. Each may be server milliseconds or a date text;
        /// values that are not dates are compared as text.
        /// </summary>
        public static bool CompareDate(string firstDate, string secondDate)
        {
            DateTime first;
            DateTime second;
            if (TryGetDate(firstDate, out first) && TryGetDate(secondDate, out second))
            {
                return first.Date == second.Date;
            }
            return string.Equals(firstDate, secondDate);
        }

        private static bool TryGetDate(string value, out DateTime date)
        {
            date = DateTime.MinValue;
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            long milliseconds;
            if (long.TryParse(value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out milliseconds))
            {
                date = ConvertJavaMiliSecondToDateTime(milliseconds);
                return true;
            }
            return DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out date);
        }

        #endregion Dates

        #region Encryption

        /// <summary>
        /// Protects a value for the current Windows user. False, with an empty result, when it
        /// cannot be protected.
        /// </summary>
        public static bool DPAPIEncryptValue(string value, out string protectedValue)
        {
            protectedValue = string.Empty;
            try
            {
                byte[] protectedBytes = ProtectedData.Protect(Encoding.UTF8.GetBytes(value), null, DataProtectionScope.CurrentUser);
                protectedValue = Convert.ToBase64String(protectedBytes);
                return true;
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
                return false;
            }
        }

        /// <summary>
        /// False when the value was not protected by DPAPIEncryptValue for this user; the result
        /// then holds the value as given, which is how values saved unprotected are read back.
        /// </summary>
        public static bool DPAPIDecryptValue(string protectedValue, out string value)
        {
            value = protectedValue;
            try
            {
                byte[] valueBytes = ProtectedData.Unprotect(Convert.FromBase64String(protectedValue), null, DataProtectionScope.CurrentUser);
                value = Encoding.UTF8.GetString(valueBytes);
                return true;
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
                return false;
            }
        }

        /// <summary>
        /// AES encryption with a 32 character key. Returns the IV (a new one when none is given)
        /// and the Base64 cipher text, in that order, or null when encryption fails.
        /// </summary>
        public static ArrayList EncryptString(string plainText, string key, byte[] initializationVector)
        {
            try
            {
                byte[] keyBytes = new byte[32];
                byte[] givenKeyBytes = Encoding.UTF8.GetBytes(key);
                Array.Copy(givenKeyBytes, keyBytes, Math.Min(givenKeyBytes.Length, keyBytes.Length));

                using (RijndaelManaged aes = new RijndaelManaged())
                {
                    aes.Key = keyBytes;
                    if (initializationVector != null)
                    {
                        aes.IV = initializationVector;
                    }
                    else
                    {
                        aes.GenerateIV();
                    }

                    using (ICryptoTransform encryptor = aes.CreateEncryptor())
                    {
                        byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
                        byte[] cipherBytes = encryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length);

                        ArrayList encrypted = new ArrayList();
                        encrypted.Add(aes.IV);
                        encrypted.Add(Convert.ToBase64String(cipherBytes));
                        return encrypted;
                    }
                }
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
                return null;
            }
        }

        /// <summary>
        /// PBKDF2 (1000 iterations) of the text with the salt, as 64 lower-case hex digits.
        /// </summary>
        public static string GeneratePBKDF2Hash(string text, string salt)
        {
            using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(text, Encoding.UTF8.GetBytes(salt), 1000))
            {
                byte[] hash = pbkdf2.GetBytes(32);
                StringBuilder hexHash = new StringBuilder(hash.Length * 2);
                foreach (byte hashByte in hash)
                {
                    hexHash.Append(hashByte.ToString("x2", CultureInfo.InvariantCulture));
                }
                return hexHash.ToString();
            }
        }

        /// <summary>
        /// Random lower-case letters and digits.
        /// </summary>
        public static string GenerateRandomString(int length)
        {
            byte[] randomBytes = new byte[length];
            using (RNGCryptoServiceProvider random = new RNGCryptoServiceProvider())
            {
                random.GetBytes(randomBytes);
            }

            StringBuilder randomText = new StringBuilder(length);
            foreach (byte randomByte in randomBytes)
            {
                randomText.Append(RANDOM_STRING_CHARACTERS[randomByte % RANDOM_STRING_CHARACTERS.Length]);
            }
            return randomText.ToString();
        }

        /// <summary>
        /// Salt of the SSO partner lookup; it goes into the URL, so only letters and digits.
        /// </summary>
        public static string GenerateRandomStringForSSO(int length)
        {
            return GenerateRandomString(length);
        }

        #endregion Encryption
    }
}
