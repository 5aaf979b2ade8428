/*
 * Persists a ticket and its user name as one line, 'ticket###user', in a per-OS-user file under
 * the ILClient data folder, and reads them back. SaveNewTicketNumber encrypts the ticket through
 * the CommonUtilities DPAPI helper when it can, and GetTicketUserName decrypts it while parsing,
 * falling back to the raw text if decrypting throws. DeleteCurrentTicketNumber empties the file
 * rather than removing it, after which RetrieveCurrentTicketNumber returns false.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Common.Utilities
{
    public class TicketStorage
    {
        /// <summary>
        /// File.Create truncates any earlier ticket before encryption is attempted. A ticket or
        /// user name containing '###' makes the line unreadable, because the reader needs exactly
        /// two parts.
        /// </summary>
        public static void SaveNewTicketNumber(string p_ticket, string p_userName)
        {
            FileStream fsTicket = null;
            StreamWriter swTicket = null;
            try
            {
                string targDir = System.IO.Path.Combine(BusinessConfiguration.GetDataStoragePath(), "ILClient");   // locate common directory   
                string fileName = (System.Environment.UserName) + "Test.dat";  // file name
                string FileFullName = System.IO.Path.Combine(targDir, fileName);
                string protectedTicket = string.Empty;

                fsTicket = System.IO.File.Create(FileFullName);     // create file
                // If encryption reports failure the plain ticket is stored in the same format, so
                // the reader still finds the separator.
                if (CommonUtilities.DPAPIEncryptValue(p_ticket, out protectedTicket))
                {
                    swTicket = new System.IO.StreamWriter(fsTicket);        // create stream to write
                    swTicket.Write(protectedTicket + "###" + p_userName);           // wtire the string
                }
                else
                {
                    //Use original
                    swTicket = new System.IO.StreamWriter(fsTicket);        // create stream to write
                    swTicket.Write(p_ticket + "###" + p_userName);           // wtire the string
                }                
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
            }
            finally
            {
                if (swTicket != null) swTicket.Close();
                if (fsTicket != null) fsTicket.Close();
            }
        }

        /// <summary>
        /// Only an existing file is touched: File.Create truncates it to zero length, leaving
        /// nothing for RetrieveCurrentTicketNumber to parse. All errors are ignored.
        /// </summary>
        public static void DeleteCurrentTicketNumber()
        {
            FileStream fsTicket = null;
            StreamWriter swTicket = null;
            try
            {
                string targDir = System.IO.Path.Combine(BusinessConfiguration.GetDataStoragePath(), "ILClient");   // locate common directory   
                string fileName = (System.Environment.UserName) + "Test.dat";  // file name
                string FileFullName = System.IO.Path.Combine(targDir, fileName);

                if ( System.IO.File.Exists(FileFullName))
                {
                    fsTicket = System.IO.File.Create(FileFullName);     // create file
                    swTicket = new System.IO.StreamWriter(fsTicket);        // create stream to write
                    swTicket.Write(""); // wtire the string
                }
            }
            catch
            {
            }
            finally
            {
                if (swTicket != null) swTicket.Close();
                if (fsTicket != null) fsTicket.Close();
            }
        }

        /// <summary>
        /// Both outputs start empty and stay so for null, empty or unrecognised lines. Example:
        /// 'abc###jdoe' splits into 'abc' and 'jdoe', and 'abc' goes through DPAPIDecryptValue.
        /// </summary>
        static void GetTicketUserName(string fileString, out string ticketNumber, out string userName)
        {
            ticketNumber = string.Empty;
            userName = string.Empty;
            if ( !string.IsNullOrEmpty(fileString) )
            {
                if (fileString.Contains("###"))
                {
                    string[] arrTicketUsername = fileString.Split(new string[] { "###" }, StringSplitOptions.None);
                    if ((arrTicketUsername != null) && (arrTicketUsername.Length == 2))
                    {
                        try
                        {
                            // The ticket is whatever DPAPIDecryptValue writes to its out
                            // parameter; only a thrown exception switches to the raw text.
                            CommonUtilities.DPAPIDecryptValue(arrTicketUsername[0], out ticketNumber);
                        }
                        catch (Exception ex)
                        {
                            ticketNumber = arrTicketUsername[0];
                            ILCException.HandleException(ex);
                        }
                        userName = arrTicketUsername[1];
                    }
                }
                else if (fileString.Contains("#"))
                {
                    //handles legacy, will not be hit once a new one is saved
                    string[] arrTicketUsername = fileString.Split(new string[] { "#" }, StringSplitOptions.None);
                    // The single '#' form is tried only when '###' is absent: 't#u' gives 't' and
                    // 'u', while a line with two or more '#' splits into more than two parts and
                    // yields nothing.
                    if ((arrTicketUsername != null) && (arrTicketUsername.Length == 2))
                    {
                        ticketNumber = arrTicketUsername[0];
                        userName = arrTicketUsername[1];
                    }
                }
            }
        }

        /// <summary>
        /// A missing file makes OpenRead throw, which is swallowed, so the result is false rather
        /// than an error.
        /// </summary>
        public static bool RetrieveCurrentTicketNumber(out string ticketNumber, out string userName)
        {
            FileStream fsTicket = null;
            StreamReader srTicket = null;
            ticketNumber = string.Empty;
            userName = string.Empty;
            bool bSuccess = false;
            try
            {
                string targDir = System.IO.Path.Combine(BusinessConfiguration.GetDataStoragePath(), "ILClient");
                string fileName = System.Environment.UserName + "Test.dat";

                fsTicket = System.IO.File.OpenRead(System.IO.Path.Combine(targDir, fileName));
                srTicket = new System.IO.StreamReader(fsTicket);
                // Each line is parsed in turn and every call resets both outputs, so the last line
                // decides the result; a trailing unreadable line empties an earlier good one.
                while (srTicket.Peek() > -1)
                {
                    GetTicketUserName(srTicket.ReadLine(), out ticketNumber, out userName);
                }
                // Success depends only on the ticket; the user name may still be empty, as with
                // 't###', which splits into 't' and ''.
                if (!string.IsNullOrEmpty(ticketNumber))
                {
                    bSuccess = true;
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                if (srTicket != null)
                    srTicket.Close();
                if (fsTicket != null)
                    fsTicket.Close();
            }
            return bSuccess;
        }
    }
}
