/*
 * Event data with a message count and, for internal use, the ImapClient involved.
 */
using System;

namespace MailDomain.Imap {
    public class MessageEventArgs : EventArgs {
        public virtual int      MessageCount {get; set; }
        internal ImapClient     Client       {get; set; }

        public MessageEventArgs() {

        }
    }
}
