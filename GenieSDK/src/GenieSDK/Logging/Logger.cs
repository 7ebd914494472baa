using System.Diagnostics;

namespace GenieSDK.Logging
{
    /// <summary>
    /// The SDK's log: informational lines go to the trace listeners of the process.
    /// </summary>
    public static class Logger
    {
        public static void WriteInfo(string message)
        {
            Trace.TraceInformation(message);
        }
    }
}
