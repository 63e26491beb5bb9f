using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TALVALIX;
using Xunit;

public class ControlsTests
{
    static ControlsTests()
    {
        // the controls read their texts from lang/lang.resources in the program folder (the tests' copy of out/)
        TestProgram.Use();
    }

    [Fact]
    public void CheckBoxFlagIsStoredAndReadBackByANewCheckBox()
    {
        string key = "ControlsTests." + Guid.NewGuid().ToString("N");
        var first = new ControlCheckBox { DataBound = true, DataKey = key };
        first.CreateControl();
        Assert.False(first.Checked);
        first.Checked = true;

        var second = new ControlCheckBox { DataBound = true, DataKey = key };
        second.CreateControl();
        Assert.True(second.Checked);
    }

    [Fact]
    public void LinkComboBoxKeepsOldIndexAndReportsAChosenValue()
    {
        var box = new LinkComboBox { TranslateItems = false, Items = new[] { "A", "B", "C" }, SelectedIndex = 1 };
        box.CreateControl();
        box.SelectedIndex = 2;
        Assert.Equal(1, box.OldIndex);
        Assert.Equal("C", box.SelectedItem);
        box.SelectedIndex = 7;
        Assert.Equal(-1, box.SelectedIndex);
        Assert.Null(box.SelectedItem);

        int changes = 0;
        box.ValueChanged += (sender, e) => changes++;
        Label valueLabel = box.Controls.OfType<Label>().First(label => label.Text.EndsWith(":"));
        typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(valueLabel, new object[] { EventArgs.Empty });
        box.Controls.OfType<TooltipComboBox>().Single().SelectedIndex = 0;
        box.OkClick(null, EventArgs.Empty);
        Assert.Equal(0, box.SelectedIndex);
        Assert.Equal(-1, box.OldIndex);
        Assert.Equal(1, changes);
    }

    [Fact]
    public void DecimalPickerKeepsTheValueWithinItsLimits()
    {
        var picker = new DecimalPicker { Minimum = 10, Maximum = 20, Value = 50 };
        picker.CreateControl();
        Assert.Equal(20, picker.Value);
        picker.Value = 5;
        Assert.Equal(10, picker.Value);
        picker.Value = 18;
        picker.Maximum = 15;
        Assert.Equal(15, picker.Value);
    }
}
