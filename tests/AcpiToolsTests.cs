using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TALVALIX;
using Xunit;
using NativeConfig = TALVALIX.Backend.Connection.Accessors.ConfigStore.NativeConfig;

// The ACPI hardware tools on the stand-in's ACPI tables: Object Explorer, its editors and method calls,
// thermal zones, the AML method editor compiling with iasl, the XML editor.
[Collection("Backend")]
public class AcpiToolsTests : BackendTest
{
    private const string Ec = "_SB.PCI0.LPCB.EC0";

    /// <summary>The explorer entry whose name column shows the object path.</summary>
    private static ListEntry Entry(AcpiTreeControl tree, EntryCollection entries, string path)
    {
        foreach (ListEntry entry in entries)
        {
            if (entry.Cells[tree.Columns[1]].Text == path)
                return entry;
            ListEntry child = Entry(tree, entry.Children, path);
            if (child != null)
                return child;
        }
        return null;
    }

    /// <summary>The user committing a value in a picker: the event its OK button raises.</summary>
    private static void Raise(DecimalPicker picker, string handler)
    {
        typeof(DecimalPicker).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(picker, new object[] { EventArgs.Empty });
    }

    private static MainForm2 OpenExplorer(out AcpiTreeControl tree)
    {
        var explorer = new MainForm2();
        explorer.Show();
        Application.DoEvents();
        tree = Find<AcpiTreeControl>(explorer, c => true);
        return explorer;
    }

    [Fact]
    public void ExplorerTreeHoldsTheObjectsOfBothTables()
    {
        AcpiTreeControl tree;
        using (OpenExplorer(out tree))
        {
            Assert.Equal(new List<string> { "DSDT", "SSDT" }, MainForm2.Instance.sourceNames);
            Assert.NotNull(Entry(tree, tree.Entries, Ec + ".ECR0"));
            Assert.NotNull(Entry(tree, tree.Entries, Ec + ".CTMP"));
            Assert.NotNull(Entry(tree, tree.Entries, "_TZ.TZ00"));
            Assert.NotNull(Entry(tree, tree.Entries, "_SB.BAT0.PBIF.PKG[1]"));
            Assert.NotNull(Entry(tree, tree.Entries, "_PR.CPU0._PSS"));
        }
    }

    [Fact]
    public void IntegerAndFieldByteWrittenThroughTheEditorsAreReadBackInTheTree()
    {
        AcpiTreeControl tree;
        using (OpenExplorer(out tree))
        using (var menu = new AutoSizeContextMenuStrip())
        {
            ListEntry osys = Entry(tree, tree.Entries, "OSYS");
            var name = new NodeEditor(tree, NodeKind.Name, "OSYS", null, menu, osys);
            name.ValueBox.Value = 2006;
            Raise(name.ValueBox, "OnValueChanged");
            Assert.Equal("2006", osys.Cells[tree.Columns[2]].Text);

            using (var bytes = new AcpiDataEditorForm(tree, NodeKind.FieldList, 255, Ec + ".ECR0", null))
            {
                var brightness = new AcpiValueControl(bytes, NodeKind.Field, 0x68, Ec + ".ECR0", new Label(), menu);
                brightness.ValueBox.Value = 12;
                Raise(brightness.ValueBox, "OnValueSetClick");
            }
            ListEntry field = Entry(tree, tree.Entries, Ec + ".BRTL");
            tree.RefreshNode(field);
            Assert.Equal("12", field.Cells[tree.Columns[2]].Text);
        }
    }

    [Fact]
    public void MethodCalledWithTwoArgumentsShowsWhatItReturns()
    {
        AcpiTreeControl tree;
        using (MainForm2 explorer = OpenExplorer(out tree))
        using (var menu = new AutoSizeContextMenuStrip())
        {
            ListEntry method = Entry(tree, tree.Entries, Ec + ".BPCT");
            var call = new MethodCallControl(tree, menu, (LayoutOptions)method.Cells[tree.Columns[1]].Tag, Ec + ".BPCT", false);
            var arguments = Field<List<DecimalPicker>>(call, "ArgElements");
            Assert.Equal(2, arguments.Count);
            explorer.Controls.Add(call);
            arguments[0].Value = 3;
            arguments[1].Value = 4;
            Find<TooltipButton>(call, c => true).PerformClick();
            string result = Field<garvetraLabel>(call, "LabelHeaderNameGenryo2").Text;
            Assert.StartsWith("75 ", result);
        }
    }

