/*
 * A read-only note panel: a bell or book icon beside a word-wrapped editor that shows a list of
 * styled text segments, each of which may be translated. Assigning Segments rebuilds the editor
 * text through SetText, and AdjustHeight can then grow or shrink the control to fit the wrapped
 * lines, either moving its bottom edge or keeping it fixed. Text, icon and height are applied only
 * once the window handle exists: OnHandleCreated sets _islocked and renders the text and the first
 * icon frame, and OnLoad then sizes the control. An outside caller drives the icon blink by
 * calling callanimationtimer repeatedly.
 */
namespace TALVALIX
{
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Windows.Forms.Design;

    public class NoteViewer : UserControlExt
    {
        private bool _iswork;
        public bool isWork
        {
            get { return _iswork;}
        }

        private NoteViewer.TextSegment[] _paragraphs;
        public NoteViewer.TextSegment[] Segments
        {
            get
            {
                return _paragraphs;
            }
            set
            {
                _paragraphs = value;
                // Rendering runs at once, so a value assigned before the handle exists is only
                // stored, and OnHandleCreated draws it later.
                SetText();
            }
        }

        /// <summary>
        /// Clears the editor and appends each segment in order with its own color and font; the
        /// editor is writable only during the rebuild. Indent is the number of "\r\n" added after a
        /// segment's text, so a segment with null Text and Indent 2 appends two line breaks, while
        /// null Text with Indent 0 appends nothing.
        /// </summary>
        public void SetText()
        {
            // _islocked becomes true only in OnHandleCreated, which calls SetText itself, so
            // earlier calls can safely do nothing.
            if (_islocked == false) return;
            if (_paragraphs == null) return;
            TheBox.IsReadOnly = false;
            TheBox.Text = string.Empty;
            for (int i = 0; i < _paragraphs.Length; i++)
            {
                string text = null;
                if (_paragraphs[i].Text != null)
                {
                    if (_paragraphs[i].Localize) text = Translation.Translate(_paragraphs[i].Text);
                    else text = _paragraphs[i].Text;
                }
                for (int k = 0; k < _paragraphs[i].Indent; k++)
                {
                    text += "\r\n";
                }
                if (text != null) TheBox.AppendStyledText(text, _paragraphs[i].TextColor, _paragraphs[i].TextFont);
            }
            TheBox.IsReadOnly = true;
        }
        //--------------------------------------------------------------------- -
        public bool AutoHeightEnabled;
        public bool AutoHeight
        {
            get
            {
                return this.AutoHeightEnabled;
            }
            set
            {
                if (this.AutoHeightEnabled != value)
                {
                    this.AutoHeightEnabled = value;
                    AdjustHeight();
                }
            }
        }
        private bool _islocked;
        private bool _busylock;
        private HeightMoveMode _heightmove = HeightMoveMode.Move;
        public HeightMoveMode AutoHeightMove
        {
            get
            {
                return this._heightmove;
            }
            set
            {
                if (this._heightmove != value)
                {
                    this._heightmove = value;
                    AdjustHeight();
                }
            }
        }
        public bool ShouldSerializeAutoHeightMove()
        {
            if (_heightmove == HeightMoveMode.Move)
                return false;
            return true;
        }
        /// <summary>
        /// Sums each line's height times its wrap count to get the height the text needs, then
        /// changes the control's height by the difference from the editor's current height.
        /// Example: text needing 60 pixels in a 126-pixel editor gives diffpix -66, so the control
        /// shrinks by 66. In Keep mode Top moves by the opposite amount, so the bottom edge stays
        /// where it was; in Move mode Top stays and the bottom moves.
        /// </summary>
        public void AdjustHeight()
        {
            int height = 0, i, diffpix;
            if (AppLauncher.MainProcess == null) return;
            if (this._islocked == false) return;
            if (this.AutoHeightEnabled == false) return;

            // Lets the editor repaint and pending messages run, so line heights and wrap counts
            // match the current text and width before they are read.
            TheBox.Refresh();
            Application.DoEvents();

            for (i = 0; i < this.TheBox.Lines.Count; i++)
            {
                height = height + (this.TheBox.Lines[i].Height * this.TheBox.Lines[i].WrapCount);
            }
            diffpix = height - this.TheBox.Height;

            this.Height = this.Height + diffpix;

            if (this._heightmove == HeightMoveMode.Keep) this.Top = this.Top - diffpix;
        }
        //--------------------------------------------------------------------- -
        private IconType _icontype = IconType.Bell;

