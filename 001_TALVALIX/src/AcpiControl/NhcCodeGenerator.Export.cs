using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace TALVALIX
{
    public static partial class NhcCodeGenerator
    {
        /// <summary>Adds the node's value class to the class file and opens it in the class editor.</summary>
        public static void ExportClassWithProgress(ClassSettings settings, string className, string classDescription, string classTooltip, int classIcon, string valueName, string valueDescription, string valueTooltip, int valueIcon)
        {
            ClassDocument document = ClassDocument.Current;
            if (document == null || settings == null)
            {
                Translation.Messages.ShowError("ERROR_ACPI_CLASS_GENERATOR_INIT_SOURCE_CODE", Translation.Messages.TextMode.ResourceKey);
                return;
            }
            var wait = new ClassGeneratorWaitForm();
            wait.Show();
            Application.DoEvents();
            List<string> lines = null;
            ParseState state = null;
            try
            {
                lines = AddValueClass(new List<string>(File.ReadAllLines(document.FilePath)), document.Manufacturer, document.ClassName, settings, className, classDescription, classTooltip, classIcon, valueName, valueDescription, valueTooltip, valueIcon);
                if (lines != null)
                    state = Parse(lines, document.Manufacturer, document.ClassName);
            }
            catch (IOException)
            {
                lines = null;
            }
            wait.Close();
            wait.Dispose();
            if (lines == null)
            {
                Translation.Messages.ShowError("ERROR_ACPI_CLASS_GENERATOR_INIT_SOURCE_CODE", Translation.Messages.TextMode.ResourceKey);
                return;
            }
            using (var editor = new fClassEditor(document))
            {
                editor.LoadDocument(string.Join(Environment.NewLine, lines.ToArray()), className, valueName, state);
                editor.ShowDialog();
            }
        }
    }
}
