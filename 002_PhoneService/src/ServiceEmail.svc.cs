/*
 * WCF endpoint that sends a caller's message by SMTP, but only to recipients allowed in
 * configuration. It reports the outcome as a bool instead of a service fault.
 */
using System.Configuration;
using System.Linq;
using System.Net.Mail;
using System.ServiceModel;
using System.ServiceModel.Activation;

namespace PhoneService
{
    [ServiceContract(Namespace = "")]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class ServiceEmail
    {
        [OperationContract]
        public bool SendEmail(PhoneService.ServiceObjects.SLEmailMessage emailMessage)
        {
            bool retValue = false;
            try
            {
                // Mail goes only to the addresses in Web.config's MailRecipients, from the service's
                // own address (MailFrom), with the caller's address to reply to.
                if (!ConfigurationManager.AppSettings["MailRecipients"].Split(',').Contains(emailMessage.To))
                {
                    // The match is exact and case-sensitive after splitting on commas. With "a@x,
                    // b@y" the second entry is " b@y", so a request to "b@y" is refused.
                    return false;
                }
                // A parameterless SmtpClient takes its host and port from the configuration file's
                // mail settings.
                using (MailMessage msg = new MailMessage(ConfigurationManager.AppSettings["MailFrom"], emailMessage.To))
                using (SmtpClient SmtpServer = new SmtpClient())
                {
                    msg.ReplyToList.Add(emailMessage.From);
                    msg.Subject = emailMessage.Subject;
                    msg.Body = emailMessage.Body;

                    SmtpServer.Send(msg);
                }
                retValue = true;
            }
            catch
            {
                // Any exception gives false, including a missing app setting or an SMTP failure,
                // so callers never see the cause.
                retValue = false;
            }
            return retValue;
        }
    }
}
