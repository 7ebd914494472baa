namespace MailDomain.Imap {
    /// <summary>
    /// One IMAP command: its tag, which the server's final answer repeats, and the command text
    /// after the tag, e.g. "LOGIN user pass".
    /// </summary>
    public class ImapRequest {
        public ImapRequest( string tag, string command ) {
            Tag     = tag;
            Command = command;
        }

        public string Tag     { get; private set; }
        public string Command { get; private set; }

        /// <summary>
        /// The line sent to the server.
        /// </summary>
        public override string ToString() {
            return Tag + " " + Command + "\r\n";
        }
    }
}
