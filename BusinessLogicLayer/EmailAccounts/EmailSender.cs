/*
 * Sends one HTML mail to a single address and reports the outcome as a bool instead of throwing.
 */
using System.Net.Mail;

namespace BusinessLogicLayer.EmailAccounts;

public static class EmailSender
{
    // Through web.config's mailSettings; false when sending fails.
    public static bool Send(string to, string subject, string body)
    {
        try
        {
            // A new client is created for each message and disposed after sending it.
            using (SmtpClient client = new SmtpClient())
                client.Send(new MailMessage { To = { to }, Subject = subject, Body = body, IsBodyHtml = true });
            return true;
        }
        catch { return false; }
    }
}
