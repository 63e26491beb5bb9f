using System;
using System.Collections.Generic;
using System.Reflection;

namespace NHC_PROGRAM
{
    /// <summary>The backend's life: settings loaded on the first open, saved when the last client closes.</summary>
    public static class Host
    {
        private static readonly object sync = new object();
        private static int users;
        private static string directory;

        /// <summary>nhc.exe's form type: the class holding its Try… entry points and Program.Callbacks.</summary>
        public static Type FormType;

        public static bool IsOpen { get { return users > 0; } }

        /// <summary>The program folder the backend keeps its files in.</summary>
        public static string Directory
        {
            get
            {
                if (directory != null)
                    return directory;
                if (!string.IsNullOrEmpty(Program.ProgramDirectory))
                    return Program.ProgramDirectory;
                return AppDomain.CurrentDomain.BaseDirectory;
            }
        }

        public static void Open()
        {
            lock (sync)
            {
                users++;
                if (users == 1)
                {
                    directory = null;
                    directory = Directory;
                    Settings.Load();
                }
            }
        }

        public static void Close()
        {
            lock (sync)
            {
                if (users == 0)
                    return;
                users--;
                if (users == 0)
                    Release();
            }
        }

        /// <summary>Ends the session whoever still holds it (the program exits).</summary>
        public static void Shutdown()
        {
            lock (sync)
            {
                if (users == 0)
                    return;
                users = 0;
                Release();
            }
        }

        private static void Release()
        {
            if (Released != null)
                Released();
            Settings.Save();
            Settings.Unload();
            directory = null;
        }

        /// <summary>Raised when the last client closed the backend: parts drop what they hold.</summary>
        public static event Action Released;

        /// <summary>Backend functions by id that parts offer to nhc.exe's forwarding (Bridge.Client.Call).</summary>
        public static readonly Dictionary<uint, Func<bool>> Functions = new Dictionary<uint, Func<bool>>();

        /// <summary>Sends a request (Ids, category 0x05) into nhc.exe; false when nhc.exe is not there or declines.</summary>
        public static bool Dispatch(uint request, object value)
        {
            MethodInfo method = FormType == null ? null : FormType.GetMethod("TryDispatchCall", BindingFlags.Public | BindingFlags.Static);
            if (method == null)
                return false;
            object id = Enum.ToObject(method.GetParameters()[0].ParameterType, request);
            return (bool)method.Invoke(null, new object[] { id, value });
        }

        /// <summary>Lets nhc.exe pump its window messages during long work (SOLVAVIA Program.Callbacks.ProcessMessages).</summary>
        public static void ProcessMessages()
        {
            if (FormType == null)
                return;
            Type callbacks = FormType.Assembly.GetType(FormType.Namespace + ".Program+Callbacks");
            MethodInfo method = callbacks == null ? null : callbacks.GetMethod("ProcessMessages", BindingFlags.Public | BindingFlags.Static);
            if (method != null)
                method.Invoke(null, null);
        }
    }
}
