using System;

namespace MailDomain.Imap {
    /// <summary>
    /// The server could not be reached, or the connection to it failed before the login.
    /// </summary>
    public class ConnectionException : Exception {
        public ConnectionException( string message, Exception inner ) : base(message, inner) {
        }
    }

    /// <summary>
    /// The server refused the login.
    /// </summary>
    public class AuthenticationException : Exception {
        public AuthenticationException( string message ) : base(message) {
        }
    }
}
