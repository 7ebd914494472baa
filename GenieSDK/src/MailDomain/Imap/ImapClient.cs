using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Mail;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace MailDomain.Imap {
    /// <summary>
    /// An IMAP connection: it logs in when it is made, lists and selects mailboxes, and fetches
    /// the messages of the selected one by their zero-based index. Requests go through
    /// ImapProcessor over the plain or the TLS stream; a NO or BAD answer throws.
    /// </summary>
    public class ImapClient {
        public enum AuthMethods {
            Login
        }

        TcpClient     _tcp;
        Stream        _stream;
        ImapProcessor _processor;
        int           _tag;
        Mailbox       _selected;

        /// <summary>
        /// Connects to host:port (with TLS if secure, checking the server's certificate unless
        /// skipSslValidation) and logs in.
        /// </summary>
        public ImapClient( string host, string username, string password, AuthMethods method, int port, bool secure, bool skipSslValidation ) {
            try {
                _tcp = new TcpClient(host, port);
                SslStream ssl = new SslStream(_tcp.GetStream(), false, (sender, certificate, chain, errors) => skipSslValidation || errors == SslPolicyErrors.None);
                if(secure) {
                    ssl.AuthenticateAsClient(host);
                }
                _stream    = secure ? (Stream)ssl : _tcp.GetStream();
                _processor = new ImapProcessor(ssl);
                // The server's greeting comes back as an untagged response of the first request.
                Send("CAPABILITY");
            } catch(Exception e) {
                throw new ConnectionException("Cannot connect to " + host + ":" + port + ": " + e.Message, e);
            }
            try {
                Send("LOGIN " + Quote(username) + " " + Quote(password));
            } catch(ApplicationException e) {
                throw new AuthenticationException(e.Message);
            }
        }

        public Mailbox[] ListMailboxes( string reference, string pattern ) {
            List<Mailbox> mailboxes = new List<Mailbox>();
            foreach(ImapResponse response in Send("LIST " + Quote(reference) + " " + Quote(pattern))) {
                ParseBuffer pb = new ParseBuffer(response.Text);
                if(response is UntaggedResponse && pb.TrySkip("LIST (")) {
                    int end = pb.Find(")");
                    string flags = pb.Buffer.Substring(pb.Anchor, end - pb.Anchor);
                    pb.Anchor = end + 1;
                    pb.Skip(' ');
                    ReadString(pb);
                    pb.Skip(' ');
                    Mailbox mailbox = new Mailbox(ReadString(pb));
                    mailbox.SetFlags(flags);
                    mailboxes.Add(mailbox);
                }
            }
            return mailboxes.ToArray();
        }

        public Mailbox SelectMailbox( string name ) {
            Mailbox mailbox = new Mailbox(name);
            foreach(ImapResponse response in Send("SELECT " + Quote(name))) {
                Match count = Regex.Match(response.Text, @"^(\d+) (EXISTS|RECENT)\r\n");
                if(count.Success && count.Groups[2].Value == "EXISTS") {
                    mailbox.NumMsg = int.Parse(count.Groups[1].Value);
                } else if(count.Success) {
                    mailbox.NumNewMsg = int.Parse(count.Groups[1].Value);
                } else if(response.Text.StartsWith("FLAGS (")) {
                    mailbox.SetFlags(response.Text.Substring(7, response.Text.IndexOf(')') - 7));
                } else if(response is TaggedResponse) {
                    mailbox.IsWritable = response.Text.Contains("[READ-WRITE]");
                }
            }
            _selected = mailbox;
            return mailbox;
        }

        /// <summary>
        /// The number of messages in the selected mailbox when it was selected; 0 if none is.
        /// </summary>
        public int GetMessageCount() {
            return _selected == null ? 0 : _selected.NumMsg;
        }

        /// <summary>
        /// Fetches message index + 1 of the selected mailbox without marking it seen: its header
        /// and, unless headersOnly, its body text, decoded as its header says.
        /// </summary>
        public MailMessage GetMessage( int index, bool headersOnly ) {
            string items = headersOnly ? "BODY.PEEK[HEADER]" : "BODY.PEEK[HEADER] BODY.PEEK[TEXT]";
            string header = null, text = null;
            foreach(ImapResponse response in Send("FETCH " + (index + 1) + " (" + items + ")")) {
                if(response is UntaggedResponse && Regex.IsMatch(response.Text, @"^\d+ FETCH ")) {
                    header = header ?? Literal(response.Text, "BODY[HEADER] ");
                    text   = text ?? Literal(response.Text, "BODY[TEXT] ");
                }
            }
            if(header == null) {
                throw new ApplicationException("Message " + (index + 1) + " not found.");
            }

            Dictionary<string, string> fields = ParseHeader(header);
            MailMessage message = new MailMessage();
            message.MessageId = Field(fields, "message-id");
            message.Subject   = Field(fields, "subject");
            message.InReplyTo = Field(fields, "in-reply-to");
            message.Date      = ParseDate(Field(fields, "date"));
            message.To        = ParseAddresses(Field(fields, "to"));
            message.Cc        = ParseAddresses(Field(fields, "cc"));
            message.ContentType = Field(fields, "content-type");
            if(text != null) {
                message.Body = DecodeBody(text, Field(fields, "content-transfer-encoding"), message.ContentType);
            }
            return message;
        }

        public void Disconnect() {
            try {
                Send("LOGOUT");
            } finally {
                _stream.Dispose();
                _tcp.Close();
            }
        }

        ImapResponse[] Send( string command ) {
            ImapRequest request = new ImapRequest("DG" + (++_tag).ToString("0000"), command);
            ImapResponse[] responses = _processor.SendRequest(request, _stream);
            TaggedResponse answer = responses.Length > 0 ? responses[responses.Length - 1] as TaggedResponse : null;
            if(answer == null) {
                throw new ApplicationException("The connection closed before the answer to " + request.Tag + ".");
            }
            if(answer.Status != StatusCode.Ok) {
                throw new ApplicationException(command.Split(' ')[0] + " failed: " + answer.Text.Trim());
            }
            return responses;
        }

        static string Quote( string text ) {
            return "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        /// <summary>
        /// A quoted string, a literal, NIL (null) or an atom, at the anchor.
        /// </summary>
        static string ReadString( ParseBuffer pb ) {
            if(pb.TrySkip('"')) {
                StringBuilder text = new StringBuilder();
                while(!pb.TrySkip('"')) {
                    pb.TrySkip('\\');
                    text.Append(pb.Buffer[pb.Anchor]);
                    pb.Anchor++;
                }
                return text.ToString();
            }
            Match literal = Regex.Match(pb.Buffer.Substring(pb.Anchor), @"^\{(\d+)\}\r\n");
            if(literal.Success) {
                pb.Anchor += literal.Length + int.Parse(literal.Groups[1].Value);
                return pb.Buffer.Substring(pb.Anchor - int.Parse(literal.Groups[1].Value), int.Parse(literal.Groups[1].Value));
            }
            Match atom = Regex.Match(pb.Buffer.Substring(pb.Anchor), @"^[^ ()\r\n]+");
            pb.Anchor += atom.Length;
            return atom.Value == "NIL" ? null : atom.Value;
        }

        /// <summary>
        /// The literal or string after the item name in a FETCH response, or null if it is absent.
        /// </summary>
        static string Literal( string text, string item ) {
            ParseBuffer pb = new ParseBuffer(text);
            int at = pb.Find(item);
            if(at < 0) {
                return null;
            }
            pb.Anchor = at + item.Length;
            return ReadString(pb);
        }

        /// <summary>
        /// Header fields by lower-case name, folded lines joined; the first of a repeated field wins.
        /// </summary>
        static Dictionary<string, string> ParseHeader( string header ) {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach(string line in Regex.Split(header.Replace("\r\n ", " ").Replace("\r\n\t", " "), "\r\n")) {
                int colon = line.IndexOf(':');
                if(colon > 0 && !fields.ContainsKey(line.Substring(0, colon).Trim().ToLowerInvariant())) {
                    fields.Add(line.Substring(0, colon).Trim().ToLowerInvariant(), line.Substring(colon + 1).Trim());
                }
            }
            return fields;
        }

        static string Field( Dictionary<string, string> fields, string name ) {
            string value;
            return fields.TryGetValue(name, out value) ? value : string.Empty;
        }

        /// <summary>
        /// An RFC 5322 date, e.g. "Tue, 1 Dec 2026 10:00:00 +0100 (CET)", in local time.
        /// </summary>
        static DateTime ParseDate( string date ) {
            string plain = Regex.Replace(Regex.Replace(date, @"\(.*?\)", ""), @"^\s*[A-Za-z]{3},", "").Trim();
            plain = Regex.Replace(plain, @"([+-]\d\d)(\d\d)$", "$1:$2");
            plain = Regex.Replace(plain, @" (UT|GMT|Z)$", " +00:00");
            return DateTimeOffset.ParseExact(plain, new[] { "d MMM yyyy H:mm:ss zzz", "d MMM yyyy H:mm zzz" }, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces).LocalDateTime;
        }

        /// <summary>
        /// The addresses of a To or Cc field, split at the commas outside quotes and angle brackets.
        /// </summary>
        static List<MailAddress> ParseAddresses( string field ) {
            List<MailAddress> addresses = new List<MailAddress>();
            foreach(Match address in Regex.Matches(field, "(?:\"[^\"]*\"|<[^>]*>|[^,\"<])+")) {
                if(address.Value.Trim() != "") {
                    addresses.Add(new MailAddress(address.Value.Trim()));
                }
            }
            return addresses;
        }

        /// <summary>
        /// The body as text: quoted-printable or base64 undone, then read in the charset of the
        /// Content-Type (by default UTF-8). ImapProcessor reads bytes as code page 1252, one
        /// character per byte, so that gives the bytes back.
        /// </summary>
        static string DecodeBody( string text, string transferEncoding, string contentType ) {
            Encoding bytes = Encoding.GetEncoding(1252);
            byte[] body = bytes.GetBytes(text);
            switch(transferEncoding.ToLowerInvariant()) {
                case "base64":
                    body = Convert.FromBase64String(text);
                    break;
                case "quoted-printable":
                    MemoryStream decoded = new MemoryStream();
                    for(int i = 0; i < body.Length; i++) {
                        if(body[i] == '=' && i + 2 < body.Length && Uri.IsHexDigit((char)body[i + 1]) && Uri.IsHexDigit((char)body[i + 2])) {
                            decoded.WriteByte(Convert.ToByte(text.Substring(i + 1, 2), 16));
                            i += 2;
                        } else if(body[i] == '=' && text.Substring(i).StartsWith("=\r\n")) {
                            i += 2;
                        } else {
                            decoded.WriteByte(body[i]);
                        }
                    }
                    body = decoded.ToArray();
                    break;
            }
            Match charset = Regex.Match(contentType, "charset=\"?([^\";]+)", RegexOptions.IgnoreCase);
            return Encoding.GetEncoding(charset.Success ? charset.Groups[1].Value : "utf-8").GetString(body);
        }
    }
}
