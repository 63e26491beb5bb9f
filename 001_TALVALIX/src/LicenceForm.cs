/*
 * Shows the licence agreement in a read-only editor window, with at most one open at a time. The
 * static FormBinder tracks the open form, so ShowLicence either creates one owned by the caller or
 * brings the existing one forward. The constructor attaches to the binder before building its
 * controls, then loads the text file.
 */
using System.ComponentModel;
using System.Windows.Forms;

using ScintillaNet;
using NHC_PROGRAM;

namespace TALVALIX
{
	public class LicenceForm : MainForm
	{
		private IContainer components;
		private CodeEditor editor;
		
		private static FormBinder binder = new FormBinder();
		
		public static void ShowLicence(Control owner)
		{
			if ( ! binder.IsActive)
			{
				LicenceForm licenceForm = new LicenceForm(owner);
				licenceForm.Show(owner);
			}
			else
			{
				Windowing.WindowHost.Activate(binder.BoundForm);
			}
		}

		public LicenceForm(Control owner)
		{
			binder.Attach(this, owner, true);

			InitializeComponent();

			this.Icon = ProgramHostForm.WindowIcon;

			this.Text = DORBEZO.Definitions.Titles.LicenceAgreement;

			LoadLicenceText();
		}

		private void LoadLicenceText()
		{
			// Read-only is lifted only for the load and set again right after it.
			this.editor.IsReadOnly = false;
			this.editor.Text = TextFiles.Reader.ReadAllText(AppLauncher.ProcessLabel + "LicenceAgreement.txt");
			this.editor.IsReadOnly = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing == true )
			{
				if( components == null == false )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.editor = new CodeEditor();
			((System.ComponentModel.ISupportInitialize)(this.editor)).BeginInit();
			this.SuspendLayout();

			this.editor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.editor.IsReadOnly = true;
			this.editor.Location = new System.Drawing.Point(0, 0);
			this.editor.Margins.Margin1.Width = 0;
			this.editor.Size = new System.Drawing.Size(744, 614);
			this.editor.TabIndex = 0;
			this.editor.UseFont = true;

			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(744, 614);
			this.Controls.Add(this.editor);
			this.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.ComponentModel.ISupportInitialize)(this.editor)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
