namespace TALVALIX
{
    using System;
    using System.Windows.Forms;

    internal class ImageSelector : LinkComboBox
    {
        private int selectedIndex = -1;

        public ImageSelector()
        {
        }

        public int SelectedIndex
        {
            get
            {
                return this.selectedIndex;
            }
            set
            {
                if (this.selectedIndex != value)
                {
                    this.selectedIndex = value;
                    if (this.Icons != null)
                    {
                        this.Icons.Images.Clear();
                        this.Icons.Images.Add(IconLibrary.GetIcon(this.selectedIndex));
                    }
                    this.Items = new string[] { "(" + this.selectedIndex + ")" };
                    this.SelectedItemIndex = 0;
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.IsLoaded = true;
            for (int num2 = 0; num2 < base.Controls.Count; num2++)
            {
                base.Controls[num2].Click += new EventHandler(this.OnControlClick);
            }
        }

        private void OnControlClick(object sender, EventArgs e)
        {
            IconSelectionForm ficonlistform = new IconSelectionForm();
            ficonlistform.ShowDialog(this);
            if (ficonlistform.SelectedIndex != -1)
            {
                this.SelectedIndex = ficonlistform.SelectedIndex;
            }
        }
    }
}
