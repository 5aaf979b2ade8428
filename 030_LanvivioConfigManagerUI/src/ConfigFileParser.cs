/*
 * Copies the adapter's configuration options to an XML file and reads such a file back into the
 * adapter. ExportConfigurationOptions asks the static adapter for each option object by type and
 * writes one element per section. PopulateDataFromConfigFile looks for the same section names,
 * builds a fresh option object for each section it finds, and swaps that object into the adapter's
 * option list through PopulateAdapterOption. Each populate method passes its result to that swap
 * through the shared m_configOption field, so the field must be set right before the swap call.
 * Users are checked against the platform one at a time through ValidateUser before the user option
 * is replaced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GARRORIX.AdminSettings.Platform;
using GARRORIX.AdminSettings.Platform.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
using System.Xml;
using System.IO;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;
using FileDownloadOptions = GARRORIX.AdminSettings.Platform.ObjectImplementation.Options.FileDownloadOptions;

namespace Lanvivio.ConfigManagerUI
{
    /// <summary>
    /// Every member is static, so there is no instance state. m_Adapter must be assigned before
    /// either entry point runs. errors holds only the messages from the most recent export or
    /// import, and callers read it after a call returns.
    /// </summary>
    public class ConfigFileParser
    {
        #region Variables
        /// <summary>
        /// The adapter whose ConfigOptionList is read on export and rewritten on import. Export
        /// reaches it through GetConfigOption and import through PopulateAdapterOption. Nothing in
        /// this class assigns it.
        /// </summary>
        public static IAdapter m_Adapter;
        /// <summary>
        /// Hand-off slot between a populate method and PopulateAdapterOption, which swaps whatever
        /// this field holds into the adapter. PopulateUserOptions also sets it to an empty
        /// UserManagement before validating users, because ValidateUser adds each accepted user to
        /// the object stored here.
        /// </summary>
        private static IConfigOption m_configOption;
        /// <summary>
        /// Replaced with a new empty list at the start of each export and each import. An import
        /// can return true and still leave messages here, for users that were skipped rather than
        /// rejected.
        /// </summary>
        public static List<string> errors;
        /// <summary>
        /// Set from the platform at the start of each import. When it is true, Id and Password
        /// logins are refused and the PasswordNotify flag of notification addresses is forced off.
        /// If the platform query throws, it keeps its previous value, which is false on first use.
        /// </summary>
        private static bool m_isNewIAMAuthService;
        #endregion Variables

        #region Methods

        /// <summary>
        /// Validation of EmailId
        /// </summary>
        /// <param name="EMailId"></param>
        /// <returns></returns>
        private static bool IsValidEmail(string EMailId)
        {
            string emailPattern = @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";
            if (System.Text.RegularExpressions.Regex.IsMatch(EMailId, emailPattern))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Starts the platform only long enough to ask whether the new IAM authentication service
        /// is available, then stops it. Any exception is swallowed, so a platform failure leaves
        /// m_isNewIAMAuthService unchanged and the import goes on using that value.
        /// </summary>
        private static void PopulateNewIAMAuthServiceStatus()
        {
            try
            {
                Lanvivio.Client.GARRORIX.AdminSettings.Platform.PlatformSetup.StartPlatform();
                // The query sits between StartPlatform and StopPlatform, the same bracket that
                // ValidateUser puts around its own platform calls.
                m_isNewIAMAuthService = Lanvivio.Client.GARRORIX.AdminSettings.Platform.PlatformSetup.IsNewIAMAuthServiceAvailable() == true;
                Lanvivio.Client.GARRORIX.AdminSettings.Platform.PlatformSetup.StopPlatform(true);
            }
            catch
            {
            }
        }

        #region Export Configuration Options
        /// <summary>
        /// Writes every option section under the root element MELTEVELConfigOptions. A section element
        /// is always written, even when the adapter has no such option, so the file keeps the same
        /// outline. Returns false and adds a message to errors if anything throws.
        /// </summary>
        internal static bool ExportConfigurationOptions(string exportFilePath)
        {
            // Reset first so that no message from an earlier import or export remains. The catch
            // below adds at most one entry.
            errors = new List<string>();
            try
            {
                // Uses three-space indentation and writes no XML declaration. CloseOutput makes
                // the writer close the file it opens when the using block ends.
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = ("   ");
                settings.CloseOutput = true;
                settings.OmitXmlDeclaration = true;

                // Any existing file is removed first, and a failed delete is ignored here. If the
                // file still cannot be written, XmlWriter.Create throws and the outer catch
                // reports the failure.
                try
                {
                    if (File.Exists(exportFilePath))
                        File.Delete(exportFilePath);
                }
                catch
                {
                    //do nothing
                }

                using (XmlWriter xmlWriter = XmlWriter.Create(exportFilePath, settings))
                {
                    // On import, an empty section element gives its populate method nothing to
                    // set, so that method's isProcessed flag stays false and the adapter's entry
                    // for the section is left alone. Exporting an adapter that lacks an option
                    // therefore does not clear that option when the file is read back.
                    xmlWriter.WriteStartElement("MELTEVELConfigOptions");

                    #region UserManagement
                    IUserManagement userManagement;
                    xmlWriter.WriteStartElement("UserManagementOptions");
                    xmlWriter.WriteStartElement("Users");

                    // The option is looked up by its concrete type and then cast to the interface
                    // the section needs. Users are the only section that import validates against
                    // the platform before accepting it.
                    IConfigOption userManagementOption = m_Adapter.GetConfigOption(typeof(UserManagement));
                    if (userManagementOption != null)
                    {
                        userManagement = userManagementOption as IUserManagement;
                        // A null or empty array writes the Users element with no children. On
                        // import that leaves the adapter's current users untouched.
                        CSAUser[] users = userManagement.GetUserDetails();
                        if (users != null && users.Length > 0)
                        {
                            foreach (CSAUser user in users)
                            {
                                xmlWriter.WriteStartElement("User");
                                xmlWriter.WriteAttributeString("Id", user.UserId);
                                // A Password attribute marks a user that holds a ticket, and
                                // ClientId and ClientSecret attributes mark a user that holds
                                // those values. All three are written with empty values, so the
                                // file records the kind of login without any secret. Import
                                // rejects an empty Password, ClientId or ClientSecret, so these
                                // values must be filled in by hand before the file is read back.
                                if (!string.IsNullOrEmpty(user.Ticket))
                                    xmlWriter.WriteAttributeString("Password", string.Empty);
                                if (!string.IsNullOrEmpty(user.ClientId))
                                    xmlWriter.WriteAttributeString("ClientId", string.Empty);
                                if (!string.IsNullOrEmpty(user.ClientSecret))
                                    xmlWriter.WriteAttributeString("ClientSecret", string.Empty);
                                // bool.ToString gives True or False with a capital letter.
                                // ToBoolean reads either case back on import through
                                // Convert.ToBoolean.
                                xmlWriter.WriteAttributeString("DMSAdmin", user.DMSAdminChecked.ToString());
                                xmlWriter.WriteEndElement(); //for UserElement
                            }
                        }
                    }
                    // The two closing calls must match the two opening calls above, in reverse
                    // order, because the User loop sits inside both elements.
                    xmlWriter.WriteEndElement(); // for Users element
                    xmlWriter.WriteEndElement();// for UserManagementOptions element
                    #endregion

                    #region ExecutionOptions
                    // On import these values are accepted only inside fixed ranges: LoginAttempts
                    // and ReLoginWaitPeriod from 0 to 100, UpdateFrequency from 1 to 365, and
                    // MaxConcurrentProcesses from 1 to 10. A value outside its range is dropped
                    // without a message.
                    xmlWriter.WriteStartElement("ExecutionOptions");

                    IConfigOption executionOptions = m_Adapter.GetConfigOption(typeof(ExecutionOptions));
                    if (executionOptions != null)
                    {
                        xmlWriter.WriteStartElement("LoginAttempts");
                        xmlWriter.WriteString(((IExecutionOptions)(executionOptions)).LoginAttempts.ToString());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("ReLoginWaitPeriod");
                        xmlWriter.WriteString(((IExecutionOptions)(executionOptions)).ReLoginWaitPeriod.ToString());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("CheckForUpdates");
                        // Most booleans in this file are lowercased with ToLower because the
                        // import side mostly compares against the exact text true or false. For
                        // example, an exported False becomes false, which import can read.
                        xmlWriter.WriteString(((IExecutionOptions)(executionOptions)).CheckForUpdates.ToString().ToLower());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("UpdateFrequency");
                        xmlWriter.WriteString(((IExecutionOptions)(executionOptions)).UpdateFrequency.ToString());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("MaxConcurrentProcesses");
                        xmlWriter.WriteString(((IExecutionOptions)(executionOptions)).MaxConcurrentProcesses.ToString());
                        xmlWriter.WriteEndElement();
                    }
                    // The section element is closed whether or not any children were written,
                    // which keeps every section at the same depth under the root.
                    xmlWriter.WriteEndElement();
                    #endregion

                    #region UnSupperted Charactors
                    // Replacement characters are written as raw text. On import they are assigned
                    // back to the same properties, and the matching ErrorCd values then decide
                    // whether each one is accepted.
                    xmlWriter.WriteStartElement("UnsupportedCharsSettings");

                    IConfigOption unSuppCharstSettings = m_Adapter.GetConfigOption(typeof(UnsupportedCharsSettings));
                    if (unSuppCharstSettings != null)
                    {
                        xmlWriter.WriteStartElement("IsReplaceOrRemoveInvalidChars");
                        xmlWriter.WriteString(((UnsupportedCharsSettings)(unSuppCharstSettings)).IsReplaceOrRemoveInvalidChars.ToString().ToLower());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("UserNameReplacementChar");
                        xmlWriter.WriteString(((UnsupportedCharsSettings)(unSuppCharstSettings)).UserNameReplacementChar);
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("OrgNameReplacementChar");
                        xmlWriter.WriteString(((UnsupportedCharsSettings)(unSuppCharstSettings)).OrgNameReplacementChar);
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("GroupNameReplacementChar");
                        xmlWriter.WriteString(((UnsupportedCharsSettings)(unSuppCharstSettings)).GroupNameReplacementChar);
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("PhoneNoReplacementChar");
                        xmlWriter.WriteString(((UnsupportedCharsSettings)(unSuppCharstSettings)).PhoneNoReplacementChar);
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("RemoveUserNameInvalidChars");
                        xmlWriter.WriteString(((UnsupportedCharsSettings)(unSuppCharstSettings)).RemoveUserNameInvalidChars.ToString().ToLower());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("RemoveOrgInvalidChars");
                        xmlWriter.WriteString(((UnsupportedCharsSettings)(unSuppCharstSettings)).RemoveOrgInvalidChars.ToString().ToLower());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("RemoveGroupInvalidChars");
                        xmlWriter.WriteString(((UnsupportedCharsSettings)(unSuppCharstSettings)).RemoveGroupInvalidChars.ToString().ToLower());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("RemovePhoneInvalidChars");
                        xmlWriter.WriteString(((UnsupportedCharsSettings)(unSuppCharstSettings)).RemovePhoneInvalidChars.ToString().ToLower());
                        xmlWriter.WriteEndElement();
                    }
                    xmlWriter.WriteEndElement();
                    #endregion

                    #region Processing Options
                    // ProcessingOptions is the only section whose set of child elements depends on
                    // its own values. The three group flags follow DeleteGroupOption, and the
                    // reconcile block follows ReconcileType.
                    xmlWriter.WriteStartElement("ProcessingOptions");

                    IConfigOption procOptions = m_Adapter.GetConfigOption(typeof(ProcessingOptions));
                    if (procOptions != null)
                    {
                        xmlWriter.WriteStartElement("DefaultParticipantRole");
                        // Enum values are written by member name. Import checks them with
                        // Enum.IsDefined, which matches names case-sensitively, so the name
                        // written here reads back exactly as written.
                        xmlWriter.WriteString(((ProcessingOptions)(procOptions)).DefaultParticipantRole.ToString());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("DefaultLanguagePreference");
                        xmlWriter.WriteString(((ProcessingOptions)(procOptions)).DefaultLanguagePreference.ToString());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("SendAlertImmediately");
                        xmlWriter.WriteString(((ProcessingOptions)(procOptions)).SendAlertImmediately.ToString().ToLower());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("CreateFoldersOption");
                        xmlWriter.WriteString(((ProcessingOptions)(procOptions)).CreateFoldersOption.ToString().ToLower());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("DeleteUploadFile");
                        xmlWriter.WriteString(((ProcessingOptions)(procOptions)).DeleteUploadFile.ToString().ToLower());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("CreateGroupsOption");
                        xmlWriter.WriteString(((ProcessingOptions)(procOptions)).CreateGroupsOption.ToString().ToLower());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("DeleteGroupOption");
                        xmlWriter.WriteString(((ProcessingOptions)(procOptions)).DeleteGroupOption.ToString().ToLower());
                        xmlWriter.WriteEndElement();
                        // The three group flags are written only when DeleteGroupOption is true,
                        // which is also the only case in which import looks for them.
                        if (((ProcessingOptions)(procOptions)).DeleteGroupOption)
                        {
                            xmlWriter.WriteStartElement("WorkspaceGroup");
                            xmlWriter.WriteString(((ProcessingOptions)(procOptions)).WorkspaceGroup.ToString().ToLower());
                            xmlWriter.WriteEndElement();
                            xmlWriter.WriteStartElement("BuyerGroup");
                            xmlWriter.WriteString(((ProcessingOptions)(procOptions)).BuyerGroup.ToString().ToLower());
                            xmlWriter.WriteEndElement();
                            xmlWriter.WriteStartElement("CollaborationGroup");
                            xmlWriter.WriteString(((ProcessingOptions)(procOptions)).CollaborationGroup.ToString().ToLower());
                            xmlWriter.WriteEndElement();
                        }
                        // The reconcile block is skipped when the settings object is null. On
                        // import, a missing GroupReconcileSettings element leaves the new
                        // ProcessingOptions with whatever reconcile settings its constructor
                        // gives.
                        if (((ProcessingOptions)(procOptions)).GroupReconcileSettings != null)
                        {
                            xmlWriter.WriteStartElement("GroupReconcileSettings");

                            xmlWriter.WriteStartElement("RemoveUsersFromExchange");
                            xmlWriter.WriteString(((ProcessingOptions)(procOptions)).GroupReconcileSettings.RemoveUsersFromExchange.ToString().ToLower());
                            xmlWriter.WriteEndElement();

                            xmlWriter.WriteStartElement("ReconcileType");
                            xmlWriter.WriteString(((ProcessingOptions)(procOptions)).GroupReconcileSettings.ReconcileType.ToString());
                            xmlWriter.WriteEndElement();

                            // For the Attributes type, every attribute's label and values go one
                            // after another under a single GroupAttributes element. Import reads
                            // only the first AttributeLabel and the first AttributeValues it finds
                            // there.
                            if (((ProcessingOptions)(procOptions)).GroupReconcileSettings.ReconcileType == GroupReconciliationTypes.Attributes)
                            {
                                if (((ProcessingOptions)(procOptions)).GroupReconcileSettings.GroupAttributes != null && ((ProcessingOptions)(procOptions)).GroupReconcileSettings.GroupAttributes.Count > 0)
                                {
                                    xmlWriter.WriteStartElement("GroupAttributes");
                                    foreach (GroupReconciliationAttribute attribute in ((ProcessingOptions)(procOptions)).GroupReconcileSettings.GroupAttributes)
                                    {
                                        if (!string.IsNullOrEmpty(attribute.AttributeLabel))
                                        {
                                            xmlWriter.WriteStartElement("AttributeLabel");
                                            xmlWriter.WriteString(attribute.AttributeLabel);
                                            xmlWriter.WriteEndElement();
                                        }
                                        if (attribute.AttributeValues != null && attribute.AttributeValues.Count > 0)
                                        {
                                            xmlWriter.WriteStartElement("AttributeValues");
                                            foreach (string attributeValue in attribute.AttributeValues)
                                            {
                                                xmlWriter.WriteStartElement("AttributeValue");
                                                xmlWriter.WriteString(attributeValue);
                                                xmlWriter.WriteEndElement();
                                            }
                                            xmlWriter.WriteEndElement();
                                        }
                                    }
                                    xmlWriter.WriteEndElement();
                                }
                            }
                            else if (((ProcessingOptions)(procOptions)).GroupReconcileSettings.ReconcileType == GroupReconciliationTypes.GroupTypes)
                            {
                                // The element names differ from the flag names: IsWorkspace
                                // carries the Exchange flag, and import maps it back the same way.
                                // HasFlag tests each bit separately, so a filter of Exchange plus
                                // Buyer writes true, true and false.
                                xmlWriter.WriteStartElement("IsWorkspace");
                                xmlWriter.WriteString(((ProcessingOptions)(procOptions)).GroupReconcileSettings.GroupTypeFilters.HasFlag(GroupFilterTypes.Exchange).ToString().ToLower());
                                xmlWriter.WriteEndElement();
                                xmlWriter.WriteStartElement("IsBuyer");
                                xmlWriter.WriteString(((ProcessingOptions)(procOptions)).GroupReconcileSettings.GroupTypeFilters.HasFlag(GroupFilterTypes.Buyer).ToString().ToLower());
                                xmlWriter.WriteEndElement();
                                xmlWriter.WriteStartElement("IsCollaboration");
                                xmlWriter.WriteString(((ProcessingOptions)(procOptions)).GroupReconcileSettings.GroupTypeFilters.HasFlag(GroupFilterTypes.Collaboration).ToString().ToLower());
                                xmlWriter.WriteEndElement();
                            }
                            xmlWriter.WriteEndElement();
                        }
                    }

                    xmlWriter.WriteEndElement();
                    #endregion

                    #region RoleExclusionOptions
                    // Each excluded role is written as a Role element with the enum name in a Name
                    // attribute. A null or empty list writes only the bare section.
                    xmlWriter.WriteStartElement("RoleExclusionOptions");
                    IConfigOption roleExclusionOption = m_Adapter.GetConfigOption(typeof(RoleExclusionOptions));
                    if (roleExclusionOption != null)
                    {
                        // RolesToExclude is written only when at least one role exists. Import
                        // treats a section without Role elements as unprocessed, so the adapter's
                        // current exclusions stay in place.
                        if (((RoleExclusionOptions)(roleExclusionOption)).ExcludedRoles != null && ((RoleExclusionOptions)(roleExclusionOption)).ExcludedRoles.Count > 0)
                        {
                            xmlWriter.WriteStartElement("RolesToExclude");

                            foreach (Lanvivio.Common.WorkspaceUserRoleType RoleType in ((RoleExclusionOptions)(roleExclusionOption)).ExcludedRoles)
                            {
                                xmlWriter.WriteStartElement("Role");
                                xmlWriter.WriteAttributeString("Name", RoleType.ToString());
                                xmlWriter.WriteEndElement();
                            }

                            xmlWriter.WriteEndElement(); // for RolesToExclude element
                        }
                    }
                    xmlWriter.WriteEndElement();
                    #endregion

                    #region DomainExclusionOptions
                    // Domains use the same Name-attribute layout as roles, under a
                    // DomainsToExclude element, and an empty list also writes only the bare
                    // section.
                    xmlWriter.WriteStartElement("DomainExclusionOptions");

                    IConfigOption domainExclusionOption = m_Adapter.GetConfigOption(typeof(DomainExclusionOptions));
                    if (domainExclusionOption != null)
                    {
                        if (((DomainExclusionOptions)(domainExclusionOption)).ExcludedEDomains != null && ((DomainExclusionOptions)(domainExclusionOption)).ExcludedEDomains.Count > 0)
                        {
                            xmlWriter.WriteStartElement("DomainsToExclude");

                            foreach (string Domain in ((DomainExclusionOptions)(domainExclusionOption)).ExcludedEDomains)
                            {
                                xmlWriter.WriteStartElement("Domain");
                                xmlWriter.WriteAttributeString("Name", Domain.ToString());
                                xmlWriter.WriteEndElement();
                            }
                            xmlWriter.WriteEndElement(); // for DomainsToExclude elemeent
                        }
                    }
                    xmlWriter.WriteEndElement();
                    #endregion

                    #region ProtectionPeriodOptions
                    // Day counts are written as plain numbers. Import accepts only values below
                    // 1001 and then lets the option object report any further errors.
                    xmlWriter.WriteStartElement("ProtectionPeriodOptions");

                    IConfigOption ProtectionPeriodOption = m_Adapter.GetConfigOption(typeof(ProtectionPeriodOptions));
                    if (ProtectionPeriodOption != null)
                    {
                        xmlWriter.WriteStartElement("AddDaysProtected");
                        xmlWriter.WriteString(((ProtectionPeriodOptions)(ProtectionPeriodOption)).AddDaysProtected.ToString());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("RemoveDaysProtected");
                        xmlWriter.WriteString(((ProtectionPeriodOptions)(ProtectionPeriodOption)).RemoveDaysProtected.ToString());
                        xmlWriter.WriteEndElement();
                    }
                    xmlWriter.WriteEndElement();
                    #endregion

                    #region FileDownloadOptions
                    // ByteRangeDownloadSupport is written in lowercase. On import only the text
                    // false changes it, so an exported true is never assigned and the new object's
                    // default applies.
                    xmlWriter.WriteStartElement("FileDownloadOptions");

                    IConfigOption FileDownloadOption = m_Adapter.GetConfigOption(typeof(FileDownloadOptions));
                    if (FileDownloadOption != null)
                    {
                        xmlWriter.WriteStartElement("FileDownloadPath");
                        xmlWriter.WriteString(((FileDownloadOptions)(FileDownloadOption)).FileDownloadPath);
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("ByteRangeDownloadSupport");
                        xmlWriter.WriteString(((FileDownloadOptions)(FileDownloadOption)).ByteRangeDownloadSupport.ToString().ToLower());
                        xmlWriter.WriteEndElement();
                    }
                    xmlWriter.WriteEndElement();
                    #endregion

                    #region EmailSetupOptions
                    xmlWriter.WriteStartElement("EmailSetupOptions");

                    IConfigOption EmailSetupOption = m_Adapter.GetConfigOption(typeof(EmailSetupOptions));
                    if (EmailSetupOption != null)
                    {
                        xmlWriter.WriteStartElement("SmtpServer");
                        xmlWriter.WriteString(((EmailSetupOptions)(EmailSetupOption)).SmtpServer);
                        xmlWriter.WriteEndElement();
                        // The port is written as a number. Import stores 0 for text it cannot
                        // parse.
                        xmlWriter.WriteStartElement("SmtpPort");
                        xmlWriter.WriteString(((EmailSetupOptions)(EmailSetupOption)).SmtpPort.ToString());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("SendFrom");
                        xmlWriter.WriteString(((EmailSetupOptions)(EmailSetupOption)).SendFrom);
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("UserId");
                        xmlWriter.WriteString(((EmailSetupOptions)(EmailSetupOption)).UserId);
                        xmlWriter.WriteEndElement();
                        // The mail account password is not exported. Only an empty element is
                        // written, to be filled in by hand before the file is imported.
                        xmlWriter.WriteStartElement("UserPassword");
                        xmlWriter.WriteString(string.Empty);
                        xmlWriter.WriteEndElement();
                    }
                    xmlWriter.WriteEndElement();
                    #endregion

                    #region NotificationEMailListOptions
                    // Each address is one EmailDetails element with Name, Email and PasswordNotify
                    // attributes. Import trims the first two and treats a missing attribute as
                    // empty text.
                    xmlWriter.WriteStartElement("NotificationEMailListOptions");

                    IConfigOption NotificationEMailListOption = m_Adapter.GetConfigOption(typeof(NotificationEMailListOptions));
                    if (NotificationEMailListOption != null)
                    {
                        // The EMailList element is written only when there is at least one
                        // address. Without it, import leaves the adapter's current list as it is.
                        if (((NotificationEMailListOptions)(NotificationEMailListOption)).EMailList != null && ((NotificationEMailListOptions)(NotificationEMailListOption)).EMailList.Count > 0)
                        {
                            xmlWriter.WriteStartElement("EMailList");
                            foreach (EmailDetails email in ((NotificationEMailListOptions)(NotificationEMailListOption)).EMailList)
                            {
                                xmlWriter.WriteStartElement("EmailDetails");
                                xmlWriter.WriteAttributeString("Name", email.name);
                                xmlWriter.WriteAttributeString("Email", email.emailAddress);
                                // PasswordNotify is lowercased because import turns it on only for
                                // the trimmed text true.
                                xmlWriter.WriteAttributeString("PasswordNotify", email.passwordNotify.ToString().ToLower());
                                xmlWriter.WriteEndElement();
                            }
                            xmlWriter.WriteEndElement(); // for EMailList element
                        }
                    }
                    xmlWriter.WriteEndElement();
                    #endregion

                    #region EmailNotificationOptions
                    // All four notification flags are written. On import, Always set to true
                    // causes the other three to be ignored.
                    xmlWriter.WriteStartElement("EmailNotificationOptions");

                    IConfigOption EmailNotificationOption = m_Adapter.GetConfigOption(typeof(EmailNotificationOptions));
                    if (EmailNotificationOption != null)
                    {
                        xmlWriter.WriteStartElement("OnJobInitiation");
                        xmlWriter.WriteString(((EmailNotificationOptions)(EmailNotificationOption)).OnJobInitiation.ToString().ToLower());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("OnError");
                        xmlWriter.WriteString(((EmailNotificationOptions)(EmailNotificationOption)).OnError.ToString().ToLower());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("OnSuccess");
                        xmlWriter.WriteString(((EmailNotificationOptions)(EmailNotificationOption)).OnSuccess.ToString().ToLower());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("Always");
                        xmlWriter.WriteString(((EmailNotificationOptions)(EmailNotificationOption)).Always.ToString().ToLower());
                        xmlWriter.WriteEndElement();
                    }
                    xmlWriter.WriteEndElement();
                    #endregion

                    #region InitiationEmailOptions
                    // Subject and Body are also used as element names by EmailCompleteOptions.
                    // Each import method searches only inside its own section element, so the
                    // names do not clash.
                    xmlWriter.WriteStartElement("EmailInitiateOptions");

                    IConfigOption EmailInitiateOption = m_Adapter.GetConfigOption(typeof(EmailInitiateOptions));
                    if (EmailInitiateOption != null)
                    {
                        xmlWriter.WriteStartElement("Subject");
                        xmlWriter.WriteString(((EmailInitiateOptions)(EmailInitiateOption)).Subject);
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("Body");
                        xmlWriter.WriteString(((EmailInitiateOptions)(EmailInitiateOption)).Body);
                        xmlWriter.WriteEndElement();
                    }
                    xmlWriter.WriteEndElement();
                    #endregion

                    #region EmailCompleteOptions
                    xmlWriter.WriteStartElement("EmailCompleteOptions");

                    IConfigOption EmailCompleteOption = m_Adapter.GetConfigOption(typeof(EmailCompleteOptions));
                    if (EmailCompleteOption != null)
                    {
                        xmlWriter.WriteStartElement("Subject");
                        xmlWriter.WriteString(((EmailCompleteOptions)(EmailCompleteOption)).Subject);
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("Body");
                        xmlWriter.WriteString(((EmailCompleteOptions)(EmailCompleteOption)).Body);
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("IncludeOutputFile");
                        xmlWriter.WriteString(((EmailCompleteOptions)(EmailCompleteOption)).IncludeOutputFile.ToString().ToLower());
                        xmlWriter.WriteEndElement();
                    }
                    xmlWriter.WriteEndElement();
                    #endregion

                    #region InputXMLOptions
                    // On import these three children are found with Element rather than
                    // Descendants, so they must remain direct children of InputXMLOptions, as they
                    // are written here.
                    xmlWriter.WriteStartElement("InputXMLOptions");

                    IConfigOption InputXMLOption = m_Adapter.GetConfigOption(typeof(InputXMLOptions));
                    if (InputXMLOption != null)
                    {
                        xmlWriter.WriteStartElement("InputXMLPath");
                        xmlWriter.WriteString(((InputXMLOptions)(InputXMLOption)).InputXMLPath);
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("InputXMLName");
                        xmlWriter.WriteString(((InputXMLOptions)(InputXMLOption)).InputXMLName);
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("HiPriorityXMLPath");
                        xmlWriter.WriteString(((InputXMLOptions)(InputXMLOption)).HiPriorityXMLPath);
                        xmlWriter.WriteEndElement();
                    }
                    xmlWriter.WriteEndElement();
                    #endregion

                    #region OutputXMLOptions
                    // OutputXMLPath is also read with Element on import and must remain a direct
                    // child. The other children are found anywhere under the section.
                    xmlWriter.WriteStartElement("OutputXMLOptions");

                    IConfigOption OutputXMLOption = m_Adapter.GetConfigOption(typeof(OutputXMLOptions));
                    if (OutputXMLOption != null)
                    {
                        xmlWriter.WriteStartElement("OutputXMLPath");
                        xmlWriter.WriteString(((OutputXMLOptions)(OutputXMLOption)).OutputXMLPath);
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("OutputRemoveOld");
                        xmlWriter.WriteString(((OutputXMLOptions)(OutputXMLOption)).OutputRemoveOld.ToString().ToLower());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("OutputRemoveOldDays");
                        xmlWriter.WriteString(((OutputXMLOptions)(OutputXMLOption)).OutputRemoveOldDays.ToString());
                        xmlWriter.WriteEndElement();
                        // Both static options are written by enum name, and the custom names are
                        // written whether or not their option uses them. Import reads a name only
                        // for the option value that needs it.
                        xmlWriter.WriteStartElement("ValidOutputStaticOption");
                        xmlWriter.WriteString(((OutputXMLOptions)(OutputXMLOption)).ValidOutputStaticOption.ToString());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("ValidOutputStaticName");
                        xmlWriter.WriteString(((OutputXMLOptions)(OutputXMLOption)).ValidOutputStaticName);
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("InValidOutputStaticOption");
                        xmlWriter.WriteString(((OutputXMLOptions)(OutputXMLOption)).InValidOutputStaticOption.ToString());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("InvalidOutputStaticName");
                        xmlWriter.WriteString(((OutputXMLOptions)(OutputXMLOption)).InvalidOutputStaticName);
                        xmlWriter.WriteEndElement();
                    }
                    xmlWriter.WriteEndElement();
                    #endregion

                    #region ArchiveOptions
                    // Archive settings follow the same pattern as the output settings: a
                    // directory, a lowercase flag and a day count that import reads only when the
                    // flag is exactly true.
                    xmlWriter.WriteStartElement("ArchiveOptions");

                    IConfigOption ArchiveOption = m_Adapter.GetConfigOption(typeof(ArchiveOptions));
                    if (ArchiveOption != null)
                    {
                        xmlWriter.WriteStartElement("ArchiveDirectory");
                        xmlWriter.WriteString(((ArchiveOptions)(ArchiveOption)).ArchiveDirectory);
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("ArchiveRemoveOld");
                        xmlWriter.WriteString(((ArchiveOptions)(ArchiveOption)).ArchiveRemoveOld.ToString().ToLower());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteStartElement("ArchiveRemoveOldDays");
                        xmlWriter.WriteString(((ArchiveOptions)(ArchiveOption)).ArchiveRemoveOldDays.ToString());
                        xmlWriter.WriteEndElement();
                    }
                    xmlWriter.WriteEndElement();
                    #endregion

                    // Closes the root element opened before the first section, so every section
                    // element sits directly under it.
                    xmlWriter.WriteEndElement(); // MELTEVELConfigOptions

                    // Pushes any buffered output to the file before the using block disposes the
                    // writer.
                    xmlWriter.Flush();
                }
            }
            catch (Exception ex)
            {
                // Any failure while building or writing ends the export with a single message
                // built from the exception text.
                errors.Add("Error exporting configuration options - " + ex.Message);
                return false;
            }
            return true;
        }
        #endregion Export Configuration Options


        #region Fill Data from Config File
        /// <summary>
        /// This methoid will populate the internal collections
        /// </summary>
        /// <param name="inputConfigFile"></param>
        /// <returns></returns>
        internal static bool PopulateDataFromConfigFile(string inputConfigFile)
        {
            // Sections are applied one at a time in the order below, and each one that passes is
            // swapped into the adapter immediately. The first section that fails stops the import,
            // leaving earlier sections applied and later ones untouched. For example, a failure in
            // ProcessingOptions leaves the new ExecutionOptions and UnsupportedCharsSettings in
            // the adapter.
            errors = new List<string>();
            string executionStatus = "Success";
            try
            {
                // Runs before anything is read, because both the user checks and the notification
                // list below depend on the flag it sets.
                PopulateNewIAMAuthServiceStatus();
                XDocument xDocument = new XDocument();
                // Load throws XmlException on malformed XML, and the catch at the end turns that
                // into a message. Other exceptions, such as one for a missing file, are not caught
                // here and reach the caller.
                xDocument = XDocument.Load(inputConfigFile);

                #region Execution Options
                // Descendants searches the whole tree, so a section is found at any depth and only
                // its first occurrence is used. An absent section is skipped, and the adapter
                // keeps its current option of that type.
                XElement executionOptions = (from item in xDocument.Root.Descendants("ExecutionOptions") select item).FirstOrDefault();
                if (executionOptions != null)
                {
                    // Each populate method returns either the literal text Success or an error
                    // message. The message is prefixed with the section name before the import
                    // stops.
                    executionStatus = PopulateExecutionOptions(executionOptions);
                    if (executionStatus != "Success")
                    {
                        errors.Add("Error In Section 'ExecutionOptions' : " + executionStatus);
                        return false;
                    }
                }
                #endregion

                #region Unsupported Chars Settings
                // Every section below follows this same three-step pattern: find the first element
                // with the section name, populate it, and stop on a non-Success result.
                XElement unSuppCharSettings = (from item in xDocument.Root.Descendants("UnsupportedCharsSettings") select item).FirstOrDefault();
                if (unSuppCharSettings != null)
                {
                    executionStatus = PopulateUnsupportedCharsSettings(unSuppCharSettings);
                    if (executionStatus != "Success")
                    {
                        errors.Add("Error In Section 'UnsupportedCharsSettings' : " + executionStatus);
                        return false;
                    }
                }
                #endregion

                #region Processing Options
                // ProcessingOptions, like ExecutionOptions, never returns anything but Success, so
                // this check cannot stop the import. Its bad values are dropped instead.
                XElement processingOptions = (from item in xDocument.Root.Descendants("ProcessingOptions") select item).FirstOrDefault();
                if (processingOptions != null)
                {
                    executionStatus = PopulateProcessingOptions(processingOptions);
                    if (executionStatus != "Success")
                    {
                        errors.Add("Error In Section 'ProcessingOptions' : " + executionStatus);
                        return false;
                    }
                }
                #endregion

                #region Role Exclusion Options
                // Role exclusion also always returns Success. Unknown role names are skipped
                // rather than reported.
                XElement roleExcludeOptions = (from item in xDocument.Root.Descendants("RoleExclusionOptions") select item).FirstOrDefault();
                if (roleExcludeOptions != null)
                {
                    executionStatus = PopulateRoleExclusionOptions(roleExcludeOptions);
                    if (executionStatus != "Success")
                    {
                        errors.Add("Error In Section 'RoleExclusionOptions' : " + executionStatus);
                        return false;
                    }
                }
                #endregion

                #region Domain Exclusion Options
                XElement domainExcludeOptions = (from item in xDocument.Root.Descendants("DomainExclusionOptions") select item).FirstOrDefault();
                if (domainExcludeOptions != null)
                {
                    executionStatus = PopulateDomainExclusionOptions(domainExcludeOptions);
                    if (executionStatus != "Success")
                    {
                        errors.Add("Error In Section 'DomainExclusionOptions' : " + executionStatus);
                        return false;
                    }
                }
                #endregion

                #region Protection Period Options
                XElement protPeriodOptions = (from item in xDocument.Root.Descendants("ProtectionPeriodOptions") select item).FirstOrDefault();
                if (protPeriodOptions != null)
                {
                    executionStatus = PopulateProtectionPeriodOptions(protPeriodOptions);
                    if (executionStatus != "Success")
                    {
                        errors.Add("Error In Section 'ProtectionPeriodOptions' : " + executionStatus);
                        return false;
                    }
                }
                #endregion

                #region File Download Options
                XElement fileDnldOptions = (from item in xDocument.Root.Descendants("FileDownloadOptions") select item).FirstOrDefault();
                if (fileDnldOptions != null)
                {
                    executionStatus = PopulateFileDownloadOptions(fileDnldOptions);
                    if (executionStatus != "Success")
                    {
                        errors.Add("Error In Section 'FileDownloadOptions' : " + executionStatus);
                        return false;
                    }
                }
                #endregion

                #region E-Mail Setup Options
                // E-mail setup can fail through the sender or user id checks of EmailSetupOptions.
                // The server, port and password are not checked in PopulateEmailSetupOptions.
                XElement eMailSetupOptions = (from item in xDocument.Root.Descendants("EmailSetupOptions") select item).FirstOrDefault();
                if (eMailSetupOptions != null)
                {
                    executionStatus = PopulateEmailSetupOptions(eMailSetupOptions);
                    if (executionStatus != "Success")
                    {
                        errors.Add("Error In Section 'EmailSetupOptions' : " + executionStatus);
                        return false;
                    }
                }
                #endregion

                #region E-Mail Notification Options
                // The NotificationEMailListOptions element is handled here and
                // EmailNotificationOptions in the next block. The local variable names do not
                // follow the element names.
                XElement eMailNotificationOptions = (from item in xDocument.Root.Descendants("NotificationEMailListOptions") select item).FirstOrDefault();
                if (eMailNotificationOptions != null)
                {
                    executionStatus = PopulateNotificationEMailListOptions(eMailNotificationOptions);
                    if (executionStatus != "Success")
                    {
                        errors.Add("Error In Section 'NotificationEMailListOptions' : " + executionStatus);
                        return false;
                    }
                }
                #endregion

                #region E-Mail On Execution Options
                XElement eMailOnExecOptions = (from item in xDocument.Root.Descendants("EmailNotificationOptions") select item).FirstOrDefault();
                if (eMailOnExecOptions != null)
                {
                    executionStatus = PopulateEmailNotificationOptions(eMailOnExecOptions);
                    if (executionStatus != "Success")
                    {
                        errors.Add("Error In Section 'EmailNotificationOptions' : " + executionStatus);
                        return false;
                    }
                }
                #endregion

                #region E-Mail On Initialization Options
                XElement eMailInitOptions = (from item in xDocument.Root.Descendants("EmailInitiateOptions") select item).FirstOrDefault();
                if (eMailInitOptions != null)
                {
                    executionStatus = PopulateEmailInitiateOptions(eMailInitOptions);
                    if (executionStatus != "Success")
                    {
                        errors.Add("Error In Section 'EmailInitiateOptions' : " + executionStatus);
                        return false;
                    }
                }
                #endregion

                #region E-Mail On Completion Options
                XElement eMailComplOptions = (from item in xDocument.Root.Descendants("EmailCompleteOptions") select item).FirstOrDefault();
                if (eMailComplOptions != null)
                {
                    executionStatus = PopulateEmailCompleteOptions(eMailComplOptions);
                    if (executionStatus != "Success")
                    {
                        errors.Add("Error In Section 'EmailCompleteOptions' : " + executionStatus);
                        return false;
                    }
                }
                #endregion

                #region Input Options
                // Input, output and archive sections can each fail through the ErrorCd values
                // their option objects expose after a path or name is assigned.
                XElement inputXMLOption = (from item in xDocument.Root.Descendants("InputXMLOptions") select item).FirstOrDefault();
                if (inputXMLOption != null)
                {
                    executionStatus = PopulateInputXMLOptions(inputXMLOption);
                    if (executionStatus != "Success")
                    {
                        errors.Add("Error In Section 'InputXMLOptions' : " + executionStatus);
                        return false;
                    }
                }
                #endregion

                #region Output Options
                XElement outputXMLOption = (from item in xDocument.Root.Descendants("OutputXMLOptions") select item).FirstOrDefault();
                if (outputXMLOption != null)
                {
                    executionStatus = PopulateOutputXMLOptions(outputXMLOption);
                    if (executionStatus != "Success")
                    {
                        errors.Add("Error In Section 'OutputXMLOptions' : " + executionStatus);
                        return false;
                    }
                }
                #endregion

                #region Archive Options
                // Archive options are the last section handled through a populate method. Users
                // follow with their own inline checks.
                XElement archiveOption = (from item in xDocument.Root.Descendants("ArchiveOptions") select item).FirstOrDefault();
                if (archiveOption != null)
                {
                    executionStatus = PopulateArchiveOptions(archiveOption);
                    if (executionStatus != "Success")
                    {
                        errors.Add("Error In Section 'ArchiveOptions' : " + executionStatus);
                        return false;
                    }
                }
                #endregion

                #region User Management Options
                // Users are handled after every other section has been applied. Each User needs an
                // Id together with either ClientId and ClientSecret or Password, and all of these
                // must be non-empty after trimming.
                XElement userMgmtOptions = (from item in xDocument.Root.Descendants("UserManagementOptions") select item).FirstOrDefault();
                if (userMgmtOptions != null)
                {
                    List<XElement> validUsersList = new List<XElement>();
                    IEnumerable<XElement> usersElement = (from item in userMgmtOptions.Descendants("Users") select item);
                    // When there are no User elements at all, PopulateUserOptions is not called
                    // and the adapter's current users stay as they are.
                    if ((usersElement.Descendants("User")) != null && usersElement.Descendants("User").Count() > 0)
                    {
                        foreach (XElement user in usersElement.Descendants("User"))
                        {
                            // The client credential branch is tested first, so a User with Id,
                            // ClientId and ClientSecret attributes takes this branch even when a
                            // Password attribute is also present.
                            if ((user.Attribute("Id") != null) && (user.Attribute("ClientId") != null) && (user.Attribute("ClientSecret") != null))
                            {
                                string UserId = user.Attribute("Id").Value.Trim();
                                string ClientId = user.Attribute("ClientId").Value.Trim();
                                string ClientSecret = user.Attribute("ClientSecret").Value.Trim();
                                if (!string.IsNullOrEmpty(UserId) && !string.IsNullOrEmpty(ClientId) && !string.IsNullOrEmpty(ClientSecret))
                                {
                                    if (IsValidEmail(UserId))
                                    {
                                        // Duplicates are checked against users already accepted in
                                        // this pass. A second User with the same Id fails the
                                        // whole import.
                                        if (validUsersList.Find(usr => usr.Attribute("Id") != null && usr.Attribute("Id").Value == UserId) == null)
                                            validUsersList.Add(user);
                                        else
                                        {
                                            errors.Add("Error In Section 'UserManagementOptions' : Please provide unique Id's");
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        // An Id that fails IsValidEmail stops the import, and the
                                        // Id is quoted in the message.
                                        errors.Add("Error In Section 'UserManagementOptions' : Id '" + UserId + "' you provided is not a correct Emial Id");
                                        return false;
                                    }
                                }
                                else
                                {
                                    errors.Add("Error In Section 'UserManagementOptions' : Id, Client Id and Secret can not be empty, please provide correct values");
                                    return false;
                                }
                            }
                            else if ((user.Attribute("Id") != null) && (user.Attribute("Password") != null))
                            {
                                // Under the new IAM service a password user is not an error for
                                // the import as a whole. A message is added and the loop moves on,
                                // so the import can still return true.
                                if (m_isNewIAMAuthService)
                                {
                                    errors.Add("Login with Id and Password not supported. Please use Client Id / Secret");
                                    continue;
                                }

                                // The Id and Password checks here mirror those of the client
                                // branch: non-empty after trimming, a valid e-mail shape, and an
                                // Id unique so far.
                                string UserId = user.Attribute("Id").Value.Trim();
                                string password = user.Attribute("Password").Value.Trim();
                                if (!string.IsNullOrEmpty(UserId) && !string.IsNullOrEmpty(password))
                                {
                                    if (IsValidEmail(UserId))
                                    {
                                        if (validUsersList.Find(usr => usr.Attribute("Id") != null && usr.Attribute("Id").Value == UserId) == null)
                                            validUsersList.Add(user);
                                        else
                                        {
                                            errors.Add("Error In Section 'UserManagementOptions' : Please provide unique Id's");
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        errors.Add("Error In Section 'UserManagementOptions' : Id '" + UserId + "' you provided is not a correct Emial Id");
                                        return false;
                                    }
                                }
                                else
                                {
                                    errors.Add("Error In Section 'UserManagementOptions' : Id and Password can not be empty, please provide correct values");
                                    return false;
                                }
                            }
                            else
                            {
                                // A User that has neither attribute set fails the import. The
                                // wording of the message depends on which login kind the platform
                                // expects.
                                if (m_isNewIAMAuthService)
                                    errors.Add("Error In Section 'UserManagementOptions' : Please provide Client Id and Secret for all the users");
                                else
                                    errors.Add("Error In Section 'UserManagementOptions' : Please provide Id and Password for all the users");

                                return false;
                            }
                        }
                        // Only users that passed the checks above reach the platform, and
                        // PopulateUserOptions may still drop some of them.
                        PopulateUserOptions(validUsersList);
                    }

                }
                #endregion
            }
            catch (XmlException)
            {
                // The message is generic, and the details of the XmlException are not added.
                errors.Add("Please provide a correct config file, the file you provided has some invalid tags");
                return false;
            }
            return true;
        }

        /// <summary>
        /// To populate all the users, passed 
        /// </summary>
        /// <param name="Users"></param>
        private static void PopulateUserOptions(List<XElement> Users)
        {
            // isSuccess becomes true once any user validates against the platform, and only then
            // is the user option swapped in.
            bool isSuccess = false;
            string status = "Success";
            string dmsAdminValue = string.Empty;
            // A fresh, empty UserManagement must be in m_configOption before the loop, because
            // each ValidateUser call adds its accepted user to this object. The adapter's existing
            // users are therefore replaced, not merged.
            m_configOption = new UserManagement();
            foreach (XElement user in Users)
            {
                dmsAdminValue = string.Empty;
                // Each attribute is trimmed, and a missing or empty attribute becomes an empty
                // string, which the branch tests below treat as absent.
                string userId = (user.Attribute("Id") != null && !string.IsNullOrEmpty(user.Attribute("Id").Value)) ? user.Attribute("Id").Value.Trim() : string.Empty;
                string password = (user.Attribute("Password") != null && !string.IsNullOrEmpty(user.Attribute("Password").Value)) ? user.Attribute("Password").Value.Trim() : string.Empty;
                string clientId = (user.Attribute("ClientId") != null && !string.IsNullOrEmpty(user.Attribute("ClientId").Value)) ? user.Attribute("ClientId").Value.Trim() : string.Empty;
                string clientSecret = (user.Attribute("ClientSecret") != null && !string.IsNullOrEmpty(user.Attribute("ClientSecret").Value)) ? user.Attribute("ClientSecret").Value.Trim() : string.Empty;
                // DMSAdmin is optional. When present, its text goes to ToBoolean, which throws for
                // anything other than true or false in any letter case.
                if (user.Attribute("DMSAdmin") != null) { dmsAdminValue = user.Attribute("DMSAdmin").Value.Trim(); }
                // Here a non-empty Password is tested first, whereas the import loop tests the
                // client credentials first.
                if ((!string.IsNullOrEmpty(userId) && !string.IsNullOrEmpty(password)))
                {
                    if (m_isNewIAMAuthService)
                    {
                        errors.Add("Login with Id and Password not supported. Please use Client Id / Secret.");
                        continue;
                    }

                    // A status other than Success is the platform's error text. The user is
                    // skipped with a message, and the remaining users are still tried.
                    status = ValidateUser(userId, password, ToBoolean(dmsAdminValue));
                    if (status != "Success")
                    {
                        errors.Add("Failed to add user " + userId + " because " + status);
                        continue;
                    }
                    else
                        isSuccess = true;
                }
                else if (!string.IsNullOrEmpty(userId) && !string.IsNullOrEmpty(clientId) && !string.IsNullOrEmpty(clientSecret))
                {
                    status = ValidateUser(userId, clientId, clientSecret, ToBoolean(dmsAdminValue));
                    if (status != "Success")
                    {
                        errors.Add("Failed to add user " + userId + " because " + status);
                        continue;
                    }
                    else
                        isSuccess = true;
                }
            }
            // If no user passed, the adapter's user option is left untouched, even though
            // m_configOption now holds an empty UserManagement.
            if (isSuccess)
                PopulateAdapterOption();
        }

        /// <summary>
        /// Null or empty text gives false. Convert.ToBoolean accepts true or false in any letter
        /// case, for example True from an export. Any other text throws FormatException, which the
        /// import does not catch.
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
        /// Populate Execution Options
        /// </summary>
        /// <param name="ExecutionOption"></param>
        private static string PopulateExecutionOptions(XElement ExecutionOption)
        {
            // The section builds a fresh ExecutionOptions, so every value not set below takes the
            // constructor default, and the adapter's earlier object is replaced rather than
            // merged. For example, a section holding only LoginAttempts set to 5 also resets the
            // other four settings to those defaults.
            bool isProcessed = false;
            ExecutionOptions ExecOption = new ExecutionOptions();
            XElement LoginAttempts = (from item in ExecutionOption.Descendants("LoginAttempts") select item).FirstOrDefault();
            XElement ReLoginWaitPeriod = (from item in ExecutionOption.Descendants("ReLoginWaitPeriod") select item).FirstOrDefault();
            XElement CheckForUpdates = (from item in ExecutionOption.Descendants("CheckForUpdates") select item).FirstOrDefault();
            XElement UpdateFrequency = (from item in ExecutionOption.Descendants("UpdateFrequency") select item).FirstOrDefault();
            XElement MaxConcurrentProcesses = (from item in ExecutionOption.Descendants("MaxConcurrentProcesses") select item).FirstOrDefault();

            int num;
            // Out-of-range or unparsable values are skipped without a message. For example,
            // LoginAttempts 150 is ignored, and if nothing else in the section is valid,
            // isProcessed stays false and no swap happens. int.TryParse allows surrounding white
            // space, so ' 5 ' reads as 5.
            if (LoginAttempts != null && int.TryParse(LoginAttempts.Value, out num) && num >= 0 && num <= 100)
            {
                ExecOption.LoginAttempts = num;
                isProcessed = true;
            }
            if (ReLoginWaitPeriod != null && int.TryParse(ReLoginWaitPeriod.Value, out num) && num >= 0 && num <= 100)
            {
                ExecOption.ReLoginWaitPeriod = num;
                isProcessed = true;
            }
            // Only the text "true", in any letter case, enables update checks. Any other value
            // leaves the new-object default in place.
            if (CheckForUpdates != null && string.Equals(CheckForUpdates.Value.Trim(), "true", StringComparison.OrdinalIgnoreCase))
            {
                ExecOption.CheckForUpdates = true; isProcessed = true;
                // UpdateFrequency is read only when update checks are on, and it must be between 1
                // and 365. A value of 0 or 366 leaves the default frequency.
                if (UpdateFrequency != null && int.TryParse(UpdateFrequency.Value.Trim(), out num) && num > 0 && num < 366)
                {
                    ExecOption.UpdateFrequency = num;
                }
            }
            // MaxConcurrentProcesses must be between 1 and 10. A value of 0 or 11 keeps the
            // constructor default.
            if (MaxConcurrentProcesses != null && int.TryParse(MaxConcurrentProcesses.Value, out num) && num >= 1 && num <= 10)
            {
                ExecOption.MaxConcurrentProcesses = num;
                isProcessed = true;
            }
            if (isProcessed)
            {
                m_configOption = ExecOption;
                PopulateAdapterOption();
            }
            // This section never reports an error, because bad values are dropped instead.
            return "Success";
        }

        /// <summary>
        /// To populate the UnSupported Chars Settings
        /// </summary>
        /// <param name="UnsupportedCharsSettings"></param>
        private static string PopulateUnsupportedCharsSettings(XElement UnsupportedCharsSetting)
        {
            // Unlike ExecutionOptions, this section can fail. Each replacement character is
            // assigned, then the object's matching ErrorCd is checked, and a non-empty value is
            // returned as the section's error before any swap.
            bool isProcessed = false;
            UnsupportedCharsSettings UCSetting = new UnsupportedCharsSettings();
            XElement IsReplaceOrRemove = (from item in UnsupportedCharsSetting.Descendants("IsReplaceOrRemoveInvalidChars") select item).FirstOrDefault();
            // Only the exact lowercase text true sets a flag here. True or TRUE is ignored, and
            // the default stays.
            if (IsReplaceOrRemove != null && IsReplaceOrRemove.Value == "true")
            {
                UCSetting.IsReplaceOrRemoveInvalidChars = true;
                isProcessed = true;
            }
            XElement UserNameReplacementChar = (from item in UnsupportedCharsSetting.Descendants("UserNameReplacementChar") select item).FirstOrDefault();
            // An element that is present counts as processed even when it is empty. The empty text
            // is still assigned and left to the ErrorCd check.
            if (UserNameReplacementChar != null)
            {
                isProcessed = true;
                UCSetting.UserNameReplacementChar = UserNameReplacementChar.Value;
                if (!string.IsNullOrEmpty(UCSetting.UserNameReplacementCharErrorCd))
                    return UCSetting.UserNameReplacementCharErrorCd;
            }
            XElement OrgNameReplacementChar = (from item in UnsupportedCharsSetting.Descendants("OrgNameReplacementChar") select item).FirstOrDefault();
            if (OrgNameReplacementChar != null)
            {
                isProcessed = true;
                UCSetting.OrgNameReplacementChar = OrgNameReplacementChar.Value;
                if (!string.IsNullOrEmpty(UCSetting.OrgNameReplacementCharErrorCd))
                    return UCSetting.OrgNameReplacementCharErrorCd;
            }
            XElement GroupNameReplacementChar = (from item in UnsupportedCharsSetting.Descendants("GroupNameReplacementChar") select item).FirstOrDefault();
            if (GroupNameReplacementChar != null)
            {
                isProcessed = true;
                UCSetting.GroupNameReplacementChar = GroupNameReplacementChar.Value;
                if (!string.IsNullOrEmpty(UCSetting.GroupNameReplacementCharErrorCd))
                    return UCSetting.GroupNameReplacementCharErrorCd;
            }
            XElement PhoneNoReplacementChar = (from item in UnsupportedCharsSetting.Descendants("PhoneNoReplacementChar") select item).FirstOrDefault();
            if (PhoneNoReplacementChar != null)
            {
                isProcessed = true;
                UCSetting.PhoneNoReplacementChar = PhoneNoReplacementChar.Value;
                if (!string.IsNullOrEmpty(UCSetting.PhoneNoReplacementCharErrorCd))
                    return UCSetting.PhoneNoReplacementCharErrorCd;
            }
            XElement RemoveUserNameInvalidChars = (from item in UnsupportedCharsSetting.Descendants("RemoveUserNameInvalidChars") select item).FirstOrDefault();
            if (RemoveUserNameInvalidChars != null && RemoveUserNameInvalidChars.Value == "true")
            {
                UCSetting.RemoveUserNameInvalidChars = true;
                isProcessed = true;
            }
            XElement RemoveOrgInvalidChars = (from item in UnsupportedCharsSetting.Descendants("RemoveOrgInvalidChars") select item).FirstOrDefault();
            if (RemoveOrgInvalidChars != null && RemoveOrgInvalidChars.Value == "true")
            {
                UCSetting.RemoveOrgInvalidChars = true;
                isProcessed = true;
            }
            XElement RemoveGroupInvalidChars = (from item in UnsupportedCharsSetting.Descendants("RemoveGroupInvalidChars") select item).FirstOrDefault();
            if (RemoveGroupInvalidChars != null && RemoveGroupInvalidChars.Value == "true")
            {
                UCSetting.RemoveGroupInvalidChars = true;
                isProcessed = true;
            }
            XElement RemovePhoneInvalidChars = (from item in UnsupportedCharsSetting.Descendants("RemovePhoneInvalidChars") select item).FirstOrDefault();
            if (RemovePhoneInvalidChars != null && RemovePhoneInvalidChars.Value == "true")
            {
                UCSetting.RemovePhoneInvalidChars = true;
                isProcessed = true;
            }
            // The swap happens only after all eight values have passed, so a failing replacement
            // character leaves the adapter's previous settings in place.
            if (isProcessed)
            {
                m_configOption = UCSetting;
                PopulateAdapterOption();
            }
            return "Success";
        }

        /// <summary>
        /// To populate the Processing options
        /// </summary>
        /// <param name="ProcessingOptions"></param>
        private static string PopulateProcessingOptions(XElement ProcessingOption)
        {
            // A fresh ProcessingOptions is built, so unset values fall back to its constructor
            // defaults and the adapter's entry is replaced as a whole.
            bool isProcessed = false;
            ProcessingOptions ProOptions = new ProcessingOptions();
            XElement DefaultParticipantRole = (from item in ProcessingOption.Descendants("DefaultParticipantRole") select item).FirstOrDefault();
            // Enum.IsDefined with a string matches member names case-sensitively, so a name in the
            // wrong case, or a number, is skipped before Enum.Parse is reached.
            if (DefaultParticipantRole != null && Enum.IsDefined(typeof(Lanvivio.Common.WorkspaceUserRoleType), DefaultParticipantRole.Value))
            {
                // The ignore-case flag on Enum.Parse does not widen what is accepted, because the
                // IsDefined check above has already required an exact name.
                ProOptions.DefaultParticipantRole = (Lanvivio.Common.WorkspaceUserRoleType)Enum.Parse(typeof(Lanvivio.Common.WorkspaceUserRoleType), DefaultParticipantRole.Value, true);
                isProcessed = true;
            }
            XElement DefaultLanguagePreference = (from item in ProcessingOption.Descendants("DefaultLanguagePreference") select item).FirstOrDefault();
            if (DefaultLanguagePreference != null && Enum.IsDefined(typeof(UserLanguage), DefaultLanguagePreference.Value))
            {
                ProOptions.DefaultLanguagePreference = (UserLanguage)Enum.Parse(typeof(UserLanguage), DefaultLanguagePreference.Value, true);
                isProcessed = true;
            }
            XElement SendAlertImmediately = (from item in ProcessingOption.Descendants("SendAlertImmediately") select item).FirstOrDefault();
            if (SendAlertImmediately != null && SendAlertImmediately.Value == "true")
            {
                ProOptions.SendAlertImmediately = true;
                isProcessed = true;
            }
            XElement CreateFoldersOption = (from item in ProcessingOption.Descendants("CreateFoldersOption") select item).FirstOrDefault();
            // CreateFoldersOption and CreateGroupsOption change only on the exact text false,
            // while the other flags here change only on the exact text true. Any other text keeps
            // the constructor default.
            if (CreateFoldersOption != null && CreateFoldersOption.Value == "false")
            {
                ProOptions.CreateFoldersOption = false;
                isProcessed = true;
            }
            XElement DeleteUploadFile = (from item in ProcessingOption.Descendants("DeleteUploadFile") select item).FirstOrDefault();
            if (DeleteUploadFile != null && DeleteUploadFile.Value == "true")
            {
                ProOptions.DeleteUploadFile = true;
                isProcessed = true;
            }
            XElement CreateGroupsOption = (from item in ProcessingOption.Descendants("CreateGroupsOption") select item).FirstOrDefault();
            if (CreateGroupsOption != null && CreateGroupsOption.Value == "false")
            {
                ProOptions.CreateGroupsOption = false;
                isProcessed = true;
            }
            XElement DeleteGroupOption = (from item in ProcessingOption.Descendants("DeleteGroupOption") select item).FirstOrDefault();
            // The three group flags are read only while DeleteGroupOption is true. Each is set to
            // whether its text is exactly true, so an element that is present with any other text
            // sets false.
            if (DeleteGroupOption != null && DeleteGroupOption.Value == "true")
            {
                ProOptions.DeleteGroupOption = true;
                isProcessed = true;
                XElement WorkspaceGroup = (from item in ProcessingOption.Descendants("WorkspaceGroup") select item).FirstOrDefault();
                if (WorkspaceGroup != null) ProOptions.WorkspaceGroup = (WorkspaceGroup.Value == "true");

                XElement BuyerGroup = (from item in ProcessingOption.Descendants("BuyerGroup") select item).FirstOrDefault();
                if (BuyerGroup != null) ProOptions.BuyerGroup = (BuyerGroup.Value == "true");

                XElement CollaborationGroup = (from item in ProcessingOption.Descendants("CollaborationGroup") select item).FirstOrDefault();
                if (CollaborationGroup != null) ProOptions.CollaborationGroup = (CollaborationGroup.Value == "true");
            }
            // Because this block is read with Descendants, the reconcile elements below are also
            // found wherever they sit inside GroupReconcileSettings.
            XElement GroupReconcileSetting = (from item in ProcessingOption.Descendants("GroupReconcileSettings") select item).FirstOrDefault();
            // The mere presence of GroupReconcileSettings counts as processed and attaches a new
            // settings object, even when ReconcileType is missing or unknown. In that case the
            // object keeps its constructor values, apart from RemoveUsersFromExchange.
            if (GroupReconcileSetting != null)
            {
                isProcessed = true;
                GroupReconciliationSettings groupReconcileSettings = new GroupReconciliationSettings();

                XElement RemoveUsersFromExchange = (from item in GroupReconcileSetting.Descendants("RemoveUsersFromExchange") select item).FirstOrDefault();
                if (RemoveUsersFromExchange != null) groupReconcileSettings.RemoveUsersFromExchange = (RemoveUsersFromExchange.Value == "true");

                XElement ReconcileType = (from item in GroupReconcileSetting.Descendants("ReconcileType") select item).FirstOrDefault();

                // Matching is case-sensitive through Enum.IsDefined. The switch has cases only for
                // All, GroupTypes and Attributes, so any other defined member sets nothing.
                if (ReconcileType != null && Enum.IsDefined(typeof(GroupReconciliationTypes), ReconcileType.Value))
                {
                    GroupReconciliationTypes grpReconcileType = (GroupReconciliationTypes)Enum.Parse(typeof(GroupReconciliationTypes), ReconcileType.Value, true);
                    switch (grpReconcileType)
                    {
                        case GroupReconciliationTypes.All:
                            groupReconcileSettings.ReconcileType = grpReconcileType;
                            break;
                        case GroupReconciliationTypes.GroupTypes:
                            groupReconcileSettings.ReconcileType = grpReconcileType;
                            XElement IsWorkspace = (from item in GroupReconcileSetting.Descendants("IsWorkspace") select item).FirstOrDefault();
                            // Each filter bit is either set with |= or cleared with &= ~, so the
                            // result depends only on the file and not on the constructor value.
                            // IsWorkspace true, IsBuyer false and IsCollaboration missing gives
                            // Exchange alone.
                            if (IsWorkspace != null && IsWorkspace.Value == "true")
                                groupReconcileSettings.GroupTypeFilters |= GroupFilterTypes.Exchange;
                            else
                                groupReconcileSettings.GroupTypeFilters &= ~GroupFilterTypes.Exchange;

                            XElement IsBuyer = (from item in GroupReconcileSetting.Descendants("IsBuyer") select item).FirstOrDefault();
                            if (IsBuyer != null && IsBuyer.Value == "true")
                                groupReconcileSettings.GroupTypeFilters |= GroupFilterTypes.Buyer;
                            else
                                groupReconcileSettings.GroupTypeFilters &= ~GroupFilterTypes.Buyer;

                            XElement IsCollaboration = (from item in GroupReconcileSetting.Descendants("IsCollaboration") select item).FirstOrDefault();
                            if (IsCollaboration != null && IsCollaboration.Value == "true")
                                groupReconcileSettings.GroupTypeFilters |= GroupFilterTypes.Collaboration;
                            else
                                groupReconcileSettings.GroupTypeFilters &= ~GroupFilterTypes.Collaboration;

                            break;
                        case GroupReconciliationTypes.Attributes:
                            // Only the first GroupAttributes, its first AttributeLabel and its
                            // first AttributeValues are read, so at most one attribute is
                            // restored, and it is stored as First.
                            XElement GroupAttribute = (from item in GroupReconcileSetting.Descendants("GroupAttributes") select item).FirstOrDefault();
                            if (GroupAttribute != null)
                            {
                                XElement AttributeLabel = (from item in GroupAttribute.Descendants("AttributeLabel") select item).FirstOrDefault();
                                // The label must be non-blank after trimming, and AttributeValues
                                // must contain at least one AttributeValue, before any attribute
                                // is built.
                                XElement AttributeValues = (from item in GroupAttribute.Descendants("AttributeValues") select item).FirstOrDefault();
                                if (AttributeLabel != null && AttributeLabel.Value.Trim() != string.Empty &&
                                    AttributeValues != null && AttributeValues.Descendants("AttributeValue") != null && AttributeValues.Descendants("AttributeValue").Count() > 0)
                                {
                                    GroupReconciliationAttribute attribute = new GroupReconciliationAttribute();
                                    attribute.AttributeLabel = AttributeLabel.Value.Trim();
                                    List<string> AttributeValueList = new List<string>();
                                    foreach (XElement attributeValue in AttributeValues.Descendants("AttributeValue"))
                                    {
                                        // Blank values are dropped after trimming. If none remain,
                                        // ReconcileType is not set to Attributes, so a label with
                                        // only blank values leaves the type at its constructor
                                        // default.
                                        if (attributeValue.Value.Trim() != string.Empty)
                                            AttributeValueList.Add(attributeValue.Value.Trim());
                                    }
                                    if (AttributeValueList.Count > 0)
                                    {
                                        attribute.AttributeValues = AttributeValueList;
                                        groupReconcileSettings.ReconcileType = grpReconcileType;
                                        groupReconcileSettings.First = attribute;
                                    }
                                }
                            }
                            break;
                    }
                }
               
                // The settings object is attached even when the switch set nothing, so a present
                // but empty block still replaces the reconcile settings.
                ProOptions.GroupReconcileSettings = groupReconcileSettings;
            }

            if (isProcessed)
            {
                m_configOption = ProOptions;
                PopulateAdapterOption();
            }
            return "Success";
        }

        /// <summary>
        /// To populate the Role Exclusion Options
        /// </summary>
        /// <param name="RoleExclusionOption"></param>
        private static string PopulateRoleExclusionOptions(XElement RoleExclusionOption)
        {
            bool isProcessed = false;
            RoleExclusionOptions RExclOptions = new RoleExclusionOptions();
            // Role elements are gathered from every RolesToExclude element in the section, not
            // only the first.
            List<XElement> RoleElementList = (from item in RoleExclusionOption.Descendants("RolesToExclude") select item).ToList<XElement>();
            if (RoleElementList != null)
            {
                if ((RoleElementList.Descendants("Role")) != null && RoleElementList.Descendants("Role").Count() > 0)
                {
                    foreach (XElement RoleElement in RoleElementList.Descendants("Role"))
                    {
                        if (RoleElement.Attribute("Name") != null)
                        {
                            // A Role with a Name attribute marks the section processed even when
                            // the name is unknown, so a section holding only unknown names
                            // replaces the adapter's entry with an empty exclusion list. Unknown
                            // names are skipped without a message.
                            isProcessed = true;
                            // A name is accepted when it names a defined member in any case, as
                            // the parse ignores case.
                            if (Enum.GetNames(typeof(Lanvivio.Common.WorkspaceUserRoleType)).Contains(RoleElement.Attribute("Name").Value, StringComparer.OrdinalIgnoreCase))
                                RExclOptions.AddExcludeRole((Lanvivio.Common.WorkspaceUserRoleType)Enum.Parse(typeof(Lanvivio.Common.WorkspaceUserRoleType), RoleElement.Attribute("Name").Value, true));
                        }
                    }
                }
            }
            if (isProcessed)
            {
                m_configOption = RExclOptions;
                PopulateAdapterOption();
            }
            return "Success";
        }

        /// <summary>
        /// To populate the Domain Exclusion options
        /// </summary>
        /// <param name="DomainExclusionOption"></param>
        private static string PopulateDomainExclusionOptions(XElement DomainExclusionOption)
        {
            bool isProcessed = false;
            DomainExclusionOptions DExclOptions = new DomainExclusionOptions();
            List<XElement> DomainElementList = (from item in DomainExclusionOption.Descendants("DomainsToExclude") select item).ToList<XElement>();
            if (DomainElementList != null)
            {
                if ((DomainElementList.Descendants("Domain")) != null && DomainElementList.Descendants("Domain").Count() > 0)
                {
                    foreach (XElement DomainElement in DomainElementList.Descendants("Domain"))
                    {
                        if (DomainElement.Attribute("Name") != null)
                        {
                            isProcessed = true;
                            // Each domain is added in turn, and the object's ErrorCd is checked
                            // after every add. The first error stops the section, so later domains
                            // are not read.
                            DExclOptions.AddExcludedEDomain(DomainElement.Attribute("Name").Value);
                            if (!string.IsNullOrEmpty(DExclOptions.ExcludedEDomainsErrorCd))
                                return DExclOptions.ExcludedEDomainsErrorCd;
                        }
                    }
                }
            }
            if (isProcessed)
            {
                m_configOption = DExclOptions;
                PopulateAdapterOption();
            }
            return "Success";
        }

        /// <summary>
        /// to populate the Protection Period options
        /// </summary>
        /// <param name="ProtectionPeriodOption"></param>
        private static string PopulateProtectionPeriodOptions(XElement ProtectionPeriodOption)
        {
            bool isProcessed = false;
            ProtectionPeriodOptions ProtPeriodOptions = new ProtectionPeriodOptions();
            XElement ProtectPeriodAdd = (from item in ProtectionPeriodOption.Descendants("AddDaysProtected") select item).FirstOrDefault();
            XElement ProtectPeriodRemove = (from item in ProtectionPeriodOption.Descendants("RemoveDaysProtected") select item).FirstOrDefault();
            int num;
            // Values of 1001 and above are dropped without a message. No lower bound is applied
            // here, so a negative count is assigned and left to the object's ErrorCd check. For
            // example, 1000 is assigned and 1001 is skipped.
            if (ProtectPeriodAdd != null && int.TryParse(ProtectPeriodAdd.Value, out num) && num < 1001)
            {
                ProtPeriodOptions.AddDaysProtected = num;
                isProcessed = true;
                if (!string.IsNullOrEmpty(ProtPeriodOptions.AddProtectPeriodErrorCd))
                    return ProtPeriodOptions.AddProtectPeriodErrorCd;
            }
            if (ProtectPeriodRemove != null && int.TryParse(ProtectPeriodRemove.Value, out num) && num < 1001)
            {
                ProtPeriodOptions.RemoveDaysProtected = num;
                isProcessed = true;
                if (!string.IsNullOrEmpty(ProtPeriodOptions.RemoveProtectPeriodErrorCd))
                    return ProtPeriodOptions.RemoveProtectPeriodErrorCd;
            }
            if (isProcessed)
            {
                m_configOption = ProtPeriodOptions;
                PopulateAdapterOption();
            }
            return "Success";
        }

        /// <summary>
        /// To populate File Download options
        /// </summary>
        /// <param name="FileDownloadOption"></param>
        private static string PopulateFileDownloadOptions(XElement FileDownloadOption)
        {
            // A fresh FileDownloadOptions is built, so an absent path keeps the constructor's path
            // whenever the byte range flag alone triggers the swap.
            FileDownloadOptions FileDwnldOptions = new FileDownloadOptions();
            bool isProcessed = false;
            XElement FileDownloadPath = (from item in FileDownloadOption.Descendants("FileDownloadPath") select item).FirstOrDefault();
            XElement ByteRangeDownloadSupport = (from item in FileDownloadOption.Descendants("ByteRangeDownloadSupport") select item).FirstOrDefault();
            if (FileDownloadPath != null)
            {
                isProcessed = true;
                // The path is assigned untrimmed, and even an empty one is assigned.
                // FileDownloadErrorCd then decides whether it is accepted.
                FileDwnldOptions.FileDownloadPath = FileDownloadPath.Value;
                if (!string.IsNullOrEmpty(FileDwnldOptions.FileDownloadErrorCd))
                    return FileDwnldOptions.FileDownloadErrorCd;
            }
            // Only the exact lowercase text "false" turns byte range download off.
            if (ByteRangeDownloadSupport != null && ByteRangeDownloadSupport.Value == "false") { FileDwnldOptions.ByteRangeDownloadSupport = false; isProcessed = true; }
            if (isProcessed)
            {
                m_configOption = FileDwnldOptions;
                PopulateAdapterOption();
            }
            return "Success";
        }

        /// <summary>
        /// To populate the E-mail setup options
        /// </summary>
        /// <param name="EmailSetupOption"></param>
        private static string PopulateEmailSetupOptions(XElement EmailSetupOption)
        {
            bool isProcessed = false;
            EmailSetupOptions eMailSetupOptions = new EmailSetupOptions();
            XElement SmtpServer = (from item in EmailSetupOption.Descendants("SmtpServer") select item).FirstOrDefault();
            XElement SmtpPort = (from item in EmailSetupOption.Descendants("SmtpPort") select item).FirstOrDefault();
            XElement SendFrom = (from item in EmailSetupOption.Descendants("SendFrom") select item).FirstOrDefault();
            XElement UserId = (from item in EmailSetupOption.Descendants("UserId") select item).FirstOrDefault();
            XElement UserPassword = (from item in EmailSetupOption.Descendants("UserPassword") select item).FirstOrDefault();
            if (SmtpServer != null) { isProcessed = true; eMailSetupOptions.SmtpServer = SmtpServer.Value; }
            // int.TryParse sets port to 0 when the text is not a number, so an SmtpPort that is
            // present but invalid stores 0 and still counts as processed.
            if (SmtpPort != null) { isProcessed = true; int port = 0; int.TryParse(SmtpPort.Value, out port); eMailSetupOptions.SmtpPort = port; }
            if (SendFrom != null)
            {
                isProcessed = true;
                eMailSetupOptions.SendFrom = SendFrom.Value;
                // The sender is checked through EmailFromErrorCd right after assignment, and the
                // user id through EmailCredErrorCd. Server, port and password have no check in
                // this method.
                if (!string.IsNullOrEmpty(eMailSetupOptions.EmailFromErrorCd))
                    return eMailSetupOptions.EmailFromErrorCd;
            }
            if (UserId != null)
            {
                isProcessed = true;
                eMailSetupOptions.UserId = UserId.Value;
                if (!string.IsNullOrEmpty(eMailSetupOptions.EmailCredErrorCd))
                    return eMailSetupOptions.EmailCredErrorCd;
            }
            // The password text is stored without trimming, unlike the subject and body of the
            // mail templates.
            if (UserPassword != null) { isProcessed = true; eMailSetupOptions.UserPassword = UserPassword.Value; }
            if (isProcessed)
            {
                m_configOption = eMailSetupOptions;
                PopulateAdapterOption();
            }
            return "Success";
        }

        /// <summary>
        /// To populate the Email Notification Email Lists
        /// </summary>
        /// <param name="NotificationEMailListOption"></param>
        private static string PopulateNotificationEMailListOptions(XElement NotificationEMailListOption)
        {
            bool isProcessed = false;
            NotificationEMailListOptions eMailListOptions = new NotificationEMailListOptions();
            List<XElement> EMailListElement = (from item in NotificationEMailListOption.Descendants("EMailList") select item).ToList<XElement>();
            if (EMailListElement != null)
            {
                if ((EMailListElement.Descendants("EmailDetails")) != null && EMailListElement.Descendants("EmailDetails").Count() > 0)
                {
                    foreach (XElement EMailDetailElement in EMailListElement.Descendants("EmailDetails"))
                    {
                        // Every EmailDetails element counts, even one without attributes. A
                        // missing Name or Email becomes an empty string and is passed on for
                        // AddEmailDetails to judge through EMailListErrorCd.
                        isProcessed = true;
                        string Name = (EMailDetailElement.Attribute("Name") != null) ? EMailDetailElement.Attribute("Name").Value.Trim() : string.Empty;
                        string EmailAddress = (EMailDetailElement.Attribute("Email") != null) ? EMailDetailElement.Attribute("Email").Value.Trim() : string.Empty;
                        // Under the new IAM service PasswordNotify is forced false whatever the
                        // file says. Otherwise only the trimmed text true turns it on.
                        bool WantPwdNotified = m_isNewIAMAuthService ? false : ((EMailDetailElement.Attribute("PasswordNotify") != null && EMailDetailElement.Attribute("PasswordNotify").Value.Trim() == "true") ? true : false);

                        // Addresses are added in document order, and the first one that sets
                        // EMailListErrorCd stops the section before the swap.
                        eMailListOptions.AddEmailDetails(Name, EmailAddress, WantPwdNotified);
                        if (!string.IsNullOrEmpty(eMailListOptions.EMailListErrorCd))
                            return eMailListOptions.EMailListErrorCd;
                    }
                }
            }
            if (isProcessed)
            {
                m_configOption = eMailListOptions;
                PopulateAdapterOption();
            }
            return "Success";
        }

        /// <summary>
        /// To populate the Email Notification On Execution options
        /// </summary>
        /// <param name="EmailNotificationOption"></param>
        private static string PopulateEmailNotificationOptions(XElement EmailNotificationOption)
        {
            bool isProcessed = false;
            EmailNotificationOptions eToExecOptions = new EmailNotificationOptions();
            XElement OnInitiate = (from item in EmailNotificationOption.Descendants("OnJobInitiation") select item).FirstOrDefault();
            XElement OnError = (from item in EmailNotificationOption.Descendants("OnError") select item).FirstOrDefault();
            XElement OnSuccess = (from item in EmailNotificationOption.Descendants("OnSuccess") select item).FirstOrDefault();
            XElement Always = (from item in EmailNotificationOption.Descendants("Always") select item).FirstOrDefault();
            // When Always is true, the other three elements are not read at all, and only Always
            // is set on the new object.
            if (Always != null && Always.Value == "true")
            {
                eToExecOptions.Always = true;
                isProcessed = true;
            }
            else
            {
                if (OnInitiate != null)
                {
                    // OnJobInitiation and OnSuccess accept either exact lowercase value, but
                    // OnError changes only on false. OnError true in the file is therefore ignored
                    // and keeps the constructor default.
                    if (OnInitiate.Value == "true" || OnInitiate.Value == "false")
                    {
                        // bool.Parse cannot throw here, because the check above lets through only
                        // the exact texts true and false.
                        eToExecOptions.OnJobInitiation = bool.Parse(OnInitiate.Value);
                        isProcessed = true;
                    }
                }
                if (OnError != null && OnError.Value == "false")
                {
                    eToExecOptions.OnError = bool.Parse(OnError.Value);
                    isProcessed = true;
                }
                if (OnSuccess != null)
                {
                    if (OnSuccess.Value == "true" || OnSuccess.Value == "false")
                    {
                        eToExecOptions.OnSuccess = bool.Parse(OnSuccess.Value);
                        isProcessed = true;
                    }
                }
            }
            if (isProcessed)
            {
                m_configOption = eToExecOptions;
                PopulateAdapterOption();
            }
            return "Success";
        }

        /// <summary>
        /// To populate the Initialization Email options
        /// </summary>
        /// <param name="EmailInitiateOption"></param>
        private static string PopulateEmailInitiateOptions(XElement EmailInitiateOption)
        {
            bool isProcessed = false;
            EmailInitiateOptions eToInitOptions = new EmailInitiateOptions();
            XElement Subject = (from item in EmailInitiateOption.Descendants("Subject") select item).FirstOrDefault();
            XElement Body = (from item in EmailInitiateOption.Descendants("Body") select item).FirstOrDefault();
            // Both values are trimmed, and an element that is present but empty still counts,
            // storing an empty subject or body.
            if (Subject != null) { eToInitOptions.Subject = Subject.Value.Trim(); isProcessed = true; }
            if (Body != null) { eToInitOptions.Body = Body.Value.Trim(); isProcessed = true; }
            if (isProcessed)
            {
                m_configOption = eToInitOptions;
                PopulateAdapterOption();
            }
            return "Success";
        }

        /// <summary>
        /// To populate the Email On Completion options
        /// </summary>
        /// <param name="EmailCompleteOption"></param>
        private static string PopulateEmailCompleteOptions(XElement EmailCompleteOption)
        {
            bool isProcessed = false;
            EmailCompleteOptions eToComplOptions = new EmailCompleteOptions();
            XElement Subject = (from item in EmailCompleteOption.Descendants("Subject") select item).FirstOrDefault();
            XElement Body = (from item in EmailCompleteOption.Descendants("Body") select item).FirstOrDefault();
            XElement IncludeOutputFile = (from item in EmailCompleteOption.Descendants("IncludeOutputFile") select item).FirstOrDefault();
            if (Subject != null) { eToComplOptions.Subject = Subject.Value.Trim(); isProcessed = true; }
            if (Body != null) { eToComplOptions.Body = Body.Value.Trim(); isProcessed = true; }
            // IncludeOutputFile is set only on the exact text true, while Subject and Body count
            // as soon as their elements exist.
            if (IncludeOutputFile != null && IncludeOutputFile.Value == "true") { eToComplOptions.IncludeOutputFile = true; isProcessed = true; }
            if (isProcessed)
            {
                m_configOption = eToComplOptions;
                PopulateAdapterOption();
            }
            return "Success";
        }

        /// <summary>
        /// To populate the Input options
        /// </summary>
        /// <param name="InputXMLOption"></param>
        private static string PopulateInputXMLOptions(XElement InputXMLOption)
        {
            bool isProcessed = false;
            InputXMLOptions InputOptions = new InputXMLOptions();
            // Element finds only direct children, so these names are not seen when nested deeper.
            // InputXMLName is set and checked before InputXMLPath, and whichever fails first is
            // the error returned.
            if (InputXMLOption.Element("InputXMLName") != null)
            {
                isProcessed = true;
                InputOptions.InputXMLName = InputXMLOption.Element("InputXMLName").Value.Trim();
                if (!string.IsNullOrEmpty(InputOptions.InputXMLNameErrorCd))
                    return InputOptions.InputXMLNameErrorCd;
            }
            if (InputXMLOption.Element("InputXMLPath") != null)
            {
                isProcessed = true;
                InputOptions.InputXMLPath = InputXMLOption.Element("InputXMLPath").Value.Trim();
                if (!string.IsNullOrEmpty(InputOptions.InputXMLPathErrorCd))
                    return InputOptions.InputXMLPathErrorCd;
            }
            if (InputXMLOption.Element("HiPriorityXMLPath") != null)
            {
                isProcessed = true;
                InputOptions.HiPriorityXMLPath = InputXMLOption.Element("HiPriorityXMLPath").Value.Trim();
                if (!string.IsNullOrEmpty(InputOptions.HiPriorityXMLPathErrorCd))
                    return InputOptions.HiPriorityXMLPathErrorCd;
            }
            if (isProcessed)
            {
                m_configOption = InputOptions;
                PopulateAdapterOption();
            }
            return "Success";
        }

        /// <summary>
        /// To Populate the Output options
        /// </summary>
        /// <param name="OutputXMLOption"></param>
        private static string PopulateOutputXMLOptions(XElement OutputXMLOption)
        {
            bool isProcessed = false;
            OutputXMLOptions OutOptions = new OutputXMLOptions();
            // Only OutputXMLPath is required to be a direct child here; the later lookups use
            // Descendants.
            if (OutputXMLOption.Element("OutputXMLPath") != null)
            {
                isProcessed = true;
                OutOptions.OutputXMLPath = OutputXMLOption.Element("OutputXMLPath").Value.Trim();
                if (!string.IsNullOrEmpty(OutOptions.OutputXMLPathErrorCd))
                    return OutOptions.OutputXMLPathErrorCd;
            }
            XElement RemoveOldFile = (from item in OutputXMLOption.Descendants("OutputRemoveOld") select item).FirstOrDefault();
            XElement RemoveOldFileDays = (from item in OutputXMLOption.Descendants("OutputRemoveOldDays") select item).FirstOrDefault();

            int num;
            // OutputRemoveOldDays is read only when OutputRemoveOld is exactly true, and it must
            // be below 366. The ErrorCd check runs only after a number is assigned. For example,
            // 400 is skipped with no message, while 30 is assigned and checked.
            if (RemoveOldFile != null && RemoveOldFile.Value == "true")
            {
                OutOptions.OutputRemoveOld = true; isProcessed = true;
                if (RemoveOldFileDays != null && int.TryParse(RemoveOldFileDays.Value, out num) && num < 366)
                {
                    OutOptions.OutputRemoveOldDays = num;
                    if (!string.IsNullOrEmpty(OutOptions.OutputRemoveOldDaysErrorCd))
                        return OutOptions.OutputRemoveOldDaysErrorCd;
                }
            }
            XElement ValidOption = (from item in OutputXMLOption.Descendants("ValidOutputStaticOption") select item).FirstOrDefault();
            XElement ValidName = (from item in OutputXMLOption.Descendants("ValidOutputStaticName") select item).FirstOrDefault();

            // ValidOutputStaticName is read only for NotSet, so for FileName and UserId any name
            // in the file is ignored.
            if (ValidOption != null && Enum.IsDefined(typeof(OutputOptions), ValidOption.Value))
            {
                isProcessed = true;
                OutputOptions validOption = (OutputOptions)Enum.Parse(typeof(OutputOptions), ValidOption.Value, true);
                switch (validOption)
                {
                    case OutputOptions.FileName:
                        OutOptions.ValidOutputStaticOption = validOption;
                        break;
                    case OutputOptions.UserId:
                        OutOptions.ValidOutputStaticOption = validOption;
                        break;
                    case OutputOptions.NotSet:
                        OutOptions.ValidOutputStaticOption = validOption;
                        // A NotSet option without a name element passes an empty string to the
                        // ErrorCd check rather than skipping it.
                        OutOptions.ValidOutputStaticName = (ValidName != null) ? ValidName.Value : string.Empty;
                        if (!string.IsNullOrEmpty(OutOptions.ValidOutputStaticNameErrorCd))
                            return OutOptions.ValidOutputStaticNameErrorCd;
                        break;
                }
            }
            XElement InvalidOption = (from item in OutputXMLOption.Descendants("InValidOutputStaticOption") select item).FirstOrDefault();
            XElement InvalidName = (from item in OutputXMLOption.Descendants("InvalidOutputStaticName") select item).FirstOrDefault();
            // Only FileNameWithTimeStamp and CustomWithTimeStamp are handled. Any other defined
            // member marks the section processed but leaves InValidOutputStaticOption at its
            // default. The custom name is read only for CustomWithTimeStamp.
            if (InvalidOption != null && Enum.IsDefined(typeof(InvalidOutputFileNameOptions), InvalidOption.Value))
            {
                isProcessed = true;
                InvalidOutputFileNameOptions inValidOption = (InvalidOutputFileNameOptions)Enum.Parse(typeof(InvalidOutputFileNameOptions), InvalidOption.Value, true);
                switch (inValidOption)
                {
                    case InvalidOutputFileNameOptions.FileNameWithTimeStamp:
                        OutOptions.InValidOutputStaticOption = inValidOption;
                        break;
                    case InvalidOutputFileNameOptions.CustomWithTimeStamp:
                        OutOptions.InValidOutputStaticOption = inValidOption;
                        OutOptions.InvalidOutputStaticName = (InvalidName != null) ? InvalidName.Value : string.Empty;
                        if (!string.IsNullOrEmpty(OutOptions.InvalidOutputStaticNameErrorCd))
                            return OutOptions.InvalidOutputStaticNameErrorCd;
                        break;
                }
            }
            if (isProcessed)
            {
                m_configOption = OutOptions;
                PopulateAdapterOption();
            }
            return "Success";
        }

        /// <summary>
        /// To populate the Archive Options
        /// </summary>
        /// <param name="ArchiveOption"></param>
        private static string PopulateArchiveOptions(XElement ArchiveOption)
        {
            bool isProcessed = false;
            ArchiveOptions ArchOptions = new ArchiveOptions();
            // ArchiveDirectory is read with Element and so must be a direct child. It is trimmed
            // and then checked through ArchiveDirectoryErrorCd.
            if (ArchiveOption.Element("ArchiveDirectory") != null)
            {
                isProcessed = true;
                // The directory is trimmed before assignment, so surrounding spaces in the file
                // never reach the ErrorCd check.
                ArchOptions.ArchiveDirectory = ArchiveOption.Element("ArchiveDirectory").Value.Trim();
                if (!string.IsNullOrEmpty(ArchOptions.ArchiveDirectoryErrorCd))
                    return ArchOptions.ArchiveDirectoryErrorCd;
            }
            XElement RemoveArchive = (from item in ArchiveOption.Descendants("ArchiveRemoveOld") select item).FirstOrDefault();
            XElement RemoveArchiveDays = (from item in ArchiveOption.Descendants("ArchiveRemoveOldDays") select item).FirstOrDefault();
            int num;
            if (RemoveArchive != null && RemoveArchive.Value == "true")
            {
                ArchOptions.ArchiveRemoveOld = true;
                isProcessed = true;
                // Same rule as the output section: the days are read only when ArchiveRemoveOld is
                // exactly true, and 365 is the highest accepted value.
                if (RemoveArchiveDays != null && int.TryParse(RemoveArchiveDays.Value, out num) && num < 366)
                {
                    ArchOptions.ArchiveRemoveOldDays = num;
                    if (!string.IsNullOrEmpty(ArchOptions.ArchiveRemoveOldDaysErrorCd))
                        return ArchOptions.ArchiveRemoveOldDaysErrorCd;
                }
            }
            if (isProcessed)
            {
                m_configOption = ArchOptions;
                PopulateAdapterOption();
            }
            return "Success";
        }

        /// <summary>
        /// To populate the internals collection
        /// </summary>
        private static void PopulateAdapterOption()
        {
            // Replaces the adapter's entry whose runtime type exactly equals that of
            // m_configOption; a subclass or base class does not match. If no entry of that type
            // exists, nothing is added and the new option is dropped.
            if (m_configOption != null)
            {
                foreach (IConfigOption adapterListOption in m_Adapter.ConfigOptionList)
                {
                    if (m_configOption.GetType() == adapterListOption.GetType())
                    {
                        // Remove followed by Add moves the option to the end of the list rather
                        // than keeping its place. The break leaves the loop right after the list
                        // changes, so its enumerator is not advanced over a modified collection.
                        m_Adapter.ConfigOptionList.Remove(adapterListOption);
                        m_Adapter.ConfigOptionList.Add(m_configOption);
						break;
					}
                }
            }
        }

        /// <summary>
        /// To validate the user with Lanvivio Database 
        /// </summary>
        /// <param name="id"></param>
        /// <param name="password"></param>
        /// <param name="dmsAdminChecked"></param>
        /// <returns></returns>
        private static string ValidateUser(string id, string password, bool dmsAdminChecked)
        {
            // Returns Success or the error text from the platform. The platform is started for
            // each user and stopped again at the end.
            string ValidationResult = "Success";
            ManageUser user = new ManageUser(id);
            user.DMSAdminChecked = dmsAdminChecked;
            Lanvivio.Client.GARRORIX.AdminSettings.Platform.PlatformSetup.StartPlatform();
            Credential credential = new Lanvivio.Common.BusinessObject.Credential();
            credential.Email = user.UserID;
            credential.Password = password;
            // GetNewTicket always receives true as its second argument. Whether the admin role is
            // looked up is carried by the static FindUserDealGroupRole, which is set just before
            // the call.
            bool findUserDealGroupRole = true;
            Lanvivio.Client.GARRORIX.AdminSettings.Platform.PlatformSetup.FindUserDealGroupRole = user.DMSAdminChecked;
            ValidationResult = Lanvivio.Client.GARRORIX.AdminSettings.Platform.PlatformSetup.GetNewTicket(credential, findUserDealGroupRole);
            // A null or empty result from GetNewTicket means the credentials were accepted, and
            // the credential object now carries the ticket that is copied to the user.
            if (string.IsNullOrEmpty(ValidationResult))
            {
                DateTime now = DateTime.Now;
                user.Ticket = credential.Ticket;
                user.LastUpdate = now;
                user.LastReset = now;
                // m_configOption must already hold the UserManagement created by
                // PopulateUserOptions, because the cast relies on it. Role and deal group are
                // copied from the platform's current role only for users marked as DMS admins.
                if (m_configOption != null)
                {
                    // CurrentUserDealGroupRole is read right after the successful call, while the
                    // platform started above is still running.
                    Lanvivio.Client.GARRORIX.AdminSettings.Platform.PlatformSetup.UserDealGroupRole dmsAdminRole = Lanvivio.Client.GARRORIX.AdminSettings.Platform.PlatformSetup.CurrentUserDealGroupRole;
                    var csaUser = user.GetCSAUser();
                    if (user.DMSAdminChecked)
                    {
                        csaUser.DMSRole = dmsAdminRole.Role;
                        csaUser.DealGroupID = dmsAdminRole.DealGroupId;
                    }
                    ((IUserManagement)m_configOption).AddUser(csaUser);
                }
                ValidationResult = "Success";
            }
            // StopPlatform runs on both the success and failure paths, but only if no earlier call
            // throws.
            Lanvivio.Client.GARRORIX.AdminSettings.Platform.PlatformSetup.StopPlatform(true);
            return ValidationResult;
        }

        /// <summary>
        /// Follows the same flow as the password overload, but checks the client id and secret with
        /// ValidateClientIdSecret and marks the credential as SSO with an empty password. The
        /// stored user keeps the client id and secret and an empty ticket.
        /// </summary>
        private static string ValidateUser(string id, string clientId, string clientSecret, bool dmsAdminChecked)
        {
            string ValidationResult = "Success";
            ManageUser user = new ManageUser(id);
            user.DMSAdminChecked = dmsAdminChecked;
            Lanvivio.Client.GARRORIX.AdminSettings.Platform.PlatformSetup.StartPlatform();
            Credential credential = new Lanvivio.Common.BusinessObject.Credential();
            credential.Email = user.UserID;
            credential.Password = string.Empty;
            credential.ClientId = clientId;
            credential.ClientSecret = clientSecret;
            credential.IsSSOUser = true;
            Lanvivio.Client.GARRORIX.AdminSettings.Platform.PlatformSetup.FindUserDealGroupRole = user.DMSAdminChecked;
            // As with GetNewTicket, an empty or null result means success, and any other text is
            // returned to PopulateUserOptions as the reason for skipping the user.
            ValidationResult = Lanvivio.Client.GARRORIX.AdminSettings.Platform.PlatformSetup.ValidateClientIdSecret(credential);
            if (string.IsNullOrEmpty(ValidationResult))
            {
                DateTime now = DateTime.Now;
                user.Ticket = string.Empty;
                user.ClientSecret = clientSecret;
                user.ClientId = clientId;
                user.IsClientIdSecret = true; ;
                user.LastUpdate = now;
                user.LastReset = now;
                if (m_configOption != null)
                {
                    Lanvivio.Client.GARRORIX.AdminSettings.Platform.PlatformSetup.UserDealGroupRole dmsAdminRole = Lanvivio.Client.GARRORIX.AdminSettings.Platform.PlatformSetup.CurrentUserDealGroupRole;
                    var csaUser = user.GetCSAUser();
                    if (user.DMSAdminChecked)
                    {
                        csaUser.DMSRole = dmsAdminRole.Role;
                        csaUser.DealGroupID = dmsAdminRole.DealGroupId;
                    }
                    ((IUserManagement)m_configOption).AddUser(csaUser);
                }
                ValidationResult = "Success";

            }
            Lanvivio.Client.GARRORIX.AdminSettings.Platform.PlatformSetup.StopPlatform(true);
            return ValidationResult;
        }
        #endregion
        #endregion Methods
    }
}
