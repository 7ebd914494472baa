/*
 * Stand-in for Windows' in-memory data protection (System.Security.Cryptography.ProtectedMemory),
 * which Mono does not offer on this platform (PlatformNotSupportedException). It is compiled into
 * GenieSDK in the namespace of MemoryUtilities.ProtectMemory, whose calls find it first. It is not the
 * real thing: the bytes, a multiple of 16 long as the real one asks, are encrypted in place with
 * AES under a key that this process draws at random, and decrypted in place with the same key.
 */
using System;
using System.Security.Cryptography;

namespace MemoryUtilities
{
    static class ProtectedMemory
    {
        static readonly Aes Cipher = CreateCipher();

        static Aes CreateCipher()
        {
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.None;
            aes.GenerateKey();
            return aes;
        }

        public static void Protect(byte[] userData, MemoryProtectionScope scope)
        {
            Transform(userData, Cipher.CreateEncryptor());
        }

        public static void Unprotect(byte[] encryptedData, MemoryProtectionScope scope)
        {
            Transform(encryptedData, Cipher.CreateDecryptor());
        }

        static void Transform(byte[] data, ICryptoTransform transform)
        {
            if (data.Length % 16 != 0)
                throw new CryptographicException("The data must be a multiple of 16 bytes long.");
            using (transform)
            {
                transform.TransformBlock(data, 0, data.Length, data, 0);
            }
        }
    }
}
