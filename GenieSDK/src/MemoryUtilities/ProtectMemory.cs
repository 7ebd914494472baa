using System;
using System.Security.Cryptography;
using System.Text;

namespace MemoryUtilities
{
    /// <summary>
    /// Holds a password encrypted in process memory with ProtectedMemory, decrypting it only on
    /// read.
    /// </summary>
    public class ProtectMemory
    {
        #region Private member
        /// <summary>
        /// Zero padding appended to reach a multiple of 16 bytes; its length is needed to cut the
        /// padding off again on read.
        /// </summary>
        byte[] m_PassFillBytes;
        /// <summary>
        /// Always holds protected bytes, never plain text; null until a non-empty password is set.
        /// </summary>
        byte[] m_UserPassword;
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets User Password in Memory
        /// </summary>
        public string UserPassword
        {
            // Decrypts a copy, so the stored array stays protected; returns an empty string when
            // nothing was set.
            get
            {
                //Create a string to store Password
                string m_UserPass = string.Empty;

                //Check for null or empty values
                if (m_UserPassword != null)
                {
                    //Create a new array to store decrypt data
                    byte[] cipherArray = new byte[m_UserPassword.Length];

                    //Copy encrypted data into New array
                    Buffer.BlockCopy(m_UserPassword, 0, cipherArray, 0, m_UserPassword.Length);

                    //Unprotect Memory with MemoryProtectionScope.SameProcess
                    ProtectedMemory.Unprotect(cipherArray, MemoryProtectionScope.SameProcess);

                    //Store Length of original string
                    int m_PassLength = m_PassFillBytes == null ? m_UserPassword.Length :
                                       m_UserPassword.Length - m_PassFillBytes.Length;

                    //Convert Byte to String
                    m_UserPass = Encoding.UTF8.GetString(cipherArray, 0, m_PassLength);
                }

                //Return Passowrd
                return m_UserPass;
            }
            // A null or empty value is ignored and leaves any earlier password in place.
            set
            {
                //Chech for null or empty string
                if (!string.IsNullOrEmpty(value))
                {
                    //Convert plain text string to byte array
                    byte[] m_PlainByte = Encoding.UTF8.GetBytes(value);

                    //Get Length of Plain Byte array
                    int m_Required16MultipleBytes = m_PlainByte.Length % 16;

                    //Forget the fill bytes of a previous password
                    m_PassFillBytes = null;

                    //Calculate number of bytes to add for convert into 16 multiple byte array
                    if (m_Required16MultipleBytes > 0)
                    {
                        // ProtectedMemory needs a length that is a multiple of 16 bytes, e.g. a
                        // 10-byte UTF-8 password gets 6 fill bytes, making 16.
                        m_Required16MultipleBytes = 16 - m_Required16MultipleBytes;

                        //Create a byte array to add with plain text
                        m_PassFillBytes = new byte[m_Required16MultipleBytes];
                    }

                    //Create a New array to store protected byte array
                    m_UserPassword = new byte[m_PlainByte.Length + m_Required16MultipleBytes];

                    //Copy plain text byte into new array
                    Buffer.BlockCopy(m_PlainByte, 0, m_UserPassword, 0, m_PlainByte.Length);

                    //Copy Fill byte array into new array
                    if (m_PassFillBytes != null)
                    {
                        // Fill bytes are all zero and are never part of the returned password.
                        Buffer.BlockCopy(m_PassFillBytes, 0, m_UserPassword, m_PlainByte.Length, m_PassFillBytes.Length );
                    }

                    //Protect the array using MemoryProtectionScope.SameProcess
                    ProtectedMemory.Protect(m_UserPassword, MemoryProtectionScope.SameProcess);
                }
            }
        }
        #endregion
    }
}
