/*
 * Builds a one-line UI for invoking a single ACPI method by name: a header that reads like a call
 * expression, one numeric picker per argument, a call button, and a status label that shows the
 * returned value or an OK/ERROR tag. The constructor stores the method name and LayoutOptions,
 * then LayoutSetting creates the pickers and chains them between the opening and closing labels.
 * CallMethod picks a call form from ArgInfo.Wrap, ArgInfo.Visible and ArgInfo.Spacing. With
 * sourceForView false it calls the backend store and writes the status label; with it true it only
 * fills a NhcCodeGenerator.ClassSettings describing equivalent script lines, which
 * GetGeneratedCode returns.
 */
using System;
using System.Windows.Forms;


namespace TALVALIX
{
    /// <summary>
    /// The header labels and argument pickers sit on one row at the top, and the call button and
    /// the optional result-count panel sit below them at y=34.
    /// </summary>
    public class MethodCallControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Dispose releases this container only when it is non-null.
        /// </summary>
        System.ComponentModel.IContainer components;

        private TooltipLabel PanelHeader;
        /// <summary>
        /// Opening label. LayoutSetting sets its text to the method name plus "(" and anchors it to
        /// the first argument picker, or to the closing label when there are no arguments.
        /// </summary>
        private garvetraLabel LabelHeaderName;
        /// <summary>
        /// Closing label, set to ") =" when ArgInfo.Wrap is true and to ")" otherwise. The last
        /// argument picker attaches to it.
        /// </summary>
        private garvetraLabel LabelHeaderNameGenryo1;
        /// <summary>
        /// Status label after the closing one. It starts as "?", is cleared when Wrap is false, and
        /// is rewritten by the SetLabelResult methods with the value and a green OK or red ERROR
        /// tag.
        /// </summary>
        private garvetraLabel LabelHeaderNameGenryo2;
        private TooltipButton ButtonCallMethod;
        /// <summary>
        /// Panel under the header. It is shown only when Wrap is true and Visible is false, and in
        /// that case it holds ResultCountElement.
        /// </summary>
        private TooltipLabel PanelArgs;
        private AcpiTreeControl _sourceCodeTree;

        /// <summary>
        /// ResizeItems is called on this strip after every CallMethod run.
        /// </summary>
        private AutoSizeContextMenuStrip _contextMenuStrip;

        /// <summary>
        /// Drives both layout and call form. Spacing is the number of argument pickers and Wrap
        /// selects whether a result is shown. Under Wrap, Visible selects a single result (true) or
        /// a result array sized by ResultCountElement (false).
        /// </summary>
        private LayoutOptions ArgInfo;

        /// <summary>
        /// Passed unchanged to every backend call and spliced between quotes into each generated
        /// code line.
        /// </summary>
        private string MethodAcpiName;
        /// <summary>
        /// Sets the display base of every picker and of the result text.
        /// </summary>
        private bool IsHexadecimal;
        
