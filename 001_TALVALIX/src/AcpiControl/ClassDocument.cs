using System.IO;
using SessionState = TALVALIX.Backend.Connection.Accessors.ConfigStore.SessionState;

namespace TALVALIX
{
    /// <summary>The class file of the chosen ACPI control system setup with its parsed classes.</summary>
    public class ClassDocument
    {
        private static ClassDocument current;

        public readonly string FilePath;
        public readonly string Manufacturer;
        public readonly string ClassName;

        /// <summary>The parsed file (null when it does not hold the setup's class).</summary>
        public NhcCodeGenerator.ParseState ParseState;

        private ClassDocument(string filePath, string manufacturer, string className)
        {
            FilePath = filePath;
            Manufacturer = manufacturer;
            ClassName = className;
            Reload();
        }

        public static ClassDocument Current
        {
            get
            {
                string[] names = SessionState.GetNames();
                string path = Path.Combine(Path.Combine(AppLauncher.ProcessLabel, "acpi"), names[2] ?? "");
                if (current == null || current.FilePath != path || current.ClassName != names[3])
                    current = new ClassDocument(path, names[0], names[3]);
                return current;
            }
        }

        public void Reload()
        {
            NhcCodeGenerator.ParseState state = null;
            NhcCodeGenerator.ParseClassDefinitions(FilePath, Manufacturer, ClassName, ref state);
            ParseState = state;
        }
    }
}
