using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX
{
	public class GotoLineDialog : MainForm
	{
		private IContainer components = null;

		private TooltipPanel labelPanel;

		private garvetraLabel gotoLineLabel;

		private garvetraLabel maxLineLabel;

		private garvetraLabel currentLineLabel;

		private TooltipPanel textBoxPanel;

		private TextBox maxLineTextBox;

		private TextBox currentLineTextBox;

		private TextBox gotoLineTextBox;

		private TooltipPanel buttonPanel;

		private TooltipButton cancelButton;

		private TooltipButton okButton;

		private CodeEditor editor;

		private int _currentLine;

		private int _maxLine;

		private int _targetLine;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			buttonPanel = new TooltipPanel();
			cancelButton = new TooltipButton();
			okButton = new TooltipButton();
			textBoxPanel = new TooltipPanel();
			gotoLineTextBox = new TextBox();
			maxLineTextBox = new TextBox();
			currentLineTextBox = new TextBox();
			labelPanel = new TooltipPanel();
			gotoLineLabel = new garvetraLabel();
			maxLineLabel = new garvetraLabel();
			currentLineLabel = new garvetraLabel();
			buttonPanel.SuspendLayout();
			textBoxPanel.SuspendLayout();
			labelPanel.SuspendLayout();
			SuspendLayout();
			buttonPanel.AutoSize = true;
			buttonPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			buttonPanel.Controls.Add(cancelButton);
			buttonPanel.Controls.Add(okButton);
			buttonPanel.Location = new Point(31, 95);
			buttonPanel.Size = new Size(208, 31);
			buttonPanel.TabIndex = 8;
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(107, 3);
			cancelButton.Size = new Size(98, 25);
			cancelButton.TabIndex = 9;
			cancelButton.TextKey = "TEXT_CANCEL";
			cancelButton.UseVisualStyleBackColor = true;
			okButton.Location = new Point(3, 3);
			okButton.Size = new Size(98, 25);
			okButton.TabIndex = 8;
			okButton.TextKey = "TEXT_OK_UPPER";
			okButton.UseVisualStyleBackColor = true;
			textBoxPanel.AutoSize = true;
			textBoxPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			textBoxPanel.Controls.Add(gotoLineTextBox);
			textBoxPanel.Controls.Add(maxLineTextBox);
			textBoxPanel.Controls.Add(currentLineTextBox);
			textBoxPanel.HorizontalOffset = -150;
			textBoxPanel.VerticalOffset = 10;
			textBoxPanel.TargetControl = buttonPanel;
			textBoxPanel.Placement = TooltipPanel.TooltipPlacement.Below;
			textBoxPanel.Location = new Point(181, 12);
			textBoxPanel.Size = new Size(58, 73);
			textBoxPanel.TabIndex = 5;
			gotoLineTextBox.Location = new Point(0, 49);
			gotoLineTextBox.Size = new Size(55, 21);
			gotoLineTextBox.TabIndex = 6;
			maxLineTextBox.Location = new Point(0, 25);
			maxLineTextBox.ReadOnly = true;
			maxLineTextBox.Size = new Size(55, 21);
			maxLineTextBox.TabIndex = 5;
			currentLineTextBox.Location = new Point(0, 1);
			currentLineTextBox.ReadOnly = true;
			currentLineTextBox.Size = new Size(55, 21);
			currentLineTextBox.TabIndex = 4;
			labelPanel.AutoSize = true;
			labelPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			labelPanel.Controls.Add(gotoLineLabel);
			labelPanel.Controls.Add(maxLineLabel);
			labelPanel.Controls.Add(currentLineLabel);
			labelPanel.HorizontalOffset = 10;
			labelPanel.TargetControl = textBoxPanel;
			labelPanel.Location = new Point(12, 12);
			labelPanel.Size = new Size(159, 65);
			labelPanel.TabIndex = 4;
			gotoLineLabel.AutoSize = true;
			gotoLineLabel.Location = new Point(0, 52);
			gotoLineLabel.Size = new Size(91, 13);
			gotoLineLabel.TabIndex = 5;
			gotoLineLabel.TextKey = "EDITOR_GOTO_LINE_NUMBER";
			maxLineLabel.AutoSize = true;
			maxLineLabel.Location = new Point(0, 28);
			maxLineLabel.Size = new Size(156, 13);
			maxLineLabel.TabIndex = 4;
			maxLineLabel.TextKey = "EDITOR_MAXIMUM_LINE_NUMBER";
			currentLineLabel.AutoSize = true;
			currentLineLabel.Location = new Point(0, 4);
			currentLineLabel.Size = new Size(102, 13);
			currentLineLabel.TabIndex = 3;
			currentLineLabel.TextKey = "EDITOR_CURRENT_LINE_NUMBER";
			AcceptButton = okButton;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.AutoSize = true;
			base.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			CancelButton = cancelButton;
			base.ClientSize = new Size(251, 136);
			Controls.Add(buttonPanel);
			Controls.Add(textBoxPanel);
			Controls.Add(labelPanel);
			base.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			base.StartPosition = FormStartPosition.CenterParent;
			buttonPanel.ResumeLayout(false);
			textBoxPanel.ResumeLayout(false);
			textBoxPanel.PerformLayout();
			labelPanel.ResumeLayout(false);
			labelPanel.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		public static void ShowGotoLine(CodeEditor a)
		{
			GotoLineDialog dialog = new GotoLineDialog();
			dialog.CurrentLine = a.Lines.Current.Number;
			dialog.MaxLine = a.Lines.Count;
			dialog.editor = a;
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				a.GotoToLine(dialog.TargetLine, 0);
			}
			dialog.Dispose();
			((Control)a).Focus();
		}

		public CodeEditor Editor
		{
			get
			{
				return editor;
			}
			set
			{
				editor = value;
			}
		}

		public int CurrentLine
		{
			get
			{
				return _currentLine;
			}
			set
			{
				_currentLine = value;
			}
		}

		public int MaxLine
		{
			get
			{
				return _maxLine;
			}
			set
			{
				_maxLine = value;
			}
		}

		public int TargetLine
		{
			get
			{
				return _targetLine;
			}
			set
			{
				_targetLine = value;
			}
		}

		public GotoLineDialog()
		{
			InitializeComponent();
			Icon = ProgramHostForm.WindowIcon;
			Text = Translation.Translate("ACPI_CLASS_EDITOR_GOTO_LINE");
			AttachEvents();
		}

		private void AttachEvents()
		{
			okButton.Click += OkButton_Click;
		}

		protected override void OnActivated(System.EventArgs e)
		{
			base.OnActivated(e);
			PositionNearCaret();
		}

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			string text = (_currentLine + 1).ToString();
			currentLineTextBox.Text = text;
			maxLineTextBox.Text = _maxLine.ToString();
			gotoLineTextBox.Text = text;
			gotoLineTextBox.Select();
		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				_targetLine = int.Parse(gotoLineTextBox.Text);
				_targetLine--;
				if (_targetLine < 0 || _targetLine > _maxLine)
				{
					return;
				}
				base.DialogResult = DialogResult.OK;
			}
			catch (System.Exception ex)
			{
				Translation.Messages.ShowError(ex.Message, Translation.Messages.TextMode.Literal);
			}
		}

		private void PositionNearCaret()
		{
			if (!Visible)
			{
				return;
			}
			int position = editor.Caret.Position;
			int x = editor.PointXFromPosition(position);
			int y = editor.PointYFromPosition(position);
			Point caretPoint = ((Control)editor).PointToScreen(new Point(x, y));
			Rectangle bounds = new Rectangle(Location, Size);
			if (!bounds.Contains(caretPoint))
			{
				return;
			}
			Point location;
			if (caretPoint.Y >= System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height / 2)
			{
				location = ((Control)editor).PointToClient(new Point(Location.X, caretPoint.Y - Height - editor.Lines.Current.Height * 2));
			}
			else
			{
				location = ((Control)editor).PointToClient(new Point(Location.X, caretPoint.Y + editor.Lines.Current.Height * 2));
			}
			location = ((Control)editor).PointToScreen(location);
			Location = location;
		}
	}
	public class CpuPerformancePanel : Box
	{
		private IContainer components = null;

		private ᄹ speedPanel;

		private VoltageWarningPanel voltageWarningPanel;

		private VoltageControlPanel voltageControlPanel;

		public CpuPerformancePanel()
		{
			InitializeComponent();
			if (!CacheHub.DefinitionCache.FieldDefinition.Cpu.VoltageControlAvailable)
			{
				voltageWarningPanel.Visible = false;
				voltageWarningPanel.AttachedControl = null;
				speedPanel.ShowLabelLine = false;
				speedPanel.AttachedControl = voltageControlPanel;
				speedPanel.VerticalOffset = 25;
				voltageControlPanel.TextResourceKey = "CPU_CONTROL_TITLE_02";
			}
		}

		public override void nhcRefresh()
		{
			speedPanel.nhcRefresh();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			speedPanel = new ᄹ();
			voltageWarningPanel = new VoltageWarningPanel();
			voltageControlPanel = new VoltageControlPanel();
			SuspendLayout();
			speedPanel.AutoSize = true;
			speedPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			speedPanel.BackColor = Color.White;
			speedPanel.AttachedControl = voltageWarningPanel;
			speedPanel.Side = UserControlExt.AttachSide.Top;
			speedPanel.Location = new Point(0, 0);
			speedPanel.MaximumSize = new Size(480, 0);
			speedPanel.MinimumSize = new Size(480, 0);
			speedPanel.Size = new Size(480, 198);
			speedPanel.TabIndex = 20;
			voltageWarningPanel.AutoSize = true;
			voltageWarningPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			voltageWarningPanel.BackColor = Color.White;
			voltageWarningPanel.VerticalOffset = 20;
			voltageWarningPanel.AttachedControl = voltageControlPanel;
			voltageWarningPanel.Side = UserControlExt.AttachSide.Top;
			voltageWarningPanel.Location = new Point(0, 198);
			voltageWarningPanel.Size = new Size(460, 59);
			voltageWarningPanel.TabIndex = 21;
			voltageControlPanel.StoreGlobally = true;
			voltageControlPanel.HeaderColor = Color.CornflowerBlue;
			voltageControlPanel.HeaderFont = new Font("Verdana", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			voltageControlPanel.Icon = global::TALVALIX.CPU_PerformanceControl_Images.flash;
			voltageControlPanel.Location = new Point(0, 277);
			voltageControlPanel.SettingsKey = "MultiplierAndVoltageControl";
			voltageControlPanel.UseSettings = true;
			voltageControlPanel.TabIndex = 22;
			voltageControlPanel.TextResourceKey = "CPU_CONTROL_TITLE";
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.AutoSize = true;
			base.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			Controls.Add(voltageControlPanel);
			Controls.Add(voltageWarningPanel);
			Controls.Add(speedPanel);
			base.MaximumSize = new Size(630, 0);
			base.MinimumSize = new Size(630, 0);
			base.Size = new Size(630, 407);
			ResumeLayout(false);
			PerformLayout();
		}
	}
	public class VoltageWarningPanel : Box
	{
		private IContainer components = null;

		private garvetraLabel warningTitleLabel;

		private garvetraLabel warningInfoLabel;

		private garvetraPictureBox warningPictureBox;

		public VoltageWarningPanel()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			warningTitleLabel = new garvetraLabel();
			warningInfoLabel = new garvetraLabel();
			warningPictureBox = new garvetraPictureBox();
			((System.ComponentModel.ISupportInitialize)warningPictureBox).BeginInit();
			SuspendLayout();
			warningTitleLabel.AutoSize = true;
			warningTitleLabel.OffsetY = 5;
			warningTitleLabel.AnchorControl = warningInfoLabel;
			warningTitleLabel.Placement = garvetraLabel.TooltipPlacement.Below;
			warningTitleLabel.Font = new Font("Verdana", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			warningTitleLabel.ForeColor = Color.RoyalBlue;
			warningTitleLabel.Location = new Point(54, 2);
			warningTitleLabel.MaximumSize = new Size(430, 0);
			warningTitleLabel.RightToLeft = RightToLeft.No;
			warningTitleLabel.Size = new Size(201, 13);
			warningTitleLabel.TabIndex = 24;
			warningTitleLabel.TextKey = "CPU_CONTROL_VOLTAGE_WARNING";
			warningInfoLabel.AutoSize = true;
			warningInfoLabel.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			warningInfoLabel.ForeColor = Color.CornflowerBlue;
			warningInfoLabel.Location = new Point(54, 20);
			warningInfoLabel.MaximumSize = new Size(430, 0);
			warningInfoLabel.RightToLeft = RightToLeft.No;
			warningInfoLabel.Size = new Size(403, 39);
			warningInfoLabel.TabIndex = 25;
			warningInfoLabel.TextKey = "CPU_CONTROL_VOLTAGE_WARNING_INFO";
			warningPictureBox.Image = global::TALVALIX.CPU_PerformanceControl_Images.cpu_warning;
			warningPictureBox.Location = new Point(0, 0);
			warningPictureBox.Size = new Size(48, 48);
			warningPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
			warningPictureBox.TabIndex = 227;
			warningPictureBox.TabStop = false;
			warningPictureBox.ToolTipTextKey = "CPU_CONTROL_VOLTAGE_WARNING";
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.AutoSize = true;
			base.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			Controls.Add(warningPictureBox);
			Controls.Add(warningInfoLabel);
			Controls.Add(warningTitleLabel);
			base.Size = new Size(460, 59);
			((System.ComponentModel.ISupportInitialize)warningPictureBox).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
