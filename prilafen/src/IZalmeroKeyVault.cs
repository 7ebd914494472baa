/*
 * Declares the COM-visible dual interface that clients use to authorize against a key vault, then
 * encrypt or decrypt byte arrays.
 */
using System;
using System.Runtime.InteropServices;

namespace prilafen
{
    [Guid("AD3230AD-8CE9-4933-A8AD-DAE4ADE7ACB9"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IZalmeroKeyVault
    {
        /// <summary>
        /// Stores the vault base URI and credentials for later Encrypt and Decrypt calls.
        /// </summary>
        Boolean Authorize(string baseURI, string clientID, string clientSecret);
        byte[] Encrypt(byte[] data);
        byte[] Decrypt(byte[] data);
    }

}
