/*
 * Data contract that carries an email's recipient, reply-to address, subject and body from a
 * client to ServiceEmail.SendEmail.
 */
using System.Runtime.Serialization;

namespace PhoneService.ServiceObjects
{
    [DataContract]
    public class SLEmailMessage
    {
        private string _to;
        private string _from;
        private string _subject;
        private string _body;

        /// <summary>
        /// All four properties are DataMembers, so each one serializes.
        /// </summary>
        [DataMember]
        public string To { get => _to; set => _to = value; }
        [DataMember]
        public string From { get => _from; set => _from = value; }
        [DataMember]
        public string Subject { get => _subject; set => _subject = value; }
        [DataMember]
        public string Body { get => _body; set => _body = value; }
    }
}
