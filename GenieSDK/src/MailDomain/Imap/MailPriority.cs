/*
 * Mail priorities in numeric order are Low 1, Normal 3 and High 5.
 */
namespace MailDomain.Imap
{
    public enum MailPriority
    {
        Normal = 3,
        High = 5,
        Low = 1,
    }
}
