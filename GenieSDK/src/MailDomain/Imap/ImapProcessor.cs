/*
 * Sends IMAP requests over a stream and splits the server's reply into tagged and untagged
 * response objects. SendRequest writes the request text, then pulls CRLF-terminated lines through
 * ReadLine until a line starting with the request's tag arrives. ReadLine keeps any text received
 * past the last line in _rowData between calls. SendRequest records in a ParseBuffer where each
 * line starts, skipping lines that fall inside a literal. ProcessResponse then walks those
 * offsets, opens a response at each "* " or tag prefix, and adds any other line's text to the
 * current response.
 */
using System;
using System.Net.Security;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using GenieSDK.Logging;

using MailDomain.Imap;

namespace MailDomain.Imap {
    public class ImapProcessor {
        const int _buffertSize = 8172;

        Stream      _stream;
        Encoding    _encoding;
        /// <summary>
        /// Decoded text that has been received but not yet returned as a line; it survives between
        /// ReadLine calls so text after a CRLF is not lost.
        /// </summary>
        string      _rowData = string.Empty;
        byte[]      _buffer  = new byte[_buffertSize];

        public ImapProcessor(SslStream stream) {
            _stream   = stream;

            // A single-byte code page, so each byte read becomes one character and literal lengths
            // counted in characters match the byte counts the server announces.
            _encoding = Encoding.GetEncoding(1252);

            if(_stream.CanTimeout) {
                // Timeouts are in milliseconds, so this is ten seconds.
                _stream.ReadTimeout = 10000;
            }
        }

        //--- Methods

        /// <summary>
        /// Read from the open connection. Returns null if end of stream was reached.
        /// </summary>
        /// <returns></returns>
        public string ReadLine() {
            // Set again on every call because SendRequest can replace _stream with a different
            // stream.
            if (_stream.CanTimeout) {
                _stream.ReadTimeout = 10000;
            }

            while(true) {
                // Returns the line with its CRLF: with _rowData "A1 OK\r\n* 3", this returns "A1
                // OK\r\n" and keeps "* 3".
                int index = _rowData.IndexOf("\r\n", StringComparison.InvariantCulture);

                if(index >= 0) {
                    string cmd = _rowData.Substring(0, index + "\r\n".Length);
                    _rowData   = _rowData.Substring(index + "\r\n".Length);

                    return cmd;
                } else {
                    int len   = _stream.Read(_buffer, 0, _buffer.Length);

                    // Read returns 0 only at end of stream; any partial line stays in _rowData and
                    // the caller gets null.
                    if(len == 0) {
                        break;
                    }

                    string str = _encoding.GetString(_buffer, 0, len);

                    _rowData += str;
                }
            }

            return null;
        }

        public ImapResponse[] SendRequest(ImapRequest request, Stream stream ) {
            // The given stream also serves every later ReadLine call.
            _stream       = stream;
            byte[] command = _encoding.GetBytes(request.ToString());
            _stream.Write(command, 0, command.Length);
            // The buffer starts with any text still pending from earlier reads.
            ParseBuffer pb = new ParseBuffer(_rowData);
            // Start offsets in pb.Buffer of lines that begin a new entry, read later by
            // ProcessResponse.
            List<int> lines = new List<int>();
            // Characters of a literal ("{n}" at a line's end) still to come: its lines belong to
            // the response before it, whatever they start with.
            int literal = 0;

            string line = null;
            while((line = ReadLine()) != null) {
                if(literal > 0) {
                    pb.Append(line);
                    literal -= line.Length;
                    // Example: "{5}" sets literal to 5, then the line "hello\r\n" (7 chars) leaves
                    // -2, so the count is taken from that line's own ending, here 0.
                    literal = literal < 0 ? LiteralLength(line) : literal;
                    continue;
                }
                // The offset is taken before appending, so it points at the line's first
                // character.
                lines.Add(pb.Buffer.Length);
                pb.Append(line);
                literal = LiteralLength(line);

                // The tagged line ends the exchange but is still recorded above.
                if(line.StartsWith(request.Tag + " ")) {
                    break;
                }

                if(line.StartsWith("* ")) {
                    // Untagged
                }

                if(line.StartsWith("+")) {
                    // Required command continarition
                }
            }

            // If the stream ends first, the lines collected so far are still processed.
            return ProcessResponse(pb, lines, request.Tag);
        }

        static int LiteralLength( string line ) {
            // Matches a "{digits}" marker just before the final CRLF, e.g. "BODY[] {12}\r\n" gives
            // 12.
            Match literal = Regex.Match(line, @"\{(\d+)\}\r\n$");
            return literal.Success ? int.Parse(literal.Groups[1].Value) : 0;
        }

        ImapResponse[] ProcessResponse( ParseBuffer pb, List<int> lines, string tag ) {
            List<ImapResponse> responses = new List<ImapResponse>();

            ImapResponse ir = null;
            foreach( int pbline in lines ) {
                ImapResponse tmpir = null;

                // A successful TrySkip moves the anchor past the prefix, so "* " or the tag is
                // left out of Text.
                pb.Anchor = pbline;

                if(pb.TrySkip("* ")) {
                    tmpir = new UntaggedResponse();
                } else if(pb.TrySkip(tag + " ")) {
                    tmpir = new TaggedResponse();
                }

                // if none present correspondent instance of ImapResponse has to be saved
                if(tmpir != null) {
                    // A new prefixed line closes the response before it.
                    if(ir != null) {
                        responses.Add(ir);
                    }
                    ir = tmpir;
                } else {
                    if(ir == null) {
                        // A line with neither prefix before any response, e.g. a leading "+" line,
                        // has nothing to attach to.
                        throw new ApplicationException("Unknown response received.");
                    }
                }

                // The response's text runs to the next line that has an offset of its own.
                int next = lines.IndexOf(pbline) + 1;
                // Offsets [0, 20] in a 35-character buffer give the first response characters 2 to
                // 20 and the second everything after its tag.
                ir.Text += pb.Buffer.Substring(pb.Anchor, (next < lines.Count ? lines[next] : pb.Buffer.Length) - pb.Anchor);
            }

            // The final response has no following prefixed line to close it.
            if(ir != null) {
                responses.Add(ir);
            }

            foreach( ImapResponse liir in responses ) {
                Logger.WriteInfo("MailDomain.Imap.ProcessResponse:" + liir.GetType().Name);
            }

            return responses.ToArray();
        }
    }
}
