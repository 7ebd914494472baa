/*
 * Holds a mailbox's name, message counts, flags and writability; the setters are internal, so only
 * this assembly fills them in.
 */
using System;

namespace MailDomain.Imap {
    public class Mailbox {
        public Mailbox() 
            : this(string.Empty) {
        }

        public Mailbox( string name ) {
            Name  = name;
            // Starts empty so Flags is not null before SetFlags runs.
            Flags = new string[] {};
        }

        public virtual string    Name      { get; internal set; }
        public virtual int       NumNewMsg { get; internal set; }
        public virtual int       NumMsg    { get; internal set; }
        public virtual int       NumUnSeen { get; internal set; }
        public virtual string[]  Flags     { get; internal set; }
        public virtual bool      IsWritable {get; internal set; }

        internal void SetFlags( string flags ) {
            // Splits on single spaces, so "\Seen \Draft" gives two entries and a double space
            // gives an empty one.
            Flags = flags.Split(' ');
        }
    }
}
