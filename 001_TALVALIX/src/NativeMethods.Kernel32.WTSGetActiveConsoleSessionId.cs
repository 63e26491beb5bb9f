// kernel32 WTSGetActiveConsoleSessionId: Mono on Linux has no kernel32, so this wrapper does the same work
// through .NET: the console session is the session this process runs in (one seat, no terminal services).
namespace TALVALIX
{
    static partial class NativeMethods
    {
        internal static partial class Kernel32
        {
            public static int WTSGetActiveConsoleSessionId()
            {
                using (System.Diagnostics.Process process = System.Diagnostics.Process.GetCurrentProcess())
                {
                    return process.SessionId;
                }
            }
        }
    }
}
