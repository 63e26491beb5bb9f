/*
 * Extends the list view so its contents can go to the clipboard in several formats, and so
 * hovering a chosen subitem column shows a native tooltip. CopySelectedItems joins the selected
 * rows itself. CopyAsRtf and CopyAsHtml first ask GetTextAndRtf or GetTextAndHtml to build plain
 * text plus a formatted copy of the header and all rows, then write both to one DataObject.
 * SetHtmlClipboard wraps an HTML fragment in the header with byte offsets that the HTML clipboard
 * format needs. The mouse handlers share isMouseInside, lastHoveredItem and toolTipHandle, so a
 * tooltip shows only while the pointer is inside the control and is rebuilt only when the hovered
 * item changes.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Resources;    

using TALVALIX.Windowing;

namespace TALVALIX
{
	public partial class ClipboardListView : FlickerFreeListView
	{
		#region Class Variables
		/// <summary>
		/// Width in characters used by the overloads of GetTextAndRtf and GetTextAndHtml that take
		/// no width; each padded cell is filled with spaces up to this width.
		/// </summary>
		private const int DefaultColumnWidth =35;
        /// <summary>
        /// Index of the subitem whose bounds trigger the tooltip; the default of -1 fails the range
        /// check in OnMouseMove, so no tooltip shows until a valid index is set.
        /// </summary>
        private int toolTipSubItemIndex = -1;
		/// <summary>
		/// Handle of the tooltip now shown, passed by ref so NativeToolTip.Show can store it and
		/// NativeToolTip.Hide can act on it.
		/// </summary>
		private IntPtr toolTipHandle = IntPtr.Zero;
        /// <summary>
        /// Set by OnMouseEnter and cleared by OnMouseLeave; OnMouseMove only looks up items while
        /// this is true.
        /// </summary>
        private bool isMouseInside = false;
        /// <summary>
        /// Item whose tooltip is now shown; it stops the tooltip from being recreated on every move
        /// inside the same cell.
        /// </summary>
        private ListViewItem lastHoveredItem = null;
		#endregion			
        #region Properties
        public int ToolTipSubItemIndex 
        { 
            get 
            { 
                return toolTipSubItemIndex; 
           } 
            set 
            { 
                toolTipSubItemIndex = value;
            }
        }
        #endregion
        #region Methods
        #region Public
        /// <SUMMARY VERB="Copy" CONTEXT="Listview Object">
        /// Copy selected listview items to clipboad.
        /// </SUMMARY>
        /// <returns> No return value</returns>
        public void CopySelectedItems()
        {
            try
            {
                StringBuilder sbuilder = new StringBuilder();
                // The body runs once and leaves through the break after the clipboard is set.
                while (true)
                {
                    // Collects the same text as sbuilder but keeps each subitem's color and font
                    // style, so the RTF copy looks like the list.
                    TooltipRichTextBox richTxt = new TooltipRichTextBox();
                    richTxt.Font = new Font("Courier New", 8.25F, FontStyle.Regular, 
					GraphicsUnit.Point, ((System.Byte)(0)));
                    richTxt.ForeColor = Color.Black;
                    foreach (ListViewItem i in SelectedItems)
                    {
                        // Writes ": " between two neighbouring subitems only when both are
                        // non-empty. For example, "A","B" gives "A: B", but "A","","C" gives "AC",
                        // because neither check passes across the empty cell.
                        for (int j = 0; j < i.SubItems.Count; j++)
                        {
                            if (j > 0 && i.SubItems[j - 1].Text.Length > 0 && i.SubItems[j].Text.Length  > 0)                            
                            {
                                sbuilder.Append(": ");
                                // The separator takes the color and style of the subitem before
                                // it.
                                richTxt.AppendFormatted(": ", i.SubItems[j - 1].ForeColor, 
								i.SubItems[j - 1].Font.Style);
                            }
                            sbuilder.Append(i.SubItems[j].Text);
                            richTxt.AppendFormatted(i.SubItems[j].Text, i.SubItems[j].ForeColor, 
							i.SubItems[j].Font.Style);
                        }
                        // Each selected row ends with a newline in both versions, so a single row
                        // still ends in a line break.
                        sbuilder.Append(Environment.NewLine);
                        richTxt.AppendText(Environment.NewLine);
                    }
                    string plain = sbuilder.ToString();
                    string rtf = richTxt.Rtf;
                    // Text and Rtf go into the same DataObject, so a paste target can pick
                    // whichever format it supports.
                    DataObject data = new DataObject();
                    data.SetData(DataFormats.Text, plain);
                    data.SetData(DataFormats.Rtf, rtf);
                    // Passing true asks the clipboard to keep the data after this application
                    // exits.
                    Clipboard.SetDataObject(data, true);
                    break;
                }
            }
            catch (Exception e)
            {
                // Any failure is reported to the user and nothing is rethrown, so callers never
                // see an exception.
                Translation.Messages.ShowError(e.Message, Translation.Messages.TextMode.Literal);
            }
        }
        /// <SUMMARY VERB="Copy" CONTEXT="Listview Object">
        /// Build plain text and rich text of the listview columns and items.
        /// </SUMMARY> 
        /// <RETURN TYPE="Boolean">True is success else false.</RETURN>  
        /// <param NAME="clipboardString">A string to store the plain text on success.
        /// </param>
        /// <param NAME="rtf">A string to store the rich text on success.</param>
        public Boolean GetTextAndRtf(ref string clipboardString, ref string rtf)
		{
			// Delegates with DefaultColumnWidth, so each padded cell is 35 characters wide.
			return GetTextAndRtf(ref clipboardString, ref rtf, DefaultColumnWidth);
		}
		
        /// <SUMMARY VERB="Copy" CONTEXT="Listview Object">
        /// Build plain text and rich text of the listview columns and items.
        /// </SUMMARY>   
        /// <RETURN TYPE="Boolean">True is success else false.</RETURN>  
        /// <param NAME="clipboardString">A string to store the plain text on success.
        /// </param>
        /// <param NAME="rtf">A string to store the rich text on success.</param>
        /// <param NAME="columnWdith">The column width to fit the listview items.
        /// </param>
		public Boolean GetTextAndRtf(ref string clipboardString, ref string rtf, int columnWidth)
		{
            Boolean flag;
			try
			{
				StringBuilder sb = new StringBuilder();
				while (true)
				{
                    TooltipRichTextBox richTxt = new TooltipRichTextBox();
                    richTxt.Font = new Font("Courier New", 8.25F, FontStyle.Regular, 
					GraphicsUnit.Point, ((System.Byte)(0)));
                    richTxt.ForeColor = Color.Black;
                    // Header row: each column title is bold and underlined, and every title except
                    // the last is followed by spaces that fill it to columnWidth.
                    for (int c = 0; c < Columns.Count; c++)
                    {
                        // With the width 35, the title "Name" gets 31 spaces. A title longer than
                        // columnWidth gives a negative padding, the loop adds no spaces, and the
                        // next column follows it directly.
                        int padding = columnWidth - Columns[c].Text.Length;
                        sb.Append(Columns[c].Text);
                        richTxt.AppendFormatted(Columns[c].Text, richTxt.ForeColor, 
                        FontStyle.Bold | FontStyle.Underline);
                        if (c < Columns.Count - 1)
                        {
                            StringBuilder header = new StringBuilder();
                            for (int k = 0; k < padding; k++)
                            {
                                header.Append(" ");
                            }
                            sb.Append(header);
                            // The header padding is bold but not underlined, so the underline
                            // covers only the title text.
                            richTxt.AppendFormatted(header.ToString(), richTxt.ForeColor, FontStyle.Bold);
                        }
                    }
                    // Two newlines leave a blank line between the header and the first row.
                    sb.Append(Environment.NewLine);
                    sb.Append(Environment.NewLine);
                    richTxt.AppendText(Environment.NewLine);
                    richTxt.AppendText(Environment.NewLine);
                    foreach (ListViewItem i in Items)
                    {
                        for (int j = 0; j < i.SubItems.Count; j++)
                        {
                            // Rows are padded like the header, but each cell's padding takes that
                            // subitem's color and style. The last subitem gets no padding, so rows
                            // carry no trailing spaces.
                            int padding = columnWidth - i.SubItems[j].Text.Length;
                            sb.Append(i.SubItems[j].Text);
                            richTxt.AppendFormatted(i.SubItems[j].Text, i.SubItems[j].ForeColor, 
                            i.SubItems[j].Font.Style);
                            if (j < i.SubItems.Count - 1)
                            {                              
                                StringBuilder builder = new StringBuilder();
                                for (int k = 0; k < padding; k++)
                                {
                                    builder.Append(" ");
                                }
                                sb.Append(builder);
                                richTxt.AppendFormatted(builder.ToString(), i.SubItems[j].ForeColor, 
                                i.SubItems[j].Font.Style);
                            }
                        }
                        sb.Append(Environment.NewLine);
                        richTxt.AppendText(Environment.NewLine);
                    }
                    // The ref outputs are set only on success; after an exception they keep what
                    // the caller passed in.
                    clipboardString = sb.ToString();
                    rtf = richTxt.Rtf;
                    flag = true;
                    break;
                }
			}
			catch (Exception e)
			{
				Translation.Messages.ShowError(e.Message, Translation.Messages.TextMode.Literal);
                // The error has already been shown, so callers only need to check the returned
                // flag.
                flag = false;
			}
            return flag;
		}
        /// <SUMMARY VERB="Copy" CONTEXT="Listview Object">
        /// Copy listview data as plain text and rich text in clipboard.
        /// </SUMMARY>
        public void CopyAsRtf()
        {
            try
            {
                string s1 = null;
                string s2 = null;
                // GetTextAndRtf shows its own error message and returns false, which leaves the
                // clipboard unchanged here.
                Boolean isSuccess = GetTextAndRtf(ref s1, ref s2);
                while (true)
                {
                    // Both strings start as null and are replaced only on success, so this check
                    // also guards against a partial result.
                    if (isSuccess && s1 != null && s2 != null)
                    {
                        DataObject data = new DataObject();
                        data.SetData(DataFormats.Text, s1);
                        data.SetData(DataFormats.Rtf, s2);
                        Clipboard.SetDataObject(data, true);
                    }
                    break;
                }
            }
            catch (Exception e)
            {
                Translation.Messages.ShowError(e.Message, Translation.Messages.TextMode.Literal);
            }
        }    
        /// <SUMMARY VERB="Copy" CONTEXT="Listview Object">
        /// Build tab separated text and an html table of the listview items.
        /// </SUMMARY>     
        /// <RETURN TYPE="Boolean">True is success else false.</RETURN>  
        /// <param NAME="clipboardString">A string to store complete data.
        /// </param>
        /// <param NAME="htmlString">A string to store the html table.
        /// </param>
        public Boolean GetTextAndHtml(ref string clipboardString, ref string htmlString)
        {
            return GetTextAndHtml(ref clipboardString, ref htmlString, DefaultColumnWidth);
        }
        
        /// <SUMMARY VERB="Copy" CONTEXT="Listview Object">
        /// Build tab separated text and an html table of the listview items.
        /// </SUMMARY> 
        /// <RETURN TYPE="Boolean">True is success else false.</RETURN>   
        /// <param NAME="clipboardString">A string to store complete data.
        /// </param>
        /// <param NAME="htmlString">A string to store the html table.
        /// </param>        
        public Boolean GetTextAndHtml(ref string clipboardString, ref string htmlString, int columnWidth)
        {
			try
			{
				StringBuilder sb = new StringBuilder();
				while (true)
				{
                    // sb gets the tab-separated text and sb1 the HTML table; both are built side
                    // by side from the same columns and items.
                    StringBuilder sb1 = new StringBuilder();
                    sb1.Append("<table border=\"1\" cellpadding=\"3\" cellspacing=\"0\">");
                    sb1.Append("<tr>");
                    for (int c = 0; c < Columns.Count; c++)
                    {
                        sb.Append(Columns[c].Text);
                        // Column titles go into ordinary td cells of the first table row, and the
                        // text is placed as it stands.
                        sb1.AppendFormat("<td>{0}</td>", Columns[c].Text);
                        if (c < Columns.Count - 1)
                        {
                            // Tabs go only between cells, so no line ends with a tab.
                            sb.Append("\t");
                        }
                    }
                    sb1.Append("</tr>");
                    sb.Append(Environment.NewLine);
                    sb.Append(Environment.NewLine);
                    // The empty row matches the blank line that the two newlines leave in the
                    // plain text.
                    sb1.Append("<tr></tr>");

                    foreach(ListViewItem itm in Items)
                    {
                        sb1.Append("<tr>");
                        for (int i = 0; i < itm.SubItems.Count; i++)
                        {
                            sb.Append(itm.SubItems[i].Text);
                            sb1.AppendFormat("<td>{0}</td>", itm.SubItems[i].Text);
                            if (i < itm.SubItems.Count - 1)
                            {
                                sb.Append("\t");
                            }
                        }
                        sb1.Append("</tr>");
                        sb.Append(Environment.NewLine);
                    }
                    sb1.Append("</table>");
                    clipboardString = sb.ToString();
                    htmlString = sb1.ToString();
                    // Returning inside the loop ends the method; the ref outputs are set just
                    // before it.
                    return true;
                }
            }
            catch (Exception e)
            {
                Translation.Messages.ShowError(e.Message, Translation.Messages.TextMode.Literal);
                // The error has already been reported, and the ref outputs still hold whatever the
                // caller passed in.
                return false;
            }
        }
        /// <SUMMARY VERB="Copy" CONTEXT="Listview Object">
        /// Copy listview items as html table and text to clipboad.
        /// </SUMMARY>
        public void CopyAsHtml()
        {            
            try
            {  
                String cbText = null;
                String htmlText = null;
                // Like CopyAsRtf, this writes to the clipboard only when both strings were built.
                Boolean isSuccess = GetTextAndHtml(ref cbText, ref htmlText);
                while (true)
                {
                    if (isSuccess && cbText != null && htmlText != null)
                    {                       
                        // The tab-separated text is passed as dataSource, so a paste target that
                        // does not take HTML gets plain text.
                        SetHtmlClipboard(htmlText, cbText);
                    }
                    break;
                }
            }
            catch (Exception e)
            {
                Translation.Messages.ShowError(e.Message, Translation.Messages.TextMode.Literal);                
            }
        }
        /// <SUMMARY VERB="Copy" CONTEXT="Listview Object">
        /// Copy html formated table as html to the clipboard.
        /// </SUMMARY>
        /// <RETURN TYPE="None">Write on clipboard directly.</RETURN>  
        /// <param NAME="htmlText">A string which contains all &lt;tr&gt;&lt;td&gt;
        /// data.</param>         
        public static void SetHtmlClipboard(string htmlText)
		{
			 // With a null dataSource, only the HTML format is placed on the clipboard.
			 SetHtmlClipboard(htmlText, null);
		}
        /// <SUMMARY VERB="Copy" CONTEXT="Listview Object">
        /// Copy html formated table as html to the clipboard.
        /// </SUMMARY>
        /// <RETURN TYPE="None">Write on clipboard directly.</RETURN>  
        /// <param NAME="htmlText">A string which contains all &lt;tr&gt;&lt;td&gt;
        /// data.</param> 
        /// <param NAME="dataSource">A string which you want to paste as Texton 
        /// pasting.</param>         
        public static void SetHtmlClipboard(string htmlText, string dataSource)
        {
            Encoding enc = Encoding.UTF8;
            // Header of the HTML clipboard format. Each offset is written as six zero-padded
            // digits, so the header keeps one byte length whatever the offsets are, as long as
            // each fits in six digits.
            string html = "Version:0.9\r\nStartHTML:{0:000000}\r\nEndHTML:{1:000000}\r\nStartFragment:{2:000000}\r\nEndFragment:{3:000000}\r\n";
            string startfragment = "<html>\r\n<head>\r\n<meta http-equiv=\"Content-Type\" content=\"text/html; charset=" + enc.WebName + "\">\r\n<title>HTML clipboard</title>\r\n</head>\r\n<body>\r\n<!--StartFragment-->";
            string endfragment = "<!--EndFragment-->\r\n</body>\r\n</html>\r\n";

            // Byte length of the header with zeros filled in: 13 + 18 + 16 + 22 + 20 = 89 bytes.
            // Because the digit count is fixed, this also equals the length of the final header,
            // so content starts at offset 89.
            int starthtml = enc.GetByteCount(string.Format(html, 0, 0, 0, 0));
            int startfragmentindex = enc.GetByteCount(startfragment);
            // Offsets count bytes, not characters, so every length is taken in UTF-8; a non-ASCII
            // character in the table adds more than one byte.
            int endfragmentindex = enc.GetByteCount(htmlText);
            int endhtml = enc.GetByteCount(endfragment);

            // The offsets build up from the lengths: StartHTML = header, StartFragment = header +
            // prefix, EndFragment = that + fragment, EndHTML = that + suffix. With an 89-byte
            // header, a 150-byte prefix, a 40-byte fragment and a 36-byte suffix, this gives 89,
            // 239, 279 and 315.
            html = string.Format(html, starthtml, starthtml + startfragmentindex + endfragmentindex + endhtml, starthtml + startfragmentindex, starthtml + startfragmentindex + endfragmentindex);

            DataObject obj = new DataObject();
            // The bytes are joined in exactly the order the offsets assume: header, prefix,
            // fragment, suffix.
            obj.SetData(DataFormats.Html, new MemoryStream(enc.GetBytes(html + startfragment + htmlText + endfragment)));

            while (true)
            {
                if (dataSource != null)
                {
                    // The plain text goes into the same DataObject, so both formats are on the
                    // clipboard at once.
                    obj.SetData(DataFormats.Text, dataSource);                    
                    break;
                }
                break;
            }
            // One SetDataObject call replaces the whole clipboard; true keeps the data there after
            // this application exits.
            Clipboard.SetDataObject(obj, true);
        }
        #endregion
        #endregion

        #region Event Handlers
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Boolean isTouched = false;
            if (isMouseInside)
            {
                // Hit-testing runs only while the pointer is inside the control.
                ListViewItem item = GetItemAt(e.X, e.Y);
                // A tooltip needs item tooltip text and a ToolTipSubItemIndex that points at an
                // existing subitem of that item; otherwise isTouched stays false and any shown
                // tooltip is hidden below.
                if (item != null && item.ToolTipText != null
                    && item.ToolTipText.Length > 0 && item.SubItems.Count > 0
                    && this.toolTipSubItemIndex >= 0 && this.toolTipSubItemIndex < item.SubItems.Count)
                {
                    Rectangle rect = item.SubItems[this.toolTipSubItemIndex].Bounds;
                    // Only the chosen column's cell counts, and its edges are inclusive, so the
                    // pointer can be over the item yet outside that cell.
                    if (e.X >= rect.Left && e.Y >= rect.Top && e.X <= rect.Right && e.Y <= rect.Bottom)
                    {
                        isTouched = true;
                        // Moving within the same cell keeps the existing tooltip; the old one is
                        // hidden before a new one is shown only when the item changes.
                        if (item != lastHoveredItem)
                        {
                            lastHoveredItem = item;
                            NativeToolTip.Hide(ref toolTipHandle);
                            NativeToolTip.Show(Handle, item.ToolTipText, Screen.PrimaryScreen.Bounds.Width, ref toolTipHandle);
                        }
                    }
                }
            }
            // Leaving the cell clears lastHoveredItem, so coming back to the same item shows its
            // tooltip again.
            if (!isTouched)
            {
                lastHoveredItem = null;
                NativeToolTip.Hide(ref toolTipHandle);
            }
        }  
        
        protected override void OnMouseLeave(EventArgs e)
        {            
            base.OnMouseLeave(e);
            while(true)
            {
                // Clearing this stops OnMouseMove from looking up items, so the next move event
                // hides any shown tooltip.
                isMouseInside = false;
                break;
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {            
            base.OnMouseEnter(e);
            while(true)
            {
                // Lets OnMouseMove start hit-testing items again.
                isMouseInside = true;
                break;
            }
        }           
		#endregion
	}
}
