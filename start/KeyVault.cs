/*
 * keyvault: prilafen's ZalmeroKeyVaultImpl through IZalmeroKeyVault, as the host calls it: Authorize,
 * then Encrypt of the typed text and Decrypt of the result.
 */
using System;
using System.Text;
using prilafen;

public static partial class Program
{
    static int KeyVault(string vaultUri, string clientId, string clientSecret, string text)
    {
        IZalmeroKeyVault vault = new ZalmeroKeyVaultImpl();
        Console.WriteLine("Authorize: {0}", vault.Authorize(vaultUri, clientId, clientSecret));
        try
        {
            byte[] cipher = vault.Encrypt(Encoding.UTF8.GetBytes(text));
            Console.WriteLine("Encrypt: {0}", Convert.ToBase64String(cipher));
            Console.WriteLine("Decrypt: {0}", Encoding.UTF8.GetString(vault.Decrypt(cipher)));
            return 0;
        }
        catch (Exception e)
        {
            Console.WriteLine("Encrypt failed: {0}: {1}", e.GetType().Name, e.Message);
            return 1;
        }
    }
}
