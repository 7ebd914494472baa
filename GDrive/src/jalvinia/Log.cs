/*
 * Log lines pass through to a native logging library, picking the 32-bit or 64-bit DLL build at
 * each call from Environment.Is64BitProcess. Log writes a message, and LogIf writes one together
 * with a trace key. GetLogFullPath asks the library for the log file's path and, if the library
 * reports an error code, logs that error through Log and returns an empty string. The class keeps
 * no state, so its methods can be called in any order.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace jalvinia
{
    /// <summary>
    /// The native library receives these values as numbers: INFO is 0 and each later member is one
    /// higher, so reordering or inserting members changes what is logged.
    /// </summary>
    public enum Severity
    {
        /// <summary>Information Message</summary>
        INFO = 0,
        /// <summary>Warning Message
        /// \n</summary>
        WARNING,
        /// <summary>Error Message
        /// \n</summary>
        ERR,
        /// <summary>Missing Information e.g Null pointers etc
        /// \n</summary>
        MISSING,
        /// <summary>Event Logging - used to log important events
        /// \n</summary>
        EVENT_LOG,
        /// <summary>No severity: trace lines that imappim writes under its trace key
        /// \n</summary>
        NOTSET
    };

    public sealed class Logger
    {
        /// <summary>
        /// Each entry point is declared once for each DLL build, with the same native names.
        /// DllImport loads a library only on its first call, so a process needs only the build that
        /// matches its bitness.
        /// </summary>
        [DllImport("jalvinia.dll", EntryPoint = "JalviNia", CallingConvention = CallingConvention.Cdecl)]
        private extern static void LogCpp(UInt32 sev, UInt32 subsys, [MarshalAs(UnmanagedType.LPTStr)] string formattedMessage);

        [DllImport("jalvinia.dll", EntryPoint = "JalviNiaIf", CallingConvention = CallingConvention.Cdecl)]
        private extern static void LogIfCpp(UInt32 sev, UInt32 subsys, [MarshalAs(UnmanagedType.LPTStr)] string traceKey, [MarshalAs(UnmanagedType.LPTStr)] string formattedMessage);

        /// <summary>
        /// The native side returns a BSTR, which the marshaler turns into a managed string and
        /// frees. A non-zero err signals failure.
        /// </summary>
        [DllImport("jalvinia.dll", EntryPoint = "GetLogPathCS", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.BStr)]
        private extern static string GetLogFullPathCpp(ref long err);

        [DllImport("jalvinia_x64.dll", EntryPoint = "JalviNia", CallingConvention = CallingConvention.Cdecl)]
        private extern static void LogCppFor64(UInt32 sev, UInt32 subsys, [MarshalAs(UnmanagedType.LPTStr)] string formattedMessage);

        [DllImport("jalvinia_x64.dll", EntryPoint = "JalviNiaIf", CallingConvention = CallingConvention.Cdecl)]
        private extern static void LogIfCppFor64(UInt32 sev, UInt32 subsys, [MarshalAs(UnmanagedType.LPTStr)] string traceKey, [MarshalAs(UnmanagedType.LPTStr)] string formattedMessage);

        [DllImport("jalvinia_x64.dll", EntryPoint = "GetLogPathCS", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.BStr)]
        private extern static string GetLogFullPathCppFor64(ref long err);

        /// <summary>Add a message to the Log file
        /// </summary>
        public static void Log(Severity sev, Subsystem subsys, string message)
        {
            // Null or empty messages return here, before any native call is made.
            if (message == null || message.Length < 1)
                return; // nothing to do so exit

            if (Environment.Is64BitProcess)
                LogCppFor64((UInt32)sev, (UInt32)subsys, message);
            else
                LogCpp((UInt32)sev, (UInt32)subsys, message);
        }


        /// <summary>Add a message to the Log file for the given trace key
        /// </summary>
        public static void LogIf(Severity sev, Subsystem subsys, string key, string message)
        {
            if (message == null || message.Length < 1)
                return; // nothing to do so exit

            // The key is passed through unchecked, so a null key reaches the native call as a null
            // pointer.
            if (Environment.Is64BitProcess)
                LogIfCppFor64((UInt32)sev, (UInt32)subsys, key, message);
            else
                LogIfCpp((UInt32)sev, (UInt32)subsys, key, message);
        }

        public static string GetLogFullPath()
        {
            // Starting at 0 means any non-zero value after the call must have come from the native
            // side.
            long err = 0;

            string path = string.Empty;

            if (Environment.Is64BitProcess)
                path = GetLogFullPathCppFor64(ref err);
            else
                path = GetLogFullPathCpp(ref err);

            if (err != 0)
            {
                // This line reports the error through the same library that failed to give the
                // path, and the path it returned is then discarded.
                Log(Severity.ERR, Subsystem.WINUTIL, "Error getting path to log from C#: " + err);
                return string.Empty;
            }

            return path;
        }


    }
}
