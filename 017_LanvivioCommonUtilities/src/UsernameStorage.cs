/*
 * Stores a user name and an optional device token in a per-OS-user '-ID.dat' file under the
 * ILClient data folder, written as 'name' or as 'name#####token' with the token Base64-encoded
 * from UTF-8. RetrieveCurrentUsername returns the part before the separator.
 * RetrieveDeviceTokenForUser returns the decoded token only when the stored name matches the one
 * asked for. DeleteCurrentUsername empties the file in place, after which both readers return
 * empty results. The readers swallow every error and return empty or false.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Common.Utilities
{
    public class UsernameStorage
    {
        /// <summary>
        /// Each save replaces the whole file, so saving without a token drops any token stored
        /// before. Example: 'jdoe' with token 'abc' is written as 'jdoe#####YWJj'.
        /// </summary>
        public static void SaveNewUsername(string p_userName, string p_deviceToken = "")
        {
            FileStream fsUserName = null;
            StreamWriter swUserName = null;
            try
            {
                string targDir = System.IO.Path.Combine(BusinessConfiguration.GetDataStoragePath(), "ILClient");   // locate common directory   
                string fileName = (System.Environment.UserName) + "-ID.dat";  // file name
                fsUserName = System.IO.File.Create(System.IO.Path.Combine(targDir, fileName));     // create file
                swUserName = new System.IO.StreamWriter(fsUserName);        // create stream to write
                // The name is written as plain text and the token is only Base64-encoded; nothing
                // here encrypts.
                string encryptedDeviceString = p_userName;
                if (!string.IsNullOrEmpty(p_deviceToken))
                {
                    // Base64 output never contains '#', so the separator cannot occur inside the
                    // stored token.
                    byte[] deviceDataBytes = System.Text.Encoding.UTF8.GetBytes(p_deviceToken);
                    encryptedDeviceString += "#####" + System.Convert.ToBase64String(deviceDataBytes);
                }

                swUserName.Write(encryptedDeviceString);           // wtire the string

            }
            catch (System.Exception e)
            {
                ILCException.HandleException(e);
            }
            finally
            {
                if (swUserName != null) swUserName.Close();
                if (fsUserName != null) fsUserName.Close();
            }
        }

        /// <summary>
        /// Truncates an existing file to zero length rather than deleting it; a missing file is
        /// left alone and errors are ignored.
        /// </summary>
        public static void DeleteCurrentUsername()
        {
            FileStream fsUserName = null;
            StreamWriter swUserName = null;
            try
            {
                string targDir = System.IO.Path.Combine(BusinessConfiguration.GetDataStoragePath(), "ILClient");   // locate common directory   
                string fileName = (System.Environment.UserName) + "-ID.dat";  // file name
                string FileFullName = System.IO.Path.Combine(targDir, fileName);

                if (System.IO.File.Exists(FileFullName))
                {
                    fsUserName = System.IO.File.Create(FileFullName);     // create file
                    swUserName = new System.IO.StreamWriter(fsUserName);        // create stream to write
                    swUserName.Write(""); // wtire the string
                }
            }
            catch
            {
            }
            finally
            {
                if (swUserName != null) swUserName.Close();
                if (fsUserName != null) fsUserName.Close();
            }
        }

        /// <summary>
        /// Read the current username that is saved to the file system.
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public static bool RetrieveCurrentUsername(out string userName)
        {
            FileStream fsUserName = null;
            StreamReader srUserName = null;
            userName = string.Empty;
            bool bSuccess = false;
            try
            {
                string targDir = System.IO.Path.Combine(BusinessConfiguration.GetDataStoragePath(), "ILClient");
                string fileName = (System.Environment.UserName) + "-ID.dat";
                string fileUsername = System.IO.Path.Combine(targDir, fileName);
                if (System.IO.File.Exists(fileUsername))
                {
                    fsUserName = System.IO.File.OpenRead(fileUsername);
                    srUserName = new System.IO.StreamReader(fsUserName);
                    // Only the first line matters; an empty file gives null, leaving userName
                    // empty, so the method returns false.
                    string deviceString = srUserName.ReadLine();
                    if ( !string.IsNullOrEmpty(deviceString) )
                    {
                        // With the separator, the name is the text before it, so 'jdoe#####YWJj'
                        // gives 'jdoe'; without it, the whole line is the name.
                        if (deviceString.Contains("#####"))
                        {
                            string[] arrDevice = deviceString.Split(new string[] { "#####" }, StringSplitOptions.RemoveEmptyEntries);
                            if ((arrDevice != null) && (arrDevice.Length > 0))
                            {
                                userName = arrDevice[0];
                            }
                        }
                        else
                        {
                            userName = deviceString;
                        }
                    }
                }
                if (!string.IsNullOrEmpty(userName))
                {
                    bSuccess = true;
                }
            }
            catch
            {
                //Can not have exception at client side... the GUI as not setup yet.
            }
            finally
            {
                if (srUserName != null)
                    srUserName.Close();
                if (fsUserName != null)
                    fsUserName.Close();
            }
            return bSuccess;
        }

        /// <summary>
        /// Returns an empty string unless the line has the separator, splits into at least two
        /// non-empty parts, and its stored name equals userName ignoring case, so 'JDOE' matches
        /// 'jdoe'. A token that is not valid Base64 makes FromBase64String throw a FormatException,
        /// which is swallowed, again giving an empty string.
        /// </summary>
        public static string RetrieveDeviceTokenForUser(string userName)
        {
            FileStream fsUserName = null;
            StreamReader srUserName = null;
            string deviceToken = string.Empty;
            try
            {
                string targDir = System.IO.Path.Combine(BusinessConfiguration.GetDataStoragePath(), "ILClient");
                string fileName = (System.Environment.UserName) + "-ID.dat";
                string fileUsername = System.IO.Path.Combine(targDir, fileName);
                if (System.IO.File.Exists(fileUsername))
                {
                    fsUserName = System.IO.File.OpenRead(fileUsername);
                    srUserName = new System.IO.StreamReader(fsUserName);
                    string deviceString = srUserName.ReadLine();
                    if (!string.IsNullOrEmpty(deviceString) && deviceString.Contains("#####"))
                    {
                        string[] arrDevice = deviceString.Split(new string[] { "#####" }, StringSplitOptions.RemoveEmptyEntries);
                        if ((arrDevice != null) && (arrDevice.Length>=2) && ( string.Compare(userName, arrDevice[0], true)==0) )
                        {
                            if ( !string.IsNullOrEmpty(arrDevice[1]))
                            {
                            // Reverses SaveNewUsername: Base64 back to bytes, then UTF-8 back to
                            // text, so 'YWJj' returns 'abc'.
                            byte[] deviceDataBytes = System.Convert.FromBase64String(arrDevice[1]);
                            deviceToken = System.Text.Encoding.UTF8.GetString(deviceDataBytes);
                        }
                    }
                }
            }
            }            
            catch
            {
                //Can not have exception at client side... the GUI as not setup yet.
            }
            finally
            {
                if (srUserName != null)
                    srUserName.Close();
                if (fsUserName != null)
                    fsUserName.Close();
            }
            return deviceToken;
        }
    }
}