        /// <summary>
        /// Argument pickers in argument order; their values become the call's inputs.
        /// </summary>
        System.Collections.Generic.List<DecimalPicker> ArgElements;
        /// <summary>
        /// Created only when Wrap is true and Visible is false, and null otherwise. Only that
        /// branch of CallMethod reads it.
        /// </summary>
        private DecimalPicker ResultCountElement;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit dispose; base.Dispose runs
            // in both cases.
            if (disposing && (this.components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the fixed controls with initial texts that LayoutSetting partly rewrites. Here
        /// the header chain runs from LabelHeaderName to LabelHeaderNameGenryo1 to
        /// LabelHeaderNameGenryo2 through AnchorControl. The button targets PanelArgs with OffsetX
        /// 10.
        /// </summary>
        private void InitializeComponent()
        {
            this.PanelArgs = new TALVALIX.TooltipLabel();
            this.ButtonCallMethod = new TALVALIX.TooltipButton();
            this.PanelHeader = new TALVALIX.TooltipLabel();
            this.LabelHeaderNameGenryo2 = new TALVALIX.garvetraLabel();
            this.LabelHeaderNameGenryo1 = new TALVALIX.garvetraLabel();
            this.LabelHeaderName = new TALVALIX.garvetraLabel();
            this.PanelHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelArgs
            // 
            this.PanelArgs.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PanelArgs.Font = new System.Drawing.Font("Microsoft Sans Serif", 1.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PanelArgs.Location = new System.Drawing.Point(94, 34);
            this.PanelArgs.Size = new System.Drawing.Size(105, 25);
            this.PanelArgs.TabIndex = 2;
            this.PanelArgs.TabStop = false;
            // 
            // ButtonCallMethod
            // 
            this.ButtonCallMethod.AutoSize = true;
            this.ButtonCallMethod.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ButtonCallMethod.OffsetX = 10;
            this.ButtonCallMethod.TargetControl = this.PanelArgs;
            this.ButtonCallMethod.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ButtonCallMethod.Location = new System.Drawing.Point(0, 34);
            this.ButtonCallMethod.MinimumSize = new System.Drawing.Size(0, 25);
            this.ButtonCallMethod.Size = new System.Drawing.Size(84, 25);
            this.ButtonCallMethod.TabIndex = 1;
            this.ButtonCallMethod.TextKey = "ACPI_OBJECT_EXPLORER_CALL_METHOD";
            this.ButtonCallMethod.UseVisualStyleBackColor = true;
            this.ButtonCallMethod.Click += new System.EventHandler(this.ButtonCallMethod_Click);
            // 
            // PanelHeader
            // 
            this.PanelHeader.AutoSize = true;
            this.PanelHeader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PanelHeader.Controls.Add(this.LabelHeaderNameGenryo2);
            this.PanelHeader.Controls.Add(this.LabelHeaderNameGenryo1);
            this.PanelHeader.Controls.Add(this.LabelHeaderName);
            this.PanelHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 1.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PanelHeader.Location = new System.Drawing.Point(0, 3);
            this.PanelHeader.Size = new System.Drawing.Size(83, 25);
            this.PanelHeader.TabIndex = 0;
            this.PanelHeader.TabStop = false;
            // 
            // LabelHeaderNameGenryo2
            // 
            this.LabelHeaderNameGenryo2.AutoSize = true;
            this.LabelHeaderNameGenryo2.OffsetY = -4;
            this.LabelHeaderNameGenryo2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelHeaderNameGenryo2.ForeColor = System.Drawing.Color.ForestGreen;
            this.LabelHeaderNameGenryo2.Location = new System.Drawing.Point(64, 6);
            this.LabelHeaderNameGenryo2.Size = new System.Drawing.Size(13, 13);
            this.LabelHeaderNameGenryo2.TabIndex = 6;
            this.LabelHeaderNameGenryo2.Text = "?";
            // 
            // LabelHeaderNameGenryo1
            // 
            this.LabelHeaderNameGenryo1.AutoSize = true;
            this.LabelHeaderNameGenryo1.AnchorControl = this.LabelHeaderNameGenryo2;
            this.LabelHeaderNameGenryo1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelHeaderNameGenryo1.Location = new System.Drawing.Point(39, 6);
            this.LabelHeaderNameGenryo1.Size = new System.Drawing.Size(25, 13);
            this.LabelHeaderNameGenryo1.TabIndex = 5;
            this.LabelHeaderNameGenryo1.Text = ") =";
            // 
            // LabelHeaderName
            // 
            this.LabelHeaderName.AutoSize = true;
            this.LabelHeaderName.Dock = System.Windows.Forms.DockStyle.Left;
            this.LabelHeaderName.AnchorControl = this.LabelHeaderNameGenryo1;
            this.LabelHeaderName.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelHeaderName.Location = new System.Drawing.Point(3, 6);
            this.LabelHeaderName.Size = new System.Drawing.Size(36, 13);
            this.LabelHeaderName.TabIndex = 2;
            this.LabelHeaderName.Text = ". . . (";
            // 
            // MethodCallControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.PanelArgs);
            this.Controls.Add(this.ButtonCallMethod);
            this.Controls.Add(this.PanelHeader);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.Size = new System.Drawing.Size(202, 62);
            this.PanelHeader.ResumeLayout(false);
            this.PanelHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
        /// <summary>
        /// Initializes a new instance of the control for calling a single ACPI method.
        /// </summary>
        public MethodCallControl(AcpiTreeControl _soure_code_tree_list_view, AutoSizeContextMenuStrip _context_menu_strip, LayoutOptions _method_info, string _acpi_name, bool _hexadecimal)
        {
            // Fields are set before InitializeComponent and LayoutSetting because LayoutSetting
            // reads ArgInfo, MethodAcpiName and IsHexadecimal.
            _sourceCodeTree = _soure_code_tree_list_view;
            _contextMenuStrip = _context_menu_strip;
            ArgInfo = _method_info;
            MethodAcpiName = _acpi_name;
            IsHexadecimal = _hexadecimal;

            // Must run before LayoutSetting, which rewrites the texts and anchors of the labels
            // created here.
            InitializeComponent();

            // Layout stays suspended while the pickers are added; LayoutSetting's own suspend
            // calls nest inside this pair.
            this.SuspendLayout();
            LayoutSetting();
            this.ResumeLayout();
        }

        private void LayoutSetting()
        {
            DecimalPicker tmpToDisplayArgsLabels = null;

            // The header, the argument panel and the control itself stay suspended while pickers
            // are added and anchors rewired. They are resumed together below, before the picker
            // links are set again.
            this.PanelHeader.SuspendLayout();
            this.PanelArgs.SuspendLayout();
            this.SuspendLayout();
            // For a method named MTHD the header starts as "MTHD(".
            LabelHeaderName.Text = MethodAcpiName + "(";

            // A negative Spacing makes this List constructor throw ArgumentOutOfRangeException, so
            // Spacing must be zero or more. Zero yields no pickers.
            ArgElements = new System.Collections.Generic.List<DecimalPicker>(ArgInfo.Spacing);
            for (int i = 0; i < ArgInfo.Spacing; i++)
            {
                tmpToDisplayArgsLabels = new DecimalPicker();
                ArgElements.Add(tmpToDisplayArgsLabels);
                // Pickers are added to the control itself, not to PanelHeader, and brought to the
                // front of the z-order.
                this.Controls.Add(tmpToDisplayArgsLabels);
                tmpToDisplayArgsLabels.Font = LabelHeaderName.Font;
                tmpToDisplayArgsLabels.BringToFront();
                tmpToDisplayArgsLabels.HeaderText = null;
                tmpToDisplayArgsLabels.Separator = null;
                tmpToDisplayArgsLabels.Value = 0m;
                tmpToDisplayArgsLabels.DefaultValue = 0m;
                // Range is 0 to uint.MaxValue (4294967295), default 0. CallMethod casts the value
                // through uint to int, so values above int.MaxValue reach the backend as negative
                // ints; for example, 4294967295 becomes -1.
                tmpToDisplayArgsLabels.Minimum = 0m;
                tmpToDisplayArgsLabels.Maximum = 4294967295m;
                tmpToDisplayArgsLabels.Hexadecimal = IsHexadecimal;
                tmpToDisplayArgsLabels.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                tmpToDisplayArgsLabels.AutoSize = true;

                // Chains the pickers: each earlier picker attaches to the new one, and the first
                // becomes the anchor of the opening label with OffsetY -1. With three pickers the
                // chain is header, P0, P1, P2, then the closing label.
                if (i != 0)
                {
                    ArgElements[i - 1].AttachedControl = tmpToDisplayArgsLabels;
                }
                else
                {
                    LabelHeaderName.AnchorControl = tmpToDisplayArgsLabels;
                    LabelHeaderName.OffsetY = -1;
                }
            }

            // The last picker attaches to the closing label with VerticalOffset 1. With no
            // arguments the opening label anchors straight to the closing label, reading e.g.
            // "MTHD() =".
            if (ArgElements.Count != 0)
            {
                ArgElements[ArgElements.Count - 1].AttachedControl = LabelHeaderNameGenryo1;
                ArgElements[ArgElements.Count - 1].VerticalOffset = 1;
            }
            else
            {
                LabelHeaderName.AnchorControl = LabelHeaderNameGenryo1;
            }

            if (ArgInfo.Wrap)
            {
                LabelHeaderNameGenryo1.Text = ") =";

                // When Visible is true the panel is hidden, and the single result goes straight
                // into the status label.
                if (ArgInfo.Visible)
                {
                    PanelArgs.Visible = false;
                }
                else
                {
                    PanelArgs.Visible = true;
                    // The result-count picker allows 1 to 128 with default 1, and CallMethod sizes
                    // the output array from it.
                    ResultCountElement = new DecimalPicker();
                    ResultCountElement.Font = LabelHeaderNameGenryo1.Font;
                    ResultCountElement.Value = 1m;
                    ResultCountElement.DefaultValue = 1m;
                    ResultCountElement.Minimum = 1m;
                    ResultCountElement.Maximum = 128m;
                    ResultCountElement.Hexadecimal = IsHexadecimal;
                    ResultCountElement.Location = new System.Drawing.Point(3, 2);
                    ResultCountElement.Margin = new Padding(0);
                    ResultCountElement.Padding = new Padding(0);
                    ResultCountElement.AutoSize = true;
                    ResultCountElement.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                    ResultCountElement.HeaderText = Translation.Translate("ACPI_OBJECT_EXPLORER_RESULTS_COUNT");
                    PanelArgs.Controls.Add(ResultCountElement);

                    PanelArgs.Padding = new Padding(3, 3, 3, 0);
                    PanelArgs.AutoSize = true;
                    PanelArgs.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                }
            }
            else
            {
                // Without Wrap the header closes with ")" and the status label stays empty until a
                // call writes OK or ERROR.
                LabelHeaderNameGenryo1.Text = ")";
                LabelHeaderNameGenryo2.Text = null;
                PanelArgs.Visible = false;
            }

            PanelHeader.ResumeLayout();
            PanelHeader.PerformLayout();
            PanelArgs.ResumeLayout();
            PanelArgs.PerformLayout();
            this.ResumeLayout();
            this.PerformLayout();

            // After layout has run, each link between neighbouring pickers is cleared and set
            // again. The loop stops before the last picker, so that picker's link to the closing
            // label keeps the value set above. With zero or one picker the loop does nothing.
            for (int i = 1; i < ArgElements.Count; i++)
            {
                ArgElements[i - 1].AttachedControl = null;
                ArgElements[i - 1].AttachedControl = ArgElements[i];
            }
        }

        void ButtonCallMethod_Click(object sender, EventArgs e)
        {
            // The button always runs a real call, never a code-view build.
            CallMethod();
        }

        private void CallMethod()
        {
            // The reference stays null because sourceForView is false.
            NhcCodeGenerator.ClassSettings b = null;
            CallMethod(ref b, sourceForView: false);
        }

        /// <summary>
        /// Chooses one of seven call forms. With Wrap and Visible: no args reads a value with
        /// GetValue, one arg uses SetValueWithReturn, and more args use CallMethodWithArguments
        /// with one output slot. With Wrap and not Visible, any argument count uses
        /// CallMethodWithArguments with an output array sized by ResultCountElement. Without Wrap:
        /// Call with no args, SetValue with one, and CallMethodWithArguments with no output for
        /// more.
        /// </summary>
        private void CallMethod(ref NhcCodeGenerator.ClassSettings sourceCode, bool sourceForView)
        {
            if (ArgInfo.Wrap)
            {
                if (ArgInfo.Visible)
                {
                    if (ArgInfo.Spacing <= 0)
                    {
                        if (sourceForView == true)
                        {
                            // The generated lines perform the call only inside their "if (@ == 1)"
                            // test and otherwise return true. Range is 0..1 starting at 0 to match
                            // that test.
                            sourceCode = new NhcCodeGenerator.ClassSettings(MethodAcpiName, NhcCodeGenerator.AcpiObjectType.Method);
                            sourceCode.Range = new NhcCodeGenerator.ClassSettings.InputRange();
                            sourceCode.Range.Minimum = 0;
                            sourceCode.Range.Maximum = 1;
                            sourceCode.Range.Value = 0;
                            sourceCode.Range.WriteLines.Add("if (@ == 1)");
                            sourceCode.Range.WriteLines.Add("{");
                            sourceCode.Range.WriteLines.Add("    int result = 0;");
                            sourceCode.Range.WriteLines.Add("    return ACPI.METHOD.GetValue(\"" + MethodAcpiName + "\", ref result);");
                            sourceCode.Range.WriteLines.Add("}");
                            sourceCode.Range.WriteLines.Add("else");
                            sourceCode.Range.WriteLines.Add("{");
                            sourceCode.Range.WriteLines.Add("    return true;");
                            sourceCode.Range.WriteLines.Add("}");
                        }
                        else
                        {
                            int result = 0;
                            // The int result is reinterpreted as uint for display, so -1 shows as
                            // 4294967295 or 0xFFFFFFFF.
                            bool succeeded = Backend.Connection.Accessors.ConfigStore.NativeConfig.MiscStore.GetValue(MethodAcpiName, ref result);
                            SetLabelResultOfCallingFunction(succeeded, (uint)result);
                        }
                    }
                    else if (ArgInfo.Spacing == 1)
                    {
                        // The picker value is cast to uint here and to int when passed, so
                        // 4294967295 is sent as -1.
                        uint value = (uint)ArgElements[0].Value;

                        if (sourceForView == true)
                        {
                            sourceCode = new NhcCodeGenerator.ClassSettings(MethodAcpiName, NhcCodeGenerator.AcpiObjectType.Method);
                            sourceCode.Range = new NhcCodeGenerator.ClassSettings.InputRange();
                            // Single-argument code uses the full int range with the current
                            // argument as starting value, and writes @ in the argument position of
                            // the call.
                            sourceCode.Range.Minimum = int.MinValue;
                            sourceCode.Range.Maximum = int.MaxValue;
                            sourceCode.Range.Value = (int)value;
                            sourceCode.Range.WriteLines.Add("int result = 0;");
                            sourceCode.Range.WriteLines.Add("return ACPI.METHOD.SetValueWithReturn(\"" + MethodAcpiName + "\", @, ref result);");
                        }
                        else
                        {
                            int result = 0;
                            bool succeeded = Backend.Connection.Accessors.ConfigStore.NativeConfig.MiscStore.SetValueWithReturn(MethodAcpiName, (int)value, ref result);
                            SetLabelResultOfCallingFunction(succeeded, (uint)result);
                        }
                    }
                    else
                    {
                        // Array length comes from Spacing while the loop runs over ArgElements.
                        // LayoutSetting creates exactly Spacing pickers, so the two agree.
                        int[] inArg = new int[ArgInfo.Spacing];
                        for (int i = 0; i < ArgElements.Count; i++)
                        {
                            inArg[i] = (int)(uint)ArgElements[i].Value;
                        }

                        if (sourceForView == true)
                        {
                            string __I_INTENTION_THIS_IS_DUMMY__;
                            // Builds a C# array literal. For inputs 1 and 2 the string grows to
                            // "new int[] { 1, 2,", then the trailing comma is cut and " }"
                            // appended, giving "new int[] { 1, 2 }". Negative ints keep their
                            // minus sign.
                            if (inArg.Length > 0)
                            {
                                __I_INTENTION_THIS_IS_DUMMY__ = "new int[] {";
                                for (int z = 0; z < inArg.Length; z++)
                                {
                                    __I_INTENTION_THIS_IS_DUMMY__ += " " + inArg[z] + ",";
                                }
                                __I_INTENTION_THIS_IS_DUMMY__ = __I_INTENTION_THIS_IS_DUMMY__.Substring(0, __I_INTENTION_THIS_IS_DUMMY__.Length - 1);
                                __I_INTENTION_THIS_IS_DUMMY__ += " }";
                            }
                            else
                            {
                                __I_INTENTION_THIS_IS_DUMMY__ = "new int[0]";
                            }

                            sourceCode = new NhcCodeGenerator.ClassSettings(MethodAcpiName, NhcCodeGenerator.AcpiObjectType.Method);
                            sourceCode.Range = new NhcCodeGenerator.ClassSettings.InputRange();
                            sourceCode.Range.Minimum = 0;
                            sourceCode.Range.Maximum = 1;
                            sourceCode.Range.Value = 0;
                            sourceCode.Range.WriteLines.Add("if (@ == 1)");
                            sourceCode.Range.WriteLines.Add("{");
                            sourceCode.Range.WriteLines.Add("    int[] inArg = " + __I_INTENTION_THIS_IS_DUMMY__ + ";");
                            sourceCode.Range.WriteLines.Add("    int[] outArg = new int[1];");
                            sourceCode.Range.WriteLines.Add("    return ACPI.METHOD.Call(\"" + MethodAcpiName + "\", inArg, inArg.Length, ref outArg, outArg.Length);");
                            sourceCode.Range.WriteLines.Add("}");
                            sourceCode.Range.WriteLines.Add("else");
                            sourceCode.Range.WriteLines.Add("{");
                            sourceCode.Range.WriteLines.Add("    return true;");
                            sourceCode.Range.WriteLines.Add("}");
                        }
                        else
                        {
                            // Exactly one output slot; its int is shown as uint through the
                            // single-value label overload.
                            int[] outArg = new int[1];
                            bool succeeded = Backend.Connection.Accessors.ConfigStore.NativeConfig.MiscStore.CallMethodWithArguments(MethodAcpiName, inArg, inArg.Length, ref outArg, outArg.Length);
                            SetLabelResultOfCallingFunction(succeeded, (uint)outArg[0]);
                        }
                    }
                }
                else
                {
                    // Here Spacing may also be 0 or 1, giving an empty or one-element inArg. The
                    // code view writes "new int[0]" in the empty case.
                    int[] inArg = new int[ArgInfo.Spacing];
                    for (int i = 0; i < ArgElements.Count; i++)
                    {
                        inArg[i] = (int)(uint)ArgElements[i].Value;
                    }

                    if (sourceForView == true)
                    {
                        string __I_INTENTION_THIS_IS_DUMMY__;
                        if (inArg.Length > 0)
                        {
                            __I_INTENTION_THIS_IS_DUMMY__ = "new int[] {";
                            for (int z = 0; z < inArg.Length; z++)
                            {
                                __I_INTENTION_THIS_IS_DUMMY__ += " " + inArg[z] + ",";
                            }
                            __I_INTENTION_THIS_IS_DUMMY__ = __I_INTENTION_THIS_IS_DUMMY__.Substring(0, __I_INTENTION_THIS_IS_DUMMY__.Length - 1);
                            __I_INTENTION_THIS_IS_DUMMY__ += " }";
                        }
                        else
                        {
                            __I_INTENTION_THIS_IS_DUMMY__ = "new int[0]";
                        }

                        sourceCode = new NhcCodeGenerator.ClassSettings(MethodAcpiName, NhcCodeGenerator.AcpiObjectType.Method);
                        sourceCode.Range = new NhcCodeGenerator.ClassSettings.InputRange();
                        sourceCode.Range.Minimum = 0;
                        sourceCode.Range.Maximum = 1;
                        sourceCode.Range.Value = 0;
                        sourceCode.Range.WriteLines.Add("if (@ == 1)");
                        sourceCode.Range.WriteLines.Add("{");
                        sourceCode.Range.WriteLines.Add("    int[] inArg = " + __I_INTENTION_THIS_IS_DUMMY__ + ";");
                        // The generated output array uses the current result count; for example, a
                        // count of 3 emits "new int[3]".
                        sourceCode.Range.WriteLines.Add("    int[] outArg = new int[" + (int)ResultCountElement.Value + "];");
                        sourceCode.Range.WriteLines.Add("    return ACPI.METHOD.Call(\"" + MethodAcpiName + "\", inArg, inArg.Length, ref outArg, outArg.Length);");
                        sourceCode.Range.WriteLines.Add("}");
                        sourceCode.Range.WriteLines.Add("else");
                        sourceCode.Range.WriteLines.Add("{");
                        sourceCode.Range.WriteLines.Add("    return true;");
                        sourceCode.Range.WriteLines.Add("}");
                    }
                    else
                    {
                        // The output array is sized 1..128 from the picker, and every returned
                        // slot is listed in the status label.
                        int[] CompiledOutArg = new int[(int)ResultCountElement.Value];
                        bool succeeded = Backend.Connection.Accessors.ConfigStore.NativeConfig.MiscStore.CallMethodWithArguments(MethodAcpiName, inArg, inArg.Length, ref CompiledOutArg, CompiledOutArg.Length);
                        SetLabelResultOfCallingFunction(succeeded, CompiledOutArg);
                    }
                }
            }
            else
            {
                if (ArgInfo.Spacing <= 0)
                {
                    if (sourceForView == true)
                    {
                        sourceCode = new NhcCodeGenerator.ClassSettings(MethodAcpiName, NhcCodeGenerator.AcpiObjectType.Method);
                        sourceCode.Range = new NhcCodeGenerator.ClassSettings.InputRange();
                        sourceCode.Range.Minimum = 0;
                        sourceCode.Range.Maximum = 1;
                        sourceCode.Range.Value = 0;
                        sourceCode.Range.WriteLines.Add("if (@ == 1)");
                        sourceCode.Range.WriteLines.Add("{");
                        sourceCode.Range.WriteLines.Add("    return ACPI.METHOD.Call(\"" + MethodAcpiName + "\");");
                        sourceCode.Range.WriteLines.Add("}");
                        sourceCode.Range.WriteLines.Add("else");
                        sourceCode.Range.WriteLines.Add("{");
                        sourceCode.Range.WriteLines.Add("    return true;");
                        sourceCode.Range.WriteLines.Add("}");
                    }
                    else
                    {
                        // Only success or failure is shown, because this form returns no value.
                        bool result = Backend.Connection.Accessors.ConfigStore.NativeConfig.MiscStore.CallMethod(MethodAcpiName);
                        SetLabelResultOfCallingMethod(result);
                    }
                }
                else if (ArgInfo.Spacing == 1)
                {
                    uint value = (uint)ArgElements[0].Value;

                    if (sourceForView == true)
                    {
                        sourceCode = new NhcCodeGenerator.ClassSettings(MethodAcpiName, NhcCodeGenerator.AcpiObjectType.Method);
                        sourceCode.Range = new NhcCodeGenerator.ClassSettings.InputRange();
                        sourceCode.Range.Minimum = int.MinValue;
                        sourceCode.Range.Maximum = int.MaxValue;
                        sourceCode.Range.Value = (int)value;
                        // The method receives the value directly, with @ in the argument position
                        // and no result variable.
                        sourceCode.Range.WriteLines.Add("return ACPI.METHOD.SetValue(\"" + MethodAcpiName + "\", @);");
                    }
                    else
                    {
                        bool result = Backend.Connection.Accessors.ConfigStore.NativeConfig.MiscStore.SetValue(MethodAcpiName, (int)value);
                        SetLabelResultOfCallingMethod(result);
                    }
                }
                else
                {
                    int[] inArg = new int[ArgInfo.Spacing];
                    for (int i = 0; i < ArgElements.Count; i++)
                    {
                        inArg[i] = (int)(uint)ArgElements[i].Value;
                    }

                    if (sourceForView == true)
                    {
                        string __I_INTENTION_THIS_IS_DUMMY__;
                        if (inArg.Length > 0)
                        {
                            __I_INTENTION_THIS_IS_DUMMY__ = "new int[] {";
                            for (int z = 0; z < inArg.Length; z++)
                            {
                                __I_INTENTION_THIS_IS_DUMMY__ += " " + inArg[z] + ",";
                            }
                            __I_INTENTION_THIS_IS_DUMMY__ = __I_INTENTION_THIS_IS_DUMMY__.Substring(0, __I_INTENTION_THIS_IS_DUMMY__.Length - 1);
                            __I_INTENTION_THIS_IS_DUMMY__ += " }";
                        }
                        else
                        {
                            __I_INTENTION_THIS_IS_DUMMY__ = "new int[0]";
                        }

                        sourceCode = new NhcCodeGenerator.ClassSettings(MethodAcpiName, NhcCodeGenerator.AcpiObjectType.Method);
                        sourceCode.Range = new NhcCodeGenerator.ClassSettings.InputRange();
                        sourceCode.Range.Minimum = 0;
                        sourceCode.Range.Maximum = 1;
                        sourceCode.Range.Value = 0;
                        sourceCode.Range.WriteLines.Add("if (@ == 1)");
                        sourceCode.Range.WriteLines.Add("{");
                        sourceCode.Range.WriteLines.Add("    int[] inArg = " + __I_INTENTION_THIS_IS_DUMMY__ + ";");
                        sourceCode.Range.WriteLines.Add("    int[] outArg = new int[0];");
                        sourceCode.Range.WriteLines.Add("    return ACPI.METHOD.Call(\"" + MethodAcpiName + "\", inArg, inArg.Length, ref outArg, outArg.Length);");
                        sourceCode.Range.WriteLines.Add("}");
                        sourceCode.Range.WriteLines.Add("else");
                        sourceCode.Range.WriteLines.Add("{");
                        sourceCode.Range.WriteLines.Add("    return true;");
                        sourceCode.Range.WriteLines.Add("}");
                    }
                    else
                    {
                        // No output buffer: outArg stays null and the output length passed is 0.
                        int[] outArg = null;
                        bool result = Backend.Connection.Accessors.ConfigStore.NativeConfig.MiscStore.CallMethodWithArguments(MethodAcpiName, inArg, inArg.Length, ref outArg, 0);
                        SetLabelResultOfCallingMethod(result);
                    }
                }
            }

            // Runs after every branch, including the code-view ones that change no label.
            _contextMenuStrip.ResizeItems();
        }


        /// <summary>
        /// Used by the forms that return no value: a green OK tag on success and a red ERROR tag on
        /// failure.
        /// </summary>
        void SetLabelResultOfCallingMethod(bool result)
        {
            if (result)
            {
                LabelHeaderNameGenryo2.ForeColor = System.Drawing.Color.ForestGreen;
                LabelHeaderNameGenryo2.Text = "   [" + Translation.Translate("TEXT_OK_UPPER") + "]";
            }
            else
            {
                LabelHeaderNameGenryo2.ForeColor = System.Drawing.Color.Red;
                LabelHeaderNameGenryo2.Text = "   [" + Translation.Translate("TEXT_ERROR_UPPER") + "]";
            }
        }

        /// <summary>
        /// Formats one returned value. On failure it shows "?" with the red ERROR tag. On success
        /// it shows the value in hex, prefixed 0x with at least four digits ("{0:X4}": 26 gives
        /// 0x001A, 0x12345 stays 0x12345), or in decimal (26), followed by the green OK tag.
        /// </summary>
        void SetLabelResultOfCallingFunction(bool flag, uint v)
        {
            if (flag == false)
            {
                this.LabelHeaderNameGenryo2.Text = "?   [" + Translation.Translate("TEXT_ERROR_UPPER") + "]";
                this.LabelHeaderNameGenryo2.ForeColor = System.Drawing.Color.Red;

                return;
            }

            string buf;

            if (IsHexadecimal)
            {
                buf = "0x" + String.Format("{0:X4}", v);
            }
            else
            {
                buf = v.ToString();
            }

            this.LabelHeaderNameGenryo2.Text = buf + "   [" + Translation.Translate("TEXT_OK_UPPER") + "]";
            this.LabelHeaderNameGenryo2.ForeColor = System.Drawing.Color.ForestGreen;
        }

        /// <summary>
        /// Formats a result array as a comma-separated list, e.g. {1, 255} gives "0x0001, 0x00FF"
        /// in hex or "1, 255" in decimal. Elements are ints here, so a negative value prints as
        /// "-1" in decimal and as 0xFFFFFFFF in hex.
        /// </summary>
        void SetLabelResultOfCallingFunction(bool flag, int[] namespaceNameArray)
        {
            string nameString = "";

            if (flag == false)
            {
                LabelHeaderNameGenryo2.Text = "?   [" + Translation.Translate("TEXT_ERROR_UPPER") + "]";
                LabelHeaderNameGenryo2.ForeColor = System.Drawing.Color.Red;

                return;
            }

            for (int i = 0; i < namespaceNameArray.Length; i++)
            {
                if (IsHexadecimal)
                {
                    nameString = nameString + "0x" + String.Format("{0:X4}", namespaceNameArray[i]);
                }
                else
                {
                    nameString += namespaceNameArray[i].ToString();
                }

                // No separator follows the last element.
                if (i < namespaceNameArray.Length - 1)
                {
                    nameString += ", ";
                }
            }

            LabelHeaderNameGenryo2.Text = nameString + "   [" + Translation.Translate("TEXT_OK_UPPER") + "]";
            LabelHeaderNameGenryo2.ForeColor = System.Drawing.Color.ForestGreen;
        }
        /// <summary>
        /// Gets executing code result for "view source code".
        /// </summary>
        /// <returns>Source code of Call() method only.</returns>
        public NhcCodeGenerator.ClassSettings GetGeneratedCode()
        {
            // Runs the same branch selection as a real call with sourceForView true. No backend
            // call is made, and the settings reflect the current argument and result-count values.
            NhcCodeGenerator.ClassSettings b = null;
            CallMethod(ref b, sourceForView: true);
            return b;
        }
    }
}
