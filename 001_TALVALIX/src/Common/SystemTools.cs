using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace TALVALIX
{
    /// <summary>Reads a text over HTTP (the update check).</summary>
    public static class Http
    {
        /// <summary>The body of a GET request, or null when the server does not answer within the timeout.</summary>
        public static string GetText(string url, int timeoutMilliseconds)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = timeoutMilliseconds;
                request.ReadWriteTimeout = timeoutMilliseconds;
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    return reader.ReadToEnd();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    public static class ServiceControl
    {
        /// <summary>True when the service's process runs (its caller, ServiceManager, then connects to the service).</summary>
        public static bool IsStopped(string processName)
        {
            if (string.IsNullOrEmpty(processName)) return false;
            Process[] processes = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(processName));
            foreach (Process process in processes) process.Dispose();
            return processes.Length != 0;
        }

        /// <summary>Opens or creates the named mutex; owned tells whether this process owns it. Named mutexes are
        /// process-local on Mono, so ownership across processes is a lock on the file &lt;temp&gt;/&lt;name&gt;.lock,
        /// held until the process ends.</summary>
        public static Mutex CreateMutex(string name, ref bool owned)
        {
            bool created;
            Mutex mutex = new Mutex(true, name, out created);
            owned = LockFile(name);
            return mutex;
        }

        private static readonly System.Collections.Generic.Dictionary<string, FileStream> locks = new System.Collections.Generic.Dictionary<string, FileStream>();

        private static bool LockFile(string name)
        {
            if (locks.ContainsKey(name)) return true;
            FileStream stream = new FileStream(Path.Combine(Path.GetTempPath(), name + ".lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            try
            {
                stream.Lock(0, 1);
            }
            catch (IOException)
            {
                stream.Dispose();
                return false;
            }
            locks[name] = stream;
            return true;
        }
    }

    public static class AdminChecker
    {
        public static bool IsAdministrator()
        {
            try
            {
                return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    /// <summary>Raises InputResumed at the first keyboard or mouse input after a handler was added (idle mode ends).
    /// Windows polled GetLastInputInfo; here the input messages of this program's windows are watched.</summary>
    public static class InputMonitor
    {
        private static EventHandler inputResumed;
        private static InputFilter filter;

        public static event EventHandler InputResumed
        {
            add
            {
                inputResumed += value;
                if (filter == null) { filter = new InputFilter(); Application.AddMessageFilter(filter); }
            }
            remove
            {
                inputResumed -= value;
                if (inputResumed == null && filter != null) { Application.RemoveMessageFilter(filter); filter = null; }
            }
        }

        private sealed class InputFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                bool isInput = (m.Msg >= 0x0100 && m.Msg <= 0x0109) || (m.Msg >= 0x0200 && m.Msg <= 0x020E);
                if (isInput && inputResumed != null) inputResumed(null, EventArgs.Empty);
                return false;
            }
        }
    }
}