    [Fact]
    public void ThermalZoneTemperatureIsShownInDegreesCelsius()
    {
        int before = 0, after = 0;
        NativeConfig.IntSlotStore.TryRead(Ec + ".CTMP", ref before);
        var view = new ThermalZoneView();
        NativeConfig.IntSlotStore.TryRead(Ec + ".CTMP", ref after);
        string shown = null;
        bool inCpuZone = false;
        foreach (ListViewItem item in view.DataList.Items)
        {
            if (item.Text != "")
                inCpuZone = item.Text == "TZ00";
            else if (inCpuZone && item.SubItems.Count > 3 && item.SubItems[3].Text == "_TMP")
                shown = item.SubItems[2].Text;
        }
        Assert.Contains(shown, new[] { before + "°C", after + "°C" });
    }

    // Hardware info page: the CPU zone is stored by its place among all zones; the zone before it is hidden
    [Fact]
    public void CpuZoneIsShownWhenAZoneBeforeItIsHidden()
    {
        List<bool> shown = NHC_PROGRAM.Acpi.ThermalZones.Shown;
        int zone = NHC_PROGRAM.Acpi.ThermalZones.CpuZone;
        NHC_PROGRAM.Acpi.ThermalZones.Shown = new List<bool> { false, true };
        NHC_PROGRAM.Acpi.ThermalZones.CpuZone = 1;
        try
        {
            using var panel = new AcpiThermalZone();
            Assert.Equal("TZ01", Field<LinkComboBox>(panel, "m_ThermalWithCpuTemp").SelectedItem);
        }
        finally
        {
            NHC_PROGRAM.Acpi.ThermalZones.Shown = shown;
            NHC_PROGRAM.Acpi.ThermalZones.CpuZone = zone;
        }
    }

    [Fact]
    public void AslMethodIsCompiledAndASyntaxErrorIsListedOnItsLine()
    {
        using (var editor = new garvetraMethodEditor(null))
        {
            var text = Field<CodeEditor>(editor, "textEditor1");
            text.Text = "Method (FAN2, 1, NotSerialized)\r\n{\r\n    Return (\\_SB.PCI0.LPCB.EC0.SFAN (Arg0) * 2)\r\n}\r\n";
            editor.CompileMethods();
            Assert.Equal(new List<string> { "FAN2", text.Text.TrimEnd() }, editor.MethodNames);
            Assert.Single(editor.MethodBytes);

            // "MethodObj" before the method is a name, not the keyword
            text.Text = "External (\\_SB.PCI0.LPCB.EC0.SFAN, MethodObj)\r\n" + text.Text;
            editor.CompileMethods();
            Assert.Equal("FAN2", editor.MethodNames?[0]);

            text.Text = "// fan\r\nMethod (FAN2, 1, NotSerialized)\r\n{\r\n    Local0 = (Arg0 +\r\n    Return (Local0)\r\n}\r\n";
            editor.CompileMethods();
            Assert.Null(editor.MethodNames);
            var errors = Field<ListView>(editor, "listViewErrors");
            Assert.NotEmpty(errors.Items);
            Assert.Equal(4, (int)errors.Items[0].Tag - 1);
        }
    }

    // ACPI tables window: each table's text on its tab; the search goes on to SSDT for a name only it holds
    [Fact]
    public void TablesWindowShowsTheTablesAndItsSearchFindsANameInSsdt()
    {
        using (var tables = new AcpiTablesForm(null))
        {
            tables.Show();
            var tabs = Field<TabControl>(tables, "tabsText");
            Assert.Equal(new[] { "DSDT", "SSDT" }, tabs.TabPages.Cast<TabPage>().Select(tab => tab.Text));
            Assert.Contains("DefinitionBlock", Field<FoldingEditor>(tables, "aml").Text);
            Field<ToolStripTextBox>(tables, "toolStripTextBox1").Text = "PPCV";
            Field<ToolStripTextButton>(tables, "toolStripButtonFind").PerformClick();
            Assert.Equal(1, tabs.SelectedIndex);
            Assert.Equal("PPCV", Find<FoldingEditor>(tabs.SelectedTab, editor => true).Selection.Text);
        }
    }

    [Fact]
    public void XmlEditorSavesTheChangedText()
    {
        string file = Path.Combine(Path.GetTempPath(), "acpitools-" + Guid.NewGuid().ToString("N") + ".xml");
        File.WriteAllText(file, "<cpu name=\"old\" />");
        try
        {
            typeof(XmlEditorForm).GetField("configSaveConfirmed", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
            using (var editor = new XmlEditorForm(XmlEditorForm.EditorType.Standard, null))
            {
                editor.OpenFile(file);
                var text = Field<CodeEditor>(editor, "editor");
                text.Text = "<cpu name=\"new\" />";
                Assert.True((bool)typeof(XmlEditorForm).GetMethod("SaveFile", BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null).Invoke(editor, null));
            }
            Assert.Equal("<cpu name=\"new\" />", File.ReadAllText(file));
        }
        finally
        {
            File.Delete(file);
        }
    }
}

