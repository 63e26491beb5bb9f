/*
 * Shows one chosen icon index as a single "(n)" item and opens an icon selection dialog when a
 * child control is clicked. A pick from the dialog goes back through SelectedIndex, which rebuilds
 * the image list and the single item. Click handlers are attached in OnLoad, so only controls
 * present then respond.
 */
namespace TALVALIX
{
    using System;
    using System.Windows.Forms;

    internal class ImageSelector : LinkComboBox
    {
        /// <summary>
        /// Starts at -1, the same value the dialog reports when nothing was picked.
        /// </summary>
        private int selectedIndex = -1;

        public ImageSelector()
        {
        }

        /// <summary>Designer setting (an icon may stay unset, -1); kept, nothing reads it.</summary>
        public bool AllowEmpty { get; set; }

        public int SelectedIndex
        {
            get
            {
                return this.selectedIndex;
            }
            set
            {
                // Assigning the current index rebuilds nothing.
                if (this.selectedIndex != value)
                {
                    this.selectedIndex = value;
                    if (this.Icons != null)
                    {
                        // Clearing first keeps exactly one image, the one for the new index.
                        this.Icons.Images.Clear();
                        this.Icons.Images.Add(meter.GetIcon(this.selectedIndex));
                    }
                    // For index 5 the only item is "(5)", and base index 0 selects it.
                    this.Items = new string[] { "(" + this.selectedIndex + ")" };
                    base.SelectedIndex = 0;
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Locked = true;
            for (int num2 = 0; num2 < base.Controls.Count; num2++)
            {
                base.Controls[num2].Click += new EventHandler(this.OnControlClick);
            }
        }

        private void OnControlClick(object sender, EventArgs e)
        {
            IconSelectionForm ficonlistform = new IconSelectionForm();
            ficonlistform.ShowDialog(this);
            // A dialog result of -1 keeps the current selection.
            if (ficonlistform.SelectedIndex != -1)
            {
                this.SelectedIndex = ficonlistform.SelectedIndex;
            }
        }
    }
}
