/*
 * Pairs a mailbox name prefix with its hierarchy delimiter; the parameterless constructor leaves
 * both null until set internally.
 */
namespace MailDomain.Imap {
    public class Namespace {
        public Namespace( string prefix, string delimiter ) {
            Prefix    = prefix;
            Delimiter = delimiter;
        }

        public Namespace() {

        }

        //--- Properties

        public virtual string Prefix    { get; internal set; }
        public virtual string Delimiter { get; internal set; }
    }
}
