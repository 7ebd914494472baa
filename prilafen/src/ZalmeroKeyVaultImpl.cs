/*
 * Exposes RSA-OAEP encryption and decryption with one Azure Key Vault key to COM clients.
 * Authorize stores the base URI and credentials, then builds a KeyVaultClient whose token callback
 * uses this instance's credentials. Encrypt and Decrypt block on that client's async calls. Call
 * Authorize first on each instance, because KVC and BaseSecretURI are only set there.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using Microsoft.Azure.KeyVault;
using Microsoft.Azure.KeyVault.Models;
using Microsoft.IdentityModel.Clients.ActiveDirectory;

namespace prilafen
{
    /// <summary>
    /// COM clients create this class by the ProgId; with ClassInterface None they see only the
    /// members of IZalmeroKeyVault.
    /// </summary>
    [Guid("6F0C8ABD-90EA-4442-BEF3-FB585762132F"), ClassInterface(ClassInterfaceType.None), ProgIdAttribute("dgnkeyvault.ZalmeroKeyVaultImpl")]
    public class ZalmeroKeyVaultImpl : IZalmeroKeyVault
    {
        
        KeyVaultClient KVC {get; set;}
        string BaseSecretURI { get; set; }
        /// <summary>
        /// ClientID and ClientSecret are static and hold the credentials of the last Authorize call
        /// on any instance; each instance's token callback uses its own copy below.
        /// </summary>
        static string ClientID { get; set; }
        static string ClientSecret { get; set; }
        string InstanceClientID { get; set; }
        string InstanceClientSecret { get; set; }

        /// <summary>
        /// This only builds the client and requests no token. The callback runs when the client
        /// sends a request, so wrong credentials surface in Encrypt or Decrypt.
        /// </summary>
        private Boolean DoAuthorize()
        {
            Boolean success = false;
            try
            {
                // The lambda reads the instance properties when it runs, not when it is created,
                // and it ignores scope.
                KVC = new KeyVaultClient(new KeyVaultClient.AuthenticationCallback((authority, resource, scope) => AcquireToken(authority, resource, InstanceClientID, InstanceClientSecret)));
                success = true;
            }
            catch(Exception ex)
            {
                throw ex;
            }

             return success;
        }
        /// <summary>
        /// Returns true once the client is built. Any failure is written to the console and
        /// rethrown rather than returned as false.
        /// </summary>
        public bool Authorize(string baseURI, string clientID, string clientSecret)
        {
            Boolean success = false;
            BaseSecretURI = baseURI;
            ClientID = clientID;
            ClientSecret = clientSecret;
            InstanceClientID = clientID;
            InstanceClientSecret = clientSecret;
            try
            {
                success = DoAuthorize();            }
            
            catch(Exception ex)
            {
                Console.WriteLine(ex.ToString());
                throw ex;
            }
            return success;
        }
        public byte[] Encrypt(byte[] data)
        {
            byte[] result = null;
            try
            {
                // Task.Run moves the async call to a thread-pool thread while the caller blocks.
                // GetResult rethrows the exception itself rather than an AggregateException. The
                // final Result is the ciphertext, made with the fixed key path under the base URI.
                result = Task.Run(() => KVC.EncryptAsync(BaseSecretURI + "/keys/dragonkeyextractor", "RSA-OAEP", data)).ConfigureAwait(false).GetAwaiter().GetResult().Result;
            }
            catch(Exception ex)
            {
                throw ex;
            }

            return result;
        }
        public byte[] Decrypt(byte[] data)
        {
            byte[] result = null;
            try
            {
                // Uses the same key path and algorithm as Encrypt, so it expects input produced by
                // Encrypt with that key.
                result = Task.Run(() => KVC.DecryptAsync(BaseSecretURI + "/keys/dragonkeyextractor", "RSA-OAEP", data)).ConfigureAwait(false).GetAwaiter().GetResult().Result;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Uses the static credentials, so it authenticates as whichever instance called Authorize
        /// last.
        /// </summary>
        public static async Task<String> GetToken(string authority, string resource, string scope)
        {
            return await AcquireToken(authority, resource, ClientID, ClientSecret);
        }

        /// <summary>
        /// Uses the client-credential flow: the ID and secret are exchanged at the given authority
        /// for an access token to the resource.
        /// </summary>
        private static async Task<String> AcquireToken(string authority, string resource, string clientID, string clientSecret)
        {
            var authContext = new AuthenticationContext(authority);
            ClientCredential clientCred = new ClientCredential(clientID, clientSecret);
            AuthenticationResult result = await authContext.AcquireTokenAsync(resource, clientCred);
            
            if (result == null)
            {
                throw new InvalidOperationException("Failed to obtain the JWT token");
            }

            return result.AccessToken;
        }
    }
}
