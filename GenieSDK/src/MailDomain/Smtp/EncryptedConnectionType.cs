/*
 * Connection encryption choices, explicitly numbered: None 0, Tls 1, Ssl 2.
 */
namespace MailDomain.Smtp
{
    public enum EncryptedConnectionType
    {
        None = 0,
        Tls = 1,
        Ssl = 2
    }
}
