/*
 * Runs end-to-end checks on a running PhoneService by posting hand-built SOAP envelopes over HTTP
 * and reading the XML replies. Call wraps a request element in an envelope and posts it with a
 * SOAPAction header. It fails the test on a non-success status and returns the one element inside
 * the reply's Body. Victim builds the payload for a case, and Field reads back a trimmed child
 * value. One test saves two cases and finds them in the list; the other sends mail through a local
 * fake SMTP server and checks what arrives.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using netDumbster.smtp;
using Xunit;

namespace PhoneService.Tests
{
    // Calls the service that ../start brought up, with SOAP over HTTP as its clients do.
    public class ServiceTests
    {
        private static readonly string BaseUrl = "http://127.0.0.1:"
            + (Environment.GetEnvironmentVariable("PHONESERVICE_PORT") ?? "8080") + "/";
        private const int SmtpPort = 2525; // system.net/mailSettings in Web.config
        private static readonly HttpClient Http = new HttpClient();
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Tempuri = "http://tempuri.org/";
        /// <summary>
        /// The fields of a victim and of a mail message sit in the data-contract namespaces of
        /// their CLR namespaces, while the operation wrappers sit in tempuri.
        /// </summary>
        private static readonly XNamespace VictimNs = "http://schemas.datacontract.org/2004/07/PhoneService";
        private static readonly XNamespace MessageNs = "http://schemas.datacontract.org/2004/07/PhoneService.ServiceObjects";

        private static async Task<XElement> Call(string service, string action, XElement request)
        {
            var envelope = new XElement(Soap + "Envelope", new XElement(Soap + "Body", request));
            var message = new HttpRequestMessage(HttpMethod.Post, BaseUrl + service)
            {
                Content = new StringContent(envelope.ToString(), Encoding.UTF8, "text/xml")
            };
            message.Headers.Add("SOAPAction", "\"" + action + "\"");
            var response = await Http.SendAsync(message);
            var text = await response.Content.ReadAsStringAsync();
            // The reply text becomes the failure message, so a fault from the service shows up in
            // the test output.
            Assert.True(response.IsSuccessStatusCode, text);
            // Single() throws unless the Body holds exactly one element, which is the operation's
            // response wrapper.
            return XDocument.Parse(text).Root!.Element(Soap + "Body")!.Elements().Single();
        }

        // Data members go in the serializer's order, which is by name.
        private static XElement Victim(string firstName, string lastName, string age, bool anemia, bool? dehydration)
        {
            // The wrapper is named vic, the operation's parameter name. A null dehydration is sent
            // as an element with xsi:nil set to true rather than left out, so it reads back as
            // empty.
            return new XElement(Tempuri + "vic",
                new XElement(VictimNs + "Age", age),
                new XElement(VictimNs + "Anemia", anemia),
                new XElement(VictimNs + "BloodInStool", false),
                new XElement(VictimNs + "Country", "Kenya"),
                dehydration == null
                    ? new XElement(VictimNs + "Dehydration", new XAttribute(XNamespace.Get("http://www.w3.org/2001/XMLSchema-instance") + "nil", true))
                    : new XElement(VictimNs + "Dehydration", dehydration),
                new XElement(VictimNs + "Diarrhea", true),
                new XElement(VictimNs + "Fever", false),
                new XElement(VictimNs + "FirstName", firstName),
                new XElement(VictimNs + "Gender", "female"),
                new XElement(VictimNs + "LastName", lastName),
                new XElement(VictimNs + "Location", "Kisumu"),
                new XElement(VictimNs + "VictimId", 0),
                new XElement(VictimNs + "Vomiting", true));
        }

        private static string Field(XElement victim, string name)
        {
            // A missing element throws here; surrounding whitespace in the text is dropped.
            return victim.Element(VictimNs + name)!.Value.Trim();
        }

        [Fact]
        public async Task SavedVictimsAreListedWithTheirFieldsAndNewIds()
        {
            // Both cases get a fresh eight-character hex tag from a Guid as their first name, so
            // rows left by earlier runs are filtered out below.
            var tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            await Call("Service1.svc", "http://tempuri.org/IService1/SaveVictimInfo",
                new XElement(Tempuri + "SaveVictimInfo", Victim(tag, "Otieno", "3", true, null)));
            await Call("Service1.svc", "http://tempuri.org/IService1/SaveVictimInfo",
                new XElement(Tempuri + "SaveVictimInfo", Victim(tag, "Wanjiru", "1", false, true)));

            var result = await Call("Service1.svc", "http://tempuri.org/IService1/getVictims",
                new XElement(Tempuri + "getVictims"));

            // The matches keep the order in which the service lists them, and the asserts below
            // expect the order of insertion.
            var saved = result.Element(Tempuri + "getVictimsResult")!.Elements(VictimNs + "Victim")
                .Where(v => Field(v, "FirstName") == tag).ToList();
            Assert.Equal(2, saved.Count);
            Assert.Equal(new[] { "Otieno", "Wanjiru" }, saved.Select(v => Field(v, "LastName")));
            Assert.Equal(new[] { "3", "1" }, saved.Select(v => Field(v, "Age")));
            Assert.Equal(new[] { "true", "false" }, saved.Select(v => Field(v, "Anemia")));
            // The first case was sent as nil, so its Dehydration element has no text and reads as
            // an empty string.
            Assert.Equal(new[] { "", "true" }, saved.Select(v => Field(v, "Dehydration")));
            Assert.All(saved, v => Assert.Equal("Kisumu", Field(v, "Location")));
            var ids = saved.Select(v => int.Parse(Field(v, "VictimId"))).ToList();
            // Ids must be positive and must rise with insertion, and they are joined into the
            // failure message, as in "7,8".
            Assert.True(ids[0] > 0 && ids[1] > ids[0], string.Join(",", ids));
        }

        private static async Task<string> SendEmail(string to)
        {
            // This operation has its own action, urn:ServiceEmail/SendEmail, and its wrapper and
            // parameter elements carry no namespace. Only the message fields use the data-contract
            // namespace.
            var result = await Call("ServiceEmail.svc", "urn:ServiceEmail/SendEmail",
                new XElement("SendEmail", new XElement("emailMessage",
                    new XElement(MessageNs + "Body", "Two new cases in Kisumu."),
                    new XElement(MessageNs + "From", "field@example.org"),
                    new XElement(MessageNs + "Subject", "Weekly report"),
                    new XElement(MessageNs + "To", to))));
            // The result arrives as the text "true" or "false".
            return result.Element("SendEmailResult")!.Value;
        }

        // The office's address and the service's own are appSettings in Web.config.
        [Fact]
        public async Task SendEmailSendsToTheOfficeAndRefusesOtherAddresses()
        {
            // The fake server listens on the port the service mails to and is stopped when the
            // test ends.
            using var smtp = SimpleSmtpServer.Start(SmtpPort);

            Assert.Equal("true", await SendEmail("office@example.org"));
            Assert.Equal(1, smtp.ReceivedEmailCount);
            var mail = smtp.ReceivedEmail[0];
            Assert.Equal("office@example.org", mail.ToAddresses.Single().Address);
            // The sender is the service's own address, and the field worker's address appears only
            // in Reply-To.
            Assert.Equal("phoneservice@example.org", mail.FromAddress.Address);
            Assert.Contains("field@example.org", mail.Headers["Reply-To"]);
            Assert.Equal("Weekly report", mail.Subject);
            Assert.Equal("Two new cases in Kisumu.", mail.MessageParts[0].BodyData.Trim());

            // An empty address and an outside address both give false, and the count staying at 1
            // shows that neither one sent mail.
            Assert.Equal("false", await SendEmail(""));
            Assert.Equal("false", await SendEmail("someone@elsewhere.example"));
            Assert.Equal(1, smtp.ReceivedEmailCount);
        }
    }
}
