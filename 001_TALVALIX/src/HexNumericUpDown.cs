/*
 * A NumericUpDown that shows its value as uppercase hexadecimal, or as a text label taken from
 * ItemLabels at the index equal to the value. UpdateEditText picks the display in that order,
 * label first, then hex, then the base decimal format, and typed hex text is read back through
 * ParseHexText.
 */
using System;
using System.Windows.Forms;

namespace TALVALIX {
  public class HexNumericUpDown : NumericUpDown {
    private string[] itemLabels;

    public virtual bool ShouldSerializeName() {
      return false;
    }

    public string[] ItemLabels {
      get {
        return this.itemLabels;
      }
      set {
        if (this.itemLabels != value) {
          this.itemLabels = value;
          // Refreshes only when a new array reference is assigned; editing elements of the same
          // array does not refresh the text.
          this.UpdateEditText();
        }
      }
    }

    // Mono: ContainerControl.ProcessCmdKey lets every menu item with a shortcut cast this control's top-level
    // control to Form, which throws when the editor sits in a context menu (the ACPI Object Explorer's editors).
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
      if (!(TopLevelControl is Form)) {
        return false;
      }
      return base.ProcessCmdKey(ref msg, keyData);
    }

    protected override void UpdateEditText() {
      string label = null;
      if (this.itemLabels != null) {
        int i = (int)base.Value;
        // Values outside the array, or null entries, fall through to the numeric format.
        if (i >= 0 && i < this.itemLabels.Length) {
          label = this.itemLabels[i];
        }
      }
      if (label != null) {
        base.Text = label;
        return;
      }
      if (this.Hexadecimal) {
        if (this.UserEdit) {
          this.ParseHexText();
        }
        // Empty text stays empty; otherwise a Value of 255, for example, is shown as "FF".
        if (!string.IsNullOrEmpty(base.Text)) {
          this.ChangingText = true;
          base.Text = string.Format("{0:X}", (uint)base.Value);
        }
        return;
      }
      base.UpdateEditText();
    }

    protected override void ValidateEditText() {
      if (this.itemLabels == null) {
        if (!this.Hexadecimal) {
          base.ValidateEditText();
          return;
        }
        this.ParseHexText();
        this.UpdateEditText();
      }
    }

    private void ParseHexText() {
      // Text that is not hex, or a result outside Minimum..Maximum, throws here and leaves Value
      // unchanged.
      try {
        if (!string.IsNullOrEmpty(base.Text)) {
          base.Value = Convert.ToInt64(base.Text, 16);
        }
      } catch {
      } finally {
        this.UserEdit = false;
      }
    }
  }
}
