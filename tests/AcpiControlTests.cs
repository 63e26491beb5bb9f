using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DORBEZO;
using DORBEZO.ACPI.AcpiDebuggerCommunication;
using NHC_PROGRAM.Acpi;
using TALVALIX;
using TALVALIX.Backend;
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
    public void ClassCompiledThroughTheBackendIsListedWithItsElementAndLimits()
    {
        Assert.Empty(Compile("ArborFan.cs", "Arbor", FanClass));
        Assert.Equal(1, SessionState.GetCount());
        Definitions.ClassTable.ClassEntry entry = SessionState.GetEntry(0);
        Assert.Equal("Cooling", entry.Definition.Name);
        Definitions.ClassTable.ClassEntry.ClassDefinition.Element fan = Assert.Single(entry.Definition.Elements);
        Assert.Equal("Fan level", fan.Description);
        Assert.True(fan.Writable);
        Assert.Equal(0, fan.Limits.Minimum);
        Assert.Equal(7, fan.Limits.Maximum);
    }

    [Fact]
    public void CompileErrorIsReturnedWithItsLine()
    {
        List<CompilerError> errors = Compile("ArborBroken.cs", "Arbor", FanClass.Replace("new_value); }", "level); }"));
        CompilerError error = Assert.Single(errors, e => !e.IsWarning);
        Assert.Equal(15, error.Line);
        Assert.Equal(0, SessionState.GetCount());
        Assert.True(SessionState.GetStatus().HasFlag(AcpiStatusFlags.ACPI_DEBUGGER_ERROR));
    }

    [Fact]
    public void ValueWithinItsLimitsReachesTheNamespaceAndOneOutsideIsRefused()
    {
        Compile("ArborFan.cs", "Arbor", FanClass);
        SessionState.SetSelection(0, true);
        SessionState.StateFlags.IsTracing = true;
        int last = SessionState.StateFlags.GetStateEntry(-1).Ⴕ;
        int level;

        Assert.True(SessionState.SetValue(0, 0, 5));
        Assert.True(AcpiObjects.TryReadInteger(Fan, out level));
        Assert.Equal(5, level);
        Assert.Equal(5, SessionState.GetValues(0)[0]);
        ท.AcpiDebugRequest write = Assert.Single(SessionState.StateFlags.GetStateEntry(last).Ⴖ);
        Assert.Equal(ท.AcpiDebugOperation.DNRR_FIELD_WRITE, write.__ndc0092dd4ec3de88606c2d81);

        Assert.False(SessionState.SetValue(0, 0, 8));
        Assert.True(AcpiObjects.TryReadInteger(Fan, out level));
        Assert.Equal(5, level);
    }

    [Fact]
    public void DebuggerHandsOnNewRequestsOnceItsHistoryIsFull()
    {
        SessionState.StateFlags.IsTracing = true;
        int level = 0;
        for (int i = 0; i <= 5000; i++)
            ACPI.FIELD.Read(Fan, ref level);
        int last = SessionState.StateFlags.GetStateEntry(-1).Ⴕ;

        ACPI.FIELD.Write(Fan, 3);
        ท.AcpiDebugRequest write = Assert.Single(SessionState.StateFlags.GetStateEntry(last).Ⴖ);
        Assert.Equal(ท.AcpiDebugOperation.DNRR_FIELD_WRITE, write.__ndc0092dd4ec3de88606c2d81);
    }

    [Fact]
    public void GeneratedClassForAFieldNodeCompilesAndWritesIt()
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
        SessionState.SetSelection(1, true);
        Assert.True(SessionState.SetValue(1, 0, 9));
        int level;
        Assert.True(AcpiObjects.TryReadInteger("_SB.PCI0.LPCB.EC0.BRTL", out level));
        Assert.Equal(9, level);
    }

    [Fact]
    public void GeneratedClassForAnNhcMethodKeepsItsSourceWhereTheDecompressorFindsIt()
    {
        string path = Path.Combine(folder, "ArborMethod.cs");
        string className = null;
        NhcCodeGenerator.WriteClassFile(true, path, "Arbor", "NB-1420", ref className);
        const string method = "Method (NHC1, 0, NotSerialized)\n{\n    Return (0x2A)\n}";
        var settings = new NhcCodeGenerator.ClassSettings("NHC1", NhcCodeGenerator.AcpiObjectType.Method) { Value = new object[] { method, new byte[0] } };
        List<string> lines = NhcCodeGenerator.AddValueClass(new List<string>(File.ReadAllLines(path)), "Arbor", className, settings,
            "Methods", "Methods", "NHC methods", 12, "NHC1", "NHC1", "Calls NHC1", 225);

        using var form = new ACPI_AML_Method_Decompressor();
        Field<FoldingEditor>(form, "ACPI_AML_Method_Decompressor_scintilla").Text = string.Join(Environment.NewLine, lines);
        // answers Yes to "source found"
        var yes = new Timer { Interval = 50 };
        yes.Tick += (sender, e) =>
        {
            foreach (Form open in Application.OpenForms)
                if (open.GetType().Name == "MessageBoxForm")
                {
                    open.DialogResult = DialogResult.Yes;
                    break;
                }
        };
        yes.Start();
        form.Show();
        Field<TooltipButton>(form, "Button_Decompress").PerformClick();
        yes.Dispose();
        Assert.Contains(method, form.decompressedSource);
    }

    // -open Hardware_AcpiClassEditor before any setup: the editor opens and closes.
    [Fact]
    public void ClassEditorOpensAndClosesWithoutASetup()
    {
        SessionState.SetPaths(null, null, null, null, null, null);
        using (var editor = new fClassEditor(null))
        {
            editor.OpenDefaultDocument();
            editor.Show();
            editor.Close();
        }
    }
}
