using System.Net.Mail;

namespace BusinessLogicLayer.EmailAccounts
{
    public static class EmailSender
    {
        // Sends an HTML mail through web.config's mailSettings; false when sending fails.
        public static bool Send(string to, string subject, string body)
        {
            try
            {
                using (SmtpClient client = new SmtpClient())
                using (MailMessage mail = new MailMessage())
                {
                    mail.To.Add(to);
                    mail.Subject = subject;
                    mail.Body = body;
                    mail.IsBodyHtml = true;
                    client.Send(mail);
                }
                return true;
            }
            catch { return false; }
        }
    }
}
