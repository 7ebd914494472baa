/*
 * This COM interface, based on IUnknown and with a fixed GUID, lets native code initialize with a
 * parent handle, log in, list files, fetch a file's content by index, and log out.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;


namespace GDrive
{
    [Guid("DD100108-89C3-488D-A6EF-BED48AB69408")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface IZalmeroGDrive
    {
        void initialize(IntPtr parent);

        void uninitialize();

        void login(String name, String password);

        /// <summary>
        /// Callers pass a wide-character buffer and its size, and size_needed comes back by
        /// reference.
        /// </summary>
        void getFilesList([MarshalAs(UnmanagedType.LPWStr)]System.Text.StringBuilder filename, UInt32 size, ref UInt32 size_needed);

        void getFileContent(int index, [MarshalAs(UnmanagedType.LPWStr)]System.Text.StringBuilder filename, UInt32 size, ref UInt32 size_needed);

        void logout();
    }
}
