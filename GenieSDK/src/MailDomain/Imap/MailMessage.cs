using System;
using System.Collections.Generic;
using System.Net.Mail;

namespace MailDomain.Imap {
    /// <summary>
    /// A message as ImapClient fetches it: the SDK's MailMessage (Body, Subject, MessageId) with
    /// the header fields that an IMAP reader needs as they stand in the message.
    /// </summary>
    public class MailMessage : GenieSDK.DataStructures.MailMessage {
        /// <summary>
        /// The Date header, in local time.
        /// </summary>
        public virtual DateTime          Date      { get; internal set; }
        public virtual List<MailAddress> To        { get; internal set; } = new List<MailAddress>();
        public virtual List<MailAddress> Cc        { get; internal set; } = new List<MailAddress>();
        /// <summary>
        /// The In-Reply-To header, empty if the message has none.
        /// </summary>
        public virtual string            InReplyTo { get; internal set; } = string.Empty;
    }
}
