using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DORBEZO;
using DORBEZO.ACPI.AcpiDebuggerCommunication;
using NHC_PROGRAM.Acpi;
using TALVALIX;
using Xunit;
using SessionState = TALVALIX.Backend.Connection.Accessors.ConfigStore.SessionState;

// The ACPI control system: class files compiled and loaded by the backend, their values written to the
// stand-in's ACPI namespace, the class generator's output.
[Collection("Backend")]
public class AcpiControlTests : BackendTest
{
    private const string Fan = "_SB.PCI0.LPCB.EC0.FSPD";

    private const string FanClass = @"using NHC_PROGRAM.Acpi;
namespace AcpiControlSystem
{
    public class Arbor
    {
        public class Cooling
        {
            public const string description = ""Cooling"";
            public class Fan
            {
                public const string description = ""Fan level"";
                public static int value = 0;
                public const int nhc_minimum_value = 0;
                public const int nhc_maximum_value = 7;
                public static bool nhc_write(int new_value) { return ACPI.FIELD.Write(""" + Fan + @""", new_value); }
            }
        }
    }
}
";

    private const string Warning = "#warning a warning only\n";

    private readonly string folder;

    public AcpiControlTests()
    {
        folder = Path.Combine(NHC_PROGRAM.Host.Directory, AcpiControlSystem.Folder);
        Directory.CreateDirectory(folder);
        SessionState.AcpiControlEnabled = true;
    }

    public override void Dispose()
    {
        SessionState.StateFlags.IsTracing = false;
        base.Dispose();
    }

    /// <summary>Writes a class file, makes it the setup's and compiles it through the backend.</summary>
    private List<CompilerError> Compile(string file, string className, string source)
    {
        File.WriteAllText(Path.Combine(folder, file), source);
        SessionState.SetPaths(Path.Combine(folder, "Arbor.xml"), "Arbor", "NB-1420", "PRODUCT", className, file);
        var errors = new List<CompilerError>();
        Assert.True(SessionState.TryGetErrors(Path.Combine(folder, file), Path.ChangeExtension(file, "dll"), ref errors));
        return errors;
    }

    [Fact]
    public void CompileErrorIsReturnedWithItsLine()
    {
        List<CompilerError> errors = Compile("ArborBroken.cs", "Arbor", FanClass.Replace("new_value); }", "level); }") + Warning);
        CompilerError error = Assert.Single(errors, e => !e.IsWarning);
        Assert.Equal(15, error.Line);
        Assert.Single(errors, e => e.IsWarning);
        Assert.Equal(0, SessionState.GetCount());
        Assert.True(SessionState.GetStatus().HasFlag(AcpiStatusFlags.ACPI_DEBUGGER_ERROR));
    }

    [Fact]
    public void DebuggerHandsOnNewRequestsOnceItsHistoryIsFull()
    {
        SessionState.StateFlags.IsTracing = true;
        int level = 0;
        for (int i = 0; i <= 5000; i++)
            ACPI.FIELD.Read(Fan, ref level);
        int last = SessionState.StateFlags.GetStateEntry(-1).LastIndex;

        ACPI.FIELD.Write(Fan, 3);
        AcpiDebuggerState.AcpiDebugRequest write = Assert.Single(SessionState.StateFlags.GetStateEntry(last).Requests);
        Assert.Equal(AcpiDebuggerState.AcpiDebugOperation.DNRR_FIELD_WRITE, write.Operation);
    }

