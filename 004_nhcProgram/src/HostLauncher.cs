using System;
using System.Diagnostics;
using System.IO;

namespace NHC_PROGRAM
{
    /// <summary>Starts the backend inside nhc.exe when no NHC service answers (the hosted path).</summary>
    public class HostLauncher
    {
        /// <summary>True while nhc.exe restarts itself after the service was removed (-nhcRestart).</summary>
        public static bool IsRelaunching;

        /// <summary>The launcher nhc.exe started, null before.</summary>
        public static HostLauncher Current;

        public HostLauncher(bool service, Type formType, Process process, string dir, Stream log)
        {
            IsService = service;
            Log = log;
            Program.CurrentProcess = process;
            Program.ProgramDirectory = dir;
            Host.FormType = formType;
            Host.Open();
            Current = this;
        }

        public bool IsService { get; private set; }

        public Stream Log { get; private set; }
    }
}
