using System;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Text;
using MailDomain.Imap;
using Xunit;

/// GenieSDK's IMAP client against the local dovecot of tests/dovecot/up.sh, and the parsing it rests on.
public class ImapTests
{
    static ImapClient Connect(string password = "dictation", int port = 1143)
    {
        // The port parameter lets a test aim at a port where the connection is refused.
        return new ImapClient("127.0.0.1", "dragon", password, ImapClient.AuthMethods.Login, port, false, false);
    }

    [Fact]
    public void ImapClientListsSelectsAndFetchesTheSentMessages()
    {
        ImapClient client = Connect();
        // The test does not rely on the server's listing order, so it sorts the names first.
        Assert.Equal(new[] { "INBOX", "Sent" }, client.ListMailboxes("", "*").Select(mailbox => mailbox.Name).OrderBy(name => name));
        Assert.True(client.SelectMailbox("Sent").IsWritable);
        Assert.Equal(4, client.GetMessageCount());
        var messages = Enumerable.Range(0, 4).Select(index => client.GetMessage(index, false)).ToList();
        client.Disconnect();

        // Dates come back as local times, so the expected instants are converted with
        // LocalDateTime and the test passes in any time zone.
        Assert.Equal(new DateTimeOffset(2025, 6, 1, 8, 30, 0, TimeSpan.Zero).LocalDateTime, messages[0].Date);
        Assert.Equal(new DateTimeOffset(2026, 10, 1, 12, 0, 0, TimeSpan.FromHours(2)).LocalDateTime, messages[1].Date);
        Assert.Equal(new DateTimeOffset(2026, 12, 1, 10, 15, 0, TimeSpan.FromHours(1)).LocalDateTime, messages[2].Date);
        Assert.Equal(new[] { "ann@example.org", "bob@example.org" }, messages[0].To.Select(address => address.Address));
        // A display name that holds a comma comes back whole and is not split into two addresses.
        Assert.Equal("Lee, Ann", messages[1].To.Single().DisplayName);
        Assert.Equal(new[] { "ann@example.org", "dana@example.org" }, messages[2].Cc.Select(address => address.Address));
        Assert.Empty(messages[3].Cc);
        // A body line that starts like an untagged answer stays in its literal.
        Assert.Equal("Notes of October.\r\n* a line like an untagged answer\r\n", messages[1].Body);
        Assert.Equal("Meeting on Friday in the caf\u00e9 \u2013 bring the notes.\r\n", messages[2].Body);
        Assert.Equal("", messages[0].InReplyTo);
        Assert.Equal("<sent-3@example.org>", messages[3].InReplyTo);
    }

    [Fact]
    public void RefusedLoginsMailboxesAndMessagesThrow()
    {
        // A wrong password already fails inside Connect, so constructing the client logs in.
        Assert.Throws<AuthenticationException>(() => Connect("wrong"));
        Assert.Throws<ConnectionException>(() => Connect(port: 1));
        ImapClient client = Connect();
        // Drafts is not among the listed folders, and the server's NO answer is carried in the
        // exception message.
        Assert.Contains("SELECT failed: NO", Assert.Throws<ApplicationException>(() => client.SelectMailbox("Drafts")).Message);
        client.SelectMailbox("INBOX");
        Assert.Equal(1, client.GetMessageCount());
        Assert.Throws<ApplicationException>(() => client.GetMessage(5, false));
        Assert.Equal("Welcome", client.GetMessage(0, true).Subject);
        client.Disconnect();
    }

    /// A server's side of one exchange: what it answers, and what it was sent.
    class ServerScript : Stream
    {
        readonly MemoryStream answers;
        public readonly MemoryStream Sent = new MemoryStream();
        public ServerScript(string text) { answers = new MemoryStream(Encoding.ASCII.GetBytes(text)); }
        /// <summary>
        /// Handing out at most 7 bytes per read splits lines and literals across calls, so the
        /// processor has to join reads.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count) => answers.Read(buffer, offset, Math.Min(count, 7));
        public override void Write(byte[] buffer, int offset, int count) => Sent.Write(buffer, offset, count);
        public override bool CanRead => true;
        public override bool CanSeek => false;
        public override bool CanWrite => true;
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public override void Flush() { }
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
    }

    [Fact]
    public void ProcessorSendsTheRequestAndGroupsTheAnswerByResponse()
    {
        var processor = new ImapProcessor(new SslStream(new MemoryStream()));
        // The literal {24} counts the bytes after its CRLF: "* not a response\r\n" (18) plus "T1
        // no)" (6). Neither line inside it may be taken as a response, and the line that closes it
        // ends the first untagged answer.
        var server = new ServerScript("* 1 FETCH (BODY[TEXT] {24}\r\n* not a response\r\nT1 no)\r\n* 2 EXISTS\r\nT1 OK done\r\n* 3 EXISTS\r\n");
        ImapResponse[] responses = processor.SendRequest(new ImapRequest("T1", "FETCH 1 (BODY[TEXT])"), server);
        Assert.Equal("T1 FETCH 1 (BODY[TEXT])\r\n", Encoding.ASCII.GetString(server.Sent.ToArray()));
        // The FETCH, "2 EXISTS" and the tagged OK come back; the tagged answer ends the read, so
        // "3 EXISTS" is not among them.
        Assert.Equal(new[] { typeof(UntaggedResponse), typeof(UntaggedResponse), typeof(TaggedResponse) }, responses.Select(response => response.GetType()));
        Assert.Equal("1 FETCH (BODY[TEXT] {24}\r\n* not a response\r\nT1 no)\r\n", responses[0].Text);
        // The tag is dropped from the tagged text and its CRLF is kept.
        Assert.Equal("OK done\r\n", responses[2].Text);
        // What follows the tagged answer waits for the next request.
        Assert.Equal("* 3 EXISTS\r\n", processor.ReadLine());

        server = new ServerScript("stray text\r\nT2 OK\r\n");
        // "stray text" starts with neither "*" nor the tag T2.
        Assert.Equal("Unknown response received.", Assert.Throws<ApplicationException>(() => processor.SendRequest(new ImapRequest("T2", "NOOP"), server)).Message);
    }

    [Fact]
    public void ParseBufferMovesOnlyOverWhatMatches()
    {
        var pb = new ParseBuffer("LIST (\\Sent) \".\" Sent");
        Assert.False(pb.TrySkip("LSUB ("));
        Assert.Equal(0, pb.Anchor);
        Assert.True(pb.TrySkip("LIST ("));
        // Find gives the position in the whole buffer: ")" follows "LIST (\Sent" at index 11.
        Assert.Equal(11, pb.Find(")"));
        Assert.Throws<ApplicationException>(() => pb.Skip('X'));
        Assert.Equal(7, pb.Anchor);
        // Anchor may equal the buffer length but not go past it.
        Assert.Throws<ApplicationException>(() => pb.Anchor = pb.Buffer.Length + 1);
        pb.Anchor = pb.Buffer.Length;
        // At the end of the buffer TrySkip reports false instead of throwing.
        Assert.False(pb.TrySkip(' '));
    }
}