    [Fact]
    public void GeneratedClassForAFieldNodeCompilesWithAWritableValue()
    {
        string path = Path.Combine(folder, "ArborGenerated.cs");
        string className = null;
        NhcCodeGenerator.WriteClassFile(true, path, "Arbor", "NB-1420", ref className);
        var settings = new NhcCodeGenerator.ClassSettings("_SB.PCI0.LPCB.EC0.BRTL", NhcCodeGenerator.AcpiObjectType.Field);
        settings.Range = new NhcCodeGenerator.ClassSettings.InputRange { Minimum = 0, Maximum = 15, Value = 3 };
        settings.Range.WriteLines.Add("return ACPI.FIELD.Write(\"_SB.PCI0.LPCB.EC0.BRTL\", @);");
        List<string> lines = NhcCodeGenerator.AddValueClass(new List<string>(File.ReadAllLines(path)), "Arbor", className, settings,
            "Display", "Display", "Display settings", 12, "Brightness", "Brightness", "Backlight level", 225);

        Assert.Empty(Compile("ArborGenerated.cs", className, string.Join(Environment.NewLine, lines)));
        Definitions.ClassTable.ClassEntry[] entries = SessionState.GetEntries();
        Assert.Equal(new[] { "Example", "Display" }, Array.ConvertAll(entries, e => e.Definition.Name));
        Assert.True(entries[1].Definition.Elements[0].Writable);
    }

    // Object Explorer: NHC1, then NHC2 added to the class "Methods"; the class compiles and the decompressor gives both back
    [Fact]
    public void NhcMethodsGeneratedIntoOneClassCompileAndKeepTheirSourcesForTheDecompressor()
    {
        string path = Path.Combine(folder, "ArborMethod.cs");
        string className = null;
        NhcCodeGenerator.WriteClassFile(true, path, "Arbor", "NB-1420", ref className);
        var lines = new List<string>(File.ReadAllLines(path));
        string[] methods = { "Method (NHC1, 0, NotSerialized)\n{\n    Return (0x2A)\n}", "Method (NHC2, 0, NotSerialized)\n{\n    Return (0x2B)\n}" };
        foreach (string method in methods)
        {
            string name = method.Substring(8, 4);
            var settings = new NhcCodeGenerator.ClassSettings(name, NhcCodeGenerator.AcpiObjectType.Method) { Value = new object[] { method, new byte[0] } };
            lines = NhcCodeGenerator.AddValueClass(lines, "Arbor", className, settings, "Methods", "Methods", "NHC methods", 12, name, name, "Calls " + name, 225);
        }
        string source = string.Join(Environment.NewLine, lines);
        Assert.Empty(Compile("ArborMethod.cs", className, source));

        using var form = new ACPI_AML_Method_Decompressor();
        Field<FoldingEditor>(form, "ACPI_AML_Method_Decompressor_scintilla").Text = source;
        form.Show();
        using (TestProgram.Answer(DialogResult.Yes)) // "source found: show it?"
            Field<TooltipButton>(form, "Button_Decompress").PerformClick();
        Assert.Contains(methods[0], form.decompressedSource);
        Assert.Contains(methods[1], form.decompressedSource);
    }

    // Hardware page: Notebook Maker / NB-7200 chosen and applied, each question answered Yes (no main window to restart)
    [Fact]
    public void SetupAppliedOnTheHardwarePageWritesAndCompilesItsClassFile()
    {
        SessionState.SetPaths(null, null, null, null, null, null);
        string source = Path.Combine(folder, "Notebook Maker.cs");
        File.Delete(source);
        File.Delete(Path.ChangeExtension(source, "dll"));
        using var page = new Q_ACPI_System();
        page.CreateControl();
        Choose(Field<LinkComboBox>(page, "cboManufacturer"), "Notebook Maker");
        Choose(Field<LinkComboBox>(page, "cboACPIControlSystem"), "NB-7200");
        using (TestProgram.Answer(DialogResult.Yes))
            Field<TooltipButton>(page, "btnApply").PerformClick();

        Assert.True(File.Exists(source));
        Assert.Equal(new[] { "Example" }, Array.ConvertAll(SessionState.GetEntries(), e => e.Definition.Name));
        Assert.True(File.Exists(Path.ChangeExtension(source, "dll")));

        // another product applied while the class file is valid: the setup keeps its class
        string className = SessionState.GetNames()[3];
        using var again = new Q_ACPI_System();
        again.CreateControl();
        Choose(Field<LinkComboBox>(again, "cboACPIControlSystem"), "NB72 Mainboard");
        using (TestProgram.Answer(DialogResult.Yes))
            Field<TooltipButton>(again, "btnApply").PerformClick();
        Assert.Equal(new[] { "NB72 Mainboard", className }, new[] { SessionState.GetNames()[1], SessionState.GetNames()[3] });

        // another manufacturer applied: its own class file is written, with its own class
        string other = Path.Combine(folder, "NB-7200.cs");
        File.Delete(other);
        using var third = new Q_ACPI_System();
        third.CreateControl();
        Choose(Field<LinkComboBox>(third, "cboManufacturer"), "NB-7200");
        using (TestProgram.Answer(DialogResult.Yes))
            Field<TooltipButton>(third, "btnApply").PerformClick();
        Assert.True(File.Exists(other));
        Assert.NotEqual(className, SessionState.GetNames()[3]);
    }

