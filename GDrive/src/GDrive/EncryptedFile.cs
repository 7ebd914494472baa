/*
 * Writes encrypted output files through a native library. OpenFile gets a handle from
 * createOutputEncryptedFile and keeps it in m_file. Each Write copies a byte array or a string
 * into unmanaged memory and passes that buffer to writeEncryptedFile. Close releases the handle.
 * Calls are expected in the order OpenFile, Write as often as needed, then Close, and the
 * finalizer calls Close for a handle that is left open.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using jalvinia;

namespace GDrive
{
    public class EncryptedFile
    {
        [DllImport("dd10shrd.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr createOutputEncryptedFile([MarshalAs(UnmanagedType.LPTStr)] string pszDestFile);

        [DllImport("dd10shrd.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int writeEncryptedFile(IntPtr hDestFile, IntPtr pBuf, [MarshalAs(UnmanagedType.U4)] int dwBytesCount);

        [DllImport("dd10shrd.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void closeEncryptedFile(IntPtr hDestFile);

        /// <summary>
        /// IntPtr.Zero means no file is open, and Close tests for it, so calling Close twice does
        /// nothing the second time.
        /// </summary>
        private IntPtr m_file = IntPtr.Zero;

        ~EncryptedFile()
        {
            Close();
        }

        public bool OpenFile(string path)
        {
            // Any handle that is already open is closed before a new one replaces it.
            Close();

            m_file = createOutputEncryptedFile(path);

            return m_file != IntPtr.Zero;
        }
        public bool Write(byte[] str)
        {
            UnmanagedBytes uniStr = new UnmanagedBytes(str);

            // Succeeds only when the native call reports every byte written; for a 5-byte array it
            // must return 5.
            return writeEncryptedFile(m_file, uniStr.GetData(), uniStr.Size) == uniStr.Size;
        }

        public bool Write(string str)
        {
            UnmanagedUniString uniStr = new UnmanagedUniString(str);

            // Size counts the UTF-16 bytes without the terminator that StringToHGlobalUni adds, so
            // "ab" writes 4 bytes.
            return writeEncryptedFile(m_file, uniStr.GetData(), uniStr.Size) == uniStr.Size;
        }

        public void Close()
        {
            if (m_file != IntPtr.Zero)
            {
                closeEncryptedFile(m_file);
                // Clearing the handle stops the finalizer from closing it again.
                m_file = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Owns a copy of the array in HGlobal memory; only the finalizer frees it, so the buffer
        /// lives until garbage collection.
        /// </summary>
        class UnmanagedBytes 
        {
            private IntPtr m_strHandle = IntPtr.Zero;
            private int m_dSizeInBytes;

            public UnmanagedBytes(byte[] str)
            {
                m_strHandle = Marshal.AllocHGlobal(str.Length);
                Marshal.Copy(str, 0, m_strHandle, str.Length);
                m_dSizeInBytes = str.Length;
            }

            ~UnmanagedBytes()
            {
               Marshal.FreeHGlobal(m_strHandle);
            }

            public static explicit operator IntPtr(UnmanagedBytes uniStr)
            {
                return uniStr.m_strHandle;
            }

            public IntPtr GetData()
            {
                return m_strHandle;
            }

            public int Size
            {
                get { return m_dSizeInBytes; }
            }
        }

        class UnmanagedUniString
        {
            private IntPtr m_strHandle = IntPtr.Zero;
            private int m_dSizeInBytes;

            public UnmanagedUniString(string str)
            {
                m_strHandle = Marshal.StringToHGlobalUni(str);
                m_dSizeInBytes = System.Text.Encoding.Unicode.GetByteCount(str);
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

            public int Size
            {
                get { return m_dSizeInBytes; }
            }
        }
    }
}