        public IconType Icon
        {
            get
            {
                return this._icontype;
            }
            set
            {
                if (this._icontype != value)
                {
                    _icontype = value;
                    // Shows the first frame of the new icon right away once the handle exists;
                    // before that, OnHandleCreated draws it.
                    if (_islocked == true) IconAnimation(false);
                }
            }
        }
        public bool ShouldSerializeIconType()
        {
            if (_icontype == IconType.Bell) return false;
            return true;
        }

        /// <summary>
        /// Animation frame counter; starting at 25 gives six calls without change before the first
        /// blink cycle.
        /// </summary>
        private int _aniframe = 25;
        public NoteViewer()
        {
            InitializeComponent();
            InitEvent();
            _iswork = true;
        }
        private void InitEvent()
        {
            menuitem1.Click += new System.EventHandler(this.menuitem1_Click);
            menuitem2.Click += new System.EventHandler(this.menuitem2_Click);
        }
        /// <summary>
        /// The private overload runs before base.OnHandleCreated, so HandleCreated subscribers see
        /// the text and icon already applied.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            OnHandleCreated();
            base.OnHandleCreated(e);
        }
        private void OnHandleCreated()
        {
            _islocked = true;
            this.SuspendLayout();
            SetText();
            IconAnimation(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// Advances the icon animation by one step. It does nothing until the constructor has
        /// finished, and _busylock makes a call that arrives while one is still running return
        /// immediately.
        /// </summary>
        public void callanimationtimer()
        {
            if (_iswork == false) return;
            if (_busylock == true) return;

            _busylock = true;
            AnimationTimer();
            _busylock = false;
        }
        /// <summary>
        /// Runs after OnHandleCreated has filled the editor, so AdjustHeight measures the real
        /// text.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            AdjustHeight();
        }
        /// <summary>
        /// Frames 1 to 19 toggle the icon, with even frames showing the second image and odd frames
        /// the first, so each run ends on the first image at frame 19. Frames 20 to 30 only count;
        /// at 30 the counter resets and the next call shows frame 1. This gives a cycle of 19
        /// blinking calls followed by 11 still ones.
        /// </summary>
        private void AnimationTimer()
        {
            if (_aniframe < 20)
            {
                if (_aniframe % 2 == 0) IconAnimation(true);
                else IconAnimation(false);
                _aniframe++;
                return;
            }
            if (_aniframe == 30) _aniframe = 0;
            _aniframe++;
        }
        private void menuitem1_Click(object sender, System.EventArgs e)
        {
            TheBox.Copy();
        }
        private void menuitem2_Click(object sender, System.EventArgs e)
        {
            this.TheBox.Selection.SelectAll();
        }
        /// <summary>
        /// true selects the second image of the current icon type and false the first; any value
        /// other than Bell uses the book images.
        /// </summary>
        private void IconAnimation(bool x)
        {
            if (x)
            {
                if (_icontype == IconType.Bell) picicon.Image = Control_Images.bell2;
                else picicon.Image = Control_Images.book2;
                return;
            }
            if (_icontype == IconType.Bell) picicon.Image = Control_Images.bell1;
            else picicon.Image = Control_Images.book1;
        }
        #region Default

        private System.ComponentModel.IContainer container;
        private TooltipLabel pictureHolder;
        private CodeEditor TheBox;
        private System.Windows.Forms.PictureBox picicon;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private LocalizedToolStripMenuItem menuitem1;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private LocalizedToolStripMenuItem menuitem2;

        /// <summary>
        /// The context menu was created with this container, so disposing the container releases
        /// it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && container != null)
            {
                container.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pictureHolder, a TooltipLabel, fills the control. Its 44-pixel left padding leaves room
        /// for the 24-by-24 icon placed at (10, 10), and the docked editor fills the rest. The
        /// editor's context menu offers copy (Ctrl+C) and select all (Ctrl+A), which InitEvent
        /// wires to their handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.container = new System.ComponentModel.Container();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.container);
            this.menuitem1 = new LocalizedToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitem2 = new LocalizedToolStripMenuItem();
            this.pictureHolder = new TooltipLabel();
            this.TheBox = new CodeEditor();
            this.picicon = new System.Windows.Forms.PictureBox();
            this.contextMenu.SuspendLayout();
            this.pictureHolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TheBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picicon)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitem1,
            this.toolStripMenuItem1,
            this.menuitem2});
            this.contextMenu.Size = new System.Drawing.Size(165, 76);
            // 
            // menuitem1
            // 
            this.menuitem1.Image = ACPI_ObjectExplorer_Images.copy;
            this.menuitem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.menuitem1.Size = new System.Drawing.Size(164, 22);
            this.menuitem1.LanguageKey = "TEXT_COPY";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Size = new System.Drawing.Size(161, 6);
            // 
            // menuitem2
            // 
            this.menuitem2.Image = ACPI_ObjectExplorer_Images.select_all;
            this.menuitem2.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.menuitem2.Size = new System.Drawing.Size(164, 22);
            this.menuitem2.LanguageKey = "TEXT_SELECT_ALL";
            // 
            // pictureHolder
            // 
            this.pictureHolder.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pictureHolder.Controls.Add(this.TheBox);
            this.pictureHolder.Controls.Add(this.picicon);
            this.pictureHolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureHolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 1.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pictureHolder.Location = new System.Drawing.Point(0, 0);
            this.pictureHolder.Padding = new System.Windows.Forms.Padding(44, 8, 9, 13);
            this.pictureHolder.Size = new System.Drawing.Size(150, 150);
            this.pictureHolder.TabIndex = 30;
            this.pictureHolder.TabStop = false;
            // 
            // TheBox
            // 
            this.TheBox.ContextMenuStrip = this.contextMenu;
            this.TheBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TheBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TheBox.IsReadOnly = true;
            this.TheBox.LineWrap.Mode = ScintillaNet.WrapMode.Word;
            this.TheBox.Location = new System.Drawing.Point(44, 11);
            this.TheBox.Margin = new System.Windows.Forms.Padding(30, 5, 5, 3);
            this.TheBox.Margins.Margin1.Width = 0;
            this.TheBox.Size = new System.Drawing.Size(97, 126);
            this.TheBox.Styles.BraceBad.FontName = "Verdana";
            this.TheBox.Styles.BraceLight.FontName = "Verdana";
            this.TheBox.Styles.ControlChar.FontName = "Verdana";
            this.TheBox.Styles.Default.FontName = "Verdana";
            this.TheBox.Styles.IndentGuide.FontName = "Verdana";
            this.TheBox.Styles.LastPredefined.FontName = "Verdana";
            this.TheBox.Styles.LineNumber.FontName = "Verdana";
            this.TheBox.Styles.Max.FontName = "Verdana";
            this.TheBox.TabIndex = 6;
            // 
            // picicon
            // 
            this.picicon.Location = new System.Drawing.Point(10, 10);
            this.picicon.Size = new System.Drawing.Size(24, 24);
            this.picicon.TabIndex = 3;
            this.picicon.TabStop = false;
            // 
            // NoteViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureHolder);
            this.contextMenu.ResumeLayout(false);
            this.pictureHolder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TheBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picicon)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
    
        /// <summary>
        /// One piece of text for SetText, carrying its color, font, optional translation and count
        /// of trailing line breaks. Localize, Indent, TextColor and TextFont default to true, 1,
        /// black and 8.25-point Arial.
        /// </summary>
        public class TextSegment
        {
            private string _text;

            private bool _islangtext = true;

            [DefaultValue(true)]
            public bool Localize
            {
                get
                {
                    return this._islangtext;
                }
                set
                {
                    this._islangtext = value;
                }
            }
            //---------------------------------------------------------------------
            private byte _paradrawline = 1;

            [DefaultValue((byte)1)]
            public byte Indent
            {
                get
                {
                    return this._paradrawline;
                }
                set
                {
                    this._paradrawline = value;
                }
            }
            //---------------------------------------------------------------------
            [DefaultValue((string)null)]
            public string Text
            {
                get
                {
                    return this._text;
                }
                set
                {
                    this._text = value;
                }
            }
            //---------------------------------------------------------------------
            private Color _textcolor = Color.Black;
            public Color TextColor 
            {
                get
                {
                    return this._textcolor;
                }
                set
                {
                    this._textcolor = value;
                }
            }
            private bool ShouldSerializeTextColor()
            {
                if (this._textcolor != Color.Black) return true;
                return false;
            }
            //---------------------------------------------------------------------
            private Font _textfont = __textfont;
            private static readonly Font __textfont = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);

            public Font TextFont
            {
                get
                {
                    return this._textfont;
                }
                set
                {
                    this._textfont = value;
                }
            }
            private bool ShouldSerializeTextFont()
            {
                // Compares references, so any font assigned to the property is written out, even
                // one equal to the default; only the shared static default is skipped.
                if ((object)this._textfont != (object)__textfont) return true;
                return false;
            }

        }

        public enum IconType
        {
            Bell = 0,
            Book = 1
        }

        /// <summary>
        /// Keep holds the bottom edge in place when AdjustHeight resizes, and Move leaves Top
        /// unchanged. ShouldSerializeAutoHeightMove writes the value only when it is Keep.
        /// </summary>
        public enum HeightMoveMode
        {
            Keep = 0,
            Move = 1
        }
    }
}
