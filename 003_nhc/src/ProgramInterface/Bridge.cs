using System;
using NHC_PROGRAM;

namespace SOLVAVIA.ProgramInterface
{
    /// <summary>nhc.exe's client of the backend (hosted: nhcProgram runs in this process).</summary>
    public static partial class Bridge
    {
        private static bool isReady;

        public static bool IsReady
        {
            get { return isReady; }
        }

        /// <summary>Connects; hostType is the type of the HostLauncher nhc.exe started (hosted).</summary>
        public static void Connect(BackendKind kind, Type hostType)
        {
            if (isReady || kind != BackendKind.Hosted)
                return;
            Host.Open();
            isReady = true;
        }

        /// <summary>The user interface's reads, writes and calls forwarded by nhc.exe (values kept by id).</summary>
        public static class Client
        {
            public static object Read(ValueId id)
            {
                return Settings.Get<object>("Value." + (uint)id, null);
            }

            public static bool Write(WriteId id, object value)
            {
                Settings.Set("Value." + (uint)id, value);
                return true;
            }

            public static bool Call(FunctionId id)
            {
                Func<bool> function;
                return Host.Functions.TryGetValue((uint)id, out function) && function();
            }
        }
    }
}
