/*
 * Holds SMTP server details and builds System.Net.Mail clients from them; the class is keyed by a
 * fixed name string. The two factory methods follow the same steps and differ only in whether
 * Email is passed as the credential domain.
 */
using System;
using dorvaRel.Base;

using System.Net.Mail;
using System.Net;

namespace dorvaRel.Configuration.Settings
{
    public class SmtpSettings : SettingsBase
    {
        public static readonly String SettingsName = "SmtpSettings";

        public SmtpSettings() : base()
        {
        }

        public String Host { get; set; } = "";

        public int Port { get; set; }

        public bool SSL { get; set; }

        public String Email { get; set; } = "";
        public String Login { get; set; } = "";
        public String Password { get; set; } = "";

        /// <summary>
        /// Passes Email as the third NetworkCredential argument, which is the domain, not a sender
        /// address.
        /// </summary>
        public SmtpClient GetSmtpClientWithFakeDomain()
        {
            SmtpClient client = null;

            // Exceptions are swallowed: a failing constructor returns null, and a later failure
            // returns a partly set-up client. Callers must check for null and dispose the client.
            try
            {
                client = new SmtpClient(Host, Port);
                client.EnableSsl = SSL;
                client.Credentials = new NetworkCredential(Login, Password, Email);
            }
            catch
            {
            }

            return client;
        }

        public SmtpClient GetSmtpClient()
        {
            SmtpClient client = null;

            try
            {
                client = new SmtpClient(Host, Port);
                client.EnableSsl = SSL;
                client.Credentials = new NetworkCredential(Login, Password);
            }
            catch
            {
            }

            return client;
        }

        public string TechnicalEmail { get; set; } = "";
    }
}
