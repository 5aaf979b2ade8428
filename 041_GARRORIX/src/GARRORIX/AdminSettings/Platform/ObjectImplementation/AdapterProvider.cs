/*
 * Keeps one admin adapter configuration in memory, a list of config option objects, and reads and
 * writes it as a BinaryFormatter file. SetAdapterType or SetAdapterType_ForMELTEVELConfig must run
 * first: each works out the file path, loads or creates the Adapter, and fills in any missing
 * option objects. The member reads that use m_adapter without a null check depend on that call.
 * Saving encrypts the UserManagement auth tokens only for the write, then decrypts them again. The
 * other members read the exclusion, processing and unsupported-character options to decide whether
 * a user is excluded and to clean names, organizations, phone numbers and group names.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using GARRORIX.AdminSettings.Platform.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Adapters;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface.Adapters;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common.Utilities.PersistenceManager;

namespace GARRORIX.AdminSettings.Platform.ObjectImplementation
{
    /// <summary>
    /// Both interfaces are served by one shared state: m_adapter and m_adapterFilePath, which the
    /// SetAdapterType methods assign and the save and query members read.
    /// </summary>
    public class AdapterProvider : IAdminAdapter, IAdapterProvider
    {
        /// <summary>
        /// File name appended to the chosen directory. The File and LDAP branches both use this
        /// same name and differ only in the folder.
        /// </summary>
        private const string adapFile = "GARRORIXAdapter.dat";
        /// <summary>
        /// Adapter type from the last SetAdapterType call, passed to populateMissingOptions to
        /// choose which option set to add.
        /// </summary>
        private AdapterType adapterType;

        /// <summary>
        /// Directory, not file, for the File adapter type. When empty, the SetAdapterType methods
        /// fall back to the application base directory and store that directory back here.
        /// </summary>
        private string m_adapterPath = string.Empty;
        private string userName;

        #region IAdminAdapter Members
        /// <summary>
        /// Null until a SetAdapterType method runs. Once loaded from disk, its UserManagement auth
        /// tokens are kept decrypted in memory.
        /// </summary>
        private Adapter m_adapter = null;
        /// <summary>
        /// Full path built by the SetAdapterType methods. SetAdapterType leaves it null for adapter
        /// types other than File and LDAP.
        /// </summary>
        private string m_adapterFilePath = null;
       
        /// <summary>
        /// Set only by SetAdapterType: true when the file was found and deserialized, false when a
        /// fresh Adapter was built instead.
        /// </summary>
        public bool AdapterFileExists { get; set; }
        /// <summary>
        /// Returns the live instance, so callers that change its options change what the next
        /// SaveChanges writes.
        /// </summary>
        public IAdapter GetAdapter()
        {
            return m_adapter;
        }

        /// <summary>
        /// Set this before calling a SetAdapterType method to override the default directory;
        /// afterwards it reports the directory that was actually used.
        /// </summary>
        public string ConfigFilePath
        {
            get
            {
                return m_adapterPath;
            }
            set
            {
                m_adapterPath = value;
            }
        }

        /// <summary>
        /// Read-only view of the full path computed by the last SetAdapterType call.
        /// </summary>
        public string AdapterFile
        {
            get
            {
                return m_adapterFilePath;
            }
        }

        /// <summary>
        /// A null option returns false and nothing is written. Otherwise the method backs up the
        /// current file for the given user, then writes the whole in-memory adapter, not just the
        /// passed option. Any exception is handled and the method returns false.
        /// </summary>
        public bool SaveChanges(IConfigOption configOption, string userName)
        {
            try
            {
                if (configOption != null)
                {
                    // The backup is taken before the overwrite, so the History copy holds the
                    // previous on-disk content, not the in-memory changes.
                    CreateGARRORIXAdapterFileBackUp(m_adapterFilePath, userName);
                    foreach (IConfigOption adapterConfigOption in m_adapter.ConfigOptionList)
                    {
                        if (configOption.GetType() == adapterConfigOption.GetType())
                        {
                            break;
                        }
                    }

                   
                    UserManagement userManagement = null;


                    // Only the first UserManagement option is encrypted; populateMissingOptions
                    // adds at most one per type.
                    foreach (IConfigOption adapterConfigOption in m_adapter.ConfigOptionList)
                    {
                        if (adapterConfigOption is UserManagement)
                        {
                            userManagement = adapterConfigOption as UserManagement;
                            userManagement.EncryptAuthTokens();
                            break;
                        }
                    }

                    // Tokens are encrypted only while the object is serialized. persistDataLocally
                    // catches its own exceptions and returns false, so the decrypt below still
                    // runs and the in-memory copy stays readable.
                    bool saved = persistDataLocally(m_adapter, m_adapterFilePath);
                    if (userManagement != null)
                    {
                        userManagement.DecryptAuthTokens();
                    }

                    
                    return saved;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions raised here (for example from the backup step or the token
                // encryption) reach the handler, and the method falls through to false.
                ILCException.HandleException(ex);
            }
            return false;
        }

        /// <summary>
        /// The parameters shadow the fields of the same names. The method deserializes the file
        /// currently on disk rather than using m_adapter, clears that copy's auth tokens, and
        /// writes it to a History folder beside the file. It does nothing when userName is null or
        /// empty or the file does not exist, and any exception is handled, not rethrown.
        /// </summary>
        public void CreateGARRORIXAdapterFileBackUp(string m_adapterFilePath, string userName)
        {
	        try
                {  
                    
                    // Logs only when both values are non-null; the backup itself is gated
                    // separately by the empty check below.
                    if (m_adapterFilePath != null && userName !=null)
                    {
                        ILCLogging.HandleLogging("Creating GARRORIXAdapter file backup in path :" + m_adapterFilePath + " user name:" + userName, LogMessageType.Information, LogMessagePriority.Low);
                    }

                    if (!string.IsNullOrEmpty(userName))
                    {
                        PersistenceManager persistenceManager = new PersistenceManager(userName);
                        if (File.Exists(m_adapterFilePath))
                        {
                            // Built with a literal backslash, so for a file in C:\App the folder
                            // is C:\App\History.
                            string historyFilePath = Path.GetDirectoryName(m_adapterFilePath) + "\\History";
                            if (!Directory.Exists(historyFilePath))
                            {
                                Directory.CreateDirectory(historyFilePath);
                            }
                            Adapter adapter=(Adapter)persistenceManager.retrievePersistedData(m_adapterFilePath);
                            //making auth tokens as empty for backup file.
                            foreach (IConfigOption adapterConfigOption in adapter.ConfigOptionList)
                            {
                                if (adapterConfigOption is UserManagement)
                                {
                                    (adapterConfigOption as UserManagement).ClearAuthTokens();
                                    break;
                                }
                            }

                            // Name made unique by a timestamp down to the second, with a .dat
                            // extension like the main file.
                            string fileName = "GARRORIXAdapter _" + DateTime.Now.ToString("yyyy-dd-M--hh-mm-ss") + ".dat";
                            string backupFilePath = Path.Combine(historyFilePath, fileName);
                            persistDataLocally(adapter, backupFilePath);
                        }
                    }
	            }
	            catch (System.Exception ex)
	            {
			        ILCException.HandleException(ex);
	            }
        }

        /// <summary>
        /// Unlike the two-argument overload, this one takes no backup and has no null gate. It
        /// needs m_adapter to be set. Tokens are again encrypted only for the duration of the
        /// write.
        /// </summary>
        public bool SaveChanges()
        {
            UserManagement userManagement = m_adapter.GetConfigOption(typeof(UserManagement)) as UserManagement;
            if (userManagement != null)
            {
                userManagement.EncryptAuthTokens();
            }
            bool saved = persistDataLocally(m_adapter, m_adapterFilePath);
            if (userManagement != null)
            {
                userManagement.DecryptAuthTokens();
            }
            return saved;
        }

        /// <summary>
        /// Builds the same File-style path as SetAdapterType but never reads the file. It always
        /// starts from a new Adapter with default options, so a later SaveChanges replaces the
        /// stored settings with those defaults. It neither sets AdapterFileExists nor prunes
        /// History.
        /// </summary>
        public void SetAdapterType_ForMELTEVELConfig(AdapterType adapterType, string userName)
        {
            this.adapterType = adapterType;
            this.userName = userName;
            FileInfo fInfo = null;
            string adapterFilePath = m_adapterPath;
            if (string.IsNullOrEmpty(adapterFilePath))
            {
                // Storing the default directory back means ConfigFilePath and a later
                // SetAdapterType call see the same directory.
                adapterFilePath = AppDomain.CurrentDomain.BaseDirectory;
                m_adapterPath = adapterFilePath;
            }
            // Guarantees a separator before the file name: "C:\App" becomes "C:\App\" and then
            // "C:\App\GARRORIXAdapter.dat".
            if (!adapterFilePath.EndsWith("\\"))
            {
                adapterFilePath += "\\";
            }
            // FileInfo resolves the combined string to an absolute path, which is what
            // m_adapterFilePath stores.
            fInfo = new FileInfo(adapterFilePath + adapFile);

            m_adapterFilePath = fInfo.FullName;
            m_adapter = new Adapter(adapterType);

            populateMissingOptions(this.adapterType, m_adapter);
        }

        /// <summary>
        /// Picks the file location from the adapter type. File uses ConfigFilePath or the base
        /// directory. LDAP uses a per-user folder under the data storage path. Any other type, such
        /// as WSBE, gets no file, a null path, and always a fresh Adapter. populateMissingOptions
        /// runs last, so a stored file that lacks some option types still ends up with defaults for
        /// them.
        /// </summary>
        public void SetAdapterType(AdapterType adapterType, string userName)
        {
            this.adapterType = adapterType;
            this.userName = userName;
            FileInfo fInfo = null;
            PersistenceManager persistenceManager = new PersistenceManager(userName);
            if(adapterType == AdapterType.File)
            {
                string saverAdapterFilePath = m_adapterPath;
                if (string.IsNullOrEmpty(saverAdapterFilePath))
                {
                    saverAdapterFilePath = AppDomain.CurrentDomain.BaseDirectory;
                    m_adapterPath = saverAdapterFilePath;
                    // Old History backups are pruned only on this path, that is, when
                    // ConfigFilePath was empty; a configured directory is not pruned here.
                    RemoveGARRORIXAdaptorfilesFromHistory(m_adapterPath);
                }
                if (!saverAdapterFilePath.EndsWith("\\"))
                {
                    saverAdapterFilePath += "\\";
                }
                fInfo = new FileInfo(saverAdapterFilePath + adapFile);
            }
            else if(adapterType == AdapterType.LDAP)
            {
                fInfo = new FileInfo(string.Format("{0}\\ILClient\\{1}\\{2}", BusinessConfiguration.GetDataStoragePath(), userName, adapFile));
            }

            m_adapterFilePath = fInfo != null ? fInfo.FullName : null;

            // A missing file is not created here; nothing is written until a SaveChanges call.
            if (fInfo == null || !fInfo.Exists)
            {
                m_adapter = new Adapter(adapterType);
                AdapterFileExists = false;
            }
            else
            {
                AdapterFileExists = true;
                // The cast expects the file to hold an Adapter; any other stored type throws
                // InvalidCastException, which this method does not catch.
                m_adapter = (Adapter)persistenceManager.retrievePersistedData(m_adapterFilePath);
                foreach (IConfigOption adapterConfigOption in m_adapter.ConfigOptionList)
                {
                    if (adapterConfigOption is UserManagement)
                    {
                        (adapterConfigOption as UserManagement).DecryptAuthTokens();
                        break;
                    }
                }
            }
            
            populateMissingOptions(this.adapterType, m_adapter);
            
        }

        /// <summary>
        /// Returns true if either the email's domain or the role is excluded. A null adapter or
        /// missing options mean no exclusion. The domain is upper-cased before the lookup, so a
        /// match needs the stored entry in upper case.
        /// </summary>
        public bool IsUserDomainOrRoleExcluded(string userEmail, WorkspaceUserRoleType userRole)
        {
            if (m_adapter == null)
            {
                return false;
            }
            DomainExclusionOptions domainExclusionOptions = m_adapter.GetConfigOption(typeof(DomainExclusionOptions)) as DomainExclusionOptions;
            RoleExclusionOptions roleExclusionOptions = m_adapter.GetConfigOption(typeof(RoleExclusionOptions)) as RoleExclusionOptions;
            if (!string.IsNullOrEmpty(userEmail))
            {
                string emailDomain = userEmail.Substring(userEmail.LastIndexOf('@') + 1);
                if (domainExclusionOptions != null && domainExclusionOptions.ExcludedEDomains != null && domainExclusionOptions.ExcludedEDomains.Contains(emailDomain.ToUpper()))
                {
                    return true;
                }
            }
            if (roleExclusionOptions != null && roleExclusionOptions.ExcludedRoles != null && roleExclusionOptions.ExcludedRoles.Contains(userRole))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same domain test as above, but on a match it also hands back the excluded-domain list;
        /// on no match the out list stays a new empty list.
        /// </summary>
        public bool IsUserDomainExcluded(string userEmail, out List<string> listDomainExclusion)
        {
            listDomainExclusion = new List<string>();
            if (m_adapter == null)
            {
                return false;
            }
            DomainExclusionOptions domainExclusionOptions = m_adapter.GetConfigOption(typeof(DomainExclusionOptions)) as DomainExclusionOptions;
            if (!string.IsNullOrEmpty(userEmail))
            {
                string emailDomain = userEmail.Substring(userEmail.LastIndexOf('@') + 1);
                if (domainExclusionOptions != null && domainExclusionOptions.ExcludedEDomains != null && domainExclusionOptions.ExcludedEDomains.Contains(emailDomain.ToUpper()))
                {
                    // This returns the options' own list object rather than a new list built from
                    // it.
                    listDomainExclusion = domainExclusionOptions.ExcludedEDomains;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Role-only counterpart. On a match the out list receives the ToString text of every
        /// excluded role, not just the matched one.
        /// </summary>
        public bool IsUserRoleExcluded(WorkspaceUserRoleType userRole, out List<string> listRoleExclusion)
        {
            listRoleExclusion = new List<string>();
            if (m_adapter == null)
            {
                return false;
            }
            RoleExclusionOptions roleExclusionOptions = m_adapter.GetConfigOption(typeof(RoleExclusionOptions)) as RoleExclusionOptions;
            if (roleExclusionOptions != null && roleExclusionOptions.ExcludedRoles != null && roleExclusionOptions.ExcludedRoles.Contains(userRole))
            {
                // The list is filled only after Contains succeeds, so an unmatched role leaves it
                // empty.
                foreach (WorkspaceUserRoleType excludedRole in roleExclusionOptions.ExcludedRoles)
                {
                    listRoleExclusion.Add(excludedRole.ToString());
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// This and the two properties below assume a ProcessingOptions exists.
        /// populateMissingOptions adds one for the File, LDAP and WSBE types, but not for any other
        /// type.
        /// </summary>
        public WorkspaceUserRoleType GetDefaultUserRole()
        {
            return (m_adapter.GetConfigOption(typeof(ProcessingOptions)) as ProcessingOptions).DefaultParticipantRole;
        }

        public bool CreateGroup
        {
            get
            {
                return (m_adapter.GetConfigOption(typeof(ProcessingOptions)) as ProcessingOptions).CreateGroupsOption;
            }
        }

        public UserLanguage DefaultLanguagePreference
        {
            get
            {
                return (m_adapter.GetConfigOption(typeof(ProcessingOptions)) as ProcessingOptions).DefaultLanguagePreference;
            }
        }

        /// <summary>
        /// Deletion is allowed only when DeleteGroupOption is on and the flag for that group type
        /// is also on. For example, with DeleteGroupOption and BuyerGroup true but
        /// CollaborationGroup false, a COLLABORATION group returns false.
        /// </summary>
        public bool ValidateGroupDelete(WorkspaceUserGroupType workspaceUserGroupType)
        {
            ProcessingOptions processingOptions = m_adapter.GetConfigOption(typeof(ProcessingOptions)) as ProcessingOptions;
            if (processingOptions.DeleteGroupOption)
            {
                if ((processingOptions.BuyerGroup && workspaceUserGroupType == WorkspaceUserGroupType.BUYER)
                    || (processingOptions.CollaborationGroup && workspaceUserGroupType == WorkspaceUserGroupType.COLLABORATION)
                    || (processingOptions.WorkspaceGroup && workspaceUserGroupType == WorkspaceUserGroupType.WORKSPACE))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds a default-constructed option for each expected type that is absent and never
        /// replaces existing ones, so stored values survive. File receives seventeen option types,
        /// LDAP and WSBE receive four, and any other type receives none.
        /// </summary>
        private void populateMissingOptions(AdapterType adapterType, IAdapter adapter)
        {
            if (adapterType == AdapterType.File)
            {
                if (adapter.GetConfigOption(typeof(ExecutionOptions)) == null)
                {
                    adapter.ConfigOptionList.Add(new ExecutionOptions());
                }
                if (adapter.GetConfigOption(typeof(ProcessingOptions)) == null)
                {
                    adapter.ConfigOptionList.Add(new ProcessingOptions());
                }
                if (adapter.GetConfigOption(typeof(RoleExclusionOptions)) == null)
                {
                    adapter.ConfigOptionList.Add(new RoleExclusionOptions());
                }
                if (adapter.GetConfigOption(typeof(DomainExclusionOptions)) == null)
                {
                    adapter.ConfigOptionList.Add(new DomainExclusionOptions());
                }
                if (adapter.GetConfigOption(typeof(InputXMLOptions)) == null)
                {
                    adapter.ConfigOptionList.Add(new InputXMLOptions());
                }
                if (adapter.GetConfigOption(typeof(OutputXMLOptions)) == null)
                {
                    adapter.ConfigOptionList.Add(new OutputXMLOptions());
                }
                if (adapter.GetConfigOption(typeof(ArchiveOptions)) == null)
                {
                    adapter.ConfigOptionList.Add(new ArchiveOptions());
                }
                if (adapter.GetConfigOption(typeof(ScheduledJobsOptions)) == null)
                {
                    adapter.ConfigOptionList.Add(new ScheduledJobsOptions());
                }
                if (adapter.GetConfigOption(typeof(NotificationEMailListOptions)) == null)
                {
                    adapter.ConfigOptionList.Add(new NotificationEMailListOptions());
                }
                if (adapter.GetConfigOption(typeof(EmailNotificationOptions)) == null)
                {
                    adapter.ConfigOptionList.Add(new EmailNotificationOptions());
                }
                if (adapter.GetConfigOption(typeof(ProtectionPeriodOptions)) == null)
                {
                    adapter.ConfigOptionList.Add(new ProtectionPeriodOptions());
                }
                if (adapter.GetConfigOption(typeof(UserManagement)) == null)
                {
                    adapter.ConfigOptionList.Add(new UserManagement());
                }
                if (adapter.GetConfigOption(typeof(EmailInitiateOptions)) == null)
                {
                    adapter.ConfigOptionList.Add(new EmailInitiateOptions());
                }
                if (adapter.GetConfigOption(typeof(EmailCompleteOptions)) == null)
                {
                    adapter.ConfigOptionList.Add(new EmailCompleteOptions());
                }
                // Qualified with Options so the type from the Options namespace is both checked
                // and created.
                if (adapter.GetConfigOption(typeof(Options.FileDownloadOptions)) == null)
                {
                    adapter.ConfigOptionList.Add(new Options.FileDownloadOptions());
                }
                if (adapter.GetConfigOption(typeof(EmailSetupOptions)) == null)
                {
                    adapter.ConfigOptionList.Add(new EmailSetupOptions());
                }
                if (adapter.GetConfigOption(typeof(UnsupportedCharsSettings)) == null)
                {
                    adapter.ConfigOptionList.Add(new UnsupportedCharsSettings());
                }
            }
            else if (adapterType == AdapterType.LDAP || adapterType == AdapterType.WSBE)
            {
                if (adapter.GetConfigOption(typeof(ProcessingOptions)) == null)
                {
                    adapter.ConfigOptionList.Add(new ProcessingOptions());
                }
                if (adapter.GetConfigOption(typeof(RoleExclusionOptions)) == null)
                {
                    adapter.ConfigOptionList.Add(new RoleExclusionOptions());
                }
                if (adapter.GetConfigOption(typeof(DomainExclusionOptions)) == null)
                {
                    adapter.ConfigOptionList.Add(new DomainExclusionOptions());
                }
                if (adapter.GetConfigOption(typeof(UnsupportedCharsSettings)) == null)
                {
                    adapter.ConfigOptionList.Add(new UnsupportedCharsSettings());
                }
            }
        }

        /// <summary>
        /// File.Create truncates or creates the target, and BinaryFormatter then writes the whole
        /// object graph, so every object reachable from objPersist must be serializable. A failure
        /// is handled and returns false, but the file may already have been truncated or partly
        /// written.
        /// </summary>
        private bool persistDataLocally(object objPersist, string filePath)
        {
            string SerializationFile = string.Empty;
            try
            {
                SerializationFile = filePath;
                using (System.IO.FileStream objectStream = File.Create(SerializationFile))
                {

                    BinaryFormatter binaryFormatter = new BinaryFormatter();
                    try
                    {
                        // A serialization failure is handled here and returns false; the finally
                        // below still closes the stream.
                        binaryFormatter.Serialize(objectStream, objPersist);
                    }
                    catch (Exception ex)
                    {
                        ILCException.HandleException(ex);
                        return false;
                    }
                    finally
                    {
                     
                        // Close the file stream
                        objectStream.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// When IsReplaceOrRemoveInvalidChars is off, the value comes back unchanged. In remove
        /// mode every NotAllowedChars character is stripped; otherwise each one is replaced by the
        /// UserNameReplacementChar string. Null or empty input is returned as is. Needs an
        /// UnsupportedCharsSettings option on the adapter.
        /// </summary>
        public string HandleUserNameUnsupportedChars(string FirstOrLastName)
        {
            UnsupportedCharsSettings unsupportCharSetngs = m_adapter.GetConfigOption(typeof(UnsupportedCharsSettings)) as UnsupportedCharsSettings;
            if (unsupportCharSetngs.IsReplaceOrRemoveInvalidChars)
            {
                if (unsupportCharSetngs.RemoveUserNameInvalidChars)
                {
                    if (!string.IsNullOrEmpty(FirstOrLastName))
                    {
                        FirstOrLastName = RemoveInvalidChars(FirstOrLastName, ParticipantFieldValidation.NotAllowedChars);
                    }
                }
                else
                {
                    // The IndexOfAny check skips the per-character Replace loop when there is
                    // nothing to replace.
                    if (!string.IsNullOrEmpty(FirstOrLastName) && FirstOrLastName.IndexOfAny(ParticipantFieldValidation.NotAllowedChars) > -1)
                    {
                        foreach (char chrNotAllowed in ParticipantFieldValidation.NotAllowedChars)
                        {
                            FirstOrLastName = FirstOrLastName.Replace(chrNotAllowed.ToString(), unsupportCharSetngs.UserNameReplacementChar);
                        }
                    }
                }
            }
            return FirstOrLastName;
        }

        /// <summary>
        /// Same mode logic as the user-name method, but with the organization character set, the
        /// organization remove flag and the organization replacement text.
        /// </summary>
        public string HandleOrgNameUnsupportedChars(string organization)
        {
            UnsupportedCharsSettings unsupportCharSetngs = m_adapter.GetConfigOption(typeof(UnsupportedCharsSettings)) as UnsupportedCharsSettings;
            if (unsupportCharSetngs.IsReplaceOrRemoveInvalidChars)
            {
                if (unsupportCharSetngs.RemoveOrgInvalidChars)
                {
                    if (!string.IsNullOrEmpty(organization))
                    {
                        organization = RemoveInvalidChars(organization, ParticipantFieldValidation.OrganizationNotAllowedChars);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(organization) && organization.IndexOfAny(ParticipantFieldValidation.OrganizationNotAllowedChars) > -1)
                    {
                        foreach (char chrNotAllowed in ParticipantFieldValidation.OrganizationNotAllowedChars)
                        {
                            organization = organization.Replace(chrNotAllowed.ToString(), unsupportCharSetngs.OrgNameReplacementChar);
                        }
                    }
                }
            }
            return organization;
        }

        /// <summary>
        /// Uses an allow-list instead of a block-list: digits, parentheses, hyphen, plus, dot and
        /// lower-case x are kept. For "+1 (555) 010-2000 ext 9", remove mode gives
        /// "+1(555)010-2000x9" and replace mode with "_" gives "+1_(555)_010-2000__x__9".
        /// </summary>
        public string HandlePhoneUnsupportedChars(string phone)
        {
            UnsupportedCharsSettings unsupportCharSetngs = m_adapter.GetConfigOption(typeof(UnsupportedCharsSettings)) as UnsupportedCharsSettings;
            if (unsupportCharSetngs.IsReplaceOrRemoveInvalidChars)
            {
                if (unsupportCharSetngs.RemovePhoneInvalidChars)
                {
                    if (!string.IsNullOrEmpty(phone))
                    {
                        string allowedChars = "1234567890()-+.x";
                        // Iterates over a character array of the original string, so changing
                        // phone inside the loop is fine. A character that repeats just causes
                        // another Replace that finds nothing.
                        foreach (char c in phone.ToCharArray())
                        {
                            if (allowedChars.IndexOf(c) < 0)
                            {
                                phone = RemoveInvalidChars(phone, new char[] { c });
                            }
                        }
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(phone))
                    {
                        string allowedChars = "1234567890()-+.x";
                        foreach (char c in phone.ToCharArray())
                        {
                            if (allowedChars.IndexOf(c) < 0)
                            {   
                                // Only characters of the original string are checked, so the
                                // replacement text itself is not tested against the allow-list.
                                phone = phone.Replace(c.ToString(), unsupportCharSetngs.PhoneNoReplacementChar);
                            }
                        }
                    }
                }
            }
            return phone;
        }

        /// <summary>
        /// Group-name cleaning also covers tabs and encoded forms handled by CommonUtilities.
        /// Remove mode additionally deletes the NotAllowedStr substring; replace mode substitutes
        /// GroupNameReplacementChar for each unwanted character.
        /// </summary>
        public string HandleUnsupportedCharacters(string groupName)
        {
            UnsupportedCharsSettings unsupportCharSetngs = m_adapter.GetConfigOption(typeof(UnsupportedCharsSettings)) as UnsupportedCharsSettings;

            if (unsupportCharSetngs.IsReplaceOrRemoveInvalidChars)
            {
                if (unsupportCharSetngs.RemoveGroupInvalidChars)
                {
                    if (!string.IsNullOrEmpty(groupName))
                    {
                        groupName = RemoveInvalidChars(groupName, GroupValidation.NotAllowedChars);
                        // Tabs are handled separately from GroupValidation.NotAllowedChars.
                        groupName = RemoveInvalidChars(groupName, new char[] { '\t' });
                        // The substring is removed only after the single characters, so it is
                        // matched against the already-stripped text.
                        groupName = groupName.Replace(GroupValidation.NotAllowedStr, "");
                        groupName = CommonUtilities.ReplaceUnsupportedEncodedChars(groupName, GroupValidation.NotAllowedChars, "");
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(groupName))
                    {
                        // Each replace step is guarded by its own presence check, so unaffected
                        // names pass through untouched.
                        if (groupName.IndexOfAny(GroupValidation.NotAllowedChars) >= 0)
                        {
                            foreach (char chrNotAllowed in GroupValidation.NotAllowedChars)
                            {
                                groupName = groupName.Replace(chrNotAllowed.ToString(), unsupportCharSetngs.GroupNameReplacementChar);
                            }
                        }
                        if (groupName.IndexOf('\t') >= 0)
                        {
                            groupName = groupName.Replace("\t", unsupportCharSetngs.GroupNameReplacementChar);
                        }

                        if (CommonUtilities.HasAnyEncodedCharacters(groupName))
                        {
                            groupName = CommonUtilities.ReplaceUnsupportedEncodedChars(groupName, GroupValidation.NotAllowedChars, unsupportCharSetngs.GroupNameReplacementChar);
                        }
                    }
                }
            }
            return groupName;
        }

        /// <summary>
        /// One Replace per listed character, each with an empty string, so the order of
        /// invalidChars does not change the result.
        /// </summary>
        private string RemoveInvalidChars(string parString, char[] invalidChars)
        {
            foreach (char chrNotAllowed in invalidChars)
            {
                parString = parString.Replace(chrNotAllowed.ToString(), "");
            }
            return parString;
        }

        /// <summary>
        /// Deletes files in the History folder next to the given directory once they are older than
        /// the configured retention. Any exception, including a non-numeric setting, is handled,
        /// and no deletion happens after that point.
        /// </summary>
        public void RemoveGARRORIXAdaptorfilesFromHistory(string m_adapterPath)
        {
	        try
            {
                string historyFilePath = m_adapterPath+ "\\History";
                if (Directory.Exists(historyFilePath))
                {
                    string[] files = Directory.GetFiles(historyFilePath);
                    // Convert.ToInt32 turns a null value into 0, and with 0 days files last
                    // written today are deleted too unless it is exactly midnight.
                    int retentionDays = Convert.ToInt32(BusinessConfiguration.GetConfigurationValue("GARRORIXAdaptorFileRetentionDays"));
                    foreach (string file in files)
                    {
                        // A file's date (midnight) is compared with the current time minus the
                        // retention period. With 7 days at 10:00 on day D, the cutoff is 10:00 on
                        // D-7, so a file written at 15:00 on D-7 counts as midnight of D-7 and is
                        // deleted.
                        if (File.GetLastWriteTime(file).Date <DateTime.Now.AddDays(-retentionDays))
                        {
                            File.Delete(file);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
			    ILCException.HandleException(ex);
            }
        }

	    #endregion
    }
}
