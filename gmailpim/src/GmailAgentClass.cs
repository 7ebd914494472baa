/*
 * The Gmail agent's part that the login form uses: the languages of the dictation host, by their
 * Windows language identifiers (the same values as the other agents' DNS_LANGS).
 */
namespace gmail_pim
{
    public class GmailAgentClass
    {
        public enum DNS_LANGS : uint
        {
            DEU = 1031,//German
            ENX = 1033,//English
            ESP = 1034,//Spanish
            FRA = 1036,//French
            ITA = 1040,//Italian
            NLD = 1043,//Dutch
            JPN = 1041,//Japanese
        }
    }
}
