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
			// Mono does not grow the autosized label column once its labels get their texts (at handle creation)
			labelPanel.Size = labelPanel.GetPreferredSize(Size.Empty);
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
}
