/*
 * Presents icons 0 through 325, obtained from meter.GetIcon, as 20×20 clickable boxes in a
 * scrolling flow panel. Each box stores its icon number in Tag. Clicking a box copies that number
 * into selectedIndex and closes the form. The caller reads SelectedIndex after the form closes. It
 * is still -1 if the form was closed without clicking an icon.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX
{
    public class IconSelectionForm : MainForm
    {
        private System.ComponentModel.IContainer components;
        private FlowLayoutPanel iconPanel;

        public int SelectedIndex { get { return selectedIndex; } }
        /// <summary>
        /// -1 is the "nothing picked" value. It is only replaced by OnIconClick.
        /// </summary>
        private int selectedIndex = -1;

        public IconSelectionForm()
        {
            InitializeComponent();

            // This must follow InitializeComponent, because iconPanel is created there.
            PopulateIcons();

            this.Icon = ProgramHostForm.WindowIcon;
            this.Text = Translation.Translate("ACPI_CLASS_EDITOR_ICON_SELECTION");
        }

        private void PopulateIcons()
        {
            // Layout is suspended so the panel does not re-layout after each of the 326 additions.
            this.SuspendLayout();
            this.iconPanel.SuspendLayout();

            // The bound is inclusive, so this adds 326 boxes, numbered 0 to 325.
            for (int index = 0; index <= 325; index++)
            {
                garvetraPictureBox box = CreateIconBox(meter.GetIcon(index), index);
                // Tag carries the icon number back to OnIconClick. The tooltip shows the same
                // number.
                box.Tag = index;
                box.ToolTipText = index.ToString();
                box.Click += OnIconClick;
                this.iconPanel.Controls.Add(box);
            }

            this.iconPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The tab order follows the icon number. The fixed minimum and maximum sizes keep every
        /// box at 20×20 inside the flow panel.
        /// </summary>
        private garvetraPictureBox CreateIconBox(Image image, int tabIndex)
        {
            garvetraPictureBox box = new garvetraPictureBox();

            box.TabIndex = tabIndex;
            box.Cursor = Cursors.Hand;
            box.MaximumSize = new Size(20, 20);
            box.MinimumSize = new Size(20, 20);
            box.Size = new Size(20, 20);
            box.Image = image;
            box.SizeMode = PictureBoxSizeMode.CenterImage;
            box.HasBorder = true;
            box.BorderColor = Color.LightSkyBlue;
            box.HoverEffect = true;
            box.OnMouseEnterBackColor = Color.Lavender;

            return box;
        }

        private void OnIconClick(object sender, EventArgs e)
        {
            var box = (garvetraPictureBox)sender;
            // This unboxes the int stored in Tag by PopulateIcons, so clicking box 42 yields 42.
            this.selectedIndex = (int)(box.Tag);
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned, so this branch only runs if it is set elsewhere.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.iconPanel = new FlowLayoutPanel();
            this.SuspendLayout();

            // 
            // iconPanel
            // 
            this.iconPanel.AutoScroll = true;
            this.iconPanel.BackColor = Color.White;
            this.iconPanel.Dock = DockStyle.Fill;
            this.iconPanel.Location = new Point(0, 0);
            this.iconPanel.Size = new Size(704, 362);
            this.iconPanel.TabIndex = 1000;

            // 
            // IconSelectionForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(704, 362);
            this.Controls.Add(this.iconPanel);
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
