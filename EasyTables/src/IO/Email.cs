#region NAMESPACES

using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Text.RegularExpressions;

#endregion

namespace IO
{
    /// <summary>
    /// Sends e-mails through an SMTP server.
    /// </summary>
    public static class Email
    {
        /// <summary>
        /// What sending an e-mail needs.
        /// </summary>
        public class EmailSettings
        {
            /// <summary>The SMTP server.</summary>
            public string sSmtpServer;
            /// <summary>The port of the SMTP server.</summary>
            public int nPort;
            /// <summary>The sender's address.</summary>
            public string sEmailAddressFrom;
            /// <summary>The subject.</summary>
            public string sSubject;
            /// <summary>The receiver's address.</summary>
            public string sEmailAddressTo;
            /// <summary>A file to attach, none when empty.</summary>
            public string sAttachment = string.Empty;

            /// <summary>
            /// Constructor.
            /// </summary>
            public EmailSettings(string smtpServer, int port, string addressFrom, string subject, string addressTo)
            {
                sSmtpServer = smtpServer;
                nPort = port;
                sEmailAddressFrom = addressFrom;
                sSubject = subject;
                sEmailAddressTo = addressTo;
            }

            /// <summary>
            /// Constructor: a copy of other settings.
            /// </summary>
            public EmailSettings(EmailSettings settings)
                : this(settings.sSmtpServer, settings.nPort, settings.sEmailAddressFrom, settings.sSubject, settings.sEmailAddressTo)
            {
                // The attachment is copied as well as the five constructor fields.
                sAttachment = settings.sAttachment;
            }
        }

        /// <summary>
        /// Sends one HTML e-mail.
        /// </summary>
        /// <returns>False with the reason in <paramref name="error"/> when it can't</returns>
        public static bool SendHtml(EmailSettings settings, string html, ref string error)
        {
            try
            {
                // A malformed address makes the MailMessage constructor throw. That is caught
                // below and reported in error.
                using (MailMessage message = new MailMessage(settings.sEmailAddressFrom, settings.sEmailAddressTo, settings.sSubject, html))
                using (SmtpClient client = new SmtpClient(settings.sSmtpServer, settings.nPort))
                {
                    message.IsBodyHtml = true;
                    // An empty attachment path means no attachment.
                    if (settings.sAttachment != string.Empty)
                    {
                        message.Attachments.Add(new Attachment(settings.sAttachment));
                    }
                    // The send waits at most 20 seconds.
                    client.Timeout = 20000;
                    client.Send(message);
                }
                // Leaving the using blocks disposes the message and client, which releases the
                // attached file.
                return true;
            }
            catch (Exception ex)
            {
                // The inner exception's message, when there is one, is appended after a space.
                error = ex.InnerException == null ? ex.Message : ex.Message + " " + ex.InnerException.Message;
                return false;
            }
        }

        /// <summary>
        /// Splits addresses into valid and invalid ones.
        /// </summary>
        /// <returns>True when none is invalid</returns>
        public static bool CheckForInvalidEmailAddresses(List<string> addresses, ref List<string> valid, ref List<string> invalid)
        {
            // Both lists are replaced, not appended to. An empty input gives two empty lists and
            // true.
            valid = new List<string>();
            invalid = new List<string>();
            foreach (string address in addresses)
            {
                // The pattern needs exactly one @, with a non-empty part on each side free of
                // whitespace, angle brackets, parentheses, commas, semicolons, colons and quotes.
                // No dot is required: "a@b" passes, while "a b@c" and "a@b@c" fail.
                if (Regex.IsMatch(address, @"^[^@\s<>(),;:""]+@[^@\s<>(),;:""]+$"))
                {
                    valid.Add(address);
                }
                else
                {
                    invalid.Add(address);
                }
            }
            return invalid.Count == 0;
        }
    }
}
