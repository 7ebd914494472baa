/*
 * Three assembly-internal outcomes with implicit values: Ok 0, No 1, Bad 2.
 */
namespace MailDomain.Imap
{
    internal enum StatusCode
    {
        Ok,
        No,
        Bad
    }
}
