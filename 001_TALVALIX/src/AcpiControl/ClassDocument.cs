using System.IO;
using SessionState = TALVALIX.Backend.Connection.Accessors.ConfigStore.SessionState;

namespace TALVALIX
{
    /// <summary>
    /// The class file of the chosen ACPI control system setup (acpi/&lt;file&gt; in the program folder) with its
    /// parsed classes (ParseState null while there is no setup or no such file). The class generator adds to it,
    /// the class editor opens it.
    /// </summary>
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

        /// <summary>Parses the file again (after it was changed).</summary>
        public void Reload()
        {
            NhcCodeGenerator.ParseState state = null;
            NhcCodeGenerator.ParseClassDefinitions(FilePath, Manufacturer, ClassName, ref state);
            ParseState = state;
        }
    }
}
