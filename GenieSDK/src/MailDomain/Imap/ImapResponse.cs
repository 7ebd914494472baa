using System;

namespace MailDomain.Imap {
    /// <summary>
    /// One response of the server: its text after the "* " or the tag, with the lines and literals
    /// that follow it, CRLFs kept.
    /// </summary>
    public abstract class ImapResponse {
        public string Text { get; internal set; } = string.Empty;
    }

    /// <summary>
    /// Data that the server sends before the final answer, e.g. "3 EXISTS".
    /// </summary>
    public class UntaggedResponse : ImapResponse {
    }

    /// <summary>
    /// The final answer to a request: OK, NO or BAD, then a text.
    /// </summary>
    public class TaggedResponse : ImapResponse {
        internal StatusCode Status {
            get {
                return Text.StartsWith("OK", StringComparison.OrdinalIgnoreCase) ? StatusCode.Ok
                    : Text.StartsWith("NO", StringComparison.OrdinalIgnoreCase) ? StatusCode.No : StatusCode.Bad;
            }
        }
    }
}