    // the user's choice in a link combo box: its list opened, the item picked, OK
    private static void Choose(LinkComboBox box, string item)
    {
        typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<Label>(box, "linkValue"), new object[] { EventArgs.Empty });
        Find<TooltipComboBox>(box, c => true).SelectedIndex = Array.IndexOf(box.Items, item);
        box.OkClick(null, EventArgs.Empty);
    }

    // Hardware page: the setup's class saved and compiled again; a warning alone is no error, and the class is loaded
    [Fact]
    public void ClassWithAWarningOnlyIsCompiledAndLoadedWithoutAnErrorMessage()
    {
        File.WriteAllText(Path.Combine(folder, "Notebook Maker.cs"), FanClass + Warning);
        SessionState.SetPaths(Path.Combine(folder, "Notebook Maker.xml"), "Notebook Maker", "NB-7200", "PRODUCT", "Arbor", "Notebook Maker.cs");
        var shown = new List<string>();
        using var page = new Q_ACPI_System();
        using (TestProgram.Answer(DialogResult.Yes, shown)) // "compile and load the class?"
            page.SaveAndCompile(null);
        Assert.Equal(new[] { Translation.Translate("ACPI_AML_METHOD_RELOAD_ACPICS") }, shown);
        Assert.Equal(1, SessionState.GetCount());
    }

    // ACPI control system page: the compiled class shows its element; a value entered there reaches the namespace,
    // one past the element's limits is held at the limit
    [Fact]
    public void ValueEnteredOnTheControlSystemPageReachesTheNamespaceWithinItsLimits()
    {
        Compile("ArborFan.cs", "Arbor", FanClass);
        using var page = new AcpiControlSystemPanel();
        page.CreateControl();
        meter element = Find<meter>(page, m => true);
        Assert.Equal("Cooling", element.Text);
        DecimalPicker fan = Field<DecimalPicker>(element, "picker_first");
        Assert.Equal("Fan level", fan.HeaderText);

        int level;
        Enter(fan, "5");
        Assert.True(AcpiObjects.TryReadInteger(Fan, out level));
        Assert.Equal(5, level);
        Enter(fan, "8");
        Assert.True(AcpiObjects.TryReadInteger(Fan, out level));
        Assert.Equal(7, level);
        Assert.False(SessionState.SetValue(0, 0, 8)); // what the page cannot send, the backend refuses
    }

    // the user's entry in a picker: its editor opened, the number typed, OK
    private static void Enter(DecimalPicker picker, string number)
    {
        typeof(DecimalPicker).GetMethod("OnHeaderClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(picker, new object[] { null, null });
        var editor = Field<HexNumericUpDown>(picker, "editor");
        editor.Text = number;
        typeof(UpDownBase).GetProperty("UserEdit", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(editor, true); // typed, not set
        picker.OnOkClick(null, EventArgs.Empty);
    }

    // -open Hardware_AcpiClassEditor before any setup: an empty editor opens and closes.
    [Fact]
    public void ClassEditorOpensEmptyAndClosesWithoutASetup()
    {
        SessionState.SetPaths(null, null, null, null, null, null);
        var editor = new fClassEditor(null);
        editor.OpenDefaultDocument();
        editor.Show();
        Assert.True(editor.Visible);
        Assert.Equal("", Field<CodeEditor>(editor, "txtEditor").Text);
        editor.Close();
        Assert.True(editor.IsDisposed);
    }
}
