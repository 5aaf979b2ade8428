using System;
using System.Net;
using System.Net.Mail;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Common.Utilities
{
	/// <summary>
	/// This class is used to send an email
	/// </summary>
	public class EmailNotification
	{
		private static string smpt_server = string.Empty;
		private static int smtp_port = 25;

		public static string SMTPServer
		{
			get
			{
				return EmailNotification.smpt_server;
			}
			set
			{
				EmailNotification.smpt_server = value;
			}
		}
		public static int SMTPPort
		{
			get
			{
				return EmailNotification.smtp_port;
			}
			set
			{
				EmailNotification.smtp_port = value;
			}
		}

		private static NetworkCredential smtp_creds = null;
		/// <summary>
		/// Set the credential to use when sending out email messages.
		/// </summary>
		public static void SetCredentials(string userId, string password)
		{
			// The call is ignored, keeping earlier credentials, only when both values are empty. A
			// single empty value still builds a credential.
			if (string.IsNullOrEmpty(userId) &&
				string.IsNullOrEmpty(password))
			{
				return;
			}

			try
			{
				smtp_creds = new NetworkCredential(userId, password);
			}
			catch (Exception e)
			{
				ILCException.HandleException(e);
				smtp_creds = null;
			}
		}
		/// <summary>
		/// Send an email message
		/// </summary>
		/// <param name="to">Address to send to.  You can pass in multiple emails by using a comma to delimit each email</param>
		/// <param name="subject">The email subject</param>
		/// <param name="body">The email body</param>
		public static bool SendEmail(string to, string from, string subject, string body)
		{
			return sendEmail(to, from, "", subject, body, null, false);
		}

		/// <summary>
		/// Returns true once the message is handed to SmtpClient.SendAsync. A later delivery
		/// failure does not change this result.
		/// </summary>
		public static bool SendEmailAsync(string to, string from, string subject, string body)
		{
			return sendEmail(to, from, "", subject, body, null, true);
		}

		/// <summary>
		/// Send an email message with a CC
		/// </summary>
		/// <param name="to">Address to send to.  You can pass in multiple emails by using a comma to delimit each email</param>
		/// <param name="cc">Cc Address.  You can pass in multiple emails by using a comma to delimit each email</param>
		/// <param name="subject">The email subject</param>
		/// <param name="body">The email body</param>
		public static bool SendEmail(string to, string from, string cc, string subject, string body)
		{
			return sendEmail(to, from, cc, subject, body, null, false);
		}

		/// <summary>
		/// Send an email message asynchronously with a CC
		/// </summary>
		/// <param name="to">Address to send to.  You can pass in multiple emails by using a comma to delimit each email</param>
		/// <param name="cc">Cc Address.  You can pass in multiple emails by using a comma to delimit each email</param>
		/// <param name="subject">The email subject</param>
		/// <param name="body">The email body</param>
		public static bool SendEmailAsync(string to, string from, string cc, string subject, string body)
		{
			return sendEmail(to, from, cc, subject, body, null, true);
		}

		/// <summary>
		/// Send an email message with an attachment
		/// </summary>
		/// <param name="to">Address to send to.  You can pass in multiple emails by using a comma to delimit each email</param>
		/// <param name="subject">The email subject</param>
		/// <param name="body">The email body</param>
		/// <param name="attachments">Array of attacnment file paths</param>
		public static bool SendEmail(string to, string from, string subject, string body, string[] attachments)
		{
			return sendEmail(to, from, "", subject, body, attachments, false);
		}

		/// <summary>
		/// Send an email message with an attachment
		/// </summary>
		/// <param name="to">Address to send to.  You can pass in multiple emails by using a comma to delimit each email</param>
		/// <param name="subject">The email subject</param>
		/// <param name="body">The email body</param>
		/// <param name="attachments">Array of attacnment file paths</param>
		public static bool SendEmailAsync(string to, string from, string subject, string body, string[] attachments)
		{
			return sendEmail(to, from, "", subject, body, attachments, true);
		}

        /// <summary>
        /// Sends synchronously with no attachments. Unlike sendEmail, every comma-separated entry
        /// is passed to MailAddress as is, without skipping empty ones.
        /// </summary>
        public static bool CustomSendEmail(string to, string from, string cc, string subject, string body)
        {
            // make sure someone initialized the email notifcation class
            if (string.IsNullOrEmpty(smpt_server))
                return false;

            // Reached only when an SMTP server has been set; otherwise false is returned without
            // any send attempt.
            bool success = true;

            try
            {
                SmtpClient mailClient = new SmtpClient(smpt_server, smtp_port);
                if (smtp_creds != null)
                {
                    mailClient.Credentials = (ICredentialsByHost)smtp_creds;

                    // this prevents default credentials from being used to send email
                    mailClient.UseDefaultCredentials = false;
                }
				else
				{
					// default to using the environment the service is running under
					mailClient.UseDefaultCredentials = true;
				}

                MailMessage mailMessage = new MailMessage();

                if (!string.IsNullOrEmpty(from))
                    mailMessage.From = new MailAddress(from);

                if (to.IndexOf(',') >= 0)
                {
                    var emails = to.Split(',');
                    if (emails != null && emails.Length > 0)
                    {
                        foreach (string email in emails)
                        {
                            mailMessage.To.Add(new MailAddress(email));
                        }
                    }
                }
                else
                {
                    mailMessage.To.Add(new MailAddress(to));
                }

                if (!string.IsNullOrEmpty(cc))
                {
                    if (cc.IndexOf(',') >= 0)
                    {
                        var emails = cc.Split(',');
                        if (emails != null && emails.Length > 0)
                        {
                            foreach (string email in emails)
                            {
                                mailMessage.CC.Add(new MailAddress(email));
                            }
                        }
                    }
                    else
                    {
                        mailMessage.CC.Add(new MailAddress(cc));
                    }
                }

                mailMessage.Subject = subject;
                mailMessage.Body = body;
                // Nothing is sent and false is returned unless at least one To address was added.
                // CC addresses alone do not count.
                if (mailMessage.To != null && mailMessage.To.Count > 0)
                    mailClient.Send(mailMessage);
                else
                    success = false;
            }
            catch (SmtpException emailEx)
            {
                // Only SmtpException becomes false. A malformed address makes MailAddress throw
                // FormatException, which propagates to the caller.
                ILCException.HandleException(emailEx);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Does the actual sending of the email
        /// </summary>
        /// <param name="to">Address to send to.  You can pass in multiple emails by using a comma to delimit each email</param>
        /// <param name="cc">Cc Address.  You can pass in multiple emails by using a comma to delimit each email</param>
        /// <param name="subject">The email subject</param>
        /// <param name="body">The email body</param>
        /// <param name="attachments">Array of attacnment file paths</param>
        private static bool sendEmail(string to, string from, string cc, string subject, string body, string[] attachments, bool async)
        {
            // make sure someone initialized the email notifcation class
            if (string.IsNullOrEmpty(smpt_server))
                return false;

            bool success = true;
            MailMessage mailMessage = null;
            bool sentAsync = false;

            try
            {
                // A new client is created per call, so concurrent sends never share one
                // SmtpClient, which handles only one send at a time.
                SmtpClient mailClient = new SmtpClient(smpt_server, smtp_port);
                if (smtp_creds != null)
                {
                    mailClient.Credentials = (ICredentialsByHost)smtp_creds;

                    // this prevents default credentials from being used to send email
                    mailClient.UseDefaultCredentials = false;
                }
                else
                {
                    // default to using the environment the service is running under
                    mailClient.UseDefaultCredentials = true;
                }

                mailMessage = new MailMessage();

                if (!string.IsNullOrEmpty(from))
                    mailMessage.From = new MailAddress(from);

                mailMessage.Subject = subject;
                mailMessage.Body = body;

                if (!string.IsNullOrEmpty(to))
                {
                    var emails = to.Split(',');
                    foreach (string email in emails)
                    {
                        if (!string.IsNullOrEmpty(email))
                            mailMessage.To.Add(new MailAddress(email));
                    }
                }

                if (!string.IsNullOrEmpty(cc))
                {
                    var emails = cc.Split(',');
                    foreach (string email in emails)
                    {
                        if (!string.IsNullOrEmpty(email))
                            mailMessage.CC.Add(new MailAddress(email));
                    }
                }

                if (attachments != null)
                {
                    foreach (string attachment in attachments)
                    {
                        if (!string.IsNullOrEmpty(attachment))
                        {
                            // The path is opened here. A missing file throws an exception that is
                            // not an SmtpException, so it reaches the caller.
                            var emailAttachment = new Attachment(attachment);
                            mailMessage.Attachments.Add(emailAttachment);
                        }
                    }
                }
                // With async the call returns as soon as SendAsync starts, so success only means
                // the message was queued. Delivery errors surface through
                // SmtpClient.SendCompleted, not through the catch below.
                if(!async)
                    mailClient.Send(mailMessage);
                else
                {
                    mailClient.SendAsync(mailMessage, null);
                    sentAsync = true;
                }
            }
            catch (SmtpException emailEx)
            {
                ILCException.HandleException(emailEx);
                success = false;
            }
            finally
            {
                if (mailMessage != null && !sentAsync)
                    mailMessage.Dispose();
            }

            return success;
        }
    }
}
