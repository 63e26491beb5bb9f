using System;
using System.IO;
using System.Reflection;

namespace NHC_PROGRAM.Devices
{
    /// <summary>Loads the device driver from NotebookDevice.dll in the program folder; null when it fails.</summary>
    public static class NotebookDevice
    {
        public const string DriverFile = "NotebookDevice.dll";
        public const string DataFile = "notebook.xml";

        private static readonly object sync = new object();
        private static INotebookDevice current;
        private static bool tried;

        public static INotebookDevice Current
        {
            get
            {
                lock (sync)
                {
                    if (!tried)
                    {
                        tried = true;
                        current = Load(Host.Directory);
                    }
                    return current;
                }
            }
        }

        private static INotebookDevice Load(string dir)
        {
            try
            {
                Assembly driver = Assembly.LoadFrom(Path.Combine(dir, DriverFile));
                foreach (Type type in driver.GetExportedTypes())
                {
                    if (typeof(INotebookDevice).IsAssignableFrom(type) && !type.IsAbstract)
                        return (INotebookDevice)Activator.CreateInstance(type, Path.Combine(dir, DataFile));
                }
            }
            catch (Exception ex) when (ex is IOException || ex is BadImageFormatException || ex is TargetInvocationException || ex is MissingMethodException)
            {
            }
            return null;
        }
    }
}
