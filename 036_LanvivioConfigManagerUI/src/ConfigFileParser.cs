/*
 * Moves the adapter's configuration options to and from an XML file. ExportConfigurationOptions
 * reads each option held by the shared m_Adapter and writes one section per option under a single
 * root element. Before writing, it refreshes a few flags from the worker and service app config
 * files. PopulateDataFromConfigFile loads such a file and passes each section it finds to a
 * matching Populate method. That method builds a fresh option object, stores it in the shared
 * m_configOption and calls PopulateAdapterOption to swap it into the adapter's list. Users are
 * read last and are checked against the platform one by one; both entry points clear the shared
 * errors list and return false on failure.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using GARRORIX.AdminSettings.Platform.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.GARRORIX.AdminSettings.Platform;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.ConfigurationUpdate;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.ConfigManagerUI
{
	/// <summary>
	/// All members are static, so every caller shares the adapter, the error list and the option
	/// being built. Both entry points dereference m_Adapter without a null check, so it has to be
	/// assigned before either one runs.
	/// </summary>
	public class ConfigFileParser
	{
		/// <summary>
		/// Source of every option read on export and the list that import writes back into. Options
		/// are requested by type, and each export section checks the result for null before using
		/// it.
		/// </summary>
		public static IAdapter m_Adapter = null;
		/// <summary>
		/// Replaced with a new list at the start of each export or import, so callers read it after
		/// the call returns. It holds both fatal messages and warnings, such as rejected users,
		/// that do not make the import return false.
		/// </summary>
		public static List<string> errors;
		/// <summary>
		/// Holds the option most recently built by a Populate method. PopulateAdapterOption reads
		/// it, and during user import ValidateUser adds each accepted user to it, so it must hold a
		/// UserManagement before ValidateUser runs.
		/// </summary>
		static IConfigOption m_configOption = null;

		/// <summary>
		/// Element names shared by export and import, so renaming one changes the format in both
		/// directions. The domain exclusion, notification e-mail list and user sections use string
		/// literals instead.
		/// </summary>
		private const string ExecutionOptionsNode = "ExecutionOptions";
		private const string UnsupportedCharsSettingsOptionsNode = "UnsupportedCharsSettings";
		private const string ProcessingOptionsNode = "ProcessingOptions";
		private const string RoleExclusionOptionsNode = "RoleExclusionOptions";
		private const string ProtectionPeriodOptionsNode = "ProtectionPeriodOptions";
		private const string FileDownloadOptionsNode = "FileDownloadOptions";
		private const string EmailSetupOptionsNode = "EmailSetupOptions";
		private const string EmailNotificationOptionsNode = "EmailNotificationOptions";
		private const string EmailInitiateOptionsNode = "EmailInitiateOptions";
		private const string EmailCompleteOptionsNode = "EmailCompleteOptions";
		private const string InputXMLOptionsNode = "InputXMLOptions";
		private const string OutputXMLOptionsNode = "OutputXMLOptions";
		private const string ArchiveOptionsNode = "ArchiveOptions";
		private const string ScheduleJobOptionsNode = "ScheduleJobOptions";

		static bool IsValidEmail(string EMailId)
		{
			string strRegex = @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";
			if (Regex.IsMatch(EMailId, strRegex))
				return true;
			else
				return false;
		}

		/// <summary>
		/// Writes the whole configuration to exportFilePath and returns true. If any exception
		/// escapes while writing, it adds one message to errors and returns false. Every section
		/// element is written even when the adapter has no option of that type, in which case it is
		/// left empty; the scheduled jobs section is the exception and is omitted when there are no
		/// jobs. Import looks sections up by name, so their order in the output does not matter.
		/// </summary>
		internal static bool ExportConfigurationOptions(string exportFilePath)
		{
			errors = new List<string>();
			try
			{
				// Three-space indenting keeps the output readable for hand edits. The XML
				// declaration is left out, and CloseOutput makes disposing the writer close the
				// underlying file.
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = true;
				settings.IndentChars = "   ";
				settings.CloseOutput = true;
				settings.OmitXmlDeclaration = true;
				// Any failure while deleting the existing file is ignored, and the export still
				// goes on to open the path for writing.
				try
				{
					if (File.Exists(exportFilePath))
						File.Delete(exportFilePath);
				}
				catch
				{
				}

				using (XmlWriter writer = XmlWriter.Create(exportFilePath, settings))
				{
					writer.WriteStartElement("MELTEVELConfigOptions");

					#region User Configuration Options
					// Credentials are never written. For each user, Password, ClientId and
					// ClientSecret appear only as empty attributes, and only when the user has a
					// ticket, client id or client secret, so the output shows which kind of login
					// was used. Import rejects empty ClientId or ClientSecret values, so these
					// have to be filled in before the file is read back.
					writer.WriteStartElement("UserManagementOptions");
					writer.WriteStartElement("Users");
					IConfigOption userConfigOption = m_Adapter.GetConfigOption(typeof(UserManagement));
					if (userConfigOption != null)
					{
						IUserManagement userManagement = userConfigOption as IUserManagement;
						// Relies on the option returned for UserManagement implementing
						// IUserManagement; otherwise the as cast yields null.
						CSAUser[] allUsers = userManagement.GetUserDetails();
						if (allUsers != null && allUsers.Length > 0)
						{
							foreach (CSAUser user in allUsers)
							{
								writer.WriteStartElement("User");
								writer.WriteAttributeString("Id", user.UserId);
								if (!string.IsNullOrEmpty(user.Ticket))
									writer.WriteAttributeString("Password", string.Empty);
								if (!string.IsNullOrEmpty(user.ClientId))
									writer.WriteAttributeString("ClientId", string.Empty);
								if (!string.IsNullOrEmpty(user.ClientSecret))
									writer.WriteAttributeString("ClientSecret", string.Empty);
								// bool.ToString gives 'True' or 'False'. Import passes this value
								// to Convert.ToBoolean, which accepts either case.
								writer.WriteAttributeString("DMSAdmin", user.DMSAdminChecked.ToString());
								writer.WriteEndElement();
							}
						}
					}
					writer.WriteEndElement();
					writer.WriteEndElement();
					#endregion

					#region Execution Configuration Options
					writer.WriteStartElement(ExecutionOptionsNode);
					// Before anything is written, the upload, download and bandwidth flags are
					// refreshed from the worker process app config, and session sharing is
					// refreshed from the service app config. Both files are looked up in the
					// folder of the entry assembly. The values are assigned onto the option
					// returned by GetConfigOption before it is written.
					IConfigOption executionConfigOption = m_Adapter.GetConfigOption(typeof(ExecutionOptions));
					if (executionConfigOption != null)
					{
						bool enableConcurrentUploads = false;
						bool enableConcurrentDownloads = false;
						bool checkNetworkBandwidthForFileTransfer = false;
						string meltevelWorkerProcessAppConfigPath = "MELTEVELWorkerProcess.exe.config";
						string appPath = Lanvivio.Common.Utilities.LongPaths.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
						meltevelWorkerProcessAppConfigPath = Lanvivio.Common.Utilities.LongPaths.Path.Combine(appPath, meltevelWorkerProcessAppConfigPath);
						// When the file is missing, the flags keep the option's current values.
						// When it exists, a key that is absent or unparseable gives false, because
						// the locals start at false and bool.TryParse writes false on failure.
						if (Lanvivio.Common.Utilities.LongPaths.File.Exists(meltevelWorkerProcessAppConfigPath))
						{
							// setAppConfigFile selects which file AppConfigUpdate works on, so it
							// must run before GetAllAppSettings. The session sharing block below
							// switches to a different file the same way.
							AppConfigUpdate.setAppConfigFile(meltevelWorkerProcessAppConfigPath);
							Dictionary<string, string> ConfigSettings = AppConfigUpdate.GetAllAppSettings();
							if (ConfigSettings != null && ConfigSettings.Count > 0)
							{
								if (ConfigSettings.ContainsKey("EnableConcurrentUploads"))
									bool.TryParse(ConfigSettings["EnableConcurrentUploads"], out enableConcurrentUploads);
								if (ConfigSettings.ContainsKey("EnableConcurrentDownloads"))
									bool.TryParse(ConfigSettings["EnableConcurrentDownloads"], out enableConcurrentDownloads);
								if (ConfigSettings.ContainsKey("CheckNetworkBandwidthForFileTransfer"))
									bool.TryParse(ConfigSettings["CheckNetworkBandwidthForFileTransfer"], out checkNetworkBandwidthForFileTransfer);
							}
							(executionConfigOption as IExecutionOptions).AllowConcurrentDownloads = enableConcurrentDownloads;
							(executionConfigOption as IExecutionOptions).AllowConcurrentUploads = enableConcurrentUploads;
							(executionConfigOption as IExecutionOptions).UtilizeNetworkBandwidth = checkNetworkBandwidthForFileTransfer;
						}
						bool useSessionSharing = false;
						string csaServiceAppConfigPath = "CSAService.exe.config";
						string csaAppPath = Lanvivio.Common.Utilities.LongPaths.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
						csaServiceAppConfigPath = Lanvivio.Common.Utilities.LongPaths.Path.Combine(csaAppPath, csaServiceAppConfigPath);
						if (Lanvivio.Common.Utilities.LongPaths.File.Exists(csaServiceAppConfigPath))
						{
							AppConfigUpdate.setAppConfigFile(csaServiceAppConfigPath);
							Dictionary<string, string> ConfigSettings = AppConfigUpdate.GetAllAppSettings();
							if (ConfigSettings != null && ConfigSettings.Count > 0)
							{
								if (ConfigSettings.ContainsKey("UseSessionSharing"))
									bool.TryParse(ConfigSettings["UseSessionSharing"], out useSessionSharing);
							}
							(executionConfigOption as IExecutionOptions).EnableSessionSharing = useSessionSharing;
						}
						// The four integer settings are written as plain numbers. On import,
						// LoginAttempts and ReLoginWaitPeriod are accepted only from 0 to 100,
						// UpdateFrequency from 1 to 365 and MaxConcurrentProcesses from 1 to 10;
						// values outside these ranges are dropped without a message.
						writer.WriteStartElement("LoginAttempts");
						writer.WriteString(((executionConfigOption as IExecutionOptions).LoginAttempts).ToString());
						writer.WriteEndElement();
						writer.WriteStartElement("ReLoginWaitPeriod");
						writer.WriteString(((executionConfigOption as IExecutionOptions).ReLoginWaitPeriod).ToString());
						writer.WriteEndElement();
						// Lower-cased because import turns CheckForUpdates on only for the exact
						// text 'true'. The concurrency flags further down are written as 'True' or
						// 'False', which bool.TryParse accepts on import.
						writer.WriteStartElement("CheckForUpdates");
						writer.WriteString(((executionConfigOption as IExecutionOptions).CheckForUpdates).ToString().ToLower());
						writer.WriteEndElement();
						writer.WriteStartElement("UpdateFrequency");
						writer.WriteString(((executionConfigOption as IExecutionOptions).UpdateFrequency).ToString());
						writer.WriteEndElement();
						writer.WriteStartElement("MaxConcurrentProcesses");
						writer.WriteString(((executionConfigOption as IExecutionOptions).MaxConcurrentProcesses).ToString());
						writer.WriteEndElement();
						writer.WriteStartElement("AllowConcurrentUploads");
						writer.WriteString(((executionConfigOption as IExecutionOptions).AllowConcurrentUploads).ToString());
						writer.WriteEndElement();
						writer.WriteStartElement("AllowConcurrentDownloads");
						writer.WriteString(((executionConfigOption as IExecutionOptions).AllowConcurrentDownloads).ToString());
						writer.WriteEndElement();
						writer.WriteStartElement("UtilizeNetworkBandwidth");
						writer.WriteString(((executionConfigOption as IExecutionOptions).UtilizeNetworkBandwidth).ToString());
						writer.WriteEndElement();
						writer.WriteStartElement("EnableSessionSharing");
						writer.WriteString(((executionConfigOption as IExecutionOptions).EnableSessionSharing).ToString());
						writer.WriteEndElement();
					}
					writer.WriteEndElement();
					#endregion

					#region "Unsupported Chars" chars settings
					writer.WriteStartElement(UnsupportedCharsSettingsOptionsNode);
					// The as casts assume the returned option is an UnsupportedCharsSettings. The
					// four replacement characters are written as stored. The five flags are
					// written in lower case because import treats only 'true' as set.
					IConfigOption UnsupportedCharSettingsConfigOption = m_Adapter.GetConfigOption(typeof(UnsupportedCharsSettings));
					if (UnsupportedCharSettingsConfigOption != null)
					{
						writer.WriteStartElement("IsReplaceOrRemoveInvalidChars");
						writer.WriteString((UnsupportedCharSettingsConfigOption as UnsupportedCharsSettings).IsReplaceOrRemoveInvalidChars.ToString().ToLower());
						writer.WriteEndElement();

						writer.WriteStartElement("UserNameReplacementChar");
						writer.WriteString((UnsupportedCharSettingsConfigOption as UnsupportedCharsSettings).UserNameReplacementChar);
						writer.WriteEndElement();

						writer.WriteStartElement("OrgNameReplacementChar");
						writer.WriteString((UnsupportedCharSettingsConfigOption as UnsupportedCharsSettings).OrgNameReplacementChar);
						writer.WriteEndElement();

						writer.WriteStartElement("GroupNameReplacementChar");
						writer.WriteString((UnsupportedCharSettingsConfigOption as UnsupportedCharsSettings).GroupNameReplacementChar);
						writer.WriteEndElement();

						writer.WriteStartElement("PhoneNoReplacementChar");
						writer.WriteString((UnsupportedCharSettingsConfigOption as UnsupportedCharsSettings).PhoneNoReplacementChar);
						writer.WriteEndElement();

						writer.WriteStartElement("RemoveUserNameInvalidChars");
						writer.WriteString((UnsupportedCharSettingsConfigOption as UnsupportedCharsSettings).RemoveUserNameInvalidChars.ToString().ToLower());
						writer.WriteEndElement();

						writer.WriteStartElement("RemoveOrgInvalidChars");
						writer.WriteString((UnsupportedCharSettingsConfigOption as UnsupportedCharsSettings).RemoveOrgInvalidChars.ToString().ToLower());
						writer.WriteEndElement();

						writer.WriteStartElement("RemoveGroupInvalidChars");
						writer.WriteString((UnsupportedCharSettingsConfigOption as UnsupportedCharsSettings).RemoveGroupInvalidChars.ToString().ToLower());
						writer.WriteEndElement();

						writer.WriteStartElement("RemovePhoneInvalidChars");
						writer.WriteString((UnsupportedCharSettingsConfigOption as UnsupportedCharsSettings).RemovePhoneInvalidChars.ToString().ToLower());
						writer.WriteEndElement();
					}
					writer.WriteEndElement();
					#endregion

					writer.WriteStartElement(ProcessingOptionsNode);
					// Every boolean in this section is lower-cased because import compares it with
					// the literal 'true' or 'false'. The role and language are written as enum
					// names from ToString, which import checks with Enum.IsDefined.
					IConfigOption processConfigOption = m_Adapter.GetConfigOption(typeof(ProcessingOptions));
					if (processConfigOption != null)
					{
						writer.WriteStartElement("DefaultParticipantRole");
						writer.WriteString((processConfigOption as ProcessingOptions).DefaultParticipantRole.ToString());
						writer.WriteEndElement();
						writer.WriteStartElement("DefaultLanguagePreference");
						writer.WriteString((processConfigOption as ProcessingOptions).DefaultLanguagePreference.ToString());
						writer.WriteEndElement();
						writer.WriteStartElement("SendAlertImmediately");
						writer.WriteString((processConfigOption as ProcessingOptions).SendAlertImmediately.ToString().ToLower());
						writer.WriteEndElement();
						writer.WriteStartElement("CreateFoldersOption");
						writer.WriteString((processConfigOption as ProcessingOptions).CreateFoldersOption.ToString().ToLower());
						writer.WriteEndElement();
						writer.WriteStartElement("DeleteUploadFile");
						writer.WriteString((processConfigOption as ProcessingOptions).DeleteUploadFile.ToString().ToLower());
						writer.WriteEndElement();
						writer.WriteStartElement("CreateGroupsOption");
						writer.WriteString((processConfigOption as ProcessingOptions).CreateGroupsOption.ToString().ToLower());
						writer.WriteEndElement();
						writer.WriteStartElement("DeleteGroupOption");
						writer.WriteString((processConfigOption as ProcessingOptions).DeleteGroupOption.ToString().ToLower());
						writer.WriteEndElement();
						// The three group-type flags are written only while DeleteGroupOption is
						// true. This matches import, which reads them only in that case.
						if ((processConfigOption as ProcessingOptions).DeleteGroupOption == true)
						{
							writer.WriteStartElement("WorkspaceGroup");
							writer.WriteString((processConfigOption as ProcessingOptions).WorkspaceGroup.ToString().ToLower());
							writer.WriteEndElement();
							writer.WriteStartElement("BuyerGroup");
							writer.WriteString((processConfigOption as ProcessingOptions).BuyerGroup.ToString().ToLower());
							writer.WriteEndElement();
							writer.WriteStartElement("CollaborationGroup");
							writer.WriteString((processConfigOption as ProcessingOptions).CollaborationGroup.ToString().ToLower());
							writer.WriteEndElement();
						}
						// Written only when settings are present, and the contents depend on
						// ReconcileType. GROUP_ATTRIBUTE writes the attribute labels and values,
						// GROUP_SETTING writes the three group-type flags, and any other type
						// writes just the type and the exchange flag.
						if ((processConfigOption as ProcessingOptions).GroupReconcileSettings != null)
						{
							writer.WriteStartElement("GroupReconcileSettings");
							writer.WriteStartElement("RemoveUsersFromExchange");
							writer.WriteString((processConfigOption as ProcessingOptions).GroupReconcileSettings.RemoveUsersFromExchange.ToString().ToLower());
							writer.WriteEndElement();
							writer.WriteStartElement("ReconcileType");
							writer.WriteString((processConfigOption as ProcessingOptions).GroupReconcileSettings.ReconcileType.ToString());
							writer.WriteEndElement();
							if ((processConfigOption as ProcessingOptions).GroupReconcileSettings.ReconcileType == GroupReconciliationTypes.GROUP_ATTRIBUTE)
							{
								// All attributes are written as sibling label and value elements
								// inside one GroupAttributes element, so two attributes give
								// Label, Values, Label, Values. Import reads only the first
								// AttributeLabel and the first AttributeValues it finds.
								if ((processConfigOption as ProcessingOptions).GroupReconcileSettings.GroupAttributes != null && (processConfigOption as ProcessingOptions).GroupReconcileSettings.GroupAttributes.Count > 0)
								{
									writer.WriteStartElement("GroupAttributes");
									foreach (GroupReconciliationAttribute groupAttribute in (processConfigOption as ProcessingOptions).GroupReconcileSettings.GroupAttributes)
									{
										if (!string.IsNullOrEmpty(groupAttribute.AttributeLabel))
										{
											writer.WriteStartElement("AttributeLabel");
											writer.WriteString(groupAttribute.AttributeLabel);
											writer.WriteEndElement();
										}
										if (groupAttribute.AttributeValues != null && groupAttribute.AttributeValues.Count > 0)
										{
											writer.WriteStartElement("AttributeValues");
											foreach (string attribVal in groupAttribute.AttributeValues)
											{
												writer.WriteStartElement("AttributeValue");
												writer.WriteString(attribVal);
												writer.WriteEndElement();
											}
											writer.WriteEndElement();
										}
									}
									writer.WriteEndElement();
								}
							}
							else if ((processConfigOption as ProcessingOptions).GroupReconcileSettings.ReconcileType == GroupReconciliationTypes.GROUP_SETTING)
							{
								writer.WriteStartElement("IsWorkspace");
								// Each flag is written in lower case, the only form the import
								// reads as set.
								writer.WriteString((((processConfigOption as ProcessingOptions).GroupReconcileSettings.GroupTypeFilters).HasFlag(GroupFilterTypes.IS_WORKSPACE)).ToString().ToLower());
								writer.WriteEndElement();
								writer.WriteStartElement("IsBuyer");
								writer.WriteString((((processConfigOption as ProcessingOptions).GroupReconcileSettings.GroupTypeFilters).HasFlag(GroupFilterTypes.IS_BUYER)).ToString().ToLower());
								writer.WriteEndElement();
								writer.WriteStartElement("IsCollaboration");
								writer.WriteString((((processConfigOption as ProcessingOptions).GroupReconcileSettings.GroupTypeFilters).HasFlag(GroupFilterTypes.IS_COLLABORATION)).ToString().ToLower());
								writer.WriteEndElement();
							}
							writer.WriteEndElement();
						}
					}
					writer.WriteEndElement();

					writer.WriteStartElement(RoleExclusionOptionsNode);
					IConfigOption roleExclusionConfigOption = m_Adapter.GetConfigOption(typeof(RoleExclusionOptions));
					// Each excluded role is written as a Role element holding the enum name.
					// Import upper-cases the name before Enum.IsDefined, so only enum names that
					// are already upper case pass that check.
					if (roleExclusionConfigOption != null && (roleExclusionConfigOption as RoleExclusionOptions).ExcludedRoles != null && (roleExclusionConfigOption as RoleExclusionOptions).ExcludedRoles.Count > 0)
					{
						writer.WriteStartElement("RolesToExclude");
						foreach (WorkspaceUserRoleType excludeRole in (roleExclusionConfigOption as RoleExclusionOptions).ExcludedRoles)
						{
							writer.WriteStartElement("Role");
							writer.WriteAttributeString("Name", excludeRole.ToString());
							writer.WriteEndElement();
						}
						writer.WriteEndElement();
					}
					writer.WriteEndElement();

					writer.WriteStartElement("DomainExclusionOptions");
					IConfigOption domainExclusionConfigOption = m_Adapter.GetConfigOption(typeof(DomainExclusionOptions));
					// The RolesToExclude, DomainsToExclude and EMailList wrappers are written only
					// when their list has items, but the outer section element is always written.
					// An empty list therefore round-trips as an empty section, which import skips,
					// leaving the adapter's current list untouched.
					if (domainExclusionConfigOption != null && (domainExclusionConfigOption as DomainExclusionOptions).ExcludedEDomains != null && (domainExclusionConfigOption as DomainExclusionOptions).ExcludedEDomains.Count > 0)
					{
						writer.WriteStartElement("DomainsToExclude");
						foreach (string eDomain in (domainExclusionConfigOption as DomainExclusionOptions).ExcludedEDomains)
						{
							writer.WriteStartElement("Domain");
							writer.WriteAttributeString("Name", eDomain.ToString());
							writer.WriteEndElement();
						}
						writer.WriteEndElement();
					}
					writer.WriteEndElement();

					writer.WriteStartElement(ProtectionPeriodOptionsNode);
					IConfigOption protectionPeriodConfigOption = m_Adapter.GetConfigOption(typeof(ProtectionPeriodOptions));
					if (protectionPeriodConfigOption != null)
					{
						// Import accepts these day counts only below 1001, then checks the
						// option's own error code.
						writer.WriteStartElement("AddDaysProtected");
						writer.WriteString((protectionPeriodConfigOption as ProtectionPeriodOptions).AddDaysProtected.ToString());
						writer.WriteEndElement();
						writer.WriteStartElement("RemoveDaysProtected");
						writer.WriteString((protectionPeriodConfigOption as ProtectionPeriodOptions).RemoveDaysProtected.ToString());
						writer.WriteEndElement();
					}
					writer.WriteEndElement();

					writer.WriteStartElement(FileDownloadOptionsNode);
					IConfigOption fileDownloadConfigOption = m_Adapter.GetConfigOption(typeof(FileDownloadOptions));
					if (fileDownloadConfigOption != null)
					{
						// An empty path is not written. On import, a new FileDownloadOptions is
						// built, so the path it starts with is used in that case.
						if (!string.IsNullOrEmpty((fileDownloadConfigOption as FileDownloadOptions).FileDownloadPath))
						{
							writer.WriteStartElement("FileDownloadPath");
							writer.WriteString((fileDownloadConfigOption as FileDownloadOptions).FileDownloadPath);
							writer.WriteEndElement();
						}
						writer.WriteStartElement("ByteRangeDownloadSupport");
						writer.WriteString((fileDownloadConfigOption as FileDownloadOptions).ByteRangeDownloadSupport.ToString());
						writer.WriteEndElement();
					}
					writer.WriteEndElement();

					writer.WriteStartElement(EmailSetupOptionsNode);
					IConfigOption emailSetupConfigOption = m_Adapter.GetConfigOption(typeof(EmailSetupOptions));
					if (emailSetupConfigOption != null)
					{
						writer.WriteStartElement("SmtpServer");
						writer.WriteString((emailSetupConfigOption as EmailSetupOptions).SmtpServer);
						writer.WriteEndElement();
						writer.WriteStartElement("SmtpPort");
						// Import parses the port with int.TryParse, so text that is not a number
						// becomes 0 instead of raising an error.
						writer.WriteString((emailSetupConfigOption as EmailSetupOptions).SmtpPort.ToString());
						writer.WriteEndElement();
						writer.WriteStartElement("SendFrom");
						writer.WriteString((emailSetupConfigOption as EmailSetupOptions).SendFrom);
						writer.WriteEndElement();
						writer.WriteStartElement("UserId");
						writer.WriteString((emailSetupConfigOption as EmailSetupOptions).UserId);
						writer.WriteEndElement();
						// The mail account password is not exported. Only an empty element is
						// written, to be filled in by hand before the file is imported.
						writer.WriteStartElement("UserPassword");
						writer.WriteString(string.Empty);
						writer.WriteEndElement();
					}
					writer.WriteEndElement();

					writer.WriteStartElement("NotificationEMailListOptions");
					IConfigOption NotificationEMailListOption = m_Adapter.GetConfigOption(typeof(NotificationEMailListOptions));
					// PasswordNotify is written for each address, but import always passes false
					// for it when it adds the address back.
					if (NotificationEMailListOption != null && (NotificationEMailListOption as NotificationEMailListOptions).EMailList != null && (NotificationEMailListOption as NotificationEMailListOptions).EMailList.Count > 0)
					{
						writer.WriteStartElement("EMailList");
						foreach (EmailDetails eMailDetails in (NotificationEMailListOption as NotificationEMailListOptions).EMailList)
						{
							writer.WriteStartElement("EmailDetails");
							writer.WriteAttributeString("Name", eMailDetails.name);
							writer.WriteAttributeString("Email", eMailDetails.emailAddress);
							writer.WriteAttributeString("PasswordNotify", eMailDetails.passwordNotify.ToString());
							writer.WriteEndElement();
						}
						writer.WriteEndElement();
					}
					writer.WriteEndElement();

					writer.WriteStartElement(EmailNotificationOptionsNode);
					// Import gives Always priority: when Always reads 'true', the other three
					// flags are not read at all and keep their defaults.
					IConfigOption NotificationOption = m_Adapter.GetConfigOption(typeof(EmailNotificationOptions));
					if (NotificationOption != null)
					{
						writer.WriteStartElement("OnJobInitiation");
						writer.WriteString((NotificationOption as EmailNotificationOptions).OnJobInitiation.ToString().ToLower());
						writer.WriteEndElement();

						writer.WriteStartElement("OnError");
						writer.WriteString((NotificationOption as EmailNotificationOptions).OnError.ToString().ToLower());
						writer.WriteEndElement();

						writer.WriteStartElement("OnSuccess");
						writer.WriteString((NotificationOption as EmailNotificationOptions).OnSuccess.ToString().ToLower());
						writer.WriteEndElement();

						writer.WriteStartElement("Always");
						writer.WriteString((NotificationOption as EmailNotificationOptions).Always.ToString().ToLower());
						writer.WriteEndElement();
					}
					writer.WriteEndElement();

					// Subject and body are written as stored, but import trims both, so leading
					// and trailing whitespace is lost in a round trip.
					writer.WriteStartElement("EmailInitiateOptions");
					IConfigOption EmailInitiateOption = m_Adapter.GetConfigOption(typeof(EmailInitiateOptions));
					if (EmailInitiateOption != null)
					{
						writer.WriteStartElement("Subject");
						writer.WriteString((EmailInitiateOption as EmailInitiateOptions).Subject);
						writer.WriteEndElement();

						writer.WriteStartElement("Body");
						writer.WriteString((EmailInitiateOption as EmailInitiateOptions).Body);
						writer.WriteEndElement();
					}
					writer.WriteEndElement();

					writer.WriteStartElement("EmailCompleteOptions");
					// Only Subject and Body are written here. Import also reads an
					// IncludeOutputFile element, which this export never produces.
					IConfigOption EmailCompleteOption = m_Adapter.GetConfigOption(typeof(EmailCompleteOptions));
					if (EmailCompleteOption != null)
					{
						writer.WriteStartElement("Subject");
						writer.WriteString((EmailCompleteOption as EmailCompleteOptions).Subject);
						writer.WriteEndElement();

						writer.WriteStartElement("Body");
						writer.WriteString((EmailCompleteOption as EmailCompleteOptions).Body);
						writer.WriteEndElement();
					}
					writer.WriteEndElement();

					writer.WriteStartElement(InputXMLOptionsNode);
					// Each path or name is written only when it is non-empty. Import reads these
					// three with Element, so they must remain direct children of the section.
					IConfigOption inputXMLOption = m_Adapter.GetConfigOption(typeof(InputXMLOptions));
					if (inputXMLOption != null)
					{
						if (!string.IsNullOrEmpty((inputXMLOption as InputXMLOptions).InputXMLPath))
						{
							writer.WriteStartElement("InputXMLPath");
							writer.WriteString((inputXMLOption as InputXMLOptions).InputXMLPath);
							writer.WriteEndElement();
						}
						if (!string.IsNullOrEmpty((inputXMLOption as InputXMLOptions).InputXMLName))
						{
							writer.WriteStartElement("InputXMLName");
							writer.WriteString((inputXMLOption as InputXMLOptions).InputXMLName);
							writer.WriteEndElement();
						}
						if (!string.IsNullOrEmpty((inputXMLOption as InputXMLOptions).HiPriorityXMLPath))
						{
							writer.WriteStartElement("HiPriorityXMLPath");
							writer.WriteString((inputXMLOption as InputXMLOptions).HiPriorityXMLPath);
							writer.WriteEndElement();
						}
					}
					writer.WriteEndElement();

					writer.WriteStartElement(OutputXMLOptionsNode);
					// OutputRemoveOldDays and the two static options are written every time.
					// Import reads the day count only when OutputRemoveOld is 'true', and reads
					// each static name only for the option value that uses it.
					IConfigOption outputXMLOption = m_Adapter.GetConfigOption(typeof(OutputXMLOptions));
					if (outputXMLOption != null)
					{
						if (!string.IsNullOrEmpty((outputXMLOption as OutputXMLOptions).OutputXMLPath))
						{
							writer.WriteStartElement("OutputXMLPath");
							writer.WriteString((outputXMLOption as OutputXMLOptions).OutputXMLPath);
							writer.WriteEndElement();
						}
						writer.WriteStartElement("OutputRemoveOld");
						writer.WriteString((outputXMLOption as OutputXMLOptions).OutputRemoveOld.ToString().ToLower());
						writer.WriteEndElement();

						writer.WriteStartElement("OutputRemoveOldDays");
						writer.WriteString((outputXMLOption as OutputXMLOptions).OutputRemoveOldDays.ToString());
						writer.WriteEndElement();

						writer.WriteStartElement("ValidOutputStaticOption");
						writer.WriteString((outputXMLOption as OutputXMLOptions).ValidOutputStaticOption.ToString());
						writer.WriteEndElement();

						if (!string.IsNullOrEmpty((outputXMLOption as OutputXMLOptions).ValidOutputStaticName))
						{
							writer.WriteStartElement("ValidOutputStaticName");
							writer.WriteString((outputXMLOption as OutputXMLOptions).ValidOutputStaticName);
							writer.WriteEndElement();
						}

						writer.WriteStartElement("InValidOutputStaticOption");
						writer.WriteString((outputXMLOption as OutputXMLOptions).InValidOutputStaticOption.ToString());
						writer.WriteEndElement();

						if (!string.IsNullOrEmpty((outputXMLOption as OutputXMLOptions).InvalidOutputStaticName))
						{
							writer.WriteStartElement("InvalidOutputStaticName");
							writer.WriteString((outputXMLOption as OutputXMLOptions).InvalidOutputStaticName);
							writer.WriteEndElement();
						}
					}
					writer.WriteEndElement();


					writer.WriteStartElement(ArchiveOptionsNode);
					// ArchiveRemoveOld is lower-cased for import's exact 'true' test. The day
					// count is read back only in that case, and only when it is below 366.
					IConfigOption archiveOption = m_Adapter.GetConfigOption(typeof(ArchiveOptions));
					if (archiveOption != null)
					{
						if (!string.IsNullOrEmpty((archiveOption as ArchiveOptions).ArchiveDirectory))
						{
							writer.WriteStartElement("ArchiveDirectory");
							writer.WriteString((archiveOption as ArchiveOptions).ArchiveDirectory);
							writer.WriteEndElement();
						}
						writer.WriteStartElement("ArchiveRemoveOld");
						writer.WriteString((archiveOption as ArchiveOptions).ArchiveRemoveOld.ToString().ToLower());
						writer.WriteEndElement();

						writer.WriteStartElement("ArchiveRemoveOldDays");
						writer.WriteString((archiveOption as ArchiveOptions).ArchiveRemoveOldDays.ToString());
						writer.WriteEndElement();
					}
					writer.WriteEndElement();


					// This section is written only when jobs exist, and only enabled jobs go into
					// it, so a disabled job is dropped from the output. A null entry in the list
					// is skipped.
					IConfigOption scheduleJobsOption = (IConfigOption)m_Adapter.GetConfigOption(typeof(ScheduledJobsOptions));
					if (scheduleJobsOption != null && (scheduleJobsOption as IScheduledJobsOptions).ScheduledJobs != null && (scheduleJobsOption as IScheduledJobsOptions).ScheduledJobs.Count > 0)
					{
						writer.WriteStartElement(ScheduleJobOptionsNode);
						foreach (ScheduledJob job in (scheduleJobsOption as IScheduledJobsOptions).ScheduledJobs)
						{
							if (job != null && job.Enabled)
							{
								writer.WriteStartElement("Job");
								writer.WriteStartElement("JobName");
								writer.WriteString(job.JobName);
								writer.WriteEndElement();
								if (job.InputFiles != null && job.InputFiles.Count > 0)
								{
									writer.WriteStartElement("JobFiles");
									foreach (string jobFile in job.InputFiles)
									{
										writer.WriteStartElement("File");
										writer.WriteString(jobFile);
										writer.WriteEndElement();
									}
									writer.WriteEndElement();
								}
								writer.WriteStartElement("Frequency");
								writer.WriteString(job.OptionType.ToString());
								writer.WriteEndElement();
								writer.WriteStartElement("StartAt");
								// Uses the same pattern that import passes to
								// DateTime.TryParseExact: a 12-hour clock followed by an AM or PM
								// designator.
								writer.WriteString(job.StartDateTime.ToString("MM/dd/yyyy hh:mm:ss tt"));
								writer.WriteEndElement();
								if (job.OptionType == ScheduledJobOptionType.WEEKLY)
								{
									// Builds a comma list in Monday-to-Sunday order from the seven
									// tuple items, where Item1 is Monday. With Monday and Friday
									// set it builds 'Monday,Friday,', and Trim removes the
									// trailing comma.
									string weekDays = string.Empty;
									if (job.SelectedWeekDays.Item1)
										weekDays += "Monday,";
									if (job.SelectedWeekDays.Item2)
										weekDays += "Tuesday,";
									if (job.SelectedWeekDays.Item3)
										weekDays += "Wednesday,";
									if (job.SelectedWeekDays.Item4)
										weekDays += "Thursday,";
									if (job.SelectedWeekDays.Item5)
										weekDays += "Friday,";
									if (job.SelectedWeekDays.Item6)
										weekDays += "Saturday,";
									if (job.SelectedWeekDays.Item7)
										weekDays += "Sunday,";
									weekDays = weekDays.Trim(new char[] { ',' });
									writer.WriteStartElement("WeekDays");
									writer.WriteString(weekDays);
									writer.WriteEndElement();
								}
								writer.WriteEndElement();
							}
						}
						writer.WriteEndElement();
					}
					// Closes the root element. The writer is disposed after Flush, and because
					// CloseOutput is set, that also closes the file.
					writer.WriteEndElement();
					writer.Flush();
				}
			}
			catch (Exception ex)
			{
				// Any exception, including a null m_Adapter, ends the export here with one
				// message. Whatever was already written stays on disk.
				errors.Add("Error exporting configuration options - " + ex.Message);
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Reads inputConfigFile and applies its sections to the adapter in a fixed order, stopping
		/// at the first section whose Populate method returns anything other than 'Success'.
		/// Sections applied before a failure stay applied, because each one replaces its adapter
		/// option as soon as it is read. A missing section is skipped. Only XmlException is caught,
		/// so other exceptions, such as a missing file or an unreadable DMSAdmin value, propagate
		/// to the caller.
		/// </summary>
		internal static bool PopulateDataFromConfigFile(string inputConfigFile)
		{
			errors = new List<string>();
			string result = "Success";
			try
			{
				XDocument xdoc = new XDocument();
				// Each section below is found with Descendants and FirstOrDefault, so it can sit
				// at any depth under the root, and only the first element with that name is used.
				xdoc = XDocument.Load(inputConfigFile);

				var executionOption = xdoc.Root.Descendants(ExecutionOptionsNode).Select(item => item).FirstOrDefault();
				if (executionOption != null)
				{
					result = PopulateExecutionOptions(executionOption);
					if (result != "Success")
					{
						// The message names the section and carries the text returned by the
						// Populate method, which is usually the error code read from the option's
						// setter.
						errors.Add("Error In Section '" + ExecutionOptionsNode + "' : " + result);
						return false;
					}
				}

				var unsupportedCharsSetting = xdoc.Root.Descendants(UnsupportedCharsSettingsOptionsNode).Select(item => item).FirstOrDefault();
				if (unsupportedCharsSetting != null)
				{
					result = PopulateUnsupportedCharsSettings(unsupportedCharsSetting);
					if (result != "Success")
					{
						errors.Add("Error In Section '" + UnsupportedCharsSettingsOptionsNode + "' : " + result);
						return false;
					}
				}

				var processOption = xdoc.Root.Descendants(ProcessingOptionsNode).Select(item => item).FirstOrDefault();
				if (processOption != null)
				{
					result = PopulateProcessingOptions(processOption);
					if (result != "Success")
					{
						errors.Add("Error In Section '" + ProcessingOptionsNode + "' : " + result);
						return false;
					}
				}

				var roleExclusionOption = xdoc.Root.Descendants(RoleExclusionOptionsNode).Select(item => item).FirstOrDefault();
				if (roleExclusionOption != null)
				{
					result = PopulateRoleExclusionOptions(roleExclusionOption);
					if (result != "Success")
					{
						errors.Add("Error In Section '" + RoleExclusionOptionsNode + "' : " + result);
						return false;
					}
				}

				var domainExclusionOption = xdoc.Root.Descendants("DomainExclusionOptions").Select(item => item).FirstOrDefault();
				if (domainExclusionOption != null)
				{
					result = PopulateDomainExclusionOptions(domainExclusionOption);
					if (result != "Success")
					{
						errors.Add("Error In Section 'DomainExclusionOptions' : " + result);
						return false;
					}
				}

				var protectionPeriodOption = xdoc.Root.Descendants(ProtectionPeriodOptionsNode).Select(item => item).FirstOrDefault();
				if (protectionPeriodOption != null)
				{
					result = PopulateProtectionPeriodOptions(protectionPeriodOption);
					if (result != "Success")
					{
						errors.Add("Error In Section '" + ProtectionPeriodOptionsNode + "' : " + result);
						return false;
					}
				}

				var fileDownloadOption = xdoc.Root.Descendants(FileDownloadOptionsNode).Select(item => item).FirstOrDefault();
				if (fileDownloadOption != null)
				{
					result = PopulateFileDownloadOptions(fileDownloadOption);
					if (result != "Success")
					{
						errors.Add("Error In Section '" + FileDownloadOptionsNode + "' : " + result);
						return false;
					}
				}

				var emailSetupOption = xdoc.Root.Descendants(EmailSetupOptionsNode).Select(item => item).FirstOrDefault();
				if (emailSetupOption != null)
				{
					result = PopulateEmailSetupOptions(emailSetupOption);
					if (result != "Success")
					{
						errors.Add("Error In Section '" + EmailSetupOptionsNode + "' : " + result);
						return false;
					}
				}

				var NotificationEMailListOption = xdoc.Root.Descendants("NotificationEMailListOptions").Select(item => item).FirstOrDefault();
				if (NotificationEMailListOption != null)
				{
					result = PopulateNotificationEMailListOptions(NotificationEMailListOption);
					if (result != "Success")
					{
						errors.Add("Error In Section 'NotificationEMailListOptions' : " + result);
						return false;
					}
				}

				var emailNotificationOption = xdoc.Root.Descendants(EmailNotificationOptionsNode).Select(item => item).FirstOrDefault();
				if (emailNotificationOption != null)
				{
					result = PopulateEmailNotificationOptions(emailNotificationOption);
					if (result != "Success")
					{
						errors.Add("Error In Section '" + EmailNotificationOptionsNode + "' : " + result);
						return false;
					}
				}

				var emailInitiateOption = xdoc.Root.Descendants(EmailInitiateOptionsNode).Select(item => item).FirstOrDefault();
				if (emailInitiateOption != null)
				{
					result = PopulateEmailInitiateOptions(emailInitiateOption);
					if (result != "Success")
					{
						errors.Add("Error In Section '" + EmailInitiateOptionsNode + "' : " + result);
						return false;
					}
				}

				var emailCompleteOption = xdoc.Root.Descendants(EmailCompleteOptionsNode).Select(item => item).FirstOrDefault();
				if (emailCompleteOption != null)
				{
					result = PopulateEmailCompleteOptions(emailCompleteOption);
					if (result != "Success")
					{
						errors.Add("Error In Section '" + EmailCompleteOptionsNode + "' : " + result);
						return false;
					}
				}

				var inputXMLOption = xdoc.Root.Descendants(InputXMLOptionsNode).Select(item => item).FirstOrDefault();
				if (inputXMLOption != null)
				{
					result = PopulateInputXMLOptions(inputXMLOption);
					if (result != "Success")
					{
						errors.Add("Error In Section '" + InputXMLOptionsNode + "' : " + result);
						return false;
					}
				}

				var outputXMLOption = xdoc.Root.Descendants(OutputXMLOptionsNode).Select(item => item).FirstOrDefault();
				if (outputXMLOption != null)
				{
					result = PopulateOutputXMLOptions(outputXMLOption);
					if (result != "Success")
					{
						errors.Add("Error In Section '" + OutputXMLOptionsNode + "' : " + result);
						return false;
					}
				}

				var archiveOption = xdoc.Root.Descendants(ArchiveOptionsNode).Select(item => item).FirstOrDefault();
				if (archiveOption != null)
				{
					result = PopulateArchiveOptions(archiveOption);
					if (result != "Success")
					{
						errors.Add("Error In Section '" + ArchiveOptionsNode + "' : " + result);
						return false;
					}
				}

				var scheduledJobOption = xdoc.Root.Descendants(ScheduleJobOptionsNode).Select(item => item).FirstOrDefault();
				if (scheduledJobOption != null)
				{
					result = PopulateScheduledJobOptions(scheduledJobOption);
					// This check ignores case, while the others require the exact string. Every
					// Populate method returns 'Success' on its success path.
					if (string.Compare(result, "Success", true) != 0)
					{
						errors.Add("Error In Section '" + ScheduleJobOptionsNode + "' : " + result);
						return false;
					}
				}

				// Users are handled last, in two passes. This loop checks each User element and
				// stops the import on a missing attribute, an empty value, an Id that fails
				// IsValidEmail, or a repeated Id. The elements that pass are then validated
				// against the platform in PopulateUserOptions.
				var UserMgtOption = xdoc.Root.Descendants("UserManagementOptions").Select(item => item).FirstOrDefault();
				if (UserMgtOption != null)
				{
					var Users = UserMgtOption.Descendants("Users").Select(item => item);
					List<XElement> usersElements = new List<XElement>();
					if (Users != null && Users.Descendants("User") != null && Users.Descendants("User").Count() > 0)
					{
						foreach (var user in Users.Descendants("User"))
						{
							// A user needs Id, ClientId and ClientSecret attributes. A user with
							// only Id and Password gets a warning in errors but is left out
							// without stopping the import; any other combination stops it.
							if(user.Attribute("Id") != null && user.Attribute("ClientId") != null && user.Attribute("ClientSecret") != null)
							{
								string Id = user.Attribute("Id").Value.Trim();
								string ClientId = user.Attribute("ClientId").Value.Trim();
								string ClientSecret = user.Attribute("ClientSecret").Value.Trim();
								if (!string.IsNullOrEmpty(Id) && !string.IsNullOrEmpty(ClientId) && !string.IsNullOrEmpty(ClientSecret))
								{
									
									if (IsValidEmail(Id))
									{
										if (usersElements.Find(usr => usr.Attribute("Id") != null && usr.Attribute("Id").Value == Id) == null)
										{
											usersElements.Add(user);
										}
										else
										{
											errors.Add("Error In Section 'UserManagementOptions' : Please provide unique Id's");
											return false;
										}
									}
									else
									{
										errors.Add("Error In Section 'UserManagementOptions' : Id '" + Id + "' you provided is not a correct Emial Id");
										return false;
									}
								}
								else
								{
									errors.Add("Error In Section 'UserManagementOptions' : Id, Client Id and Secret can not be empty, please provide correct values");
									return false;
								}
							}
							else if (user.Attribute("Id") != null && user.Attribute("Password") != null)
							{
								errors.Add("Login with Id and Password not supported. Please use Client Id / Secret");
							}
							else
							{
								errors.Add("Error In Section 'UserManagementOptions' : Please provide Id and Password for all the users");
								return false;
							}
						}
						// Called even when every user was left out; with an empty list nothing is
						// applied and the adapter's users stay as they were. Failures inside it go
						// into errors without changing the true returned below.
						PopulateUserOptions(usersElements);
					}
				}
			}
			catch (System.Xml.XmlException)
			{
				// Malformed XML makes XDocument.Load throw before any section is applied.
				errors.Add("Please provide a correct config file, the file you provided has some invalid tags");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Starts a new, empty UserManagement in m_configOption and validates each user against the
		/// platform through ValidateUser, which adds accepted users to it. The new option is
		/// swapped into the adapter only when at least one user was accepted, so the adapter's
		/// previous user list is replaced rather than merged. Users that fail are reported in
		/// errors with the platform's message.
		/// </summary>
		private static void PopulateUserOptions(List<XElement> Users)
		{
			bool gotAnyUser = false;
			string Result = "Success";
			string dmsAdminChecked = string.Empty;
			// Must be set before the loop, because ValidateUser adds each accepted user to
			// m_configOption.
			m_configOption = new UserManagement();
			foreach (var user in Users)
			{
				string id = user.Attribute("Id") != null && !string.IsNullOrEmpty(user.Attribute("Id").Value) ? user.Attribute("Id").Value.Trim() : string.Empty;
				string password = user.Attribute("Password") != null && !string.IsNullOrEmpty(user.Attribute("Password").Value) ? user.Attribute("Password").Value.Trim() : string.Empty;
				string clientId = user.Attribute("ClientId") != null && !string.IsNullOrEmpty(user.Attribute("ClientId").Value) ? user.Attribute("ClientId").Value.Trim() : string.Empty;
				string clientSecret = user.Attribute("ClientSecret") != null && !string.IsNullOrEmpty(user.Attribute("ClientSecret").Value) ? user.Attribute("ClientSecret").Value.Trim() : string.Empty;
				// dmsAdminChecked is declared outside the loop, so a user without a DMSAdmin
				// attribute takes the value read for the previous user.
				if (user.Attribute("DMSAdmin") != null)
				{
					dmsAdminChecked = user.Attribute("DMSAdmin").Value.Trim();
				}
				// A non-empty Password takes precedence: such a user gets a message and is not
				// validated, even if client credentials are also present.
				if (!string.IsNullOrEmpty(id) && !string.IsNullOrEmpty(password))
				{
					errors.Add("Login with Id and Password not supported. Please use Client Id / Secret.");
				}
				else if (!string.IsNullOrEmpty(id) && !string.IsNullOrEmpty(clientId) && !string.IsNullOrEmpty(clientSecret))
				{
					Result = ValidateUser(id, clientId, clientSecret, ToBoolean(dmsAdminChecked));
					if (Result != "Success")
					{
						errors.Add("Failed to add user " + id + " because " + Result);
					}
					else
					{
						gotAnyUser = true;
					}
				}
			}
			if (gotAnyUser)
			{
				PopulateAdapterOption();
			}
		}

		/// <summary>
		/// Null or empty text gives false. Anything else goes to Convert.ToBoolean, which accepts
		/// 'true' or 'false' in any case and throws FormatException for other text such as 'yes'.
		/// </summary>
		public static bool ToBoolean(string dmsAdminValue)
		{
			bool dmsAdminChecked = false;
			if (!string.IsNullOrEmpty(dmsAdminValue))
			{
				dmsAdminChecked = Convert.ToBoolean(dmsAdminValue);
			}
			return dmsAdminChecked;
		}

		/// <summary>
		/// Builds a new ExecutionOptions from the section and copies the upload, download,
		/// bandwidth and session-sharing flags into the worker process and service app config
		/// files. It then replaces the adapter's execution option if any value was accepted.
		/// Numbers outside their ranges are dropped without an error, leaving the new object's
		/// default. The method always returns 'Success'.
		/// </summary>
		static string PopulateExecutionOptions(XElement ExecutionOption)
		{
			bool Populated = false;
			ExecutionOptions configOption = new ExecutionOptions();

			var tempVal = ExecutionOption.Descendants("LoginAttempts").Select(item => item).FirstOrDefault();
			var tempValWaitPeriod = ExecutionOption.Descendants("ReLoginWaitPeriod").Select(item => item).FirstOrDefault();
			var tempValUpdates = ExecutionOption.Descendants("CheckForUpdates").Select(item => item).FirstOrDefault();
			var tempValFrequency = ExecutionOption.Descendants("UpdateFrequency").Select(item => item).FirstOrDefault();
			var tempValMaxConcurrentProcesses = ExecutionOption.Descendants("MaxConcurrentProcesses").Select(item => item).FirstOrDefault();
			var tempValAllowConcurrentUploads = ExecutionOption.Descendants("AllowConcurrentUploads").Select(item => item).FirstOrDefault();
			var tempValAllowConcurrentDownloads = ExecutionOption.Descendants("AllowConcurrentDownloads").Select(item => item).FirstOrDefault();
			var tempValUtilizeNetworkBandwidth = ExecutionOption.Descendants("UtilizeNetworkBandwidth").Select(item => item).FirstOrDefault();
			var tempValEnableSessionSharing = ExecutionOption.Descendants("EnableSessionSharing").Select(item => item).FirstOrDefault();

			int tempIntVal;
			// LoginAttempts and ReLoginWaitPeriod are accepted from 0 to 100 inclusive, so '150'
			// or 'abc' leaves the default.
			if (tempVal != null && int.TryParse(tempVal.Value, out tempIntVal) && (tempIntVal >= 0) && (tempIntVal <= 100))
			{
				configOption.LoginAttempts = tempIntVal;
				Populated = true;
			}
			int tempIntWaitPeriod;
			if (tempValWaitPeriod != null && int.TryParse(tempValWaitPeriod.Value, out tempIntWaitPeriod) && (tempIntWaitPeriod >= 0) && (tempIntWaitPeriod <= 100))
			{
				configOption.ReLoginWaitPeriod = tempIntWaitPeriod;
				Populated = true;
			}
			int tempIntFrequency;
			// Only the exact text 'true' turns on update checks, and UpdateFrequency is read only
			// in that case, accepting 1 to 365. 'True' or a missing element leaves CheckForUpdates
			// at its default and the frequency unread.
			if (tempValUpdates != null && tempValUpdates.Value == "true")
			{
				configOption.CheckForUpdates = true;
				Populated = true;
				if (tempValFrequency != null && int.TryParse(tempValFrequency.Value, out tempIntFrequency) && (tempIntFrequency > 0) && (tempIntFrequency < 366))
				{
					configOption.UpdateFrequency = tempIntFrequency;
				}
			}
			//Execution Parameters - Start
			int tempIntMaxConcurrentProcessesValue;
			// MaxConcurrentProcesses is kept only when it is between 1 and 10.
			if (tempValMaxConcurrentProcesses != null && int.TryParse(tempValMaxConcurrentProcesses.Value, out tempIntMaxConcurrentProcessesValue) && tempIntMaxConcurrentProcessesValue >= 1 && tempIntMaxConcurrentProcessesValue <= 10)
			{
				configOption.MaxConcurrentProcesses = tempIntMaxConcurrentProcessesValue;
				Populated = true;
			}
			bool concurrentFlagUpdated = false;
			bool downloadFlagUpdated = false;
			bool bandwidthFlagUpdated = false;
			bool sessionSharingFlagUpdated = false;
			// An empty or missing element leaves the flag and its 'updated' marker unchanged. Text
			// that bool.TryParse rejects still counts as present and sets the flag to false.
			if (tempValAllowConcurrentUploads != null && !String.IsNullOrEmpty(tempValAllowConcurrentUploads.Value))
			{
				bool allowConcurrentUploads = false;
				bool.TryParse(tempValAllowConcurrentUploads.Value, out allowConcurrentUploads);
				configOption.AllowConcurrentUploads = allowConcurrentUploads;
				Populated = true;
				concurrentFlagUpdated = true;
			}
			if (tempValAllowConcurrentDownloads != null && !String.IsNullOrEmpty(tempValAllowConcurrentDownloads.Value))
			{
				bool allowConcurrentDownloads = false;
				bool.TryParse(tempValAllowConcurrentDownloads.Value, out allowConcurrentDownloads);
				configOption.AllowConcurrentDownloads = allowConcurrentDownloads;
				Populated = true;
				downloadFlagUpdated = true;
			}
			if (tempValUtilizeNetworkBandwidth != null && !String.IsNullOrEmpty(tempValUtilizeNetworkBandwidth.Value))
			{
				bool utilizeNetworkBandwidth = false;
				bool.TryParse(tempValUtilizeNetworkBandwidth.Value, out utilizeNetworkBandwidth);
				configOption.UtilizeNetworkBandwidth = utilizeNetworkBandwidth;
				Populated = true;
				bandwidthFlagUpdated = true;
			}
			if (tempValEnableSessionSharing != null && !String.IsNullOrEmpty(tempValEnableSessionSharing.Value))
			{
				bool enableSessionSharing = false;
				bool.TryParse(tempValEnableSessionSharing.Value, out enableSessionSharing);
				configOption.EnableSessionSharing = enableSessionSharing;
				Populated = true;
				sessionSharingFlagUpdated = true;
			}
			// keyFound is fixed at 1, so downloadFlagUpdated is forced true and this block runs on
			// every import. As a result, EnableConcurrentDownloads is written whenever the worker
			// config exists, even when the section had no AllowConcurrentDownloads element.
			int keyFound = 1;
			downloadFlagUpdated = keyFound != 0;
			if (keyFound != 0)
			{
				// With both uploads and downloads off, bandwidth checking is switched off as well
				// and marked for writing. For example, uploads and downloads both 'false' with
				// UtilizeNetworkBandwidth 'true' still writes false for bandwidth.
				if (!configOption.AllowConcurrentUploads && !configOption.AllowConcurrentDownloads)
				{
					configOption.UtilizeNetworkBandwidth = false;
					bandwidthFlagUpdated = true;
				}
				string meltevelWorkerProcessAppConfigPath = "MELTEVELWorkerProcess.exe.config";
				string appPath = Lanvivio.Common.Utilities.LongPaths.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
				meltevelWorkerProcessAppConfigPath = Lanvivio.Common.Utilities.LongPaths.Path.Combine(appPath, meltevelWorkerProcessAppConfigPath);
				// Settings are written only when the worker config exists beside the entry
				// assembly. A missing file skips them without an error, while the option object
				// still carries the values.
				if (Lanvivio.Common.Utilities.LongPaths.File.Exists(meltevelWorkerProcessAppConfigPath))
				{
					AppConfigUpdate.setAppConfigFile(meltevelWorkerProcessAppConfigPath);
					if (downloadFlagUpdated)
						AppConfigUpdate.SetValue("EnableConcurrentDownloads", configOption.AllowConcurrentDownloads.ToString().ToLower());
					if (concurrentFlagUpdated)
						AppConfigUpdate.SetValue("EnableConcurrentUploads", configOption.AllowConcurrentUploads.ToString().ToLower());
					if (bandwidthFlagUpdated)
						AppConfigUpdate.SetValue("CheckNetworkBandwidthForFileTransfer", configOption.UtilizeNetworkBandwidth.ToString().ToLower());
				}
			}
			// Session sharing goes to the service app config. setAppConfigFile is called again
			// here because the block above may have left AppConfigUpdate pointing at the worker
			// config.
			if (sessionSharingFlagUpdated)
			{
				string csaServiceAppConfigPath = "CSAService.exe.config";
				string appPath = Lanvivio.Common.Utilities.LongPaths.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
				csaServiceAppConfigPath = Lanvivio.Common.Utilities.LongPaths.Path.Combine(appPath, csaServiceAppConfigPath);
				if (Lanvivio.Common.Utilities.LongPaths.File.Exists(csaServiceAppConfigPath))
				{
					AppConfigUpdate.setAppConfigFile(csaServiceAppConfigPath);
					AppConfigUpdate.SetValue("UseSessionSharing", configOption.EnableSessionSharing.ToString().ToLower());
				}
			}
			//Execution Parameters - End 
			if (Populated)
			{
				// Populated is set only by values that passed their checks. A section whose values
				// were all rejected or empty leaves the adapter's execution option alone, although
				// the app config writes above still happen.
				m_configOption = configOption;
				PopulateAdapterOption();
			}
			return "Success";
		}

		/// <summary>
		/// Sets each replacement character through its setter and reads the matching ErrorCd
		/// property right afterwards. A non-empty error code is returned as the section's error,
		/// and the option is not applied. The flags are set only for the exact text 'true';
		/// anything else keeps the new object's default.
		/// </summary>
		static string PopulateUnsupportedCharsSettings(XElement UnsupportedCharsSetting)
		{
			bool Populated = false;
			UnsupportedCharsSettings configOption = new UnsupportedCharsSettings();

			var replaceOrRemoveInvalidChars = UnsupportedCharsSetting.Descendants("IsReplaceOrRemoveInvalidChars").Select(item => item).FirstOrDefault();
			if (replaceOrRemoveInvalidChars != null && replaceOrRemoveInvalidChars.Value == "true")
			{
				configOption.IsReplaceOrRemoveInvalidChars = true;
				Populated = true;
			}

			var userNameReplacementChar = UnsupportedCharsSetting.Descendants("UserNameReplacementChar").Select(item => item).FirstOrDefault();
			if (userNameReplacementChar != null)
			{
				Populated = true;
				configOption.UserNameReplacementChar = userNameReplacementChar.Value;
				// The error code is read right after the assignment, so any message it holds is
				// returned as this section's error. An empty element is still assigned, as an
				// empty string.
				if (!string.IsNullOrEmpty(configOption.UserNameReplacementCharErrorCd))
				{
					return configOption.UserNameReplacementCharErrorCd;
				}
			}

			var orgNameReplacementChar = UnsupportedCharsSetting.Descendants("OrgNameReplacementChar").Select(item => item).FirstOrDefault();
			if (orgNameReplacementChar != null)
			{
				Populated = true;
				configOption.OrgNameReplacementChar = orgNameReplacementChar.Value;
				if (!string.IsNullOrEmpty(configOption.OrgNameReplacementCharErrorCd))
				{
					return configOption.OrgNameReplacementCharErrorCd;
				}
			}

			var groupNameReplacementChar = UnsupportedCharsSetting.Descendants("GroupNameReplacementChar").Select(item => item).FirstOrDefault();
			if (groupNameReplacementChar != null)
			{
				Populated = true;
				configOption.GroupNameReplacementChar = groupNameReplacementChar.Value;
				if (!string.IsNullOrEmpty(configOption.GroupNameReplacementCharErrorCd))
				{
					return configOption.GroupNameReplacementCharErrorCd;
				}
			}

			var phoneNoReplacementChar = UnsupportedCharsSetting.Descendants("PhoneNoReplacementChar").Select(item => item).FirstOrDefault();
			if (phoneNoReplacementChar != null)
			{
				Populated = true;
				configOption.PhoneNoReplacementChar = phoneNoReplacementChar.Value;
				if (!string.IsNullOrEmpty(configOption.PhoneNoReplacementCharErrorCd))
				{
					return configOption.PhoneNoReplacementCharErrorCd;
				}
			}

			var removeUserNameInvalidChars = UnsupportedCharsSetting.Descendants("RemoveUserNameInvalidChars").Select(item => item).FirstOrDefault();
			if (removeUserNameInvalidChars != null && removeUserNameInvalidChars.Value == "true")
			{
				configOption.RemoveUserNameInvalidChars = true;
				Populated = true;
			}

			var removeOrgInvalidChars = UnsupportedCharsSetting.Descendants("RemoveOrgInvalidChars").Select(item => item).FirstOrDefault();
			if (removeOrgInvalidChars != null && removeOrgInvalidChars.Value == "true")
			{
				configOption.RemoveOrgInvalidChars = true;
				Populated = true;
			}

			var removeGroupInvalidChars = UnsupportedCharsSetting.Descendants("RemoveGroupInvalidChars").Select(item => item).FirstOrDefault();
			if (removeGroupInvalidChars != null && removeGroupInvalidChars.Value == "true")
			{
				configOption.RemoveGroupInvalidChars = true;
				Populated = true;
			}

			var removePhoneInvalidChars = UnsupportedCharsSetting.Descendants("RemovePhoneInvalidChars").Select(item => item).FirstOrDefault();
			if (removePhoneInvalidChars != null && removePhoneInvalidChars.Value == "true")
			{
				configOption.RemovePhoneInvalidChars = true;
				Populated = true;
			}

			if (Populated)
			{
				m_configOption = configOption;
				PopulateAdapterOption();
			}
			return "Success";
		}

		/// <summary>
		/// Builds a new ProcessingOptions and replaces the adapter's copy if any element was
		/// accepted. Each flag changes only for one literal: 'true' turns on alerts, upload-file
		/// deletion and group deletion, and 'false' turns off folder and group creation. Any other
		/// text leaves the new object's default.
		/// </summary>
		static string PopulateProcessingOptions(XElement ProcessingOption)
		{
			bool Populated = false;
			ProcessingOptions configOption = new ProcessingOptions();

			var tempVal = ProcessingOption.Descendants("DefaultParticipantRole").Select(item => item).FirstOrDefault();
			var tempValLang = ProcessingOption.Descendants("DefaultLanguagePreference").Select(item => item).FirstOrDefault();
			var tempValAlert = ProcessingOption.Descendants("SendAlertImmediately").Select(item => item).FirstOrDefault();
			var tempValCreateFolders = ProcessingOption.Descendants("CreateFoldersOption").Select(item => item).FirstOrDefault();
			var tempValDeleteUploadFile = ProcessingOption.Descendants("DeleteUploadFile").Select(item => item).FirstOrDefault();
			var tempValCreateGroups = ProcessingOption.Descendants("CreateGroupsOption").Select(item => item).FirstOrDefault();
			var tempValDeleteGroup = ProcessingOption.Descendants("DeleteGroupOption").Select(item => item).FirstOrDefault();
			var tempValWorkspaceGroup = ProcessingOption.Descendants("WorkspaceGroup").Select(item => item).FirstOrDefault();
			var tempBuyerGroup = ProcessingOption.Descendants("BuyerGroup").Select(item => item).FirstOrDefault();
			var tempCollaborationGroup = ProcessingOption.Descendants("CollaborationGroup").Select(item => item).FirstOrDefault();



			// Enum.IsDefined is case-sensitive, so the ignoreCase argument passed to Enum.Parse
			// never widens what is accepted. A name in the wrong case is skipped.
			if (tempVal != null && Enum.IsDefined(typeof(WorkspaceUserRoleType), tempVal.Value))
			{
				configOption.DefaultParticipantRole = (WorkspaceUserRoleType)Enum.Parse(typeof(WorkspaceUserRoleType), tempVal.Value, true);
				Populated = true;
			}
			if (tempValLang != null && Enum.IsDefined(typeof(UserLanguage), tempValLang.Value))
			{
				configOption.DefaultLanguagePreference = (UserLanguage)Enum.Parse(typeof(UserLanguage), tempValLang.Value, true);
				Populated = true;
			}
			if (tempValAlert != null && tempValAlert.Value == "true")
			{
				configOption.SendAlertImmediately = true;
				Populated = true;
			}
			if (tempValCreateFolders != null && tempValCreateFolders.Value == "false")
			{
				configOption.CreateFoldersOption = false;
				Populated = true;
			}
			if (tempValDeleteUploadFile != null && tempValDeleteUploadFile.Value == "true")
			{
				configOption.DeleteUploadFile = true;
				Populated = true;
			}
			if (tempValCreateGroups != null && tempValCreateGroups.Value == "false")
			{
				configOption.CreateGroupsOption = false;
				Populated = true;
			}
			// The three group flags are read only when group deletion is turned on. Each is set to
			// true only for the text 'true', any other text sets it to false, and a missing
			// element leaves the default.
			if (tempValDeleteGroup != null && tempValDeleteGroup.Value == "true")
			{
				configOption.DeleteGroupOption = true;
				Populated = true;
				if (tempValWorkspaceGroup != null)
					configOption.WorkspaceGroup = tempValWorkspaceGroup.Value == "true" ? true : false;
				if (tempBuyerGroup != null)
					configOption.BuyerGroup = tempBuyerGroup.Value == "true" ? true : false;
				if (tempCollaborationGroup != null)
					configOption.CollaborationGroup = tempCollaborationGroup.Value == "true" ? true : false;
			}
			#region var tempValGroupReconcileSettings
			// Any GroupReconcileSettings element, even an empty one, sets Populated and replaces
			// the settings with a new GroupReconciliationSettings. Fields the element leaves out
			// take that object's defaults.
			var tempValGroupReconcileSettings = ProcessingOption.Descendants("GroupReconcileSettings").Select(item => item).FirstOrDefault();
			if (tempValGroupReconcileSettings != null)
			{
				Populated = true;
				GroupReconciliationSettings config = new GroupReconciliationSettings();
				var tempValRemoveUsersFromExchange = tempValGroupReconcileSettings.Descendants("RemoveUsersFromExchange").Select(item => item).FirstOrDefault();
				if (tempValRemoveUsersFromExchange != null)
					config.RemoveUsersFromExchange = tempValRemoveUsersFromExchange.Value == "true" ? true : false;

				var tempValReconcileType = tempValGroupReconcileSettings.Descendants("ReconcileType").Select(item => item).FirstOrDefault();
				if (tempValReconcileType != null && Enum.IsDefined(typeof(GroupReconciliationTypes), tempValReconcileType.Value))
				{
					GroupReconciliationTypes reconcileType = (GroupReconciliationTypes)Enum.Parse(typeof(GroupReconciliationTypes), tempValReconcileType.Value, true);
					// Each case assigns ReconcileType itself. GROUP_ATTRIBUTE assigns it only when
					// a usable attribute is found, and any other enum member assigns nothing, so
					// in those cases the new object's default type remains.
					switch (reconcileType)
					{
						case GroupReconciliationTypes.NO_FILTERING: config.ReconcileType = reconcileType; break;
						case GroupReconciliationTypes.GROUP_SETTING:
							{
								config.ReconcileType = reconcileType;
								// Each group-type flag is either ORed in or ANDed with its
								// matching _INVERT value. A missing or non-'true' element is
								// therefore handled like 'false' rather than being left alone.
								var tempValIsWorkspace = tempValGroupReconcileSettings.Descendants("IsWorkspace").Select(item => item).FirstOrDefault();
								if (tempValIsWorkspace != null && tempValIsWorkspace.Value == "true")
								{
									config.GroupTypeFilters = config.GroupTypeFilters | GroupFilterTypes.IS_WORKSPACE;
								}
								else
								{
									config.GroupTypeFilters = config.GroupTypeFilters & GroupFilterTypes.IS_WORKSPACE_INVERT;
								}
								var tempValIsBuyer = tempValGroupReconcileSettings.Descendants("IsBuyer").Select(item => item).FirstOrDefault();
								if (tempValIsBuyer != null && tempValIsBuyer.Value == "true")
								{
									config.GroupTypeFilters = config.GroupTypeFilters | GroupFilterTypes.IS_BUYER;
								}
								else
								{
									config.GroupTypeFilters = config.GroupTypeFilters & GroupFilterTypes.IS_BUYER_INVERT;
								}
								var tempValIsCollaboration = tempValGroupReconcileSettings.Descendants("IsCollaboration").Select(item => item).FirstOrDefault();
								if (tempValIsCollaboration != null && tempValIsCollaboration.Value == "true")
								{
									config.GroupTypeFilters = config.GroupTypeFilters | GroupFilterTypes.IS_COLLABORATION;
								}
								else
								{
									config.GroupTypeFilters = config.GroupTypeFilters & GroupFilterTypes.IS_COLLABORATION_INVERT;
								}
							} break;
						case GroupReconciliationTypes.GROUP_ATTRIBUTE:
							{
								var tempValGroupAttributes = tempValGroupReconcileSettings.Descendants("GroupAttributes").Select(item => item).FirstOrDefault();
								if (tempValGroupAttributes != null)
								{
									// Only the first AttributeLabel and the first AttributeValues
									// are used. Values that are blank after trimming are dropped,
									// and if none remain nothing is assigned. For example, a label
									// 'Region' with values ' ' and 'East' yields the single value
									// 'East'.
									var tempValAttLabel = tempValGroupAttributes.Descendants("AttributeLabel").Select(item => item).FirstOrDefault();
									var tempValAttValues = tempValGroupAttributes.Descendants("AttributeValues").Select(item => item).FirstOrDefault();
									if (tempValAttLabel != null && tempValAttLabel.Value.Trim() != string.Empty && tempValAttValues != null && tempValAttValues.Descendants("AttributeValue") != null && tempValAttValues.Descendants("AttributeValue").Count() > 0)
									{
										GroupReconciliationAttribute att = new GroupReconciliationAttribute();
										att.AttributeLabel = tempValAttLabel.Value.Trim();
										List<string> attVals = new List<string>();
										foreach (XElement attVal in tempValAttValues.Descendants("AttributeValue"))
										{
											if (attVal.Value.Trim() != string.Empty)
												attVals.Add(attVal.Value.Trim());
										}
										if (attVals.Count > 0)
										{
											att.AttributeValues = attVals;
											config.ReconcileType = reconcileType;
											config.First = att;
										}
									}
								}
							} break;
					}
				}
				// Assigned even when ReconcileType was missing or unknown, so such a section still
				// replaces the existing reconciliation settings with defaults.
				configOption.GroupReconcileSettings = config;
			}
			#endregion

			if (Populated)
			{
				m_configOption = configOption;
				PopulateAdapterOption();
			}
			return "Success";
		}

		/// <summary>
		/// Every Role element with a Name sets Populated, even when the name is not a known role
		/// and is skipped. A list of only unknown names therefore replaces the adapter's exclusions
		/// with an empty set.
		/// </summary>
		static string PopulateRoleExclusionOptions(XElement RoleExclusionOption)
		{
			bool Populated = false;
			RoleExclusionOptions configOption = new RoleExclusionOptions();

			// ToList collects the RolesToExclude elements found at any depth; Descendants on that
			// list then yields every Role under all of them.
			var excludedRoles = RoleExclusionOption.Descendants("RolesToExclude").Select(item => item).ToList();
			if (excludedRoles != null && excludedRoles.Descendants("Role") != null && excludedRoles.Descendants("Role").Count() > 0)
			{
				foreach (var excludeRole in excludedRoles.Descendants("Role"))
				{
					if (excludeRole.Attribute("Name") != null)
					{
						Populated = true;
						// The name is upper-cased for Enum.IsDefined, which is case-sensitive, and
						// then parsed ignoring case. Any casing of an upper-case enum name is
						// therefore accepted.
						if (Enum.IsDefined(typeof(WorkspaceUserRoleType), excludeRole.Attribute("Name").Value.ToUpper()))
						{
							configOption.AddExcludeRole((WorkspaceUserRoleType)Enum.Parse(typeof(WorkspaceUserRoleType), excludeRole.Attribute("Name").Value, true));
						}
					}
				}
			}
			if (Populated)
			{
				m_configOption = configOption;
				PopulateAdapterOption();
			}
			return "Success";
		}

		/// <summary>
		/// Adds each Name through AddExcludedEDomain and stops at the first one that leaves
		/// ExcludedEDomainsErrorCd set. That code is returned as the section's error, and none of
		/// the domains is applied.
		/// </summary>
		static string PopulateDomainExclusionOptions(XElement DomainExclusionOption)
		{
			bool Populated = false;
			DomainExclusionOptions configOption = new DomainExclusionOptions();

			var excludedDomains = DomainExclusionOption.Descendants("DomainsToExclude").Select(item => item).ToList();
			if (excludedDomains != null && excludedDomains.Descendants("Domain") != null && excludedDomains.Descendants("Domain").Count() > 0)
			{
				foreach (var excludedDomain in excludedDomains.Descendants("Domain"))
				{
					if (excludedDomain.Attribute("Name") != null)
					{
						Populated = true;
						configOption.AddExcludedEDomain(excludedDomain.Attribute("Name").Value);
						if (!string.IsNullOrEmpty(configOption.ExcludedEDomainsErrorCd))
						{
							return configOption.ExcludedEDomainsErrorCd;
						}
					}
				}
			}
			if (Populated)
			{
				m_configOption = configOption;
				PopulateAdapterOption();
			}
			return "Success";
		}

		/// <summary>
		/// Values of 1001 or more, and text that is not an integer, are dropped without a message.
		/// Negative numbers pass this check and are left to the setter, whose error code is
		/// returned if it is set.
		/// </summary>
		static string PopulateProtectionPeriodOptions(XElement ProtectionPeriodOption)
		{
			bool Populated = false;
			ProtectionPeriodOptions configOption = new ProtectionPeriodOptions();

			var addDaysProtected = ProtectionPeriodOption.Descendants("AddDaysProtected").Select(item => item).FirstOrDefault();
			var removeDaysProtected = ProtectionPeriodOption.Descendants("RemoveDaysProtected").Select(item => item).FirstOrDefault();

			int addDaysProtectedValue;
			if (addDaysProtected != null && int.TryParse(addDaysProtected.Value, out addDaysProtectedValue) && addDaysProtectedValue < 1001)
			{
				configOption.AddDaysProtected = addDaysProtectedValue;
				Populated = true;
				if (!string.IsNullOrEmpty(configOption.AddProtectPeriodErrorCd))
				{
					return configOption.AddProtectPeriodErrorCd;
				}
			}

			int removeDaysProtectedValue;
			if (removeDaysProtected != null && int.TryParse(removeDaysProtected.Value, out removeDaysProtectedValue) && removeDaysProtectedValue < 1001)
			{
				configOption.RemoveDaysProtected = removeDaysProtectedValue;
				Populated = true;
				if (!string.IsNullOrEmpty(configOption.RemoveProtectPeriodErrorCd))
				{
					return configOption.RemoveProtectPeriodErrorCd;
				}
			}

			if (Populated)
			{
				m_configOption = configOption;
				PopulateAdapterOption();
			}
			return "Success";
		}

		/// <summary>
		/// An empty path is ignored rather than cleared. A ByteRangeDownloadSupport element always
		/// sets the flag; empty or unparseable text gives false.
		/// </summary>
		static string PopulateFileDownloadOptions(XElement FileDownloadOption)
		{
			bool Populated = false;
			FileDownloadOptions configOption = new FileDownloadOptions();

			var filedownloadPath = FileDownloadOption.Descendants("FileDownloadPath").Select(item => item).FirstOrDefault();
			if (filedownloadPath != null && !string.IsNullOrEmpty(filedownloadPath.Value))
			{
				Populated = true;
				configOption.FileDownloadPath = filedownloadPath.Value;
				if (!string.IsNullOrEmpty(configOption.FileDownloadErrorCd))
				{
					return configOption.FileDownloadErrorCd;
				}
			}

			var byteRangeDownload = FileDownloadOption.Descendants("ByteRangeDownloadSupport").Select(item => item).FirstOrDefault();
			if (byteRangeDownload != null)
			{
				Populated = true;
				bool valueToSet = false;
				if (!string.IsNullOrEmpty(byteRangeDownload.Value))
				{
					bool.TryParse(byteRangeDownload.Value, out valueToSet);
				}
				configOption.ByteRangeDownloadSupport = valueToSet;
			}

			if (Populated)
			{
				m_configOption = configOption;
				PopulateAdapterOption();
			}
			return "Success";
		}

		/// <summary>
		/// Each element that is present is assigned even when empty, so an exported file with an
		/// empty UserPassword sets the password to an empty string. SendFrom and UserId are checked
		/// through their error codes right after assignment and stop the section at the first
		/// error. The server, port and password are not checked here.
		/// </summary>
		static string PopulateEmailSetupOptions(XElement EmailSetupOption)
		{
			bool Populated = false;
			EmailSetupOptions configOption = new EmailSetupOptions();

			var smtpServer = EmailSetupOption.Descendants("SmtpServer").Select(item => item).FirstOrDefault();
			var smtpPort = EmailSetupOption.Descendants("SmtpPort").Select(item => item).FirstOrDefault();
			var sendFrom = EmailSetupOption.Descendants("SendFrom").Select(item => item).FirstOrDefault();
			var userId = EmailSetupOption.Descendants("UserId").Select(item => item).FirstOrDefault();
			var userPassword = EmailSetupOption.Descendants("UserPassword").Select(item => item).FirstOrDefault();

			if (smtpServer != null)
			{
				Populated = true;
				configOption.SmtpServer = smtpServer.Value;
			}
			if (smtpPort != null)
			{
				Populated = true;
				int smtpPortValue = 0;
				int.TryParse(smtpPort.Value, out smtpPortValue);
				configOption.SmtpPort = smtpPortValue;
			}
			if (sendFrom != null)
			{
				Populated = true;
				configOption.SendFrom = sendFrom.Value;
				if (!string.IsNullOrEmpty(configOption.EmailFromErrorCd))
				{
					return configOption.EmailFromErrorCd;
				}
			}
			if (userId != null)
			{
				Populated = true;
				configOption.UserId = userId.Value;
				if (!string.IsNullOrEmpty(configOption.EmailCredErrorCd))
				{
					return configOption.EmailCredErrorCd;
				}
			}
			if (userPassword != null)
			{
				Populated = true;
				configOption.UserPassword = userPassword.Value;
			}

			if (Populated)
			{
				m_configOption = configOption;
				PopulateAdapterOption();
			}
			return "Success";
		}

		/// <summary>
		/// Every EmailDetails element counts, and a missing Name or Email attribute becomes an
		/// empty string passed to AddEmailDetails. The first address that leaves EMailListErrorCd
		/// set ends the section with that message, and none of the list is applied.
		/// </summary>
		static string PopulateNotificationEMailListOptions(XElement NotificationEMailListOption)
		{
			bool Populated = false;
			NotificationEMailListOptions configOption = new NotificationEMailListOptions();

			var EMailList = NotificationEMailListOption.Descendants("EMailList").Select(item => item).ToList();
			if (EMailList != null && EMailList.Descendants("EmailDetails") != null && EMailList.Descendants("EmailDetails").Count() > 0)
			{
				foreach (var emailDetails in EMailList.Descendants("EmailDetails"))
				{
					Populated = true;
					string name = emailDetails.Attribute("Name") != null ? emailDetails.Attribute("Name").Value.Trim() : string.Empty;
					string email = emailDetails.Attribute("Email") != null ? emailDetails.Attribute("Email").Value.Trim() : string.Empty;
					configOption.AddEmailDetails(name, email, false);
					if (!string.IsNullOrEmpty(configOption.EMailListErrorCd))
					{
						return configOption.EMailListErrorCd;
					}
				}
			}

			if (Populated)
			{
				m_configOption = configOption;
				PopulateAdapterOption();
			}
			return "Success";
		}

		/// <summary>
		/// OnJobInitiation and OnSuccess accept only the exact texts 'true' and 'false'. OnError
		/// changes only for 'false', so 'true' leaves the new object's default.
		/// </summary>
		static string PopulateEmailNotificationOptions(XElement EmailNotificationOption)
		{
			bool Populated = false;
			EmailNotificationOptions configOption = new EmailNotificationOptions();

			var OnJobInitiation = EmailNotificationOption.Descendants("OnJobInitiation").Select(item => item).FirstOrDefault();
			var OnError = EmailNotificationOption.Descendants("OnError").Select(item => item).FirstOrDefault();
			var OnSuccess = EmailNotificationOption.Descendants("OnSuccess").Select(item => item).FirstOrDefault();
			var Always = EmailNotificationOption.Descendants("Always").Select(item => item).FirstOrDefault();

			if (Always != null && Always.Value == "true")
			{
				configOption.Always = true;
				Populated = true;
			}
			else
			{
				if (OnJobInitiation != null)
				{
					if (OnJobInitiation.Value == "true" || OnJobInitiation.Value == "false")
					{
						configOption.OnJobInitiation = Boolean.Parse(OnJobInitiation.Value);
						Populated = true;
					}
				}

				if (OnError != null && OnError.Value == "false")
				{
					configOption.OnError = Boolean.Parse(OnError.Value);
					Populated = true;
				}

				if (OnSuccess != null)
				{
					if (OnSuccess.Value == "true" || OnSuccess.Value == "false")
					{
						configOption.OnSuccess = Boolean.Parse(OnSuccess.Value);
						Populated = true;
					}
				}
			}


			if (Populated)
			{
				m_configOption = configOption;
				PopulateAdapterOption();
			}
			return "Success";
		}

		/// <summary>
		/// Subject and Body are trimmed. An element that is present but empty still counts and sets
		/// an empty string.
		/// </summary>
		static string PopulateEmailInitiateOptions(XElement EmailInitiateOption)
		{
			bool Populated = false;
			EmailInitiateOptions configOption = new EmailInitiateOptions();

			var Subject = EmailInitiateOption.Descendants("Subject").Select(item => item).FirstOrDefault();
			var Body = EmailInitiateOption.Descendants("Body").Select(item => item).FirstOrDefault();

			if (Subject != null)
			{
				configOption.Subject = Subject.Value.Trim();
				Populated = true;
			}
			if (Body != null)
			{
				configOption.Body = Body.Value.Trim();
				Populated = true;
			}

			if (Populated)
			{
				m_configOption = configOption;
				PopulateAdapterOption();
			}
			return "Success";
		}

		/// <summary>
		/// Follows the same rules as the initiation message, and IncludeOutputFile is turned on
		/// only by 'true'.
		/// </summary>
		static string PopulateEmailCompleteOptions(XElement EmailCompleteOption)
		{
			bool Populated = false;
			EmailCompleteOptions configOption = new EmailCompleteOptions();

			var Subject = EmailCompleteOption.Descendants("Subject").Select(item => item).FirstOrDefault();
			var Body = EmailCompleteOption.Descendants("Body").Select(item => item).FirstOrDefault();
			var IncludeOutputFile = EmailCompleteOption.Descendants("IncludeOutputFile").Select(item => item).FirstOrDefault();

			if (Subject != null)
			{
				configOption.Subject = Subject.Value.Trim();
				Populated = true;
			}
			if (Body != null)
			{
				configOption.Body = Body.Value.Trim();
				Populated = true;
			}
			if (IncludeOutputFile != null && IncludeOutputFile.Value == "true")
			{
				configOption.IncludeOutputFile = true;
				Populated = true;
			}
			if (Populated)
			{
				m_configOption = configOption;
				PopulateAdapterOption();
			}
			return "Success";
		}

		/// <summary>
		/// Uses Element, so only direct children of the section are read, unlike most sections,
		/// which search at any depth. Each value is trimmed and checked through its error code, and
		/// the first error returned stops the section before any of it is applied.
		/// </summary>
		static string PopulateInputXMLOptions(XElement InputXMLOption)
		{
			bool Populated = false;
			InputXMLOptions configOption = new InputXMLOptions();
			if (InputXMLOption.Element("InputXMLName") != null && !string.IsNullOrEmpty(InputXMLOption.Element("InputXMLName").Value))
			{
				Populated = true;
				configOption.InputXMLName = InputXMLOption.Element("InputXMLName").Value.Trim();
				if (!string.IsNullOrEmpty(configOption.InputXMLNameErrorCd))
				{
					return configOption.InputXMLNameErrorCd;
				}
			}
			if (InputXMLOption.Element("InputXMLPath") != null && !string.IsNullOrEmpty(InputXMLOption.Element("InputXMLPath").Value))
			{
				Populated = true;
				configOption.InputXMLPath = InputXMLOption.Element("InputXMLPath").Value.Trim();
				if (!string.IsNullOrEmpty(configOption.InputXMLPathErrorCd))
				{
					return configOption.InputXMLPathErrorCd;
				}
			}
			if (InputXMLOption.Element("HiPriorityXMLPath") != null && !string.IsNullOrEmpty(InputXMLOption.Element("HiPriorityXMLPath").Value))
			{
				Populated = true;
				configOption.HiPriorityXMLPath = InputXMLOption.Element("HiPriorityXMLPath").Value.Trim();
				if (!string.IsNullOrEmpty(configOption.HiPriorityXMLPathErrorCd))
				{
					return configOption.HiPriorityXMLPathErrorCd;
				}
			}
			if (Populated)
			{
				m_configOption = configOption;
				PopulateAdapterOption();
			}
			return "Success";
		}

		/// <summary>
		/// OutputRemoveOld is turned on only by 'true', and only then is OutputRemoveOldDays taken,
		/// if below 366. REPLACE_ORIGINAL_NAME and USE_DELETED_FOLDER also read a file name. That
		/// name becomes empty when its element is missing, and is then checked through the error
		/// code.
		/// </summary>
		static string PopulateOutputXMLOptions(XElement OutputXMLOption)
		{
			bool Populated = false;
			OutputXMLOptions configOption = new OutputXMLOptions();
			if (OutputXMLOption.Element("OutputXMLPath") != null && !string.IsNullOrEmpty(OutputXMLOption.Element("OutputXMLPath").Value))
			{
				Populated = true;
				configOption.OutputXMLPath = OutputXMLOption.Element("OutputXMLPath").Value.Trim();
				if (!string.IsNullOrEmpty(configOption.OutputXMLPathErrorCd))
				{
					return configOption.OutputXMLPathErrorCd;
				}
			}

			var removeOld = OutputXMLOption.Descendants("OutputRemoveOld").Select(item => item).FirstOrDefault();
			if (removeOld != null && removeOld.Value == "true")
			{
				configOption.OutputRemoveOld = true;
				Populated = true;

				var daysOld = OutputXMLOption.Descendants("OutputRemoveOldDays").Select(item => item).FirstOrDefault();
				int tempVal;
				if (daysOld != null && int.TryParse(daysOld.Value, out tempVal) && tempVal < 366)
				{
					configOption.OutputRemoveOldDays = tempVal;
					if (!string.IsNullOrEmpty(configOption.OutputRemoveOldDaysErrorCd))
					{
						return configOption.OutputRemoveOldDaysErrorCd;
					}
				}
			}

			var validFileOption = OutputXMLOption.Descendants("ValidOutputStaticOption").Select(item => item).FirstOrDefault();
			if (validFileOption != null && Enum.IsDefined(typeof(OutputOptions), validFileOption.Value))
			{
				Populated = true;
				OutputOptions validOptionValue = (OutputOptions)Enum.Parse(typeof(OutputOptions), validFileOption.Value, true);
				// Any OutputOptions member not listed here sets Populated but assigns nothing,
				// leaving the default option.
				switch (validOptionValue)
				{
					case OutputOptions.APPEND_FILE_NAME_WITH_DATETIME:
					case OutputOptions.USE_ORIGINAL_NAME:
						configOption.ValidOutputStaticOption = validOptionValue;
						break;
					case OutputOptions.REPLACE_ORIGINAL_NAME:
						configOption.ValidOutputStaticOption = validOptionValue;
						var validFileName = OutputXMLOption.Descendants("ValidOutputStaticName").Select(item => item).FirstOrDefault();
						configOption.ValidOutputStaticName = validFileName != null ? validFileName.Value : string.Empty;
						if (!string.IsNullOrEmpty(configOption.ValidOutputStaticNameErrorCd))
						{
							return configOption.ValidOutputStaticNameErrorCd;
						}
						break;
				}
			}

			var invalidFileOption = OutputXMLOption.Descendants("InValidOutputStaticOption").Select(item => item).FirstOrDefault();
			if (invalidFileOption != null && Enum.IsDefined(typeof(InvalidOutputFileNameOptions), invalidFileOption.Value))
			{
				Populated = true;
				InvalidOutputFileNameOptions invalidOptionValue = (InvalidOutputFileNameOptions)Enum.Parse(typeof(InvalidOutputFileNameOptions), invalidFileOption.Value, true);
				switch (invalidOptionValue)
				{
					case InvalidOutputFileNameOptions.DELETE_FILE:
						configOption.InValidOutputStaticOption = invalidOptionValue;
						break;
					case InvalidOutputFileNameOptions.USE_DELETED_FOLDER:
						configOption.InValidOutputStaticOption = invalidOptionValue;
						var invalidFileName = OutputXMLOption.Descendants("InvalidOutputStaticName").Select(item => item).FirstOrDefault();
						configOption.InvalidOutputStaticName = invalidFileName != null ? invalidFileName.Value : string.Empty;
						if (!string.IsNullOrEmpty(configOption.InvalidOutputStaticNameErrorCd))
						{
							return configOption.InvalidOutputStaticNameErrorCd;
						}
						break;
				}
			}

			if (Populated)
			{
				m_configOption = configOption;
				PopulateAdapterOption();
			}
			return "Success";
		}

		/// <summary>
		/// Treats every child element of the section as a job, whatever its name, and keeps only
		/// the valid ones; invalid jobs are dropped without any message. The new list is applied as
		/// soon as the section has any child, so a section whose jobs are all invalid replaces the
		/// adapter's jobs with an empty list. Valid jobs are also saved to disk.
		/// </summary>
		static string PopulateScheduledJobOptions(XElement jobOptions)
		{
			bool atleastOneJobEntered = false;
			ScheduledJobsOptions configOption = new ScheduledJobsOptions();
			if (jobOptions != null)
			{
				var jobList = jobOptions.Elements();
				if (jobList != null && jobList.Count() > 0)
				{
					atleastOneJobEntered = true;
					// A new list is created here, so imported jobs replace the adapter's jobs
					// rather than being added to them.
					configOption.ScheduledJobs = new List<ScheduledJob>();
					foreach (XElement jobElement in jobList)
					{
						if (jobElement != null)
						{
							bool validJob = true;
							ScheduledJob job = new ScheduledJob();
							var jobName = jobElement.Element("JobName");
							// JobName must be 1 to 100 characters long. After a failure the other
							// checks still run, but the job is discarded at the end.
							if (jobName != null && !string.IsNullOrEmpty(jobName.Value) && jobName.Value.Length <= 100)
							{
								job.JobName = jobName.Value;
							}
							else
							{
								validJob = false;
							}
							var jobFiles = jobElement.Element("JobFiles");
							if (jobFiles != null)
							{
								var filesList = jobFiles.Elements();
								if (filesList != null && filesList.Count() > 0)
								{
									bool atleastOneFileEntered = false;
									job.InputFiles = new List<string>();
									foreach (XElement jobFile in filesList)
									{
										// A file is kept only if it exists on disk at import time,
										// has an .xml extension in any case, and is not already
										// listed when compared ignoring case. For example, 'a.XML'
										// and 'A.xml' in the same folder count once.
										if (jobFile != null && !string.IsNullOrEmpty(jobFile.Value) &&
											Lanvivio.Common.Utilities.LongPaths.File.Exists(jobFile.Value) &&
											string.Compare(".xml", Lanvivio.Common.Utilities.LongPaths.Path.GetExtension(jobFile.Value), true) == 0 &&
											job.InputFiles.Find(x => string.Compare(x, jobFile.Value, true) == 0) == null)
										{
											job.InputFiles.Add(jobFile.Value);
											atleastOneFileEntered = true;
										}
									}
									// A failure already recorded for JobName is kept.
									if (!atleastOneFileEntered)
									{
										validJob = false;
									}
								}
								else
								{
									validJob = false;
								}
							}
							else
							{
								validJob = false;
							}

							var frequency = jobElement.Element("Frequency");
							if (frequency != null)
							{
								// Frequency names are matched ignoring case, so 'weekly' and
								// 'WEEKLY' both select WEEKLY. Any other text discards the job.
								if (string.Compare(frequency.Value, "OneTime", true) == 0)
								{
									job.OptionType = ScheduledJobOptionType.ONE_TIME;
								}
								else if (string.Compare(frequency.Value, "Daily", true) == 0)
								{
									job.OptionType = ScheduledJobOptionType.DAILY;
								}
								else if (string.Compare(frequency.Value, "Weekly", true) == 0)
								{
									job.OptionType = ScheduledJobOptionType.WEEKLY;
								}
								else
								{
									validJob = false;
								}
							}
							else
							{
								validJob = false;
							}

							var startAt = jobElement.Element("StartAt");
							// A missing or empty StartAt is allowed and leaves StartDateTime as
							// the new job sets it. Text that does not fit the exact pattern leaves
							// DateTime.MinValue and discards the job.
							if (startAt != null && !string.IsNullOrEmpty(startAt.Value))
							{
								DateTime startAtDateTime = DateTime.MinValue;
								DateTime.TryParseExact(startAt.Value, "MM/dd/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.None, out startAtDateTime);
								if (startAtDateTime != DateTime.MinValue)
								{
									job.StartDateTime = startAtDateTime;
								}
								else
								{
									validJob = false;
								}
							}

							// Only weekly jobs need WeekDays. Names are matched ignoring case and
							// unknown names are skipped, so 'Mon,friday' sets only Friday, and a
							// list of only unknown names still gives a valid job with no day set.
							if (job.OptionType == ScheduledJobOptionType.WEEKLY)
							{
								var weekDays = jobElement.Element("WeekDays");
								if (weekDays != null && !string.IsNullOrEmpty(weekDays.Value))
								{
									string[] selectedWeekDays = weekDays.Value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
									if (selectedWeekDays != null && selectedWeekDays.Length > 0)
									{
										bool monday = false, tuesday = false, wednesday = false, thursday = false, friday = false, saturday = false, sunday = false;
										foreach (string selectedWeekDay in selectedWeekDays)
										{
											if (string.Compare(selectedWeekDay, "Monday", true) == 0)
											{
												monday = true;
												continue;
											}
											if (string.Compare(selectedWeekDay, "Tuesday", true) == 0)
											{
												tuesday = true;
												continue;
											}
											if (string.Compare(selectedWeekDay, "Wednesday", true) == 0)
											{
												wednesday = true;
												continue;
											}
											if (string.Compare(selectedWeekDay, "Thursday", true) == 0)
											{
												thursday = true;
												continue;
											}
											if (string.Compare(selectedWeekDay, "Friday", true) == 0)
											{
												friday = true;
												continue;
											}
											if (string.Compare(selectedWeekDay, "Saturday", true) == 0)
											{
												saturday = true;
												continue;
											}
											if (string.Compare(selectedWeekDay, "Sunday", true) == 0)
											{
												sunday = true;
												continue;
											}
										}
										// The tuple runs from Monday first to Sunday last, which
										// is the order export reads Item1 to Item7.
										job.SelectedWeekDays = new Tuple<bool, bool, bool, bool, bool, bool, bool>(monday, tuesday, wednesday, thursday, friday, saturday, sunday);
									}
									else
									{
										validJob = false;
									}
								}
								else
								{
									validJob = false;
								}
							}

							// Duplicates are judged by JobName, ignoring case. The first valid job
							// with a given name wins, and later ones are dropped.
							if (validJob && configOption.ScheduledJobs.Find(x => string.Compare(x.JobName, job.JobName, true) == 0) != null)
							{
								validJob = false;
							}

							if (validJob)
							{
								// Each accepted job gets a fresh GUID as its Id, so importing the
								// same file twice gives different ids. LastUpdated records the
								// time the last job was added.
								job.Enabled = true;
								job.Id = System.Guid.NewGuid().ToString();
								configOption.ScheduledJobs.Add(job);
								configOption.LastUpdated = DateTime.Now;
							}
						}
					}
				}
			}
			if (atleastOneJobEntered)
			{
				m_configOption = configOption;
				PopulateAdapterOption();
				// The local copy is written only when at least one job survived. Otherwise the
				// previous local file is left as it was, while the adapter gets the empty list.
				if (configOption != null && configOption.ScheduledJobs != null && configOption.ScheduledJobs.Count > 0)
				{
					SaveScheduledJobsLocally(configOption);
				}
			}
			return "Success";
		}

		/// <summary>
		/// Serializes the whole scheduled jobs option with BinaryFormatter into
		/// ScheduledJobsList.dat beside the running executable, replacing any existing file. Any
		/// failure is passed to ILCException.HandleException and not rethrown, so the import still
		/// reports success.
		/// </summary>
		private static void SaveScheduledJobsLocally(IScheduledJobsOptions scheduledJobsOptions)
		{
			try
			{
				const string ScheduledJobsListFileName = "ScheduledJobsList.dat";
				string path = Lanvivio.Common.Utilities.LongPaths.Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
				string scheduledJobsListFilePath = Lanvivio.Common.Utilities.LongPaths.Path.Combine(path, ScheduledJobsListFileName);
				using (Stream stream = File.Open(scheduledJobsListFilePath, FileMode.Create))
				{
					System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
					bFormatter.Serialize(stream, scheduledJobsOptions);
				}
			}
			catch (Exception ex)
			{
				ILCException.HandleException(ex);
			}
		}

		/// <summary>
		/// The directory is trimmed and checked through its error code, which ends the section on
		/// failure. ArchiveRemoveOld is turned on only by 'true'. Only then is ArchiveRemoveOldDays
		/// read; it is kept if below 366 and then checked in turn.
		/// </summary>
		static string PopulateArchiveOptions(XElement ArchiveOption)
		{
			bool Populated = false;
			ArchiveOptions configOption = new ArchiveOptions();
			if (ArchiveOption.Element("ArchiveDirectory") != null && !string.IsNullOrEmpty(ArchiveOption.Element("ArchiveDirectory").Value))
			{
				Populated = true;
				configOption.ArchiveDirectory = ArchiveOption.Element("ArchiveDirectory").Value.Trim();
				if (!string.IsNullOrEmpty(configOption.ArchiveDirectoryErrorCd))
				{
					return configOption.ArchiveDirectoryErrorCd;
				}
			}

			var removeOld = ArchiveOption.Descendants("ArchiveRemoveOld").Select(item => item).FirstOrDefault();
			if (removeOld != null && removeOld.Value == "true")
			{
				configOption.ArchiveRemoveOld = true;
				Populated = true;

				var daysOld = ArchiveOption.Descendants("ArchiveRemoveOldDays").Select(item => item).FirstOrDefault();
				int tempVal;
				if (daysOld != null && int.TryParse(daysOld.Value, out tempVal) && tempVal < 366)
				{
					configOption.ArchiveRemoveOldDays = tempVal;
					if (!string.IsNullOrEmpty(configOption.ArchiveRemoveOldDaysErrorCd))
					{
						return configOption.ArchiveRemoveOldDaysErrorCd;
					}
				}
			}

			if (Populated)
			{
				m_configOption = configOption;
				PopulateAdapterOption();
			}
			return "Success";
		}

		/// <summary>
		/// Swaps m_configOption into the adapter's list in place of the entry with the same runtime
		/// type. If the list has no such entry, nothing is added and the imported option has no
		/// effect. The loop breaks right after changing the list, so enumeration stops before
		/// stepping over the changed collection.
		/// </summary>
		static void PopulateAdapterOption()
		{
			if (m_configOption != null)
			{
				foreach (IConfigOption tempConfigOption in m_Adapter.ConfigOptionList)
				{
					if (m_configOption.GetType() == tempConfigOption.GetType())
					{
						m_Adapter.ConfigOptionList.Remove(tempConfigOption);
						m_Adapter.ConfigOptionList.Add(m_configOption);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Logs in with the id and password through a full platform start and stop. On success it
		/// records the new ticket and, when the DMS admin box is set, the user's deal group role,
		/// then adds the user to m_configOption. Returns 'Success', or else the message
		/// GetNewTicket returned.
		/// </summary>
		static string ValidateUser(string id, string password, bool dmsAdminChecked)
		{
			string Status = "Success";
			ManageUser user = new ManageUser(id);
			user.DMSAdminChecked = dmsAdminChecked;
			PlatformSetup.StartPlatform();
			Credential credential = new Credential();
			credential.Email = user.UserID;
			credential.Password = password;
			bool serverCheck = true;
			// FindUserDealGroupRole is set before the login call. CurrentUserDealGroupRole is read
			// only after the login succeeds, and its values are used only for DMS admins.
			PlatformSetup.FindUserDealGroupRole = user.DMSAdminChecked;
			Status = PlatformSetup.GetNewTicket(credential, serverCheck);
			if (string.IsNullOrEmpty(Status))
			{
				DateTime now = DateTime.Now;
				user.Ticket = credential.Ticket;
				user.LastUpdate = now;
				user.LastReset = now;
				if (m_configOption != null)
				{
					var dealGroupRole = PlatformSetup.CurrentUserDealGroupRole;
					var csaUser = user.GetCSAUser();
					if (user.DMSAdminChecked)
					{
						csaUser.DMSRole = dealGroupRole.Role;
						csaUser.DealGroupID = dealGroupRole.DealGroupId;
					}
					(m_configOption as IUserManagement).AddUser(csaUser);
				}
				Status = "Success";
			}
			// StopPlatform runs on both success and failure, so each validated user costs one full
			// start and stop. An exception thrown between the two calls would skip it.
			PlatformSetup.StopPlatform(true);
			return Status;
		}

		/// <summary>
		/// Follows the same flow as the password overload, but authenticates with the client id and
		/// secret as an SSO credential with an empty password. On success it stores the id and
		/// secret on the user instead of a ticket. ValidateClientIdSecret returns an empty string
		/// on success; any other text is returned as the failure reason, which PopulateUserOptions
		/// puts into errors.
		/// </summary>
		static string ValidateUser(string id, string clientId, string clientSecret, bool dmsAdminChecked)
		{
			string Status = "Success";
			ManageUser user = new ManageUser(id);
			user.DMSAdminChecked = dmsAdminChecked;
			PlatformSetup.StartPlatform();
			Credential credential = new Credential();
			credential.Email = user.UserID;
			credential.Password = string.Empty;
			credential.ClientId = clientId;
			credential.ClientSecret = clientSecret;
			credential.IsSSOUser = true;
			PlatformSetup.FindUserDealGroupRole = user.DMSAdminChecked;
			Status = PlatformSetup.ValidateClientIdSecret(credential);
			if (string.IsNullOrEmpty(Status))
			{
				DateTime now = DateTime.Now;
				user.Ticket = string.Empty;
				user.ClientSecret = clientSecret;
				user.ClientId = clientId;
				user.IsClientIdSecret = true;
				user.LastUpdate = now;
				user.LastReset = now;
				// PopulateUserOptions sets m_configOption to a UserManagement before calling this
				// method. If it were null, the user would be validated but not kept.
				if (m_configOption != null)
				{
					var dealGroupRole = PlatformSetup.CurrentUserDealGroupRole;
					var csaUser = user.GetCSAUser();
					if (user.DMSAdminChecked)
					{
						csaUser.DMSRole = dealGroupRole.Role;
						csaUser.DealGroupID = dealGroupRole.DealGroupId;
					}
					(m_configOption as IUserManagement).AddUser(csaUser);
				}
				Status = "Success";
			}
			PlatformSetup.StopPlatform(true);
			return Status;
		}
	}
}
