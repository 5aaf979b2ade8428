/*
 * Keeps two stores on disk: a per-user encrypted password record used for offline logon, and one
 * ticket file that maps logon tickets to user names. SaveCredential encrypts a password with a key
 * built from the user name and persists it. ValidateCredential encrypts a supplied password the
 * same way and compares the two encrypted strings through UserLogOnOffline. AddTicketUser first
 * deletes the user's password record and then rewrites the ticket file, while ValidateTicket,
 * GetUserNameForTicket and ValidateUser only read it. Every reader deserializes through
 * TicketStoreBinder and calls DecryptTicket before looking anything up, because ticket keys are
 * DPAPI-encrypted on disk.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Security.Permissions;
using Lanvivio.Common.Utilities;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Platform.X5.SessionManager
{
    using PersistenceHelper = Lanvivio.Platform.PersistenceHelper.PersistenceHelper;

    /// <summary>
    /// All members are static, so m_UserName, m_Password and NO_OF_ATTEMPT hold the last values set
    /// by any caller in the process, and UserLogOnOffline reads them.
    /// </summary>
    public class CredentialStorage
    {
        /// <summary>
        /// Base name of the encrypted password record; DeletePreviouslySaveCredentials appends
        /// ".dat" to find the file on disk.
        /// </summary>
        private static string FILE_NAME_ENCRYPTED = "TEMP001";
        /// <summary>
        /// The reading methods build the ticket file's path from the data storage path and an
        /// ILClient folder, not from the user name, so one file holds the mappings of all users.
        /// </summary>
        private static string FILE_NAME_TICKET = "TEMPTEST.dat";
        /// <summary>
        /// Incremented by UserLogOnOffline on each password mismatch until it reaches 3.
        /// </summary>
        private static int NO_OF_ATTEMPT = 0;
        private static String m_UserName = string.Empty;
        /// <summary>
        /// Assigned only from encrypted text, by SaveCredential and ValidateCredential, and
        /// compared against an encrypted password in UserLogOnOffline.
        /// </summary>
        private static String m_Password = string.Empty;

        /// <summary>
        /// Adjusts a user name to conform to the "key" format used by AESRijndael.Encrypt
        /// </summary>
        /// <param name="UserName">user name</param>
        /// <returns>key</returns>
        private static string GetUserNameKey(string UserName)
        {
            string key = UserName;
            const int idealKeyLength = 32; // from CommonUtilities.AESRijndael.Key
            // Pads or cuts the name to exactly 32 characters. A 40-character name keeps its first
            // 32, a 32-character name is used unchanged, and "bob" is repeated eleven times to 33
            // characters and then cut to 32.
            if (UserName.Length > idealKeyLength)
            {
                key = UserName.Substring(0, idealKeyLength);
            }
            else if (UserName.Length < idealKeyLength)
            {
                string tempKey = UserName;
                // The do-while appends at least one copy before checking the length, so tempKey
                // always ends up longer than the name.
                do
                {
                    tempKey += UserName;
                } while (tempKey.Length < idealKeyLength);
                key = tempKey.Substring(0, idealKeyLength);
            }
            return key;
        }

        /// <summary>
        /// APIs to store the username/encrypted password
        /// </summary>
        /// <param name="UserName">User Name</param>
        /// <param name="Password">Password</param>
        public static bool SaveCredential(string UserName, string Password)
        {
            // Any exception, including a failed cast of the retrieved object, makes the method
            // return false.
            try
            {
                m_UserName = UserName;
                CredentialStore CredStore = null;                
                if (PersistenceHelper.isPersistedDataAvailable(FILE_NAME_TICKET, UserName, string.Empty))
                {
                    CredStore = (CredentialStore)PersistenceHelper.retrievePersistedData(FILE_NAME_ENCRYPTED, UserName, string.Empty);
                }
                else
                {
                    // Whether reused or new, the store is cleared by AddCredential, so only the
                    // pair created below is saved.
                    CredStore = new CredentialStore();
                }
                // The IV argument is null here. The two returned elements are stored as IV and
                // encrypted password, which is the order ValidateCredential reads them back in.
                ArrayList ArrData = CommonUtilities.EncryptString(Password, GetUserNameKey(UserName), null);
                if (ArrData != null && ArrData.Count == 2)
                {
                    // Cache the encrypted password in the shared static field that
                    // UserLogOnOffline compares against.
                    m_Password = ArrData[1] as string;
                    CredStore.AddCredential(ArrData[0], ArrData[1]);
                    //X5Client 1.0 has different default value path then X5Claent 2.0, which will make X5Client try to retrieve
                    //this encrypted file from wrong location, so here we specify the default path explicitly.
                    PersistenceHelper.persistData((object)CredStore, FILE_NAME_ENCRYPTED, UserName, "DEFAULTPATH", false, string.Empty);
                    return true;
                }
                else
                {
                    // Any other result from EncryptString leaves the persisted record untouched.
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>ULNA: offline logon (ULNA)</summary>
        private static bool UserLogOnOffline(string UserName, string Password)
        {
            // Returns false without throwing only when the user name differs from the one last
            // stored. A matching name with a different encrypted password always throws
            // LoginException with code IL_3_001_004.
            if (m_UserName.Equals(UserName))
            {
                if (m_Password.Equals(Password))
                {
                    return true;
                }
                else
                {
                    if (NO_OF_ATTEMPT < 3)
                    {
                        NO_OF_ATTEMPT++;
                        LoginException le = new LoginException("User Authentication Failed");
                        le.ErrorCode = "IL_3_001_004";
                        throw le;
                    }
                    else
                    {
                        LoginException le = new LoginException("User Authentication Failed");
                        le.ErrorCode = "IL_3_001_004";
                        throw le;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Returns true only when a record for the user exists, holds both IV and encrypted
        /// password, and the supplied password encrypted with that IV and the user-name key equals
        /// the stored text. A wrong password surfaces as LoginException.
        /// </summary>
        public static bool ValidateCredential(string UserName, string Password)
        {
            try
            {
                if (PersistenceHelper.isPersistedDataAvailable(FILE_NAME_ENCRYPTED, UserName, string.Empty))
                {
                    CredentialStore CredStore = (CredentialStore)PersistenceHelper.retrievePersistedData(FILE_NAME_ENCRYPTED, UserName, string.Empty);
                    // A record holding anything other than exactly IV plus encrypted password
                    // counts as no saved credential.
                    if (CredStore != null && CredStore.CredentialStoreList != null && CredStore.CredentialStoreList.Count == 2)
                    {
                        m_UserName = UserName;
                        // Re-encrypting with the saved IV and the same key repeats the original
                        // encryption, so equal passwords give equal strings and no decryption is
                        // needed.
                        ArrayList ArrData = CommonUtilities.EncryptString(Password, GetUserNameKey(UserName), CredStore.CredentialStoreList[0] as byte[]);
                        if (ArrData != null && ArrData.Count == 2)
                        {
                            // Password now holds encrypted text, which is the form
                            // UserLogOnOffline compares.
                            Password = ArrData[1] as string;
                            // RetrieveCredential returns element 1, the stored encrypted password;
                            // its IV argument is only checked for null.
                            m_Password = CredStore.RetrieveCredential(CredStore.CredentialStoreList[0]);
                            return UserLogOnOffline(UserName, Password);
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            catch (LoginException e)
            {
                // LoginException is passed on so the caller can tell a wrong password apart from a
                // missing or unreadable record, which is logged and yields false.
                throw e;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.ERROR);
                return false;
            }
        }
       

       /// <summary>
       /// Returns false only when an exception was logged, and returns true when there was nothing
       /// to delete.
       /// </summary>
       private static bool DeletePreviouslySaveCredentials(string p_username)
       {
           try
           {
               if (PersistenceHelper.isPersistedDataAvailable(FILE_NAME_ENCRYPTED, p_username, string.Empty))
               {
                   // The record file is the user's default path combined with "TEMP001.dat".
                   string encryptfilePath = LongPaths.Path.Combine(PersistenceHelper.GetILClientDefaultPathForUser(p_username), FILE_NAME_ENCRYPTED + ".dat");
                   if (LongPaths.File.Exists(encryptfilePath))
                   {
                       LongPaths.File.Delete(encryptfilePath);
                   }
               }
           }
           catch (Exception ex)
           {
               ILCException.HandleException(ex, LogMessageType.ERROR);
               return false;
           }
           return true;
       }

        //Handling Previously Saved Credentials
        /// <summary>
        /// Adding ticket and username to a text file
        /// if the username is already present in the file ,then the entry will be over-written
        /// </summary>
        public static void AddTicketUser(string p_ticket, string p_username)
        {
            //Delete Previously saved credentials
            DeletePreviouslySaveCredentials(p_username);
            // f is used for both the read and the write, so the finally block closes whichever
            // stream is open when an exception occurs.
            FileStream f = null;
            TicketStore TStore = null;
            BinaryFormatter bFormatter = new BinaryFormatter();
            // The binder limits deserialization to the ticket store's own types; any other type
            // throws and is swallowed by the catch below.
            bFormatter.Binder = new TicketStoreBinder();
            try
            {
                //Path for ClientData
                string p_filePath = LongPaths.Path.Combine(LongPaths.Path.Combine(BusinessConfiguration.GetDataStoragePath(), "ILClient"), FILE_NAME_TICKET);
                //Checking whether file exist or not ,if exist then Deserialize file
                if (LongPaths.File.Exists(p_filePath))
                {
                    f = LongPaths.File.OpenRead(p_filePath);
                    TStore = (TicketStore)bFormatter.Deserialize(f);
                }
                // A missing ticket file leaves TStore null, so an empty store is started instead.
                if (TStore == null)
                {
                    TStore = new TicketStore();
                }
                // Keys must be plain before the new plain ticket is added, because EncryptTicket
                // encrypts every key in a single pass.
                TStore.DecryptTicket();
                //Adding Ticket and UserName in the file
                TStore.AddTicketUserMapping(p_ticket, p_username);
                if (f != null)
                {
                    // The read handle must be closed before the same path is deleted and reopened
                    // for writing.
                    f.Close();
                }
                TStore.EncryptTicket();
                //Deleting the previously created file  and recreating a new one 
                try
                {
                    // A failed delete is ignored. When the delete succeeds, OpenWrite creates a
                    // new empty file, so no bytes of the old store follow the new one.
                    LongPaths.File.Delete(p_filePath);
                }
                catch
                {
                }

                f = LongPaths.File.OpenWrite(p_filePath);
                // Save credentials in serialized file so that different application on same machine can access the credentials.
                bFormatter.Serialize(f, TStore);
                return;
            }
            catch
            {
                // Failures are silent, and the caller gets no indication whether the mapping was
                // saved.
                return;
            }
            finally
            {
                if (f != null)
                {
                    f.Close();
                }
            }
        }

        /// <summary>
        /// Validation the ticket by reading the file.
        /// </summary>
        public static bool ValidateTicket(string p_ticket)
        {
            // A missing file, a rejected type or any other error leaves flag false.
            bool flag = false;
            FileStream f = null;
            try
            {
                f = LongPaths.File.OpenRead(LongPaths.Path.Combine(LongPaths.Path.Combine(BusinessConfiguration.GetDataStoragePath(), "ILClient"), FILE_NAME_TICKET));
                BinaryFormatter bFormatter = new BinaryFormatter();
                bFormatter.Binder = new TicketStoreBinder();
                TicketStore TStore = (TicketStore)bFormatter.Deserialize(f);
                TStore.DecryptTicket();
                // The lookup matches the exact plain ticket after DecryptTicket has replaced the
                // encrypted keys.
                flag = TStore.hasTicket(p_ticket);
            }
            catch (Exception)
            {
            }
            finally
            {
                if (f != null)
                {
                    f.Close();
                }
            }
            return flag;
        }

        /// <summary>
        /// Reading the ticket and finding the associated username
        /// </summary>
        public static string GetUserNameForTicket(string p_ticket)
        {
            // Errors before the lookup return this empty string, while an unknown ticket returns
            // null from TicketStore.GetUserNameForTicket.
            string result = string.Empty;
            FileStream f = null;
            try
            {
                f = LongPaths.File.OpenRead(LongPaths.Path.Combine(LongPaths.Path.Combine(BusinessConfiguration.GetDataStoragePath(), "ILClient"), FILE_NAME_TICKET));
                BinaryFormatter bFormatter = new BinaryFormatter();
                bFormatter.Binder = new TicketStoreBinder();
                TicketStore TStore = (TicketStore)bFormatter.Deserialize(f);
                TStore.DecryptTicket();
                result = TStore.GetUserNameForTicket(p_ticket);
            }
            catch
            {
            }
            finally
            {
                if (f != null)
                {
                    f.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// User Validation 
        /// </summary>
        public static bool ValidateUser(string p_username)
        {
            bool flag = false;
            FileStream f = null;
            try
            {
                f = LongPaths.File.OpenRead(LongPaths.Path.Combine(LongPaths.Path.Combine(BusinessConfiguration.GetDataStoragePath(), "ILClient"), FILE_NAME_TICKET));
                BinaryFormatter bFormatter = new BinaryFormatter();
                bFormatter.Binder = new TicketStoreBinder();
                TicketStore TStore = (TicketStore)bFormatter.Deserialize(f);
                TStore.DecryptTicket();
                // Searches the values, so the result is true if any ticket maps to this user name.
                flag = TStore.hasUser(p_username);
            }
            catch
            {
            }
            finally
            {
                if (f != null)
                {
                    f.Close();
                }
            }
            return flag;
        }

        /// <summary>
        /// Restricts deserialization of the ticket file to the types a ticket store contains.
        /// </summary>
        private sealed class TicketStoreBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // The type is resolved from the names recorded in the stream. Only the store, its
                // dictionary, list and key-value pair types, and the default string comparer are
                // accepted; the comparer is needed because a serialized Dictionary carries its
                // comparer.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type != null && (type == typeof(TicketStore) || type == typeof(Dictionary<string, string>) || type == typeof(List<string>)
                    || type == typeof(KeyValuePair<string, string>) || type == typeof(KeyValuePair<string, string>[])
                    || type == EqualityComparer<string>.Default.GetType()))
                {
                    return type;
                }
                // The exception reaches the calling method, whose catch turns it into that
                // method's default result.
                throw new SerializationException("Unexpected type in ticket file.");
            }
        }

        /// <summary>
        /// This class contains a serializable ticket store.
        /// </summary>
        [Serializable()]
        private class TicketStore
        {
            /// <summary>
            /// Maps each ticket to a user name. Keys are DPAPI-encrypted while stored and are plain
            /// only between DecryptTicket and EncryptTicket.
            /// </summary>
            private Dictionary<string, string> TicketUserMapping = new Dictionary<string, string>();

            /// <summary>
            /// Holds tickets whose encryption failed, so they were saved as plain keys. It is
            /// serialized with the store so that DecryptTicket passes those keys through unchanged.
            /// </summary>
            private List<string> failedTickets;
            /// <summary>
            /// Removes any tickets already mapped to the user, then adds the new ticket for that user.
            /// </summary>
            public void AddTicketUserMapping(string p_ticket, string p_username)
            {
                // ToList materializes the keys before removal, because removing from the
                // dictionary while enumerating the query would throw. Example: with {t1: ann, t2:
                // bob}, adding t3 for ann leaves {t2: bob, t3: ann}.
                var ticketsWithAssociatedUserName = TicketUserMapping.Where(x => x.Value == p_username).Select(x => x.Key).ToList();
                if (ticketsWithAssociatedUserName.Count() > 0)
                {
                    foreach (var ticket in ticketsWithAssociatedUserName)
                    {
                        TicketUserMapping.Remove(ticket);
                    }
                }
                TicketUserMapping.Add(p_ticket, p_username);
            }

            public bool hasTicket(string p_ticket)
            {
                return TicketUserMapping.ContainsKey(p_ticket);
            }
            public bool hasUser(string p_username)
            {
                return TicketUserMapping.ContainsValue(p_username);
            }
            public string GetUserNameForTicket(string p_ticket)
            {
                string UserName = string.Empty;
                // On a miss, TryGetValue sets UserName to null, replacing the empty-string start
                // value.
                TicketUserMapping.TryGetValue(p_ticket, out UserName);
                return UserName;
            }

            internal void DecryptTicket()
            {
                // A new dictionary is filled instead of editing TicketUserMapping in the loop,
                // because changing a dictionary while enumerating it throws.
                Dictionary<string, string> DecryptedTicketUserMapping = new Dictionary<string, string>();
                foreach (KeyValuePair<string, string> entry in TicketUserMapping)
                {
                    string decValue = string.Empty;
                    if (failedTickets == null)
                    {
                        failedTickets = new List<string>();
                    }
                    if (!failedTickets.Contains(entry.Key))
                    {
                        CommonUtilities.DPAPIDecryptValue(entry.Key, out decValue);
                    }
                    else
                    {
                        decValue = entry.Key;
                    }
                    // When decryption yields an empty value, the stored key is kept as it is.
                    if (!string.IsNullOrEmpty(decValue))
                    {
                        DecryptedTicketUserMapping.Add(decValue, entry.Value);
                    }
                    else
                    {
                        DecryptedTicketUserMapping.Add(entry.Key, entry.Value);
                    }
                }
                TicketUserMapping = DecryptedTicketUserMapping;
            }

            internal void EncryptTicket()
            {
                Dictionary<string, string> EncryptedTicketUserMapping = new Dictionary<string, string>();
                if (failedTickets == null)
                {
                    failedTickets = new List<string>();
                }
                foreach (KeyValuePair<string, string> entry in TicketUserMapping)
                {
                    string encValue = string.Empty;
                    // A key that fails to encrypt is kept in plain text and added to
                    // failedTickets, so the next DecryptTicket will not try to decrypt it.
                    if (CommonUtilities.DPAPIEncryptValue(entry.Key, out encValue))
                    {                        
                        EncryptedTicketUserMapping.Add(encValue, entry.Value);
                    }
                    else
                    {
                        failedTickets.Add(entry.Key);
                        EncryptedTicketUserMapping.Add(entry.Key, entry.Value);
                    }
                    
                }
                TicketUserMapping = EncryptedTicketUserMapping;
            }
        }

        [Serializable()]
        private class CredentialStore
        {
            /// <summary>Arraylist of (1) initialization vector, and (2) encrypted password</summary>
            public ArrayList CredentialStoreList = new ArrayList();
            /// <summary>
            /// Replaces the contents. The list ends up empty when either value is null, and
            /// otherwise holds exactly IV then encrypted password, which matches the Count == 2
            /// check in ValidateCredential.
            /// </summary>
            public void AddCredential(object iv, object credential)
            {
                if (CredentialStoreList == null)
                {
                    CredentialStoreList = new ArrayList();
                }
                CredentialStoreList.Clear();
                if (iv != null && credential != null)
                {
                    CredentialStoreList.Add(iv);
                    CredentialStoreList.Add(credential);
                }
            }
            /// <summary>
            /// Returns the encrypted password at index 1 when both entries are present and iv is
            /// not null, and returns the empty string otherwise; iv is never compared with the
            /// stored one.
            /// </summary>
            public string RetrieveCredential(object iv)
            {
                string sCredential = string.Empty;
                if (CredentialStoreList == null)
                {
                    CredentialStoreList = new ArrayList();
                }
                if (iv != null && CredentialStoreList.Count == 2)
                {
                    sCredential = CredentialStoreList[1] as string;
                }
                return sCredential;
            }
        }
    }
}
