using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX
{
    public class NodeData
    {
        public string Text;
        public NodeData[] Children;
        public int Index = -1;
    }

    public class NodeEditor : UserControl
    {
        private System.ComponentModel.IContainer components;
        public DecimalPicker ValueBox;
        private AcpiTreeControl _DSDT_list_;
        private NodeKind _itemType;
        private string _itemName;
        private string _itemPath;
        private AutoSizeContextMenuStrip _ContextMenuStrip;
        private ListEntry _Selected_Node;

        /// <summary> 清理所有正在使用的资源。</summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            ValueBox = new DecimalPicker();
            SuspendLayout();
            //
            // ValueBox
            //
            ValueBox.AutoSize = true;
            ValueBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ValueBox.DefaultValue = new decimal(new int[] { 0, 0, 0, 0 });
            ValueBox.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            ValueBox.Location = new Point(0, 0);
            ValueBox.Margin = new Padding(0);
            ValueBox.Maximum = new decimal(new int[] { -1, 0, 0, 0 });
            ValueBox.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            ValueBox.Size = new Size(47, 20);
            ValueBox.TabIndex = 0;
            ValueBox.HeaderText = "Text";
            ValueBox.Value = new decimal(new int[] { 0, 0, 0, 0 });
            //
            // NodeEditor
            //
            base.AutoScaleMode = AutoScaleMode.Inherit;
            this.AutoSize = true;
            base.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            Controls.Add(ValueBox);
            this.Margin = new Padding(0);
            this.Size = new System.Drawing.Size(47, 20);
            ResumeLayout(false);
            PerformLayout();
        }

        public NodeEditor(AcpiTreeControl _soure_code_tree_list_view, NodeKind _acpi_type, string _acpi_name, string _acpi_path, AutoSizeContextMenuStrip _context_menu_strip, ListEntry _selected_node)
        {
            _DSDT_list_ = _soure_code_tree_list_view;
            _itemType = _acpi_type;
            _itemName = _acpi_name;
            _itemPath = _acpi_path;
            _ContextMenuStrip = _context_menu_strip;
            _Selected_Node = _selected_node;

            InitializeComponent();

            ValueBox.ValueChanged += TB_TXT_ValueChanged;
            ValueBox.ValueSetClick += TB_TXT_MouseEnter;
            ValueBox.ValueCancelClick += TB_TXT_MouseLeave;
            ValueBox.Load += AXT_TB_Load;

        }

        private void TB_TXT_ValueChanged(object sender, EventArgs e)
        {
            int _int_ = (int)(uint)ValueBox.Value;

            if (_itemType == NodeKind.Name)
            {
                Backend.Connection.Accessors.ConfigStore.NativeConfig.IntegerStore.Set(_itemName, _int_);
            }
            else if (_itemType == NodeKind.Field)
            {
                Backend.Connection.Accessors.ConfigStore.NativeConfig.IntSlotStore.Set(_itemName, _int_);
            }
            else if (_itemType == NodeKind.Package)
            {
                string txt01 = _itemName.Substring(0, _itemName.Length - _itemPath.Length - 1);
                Backend.Connection.Accessors.ConfigStore.NativeConfig.StringIntStore.Set(txt01, _itemPath, _int_);
            }

            _DSDT_list_.RefreshNode(_Selected_Node);
        }

        private void TB_TXT_MouseEnter(object sender, EventArgs e)
        {
            _ContextMenuStrip.Close();
        }

        private void TB_TXT_MouseLeave(object sender, EventArgs e)
        {
            _ContextMenuStrip.Close();
        }

        private void AXT_TB_Load(object sender, EventArgs e)
        {
            ValueBox.Resize += _Resize_;
        }

        private void _Resize_(object sender, EventArgs e)
        {
            _ContextMenuStrip.ResizeItems();
        }
        public NhcCodeGenerator.ClassSettings BuildMethod()
        {
            NhcCodeGenerator.AcpiObjectType _type_;
            string n01 = null;
            string _Device_Name = null;

            switch (_itemType)
            {
                case NodeKind.Package:
                    _type_ = NhcCodeGenerator.AcpiObjectType.Package;
                    n01 = _itemName.Replace("[", "").Replace("]", "");
                    _Device_Name = _itemName.Substring(0, _itemName.Length - _itemPath.Length - 1);
                    break;
                case NodeKind.Name:
                    _type_ = NhcCodeGenerator.AcpiObjectType.Name;
                    n01 = _itemName;
                    break;
                case NodeKind.Field:
                    _type_ = NhcCodeGenerator.AcpiObjectType.Field;
                    n01 = _itemName;
                    break;
                default:
                    return null;
            }

            NhcCodeGenerator.ClassSettings t = new NhcCodeGenerator.ClassSettings(n01, _type_);
            t.Range = new NhcCodeGenerator.ClassSettings.InputRange();
            t.Range.Minimum = int.MinValue;
            t.Range.Maximum = int.MaxValue;
            t.Range.Value = (int)(ulong)ValueBox.Value;

            if (_itemType == NodeKind.Field)
            {
                t.Range.WriteLines.Add("return ACPI.FIELD.Write(\"" + _itemName + "\", @);");
            }
            else if (_itemType == NodeKind.Name)
            {
                t.Range.WriteLines.Add("return ACPI.NAME.Write(\"" + _itemName + "\", @);");
            }
            else
            {
                t.Range.WriteLines.Add("return ACPI.PACKAGE.Write(\"" + _Device_Name + "\", \"" + _itemPath + "\", @);");
            }

            return t;
        }
    }
}
