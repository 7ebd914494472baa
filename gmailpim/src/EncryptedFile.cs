/*
 * Wraps a handle from the native dd10shrd.dll library for writing an encrypted output file.
 * OpenFile closes any earlier handle before it creates a new one. Write copies the string into an
 * unmanaged UTF-16 buffer and passes its byte count, and Close releases the handle and zeroes it.
 * The finalizer calls Close if the caller did not, and OpenFile must succeed before Write is used.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace gmail_pim
{
    class EncryptedFile // encrypted file interface class
    {
        /// <summary>
        /// Owns one unmanaged UTF-16 copy of a string, which is freed only by its finalizer. Size
        /// counts the bytes of the characters without the terminating null that StringToHGlobalUni
        /// appends, so "abc" gives 6.
        /// </summary>
        class UnmanagedUniString // simple class that allocate and free unmanaged way unicode strings through interop API to dd10shrd.dll
        {
            public UnmanagedUniString(String str)
            {
                m_strHandle = Marshal.StringToHGlobalUni(str);
                m_dSizeInBytes = Encoding.Unicode.GetByteCount(str);
            }
            ~UnmanagedUniString()
            {
                Marshal.FreeHGlobal(m_strHandle);
            }
            public static explicit operator IntPtr(UnmanagedUniString uniStr)
            {
                return uniStr.m_strHandle;
            }
            public IntPtr GetData()
            {
                return m_strHandle;
            }
            public int Size { get { return m_dSizeInBytes;} }

            int m_dSizeInBytes;
            IntPtr m_strHandle = IntPtr.Zero;
        }
            ~EncryptedFile()
            {
                Close();
            }

            // Interop API declarations
            [DllImport("dd10shrd.dll", CallingConvention = CallingConvention.Cdecl)]
            static extern IntPtr createOutputEncryptedFile([MarshalAs(UnmanagedType.LPTStr)] String pszDestFile);
            [DllImport("dd10shrd.dll", CallingConvention = CallingConvention.Cdecl)]
            static extern int writeEncryptedFile(IntPtr hDestFile, IntPtr pBuf, [MarshalAs(UnmanagedType.U4)] int dwBytesCount);
            [DllImport("dd10shrd.dll", CallingConvention = CallingConvention.Cdecl)]
            static extern void closeEncryptedFile(IntPtr hDestFile);
            
            // Open output encrypted file
            public bool OpenFile(String path) 
            {
                Close();
                m_file = createOutputEncryptedFile(path);
                return (m_file != IntPtr.Zero);
            }

            //Write some string into encrypted file
            public bool Write(String str)
            {
                UnmanagedUniString uniStr = new UnmanagedUniString(str);
                // Success means the native call returned exactly the number of bytes that were
                // passed.
                return (writeEncryptedFile(m_file, uniStr.GetData(), uniStr.Size) == uniStr.Size);
            }

            // close output file if opened
            public void Close()
            {
                // The zero check makes repeated Close calls, including the ones from OpenFile and
                // the finalizer, do nothing.
                if (m_file != IntPtr.Zero)
                {
                    closeEncryptedFile(m_file);
                    m_file = IntPtr.Zero;
                }
            }

            IntPtr m_file = IntPtr.Zero; //custom DD encrypted file object handle
    }
}
