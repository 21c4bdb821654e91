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
                MailMessage msg = new MailMessage(emailMessage.From, emailMessage.To);
                msg.Subject = emailMessage.Subject;
                msg.Body = emailMessage.Body;

                SmtpClient SmtpServer = new SmtpClient();
                SmtpServer.Send(msg);
                retValue = true;
            }
            catch
            {
                retValue = false;
            }
            return retValue;
        }
    }
}
