/*
 * Keeps the last chosen locale in a file named after the signed-in OS user, in an ILClient folder
 * under the business data storage path, and reads it back; each OS user on the machine gets a
 * separate file.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Common.Utilities
{
    public class LocaleStorage
    {
        /// <summary>
        /// Overwrites the file on each call; failures, such as a missing ILClient folder, are
        /// passed to ILCException.HandleException.
        /// </summary>
        public static void SaveLocale(string locale)
        {
            FileStream fsUserName = null;
            StreamWriter swUserName = null;
            try
            {
                string targDir = System.IO.Path.Combine(BusinessConfiguration.GetDataStoragePath(), "ILClient");   // locate common directory   
                string fileName = (System.Environment.UserName) + "-Locale.dat";  // file name
                fsUserName = System.IO.File.Create(System.IO.Path.Combine(targDir, fileName));     // create file
                swUserName = new System.IO.StreamWriter(fsUserName);        // create stream to write
                // The locale is written exactly as given, with no encryption and no trailing
                // newline.
                string encryptedDeviceString = locale;
                swUserName.Write(encryptedDeviceString);           // wtire the string

            }
            catch (System.Exception e)
            {
                ILCException.HandleException(e);
            }
            finally
            {
                // The writer is closed first so its buffered text is flushed into the stream
                // before the stream closes.
                if (swUserName != null) swUserName.Close();
                if (fsUserName != null) fsUserName.Close();
            }
        }

        /// <summary>
        /// Read the current last known Locale that is saved to the file system.
        /// </summary>
        /// <param name="locale"></param>
        /// <returns></returns>
        public static bool RetrieveLastLocale(out string locale)
        {
            FileStream fsUserName = null;
            StreamReader srUserName = null;
            locale = string.Empty;
            bool bSuccess = false;
            try
            {
                string targDir = System.IO.Path.Combine(BusinessConfiguration.GetDataStoragePath(), "ILClient");
                string fileName = (System.Environment.UserName) + "-Locale.dat";
                string fileUsername = System.IO.Path.Combine(targDir, fileName);
                if (System.IO.File.Exists(fileUsername))
                {
                    fsUserName = System.IO.File.OpenRead(fileUsername);
                    srUserName = new System.IO.StreamReader(fsUserName);
                    // Only the first line is read; an empty file yields null, which the check
                    // below treats as failure.
                    locale = srUserName.ReadLine();
                }
                // Returns false for a missing file, an empty file or any exception; locale is then
                // empty, or null when the file exists but is empty.
                if (!string.IsNullOrEmpty(locale))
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
    }
}
