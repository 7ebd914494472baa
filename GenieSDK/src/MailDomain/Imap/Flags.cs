/*
 * Message flags are powers of two, so Seen | Flagged equals 5.
 */
using System;


namespace MailDomain.Imap
{
    [Flags]
    public enum Flags
    {
        None = 0,
        Seen = 1,
        Answered = 2,
        Flagged = 4,
        Deleted = 8,
        Draft = 16
    } 


}
