/*
 * Modal dialog that collects one line of text, which ShowInput hands back only when Result is Ok.
 * Input is filtered while typing: KeyPress drops characters outside AllowedCharacters, and
 * InputTextBox raises Pasting on a paste message so the clipboard text is checked before it lands.
 * The OK handler then checks Pattern when UsePattern is set, followed by MinLength and MaxLength,
 * and closes only when all of them pass.
 */
using System;
using System.Drawing;
using System.Media;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TALVALIX
{
	/// <summary>
	/// Dialog that asks the user for a line of text.
	/// </summary>
	public class InputBoxForm : MainForm
	{
		public const string AlphaNumericCharacters = "1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz_";

		#region Private variable
		private System.ComponentModel.IContainer components;
		private TooltipButton cancelButton;
		private TooltipButton okButton;
		private garvetraLabel titleLabel;
		private garvetraLabel promptLabel;
		private InputTextBox inputTextBox;
		private garvetraPictureBox iconImage;
		private TooltipPanel contentPanel;
		private TooltipPanel buttonPanel;
		private string title;
		private string prompt;
		/// <summary>
		/// False by default and never set by ShowInput, so Pattern is checked only when a caller
		/// sets UsePattern itself.
		/// </summary>
		private bool usePattern;
		private string allowedCharacters;
		private InputBoxResult result;
		/// <summary>
		/// Regex.IsMatch is unanchored, so with this default any text containing one word
		/// character, such as "a-b", passes.
		/// </summary>
		private string pattern = "\\w+";
		private int minLength = 1;

		protected override void Dispose( bool disposing )
		{
			if (disposing)
				if (components != null)
					components.Dispose();

			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.inputTextBox = new InputTextBox();
			this.promptLabel = new garvetraLabel();
			this.titleLabel = new garvetraLabel();
			this.okButton = new TooltipButton();
			this.cancelButton = new TooltipButton();
			this.iconImage = new garvetraPictureBox();
			this.contentPanel = new TooltipPanel();
			this.buttonPanel = new TooltipPanel();
			((System.ComponentModel.ISupportInitialize)(this.iconImage)).BeginInit();
			this.contentPanel.SuspendLayout();
			this.buttonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// inputTextBox
			// 
			this.inputTextBox.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.inputTextBox.Location = new System.Drawing.Point(12, 60);
			this.inputTextBox.Size = new System.Drawing.Size(419, 21);
			this.inputTextBox.TabIndex = 1;
			// 
			// promptLabel
			// 
			this.promptLabel.AutoSize = true;
			this.promptLabel.OffsetY = 17;
			this.promptLabel.AnchorControl = this.inputTextBox;
			this.promptLabel.Placement = garvetraLabel.TooltipPlacement.Below;
			this.promptLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.promptLabel.ForeColor = System.Drawing.Color.Gray;
			this.promptLabel.Location = new System.Drawing.Point(12, 30);
			this.promptLabel.MaximumSize = new System.Drawing.Size(360, 0);
			this.promptLabel.Size = new System.Drawing.Size(27, 13);
			this.promptLabel.TabIndex = 5;
			this.promptLabel.Text = ". . .";
			// 
			// titleLabel
			// 
			this.titleLabel.AutoSize = true;
			this.titleLabel.OffsetY = 8;
			this.titleLabel.AnchorControl = this.promptLabel;
			this.titleLabel.Placement = garvetraLabel.TooltipPlacement.Below;
			this.titleLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.titleLabel.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.titleLabel.Location = new System.Drawing.Point(12, 9);
			this.titleLabel.MaximumSize = new System.Drawing.Size(360, 0);
			this.titleLabel.Size = new System.Drawing.Size(27, 13);
			this.titleLabel.TabIndex = 4;
			this.titleLabel.Text = ". . .";
			// 
			// okButton
			// 
			this.okButton.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.okButton.Location = new System.Drawing.Point(210, 3);
			this.okButton.Size = new System.Drawing.Size(100, 28);
			this.okButton.TabIndex = 2;
			this.okButton.TextKey = "TEXT_OK_UPPER";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cancelButton.Location = new System.Drawing.Point(331, 3);
			this.cancelButton.Size = new System.Drawing.Size(100, 28);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.TextKey = "TEXT_CANCEL";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// iconImage
			// 
			this.iconImage.Image = (System.Drawing.Image)(Control_Images.InputBox);
			this.iconImage.Location = new System.Drawing.Point(383, 9);
			this.iconImage.Size = new System.Drawing.Size(48, 48);
			this.iconImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.iconImage.TabIndex = 7;
			this.iconImage.TabStop = false;
			// 
			// contentPanel
			// 
			this.contentPanel.AutoSize = true;
			this.contentPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.contentPanel.Controls.Add(this.titleLabel);
			this.contentPanel.Controls.Add(this.iconImage);
			this.contentPanel.Controls.Add(this.promptLabel);
			this.contentPanel.Controls.Add(this.inputTextBox);
			this.contentPanel.VerticalOffset = 12;
			this.contentPanel.TargetControl = this.buttonPanel;
			this.contentPanel.Placement = TooltipPanel.TooltipPlacement.Below;
			this.contentPanel.Location = new System.Drawing.Point(0, 0);
			this.contentPanel.Size = new System.Drawing.Size(434, 84);
			this.contentPanel.TabIndex = 8;
			// 
			// buttonPanel
			// 
			this.buttonPanel.AutoSize = true;
			this.buttonPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.buttonPanel.Controls.Add(this.okButton);
			this.buttonPanel.Controls.Add(this.cancelButton);
			this.buttonPanel.Location = new System.Drawing.Point(0, 96);
			this.buttonPanel.Padding = new System.Windows.Forms.Padding(0, 0, 10, 10);
			this.buttonPanel.Size = new System.Drawing.Size(444, 44);
			this.buttonPanel.TabIndex = 9;
			// 
			// InputBoxForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(457, 155);
			this.Controls.Add(this.buttonPanel);
			this.Controls.Add(this.contentPanel);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.iconImage)).EndInit();
			this.contentPanel.ResumeLayout(false);
			this.contentPanel.PerformLayout();
			this.buttonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Static helper
		/// <summary>
		/// Returns true and overwrites value only when OK validation succeeds; on Cancel or when
		/// the window is closed, value keeps what the caller passed in. The text box always starts
		/// empty.
		/// </summary>
		public static bool ShowInput(IWin32Window owner, ref string value, string title, string prompt, string allowedCharacters, int minLength, int maxLength)
		{
			bool accepted = false;
			InputBoxForm form = new InputBoxForm();
			form.Title = title;
			form.Prompt = prompt;
			form.MinLength = minLength;
			form.MaxLength = maxLength;
			form.InputText = "";
			form.AllowedCharacters = allowedCharacters;
			form.ShowDialog(owner);
			if (form.Result == InputBoxResult.Ok)
			{
				value = form.InputText;
				accepted = true;
			}
			form.Dispose();
			form = null;
			return accepted;
		}
		#endregion

		#region Properties
		public string Title
		{
			get{return this.title;}
			set
			{
				this.title = value;
				this.titleLabel.Text = this.title;
			}
		}

		public string Prompt
		{
			get{return this.prompt;}
			set
			{
				this.prompt = value;
				this.promptLabel.Text = this.prompt;
			}
		}

		public string InputText
		{
			get{return this.inputTextBox.Text;}
			set{this.inputTextBox.Text = value;}
		}

		public bool UsePattern
		{
			get{return this.usePattern;}
			set{this.usePattern = value;}
		}

		public string Pattern
		{
			get{return this.pattern;}
			set{this.pattern = value;}
		}

		/// <summary>
		/// Stored on the text box itself, so typing stops at this length and the OK check compares
		/// against the same value.
		/// </summary>
		public int MaxLength
		{
			get{return this.inputTextBox.MaxLength;}
			set{this.inputTextBox.MaxLength = value;}
		}

		public int MinLength
		{
			get{return this.minLength;}
			set{this.minLength = value;}
		}

		public string AllowedCharacters
		{
			get{return this.allowedCharacters;}
			set{this.allowedCharacters = value;}
		}

		public InputBoxResult Result
		{
			get{return this.result;}
		}
		#endregion

		#region Constructor
		public InputBoxForm()
		{
			this.InitializeComponent();
			this.Icon = ProgramHostForm.WindowIcon;
			this.Text = Translation.AppTitle.Text;
			this.inputTextBox.KeyPress += new KeyPressEventHandler(this.inputTextBox_KeyPress);
			this.inputTextBox.Pasting += new InputTextBox.PasteEventHandler(this.inputTextBox_Pasting);
			this.result = InputBoxResult.None;
			// Re-assigning pushes the still-null fields into both labels, replacing the designer's
			// ". . ." placeholder text.
			this.Title = this.Title;
			this.Prompt = this.Prompt;
		}
		#endregion

		#region Event handlers
		private void okButton_Click(object sender, EventArgs e)
		{
			// Reset first so that any failed check below returns with Result still None and the
			// dialog open; only the first failing check shows its error.
			this.result = InputBoxResult.None;

			if(this.usePattern)
			{
				if(!Regex.IsMatch(this.InputText, this.pattern))
				{
					Translation.Messages.ShowError("ERROR_TEXT_INVALID_CHARACTER", Translation.Messages.TextMode.ResourceKey);
					return;
				}
			}

			if(this.InputText.Length < this.minLength)
			{
				Translation.Messages.ShowError("ERROR_TEXT_TOO_SHORT", Translation.Messages.TextMode.ResourceKey);
				return;
			}

			if(this.InputText.Length > this.MaxLength)
			{
				Translation.Messages.ShowError("ERROR_TEXT_TOO_LONG", Translation.Messages.TextMode.ResourceKey);
				return;
			}

			this.result = InputBoxResult.Ok;
			this.Close();
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			this.result = InputBoxResult.None;
			this.Close();
		}

		/// <summary>
		/// Only acts when AllowedCharacters is set. A character not in the list sets e.Handled,
		/// which discards it, and beeps. Pasted text is checked separately in inputTextBox_Pasting.
		/// </summary>
		private void inputTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if(this.allowedCharacters != null)
			{
				bool allowed = false;

				// Ctrl+C, Ctrl+V, Ctrl+X and Backspace always pass
				if(e.KeyChar == (char)3 || e.KeyChar == (char)22 || e.KeyChar == (char)24 || e.KeyChar == (char)8)
				{
					allowed = true;
				}
				else
				{
					for(int i = 0; i < this.AllowedCharacters.Length; i++)
					{
						if(e.KeyChar == this.AllowedCharacters[i])
						{
							allowed = true;
							break;
						}
					}

					if(!allowed)
						SystemSounds.Beep.Play();
				}

				e.Handled = !allowed;
			}
		}

		private void inputTextBox_Pasting(object sender, InputTextBox.PasteEventArgs e)
		{
			string text = null;
			// Any clipboard exception is swallowed and leaves text null, in which case the paste
			// is let through unchecked.
			try
			{
				text = Clipboard.GetText();
			}
			catch
			{
			}

			if(text == null)
				return;

			// valid becomes true only after a character passes, so an empty clipboard string
			// leaves it false and the paste is blocked. With the alphanumeric set, "ab!" fails at
			// '!'.
			bool valid = false;
			for(int i = 0; i < text.Length; i++)
			{
				bool found = false;
				if(this.AllowedCharacters == null)
				{
					found = true;
				}
				else
				{
					for(int j = 0; j < this.AllowedCharacters.Length; j++)
					{
						if(text[i] == this.AllowedCharacters[j])
						{
							found = true;
							break;
						}
					}
				}

				if(!found)
				{
					valid = false;
					break;
				}
				valid = true;
			}

			if(!valid)
			{
				e.Allow = false;
				SystemSounds.Beep.Play();
			}
		}
		#endregion

		#region Nested types
		public class InputTextBox : MaskedTextBox
		{
			private const int WM_PASTE = 770;

			public event PasteEventHandler Pasting;

			/// <summary>
			/// Intercepts the paste message before the base control handles it; if a Pasting
			/// handler clears Allow, the message is dropped and nothing is pasted.
			/// </summary>
			protected override void WndProc(ref Message m)
			{
				if(m.Msg == WM_PASTE)
				{
					PasteEventArgs args = new PasteEventArgs();
					this.OnPaste(args);
					if(!args.Allow)
						return;
				}
				base.WndProc(ref m);
			}

			protected virtual void OnPaste(PasteEventArgs e)
			{
				if(this.Pasting != null)
					this.Pasting(this, e);
			}

			public InputTextBox()
			{
			}

			public class PasteEventArgs : EventArgs
			{
				public bool Allow = true;

				public PasteEventArgs()
				{
				}
			}

			public delegate void PasteEventHandler(object sender, PasteEventArgs e);
		}

		public enum InputBoxResult : int
		{
			None = 0,
			Ok = 1,
		}
		#endregion
	}
}
