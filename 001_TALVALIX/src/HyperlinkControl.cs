/*
 * A label that opens a target through the shell when clicked, using Url when set and otherwise its
 * own Text. Hovering adds an underline and leaving flips that style bit back. Activate lets code
 * run the same click path.
 */
namespace TALVALIX
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    internal class HyperlinkControl : garvetraLabel
    {
        private bool isActive = true;
        private string url;
        /// <summary>
        /// Set while a launch is running, so a repeated click during Process.Start is ignored
        /// instead of starting a second process.
        /// </summary>
        private bool isOpening;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (!this.isOpening)
            {
                this.isOpening = true;
                // Any exception from building or starting the process is swallowed, so a bad
                // target does nothing visible.
                try
                {
                    if (this.url == null)
                    {
                        ProcessStartInfo pInfo = new ProcessStartInfo(Text);
                        Process.Start(pInfo);
                    }
                    else
                    {
                        ProcessStartInfo pInfo = new ProcessStartInfo(this.url);
                        Process.Start(pInfo);
                    }
                }
                catch
                {
                }
                // Reset after the try block so later clicks can open again, even when the launch
                // failed.
                this.isOpening = false;
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.Font = new Font(this.Font, this.Font.Style | FontStyle.Underline);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.Font = new Font(this.Font, this.Font.Style ^ FontStyle.Underline);
        }

        /// <summary>
        /// Runs the click only when the control can be selected and it has a Url or a non-null
        /// Text.
        /// </summary>
        public void Activate()
        {
            if (this.CanSelect)
            {
                if (this.Url != null)
                {
                    this.OnClick(new EventArgs());
                }
                else if (this.Text != null)
                {
                    this.OnClick(new EventArgs());
                }
            }
        }

        public bool IsActive
        {
            get
            {
                return this.isActive;
            }
            set
            {
                this.isActive = value;
            }
        }

        public string Url
        {
            get
            {
                return this.url;
            }
            set
            {
                // Null and "" are both stored as null, so setting Url to "" makes a click open
                // Text instead.
                if (this.url != value)
                {
                    if (value == null)
                    {
                        this.url = null;
                    }
                    else if (value.Length == 0)
                    {
                        this.url = null;
                    }
                    else
                    {
                        this.url = value;
                    }
                }
            }
        }
    }
}
