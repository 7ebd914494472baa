namespace MailDomain.Imap {
    /// <summary>
    /// Quotas are either defined as message count or total storage occupied. Values are
    /// documented in kilobyte.
    /// </summary>
    public class Quota {
        private string ressource;
        private string m_usage;
        private int m_used;
        private int m_max;

        /// <summary>
        /// Used and max are stored as given. Nothing checks that used is at most max or that either
        /// is non-negative.
        /// </summary>
        public Quota( string ressourceName, string usage, int used, int max ) {
            ressource = ressourceName;
            m_usage   = usage;
            m_used    = used;
            m_max     = max;
        }

        //--- Properties

        public virtual int Used {
            get {
                return m_used;
            }
        }

        /// <summary>
        /// Same unit as Used, so the two can be compared directly.
        /// </summary>
        public virtual int Max {
            get {
                return m_max;
            }
        }
    }
}
