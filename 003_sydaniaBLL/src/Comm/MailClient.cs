/*
 * Sends one UTF-8 email over SMTP through a client built once with a fixed host and login. A
 * failed send returns false, and the exception message is kept for the caller to read through
 * ErrorMessage.
 */
using System;
using System.Text;
using System.Net.Mail;

namespace sydania.BLL.Comm
{
    public class MailClient
    {
        private SmtpClient client;
        private string fromEmail = "mailer@mail.example";
        private string smtpHost = "smtp.foxmail.com";
        public string ErrorMessage
        {
            get { return errorMessage; }
        }
        private string username = "mailer@mail.example";
        private string password = "YOUR_SMTP_PASSWORD";
        /// <summary>
        /// Holds the message from the most recent failed send; a later successful send does not
        /// reset it.
        /// </summary>
        private string errorMessage = "";

        public MailClient()
        {
            client = new SmtpClient(smtpHost);
            client.DeliveryMethod = SmtpDeliveryMethod.Network;
            client.UseDefaultCredentials = false;
            client.Credentials = new System.Net.NetworkCredential(username, password);
        }

        public bool Send(string toEmail, string subject, string body, bool isBodyHtml)
        {
            MailMessage message = new MailMessage();
            message.Subject = subject;
            message.SubjectEncoding = Encoding.UTF8;
            message.From = new MailAddress(fromEmail);
            // Address parsing runs outside the try, so a null, empty or malformed recipient throws
            // to the caller instead of returning false.
            message.To.Add(toEmail);
            message.Body = body;
            message.BodyEncoding = Encoding.UTF8;
            message.IsBodyHtml = isBodyHtml;

            try
            {
                client.Send(message);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from delivery is caught here, so callers must check the return
                // value.
                errorMessage = ex.Message;
                return false;
            }
        }
    }
}
