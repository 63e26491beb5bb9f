/*
 * Draws a grid of text cells and hosted controls inside a collapsible panel, with an optional
 * extra panel placed below the rows. Column widths come from a percent array normalized to sum to
 * 100, and each row is HeaderHeight tall. Sizing and normalization do nothing until the window
 * handle exists: OnHandleCreated sets isLayoutReady, after which CalculateExpandedSize,
 * LayoutPanelBox and NormalizeColumnPercents do real work. RowCount, PanelBoxHight and PanelBox
 * keep ExpandedSize and Height in step. OnPaint computes column lines, row lines, text placement
 * and child control positions on every repaint, reading the per-cell arrays in row-major order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace TALVALIX
{
    public class ExpandableTable : CollapsiblePanel
    {
        /// <summary>
        /// Stored as a byte; Center is 0, so it is the default for defaultAlignment and for new
        /// elements of alignment arrays.
        /// </summary>
        public enum Alignment : byte
        {
            Center = 0,
            Left = 1,
            Right = 2
        }

        /// <summary>
        /// Kept in the range 1 to 100 by the Columns setter.
        /// </summary>
        private int columns = 4;

        private int rowCount;

        /// <summary>
        /// One percent per column; once normalized the entries are non-negative and sum to 100.
        /// </summary>
        private int[] columnPercents;

        /// <summary>
        /// Per-cell arrays such as this one are indexed row by row, so cell (row r, column c) is at
        /// r * columns + c, with row 0 being the title row.
        /// </summary>
        private string[] cellTexts;

        private Control[] cellControls;

        private Font tableTextFont = Control.DefaultFont;

        private Font tableTitleFont = Control.DefaultFont;

        private Color tableTextColor = Color.Black;

        private Color tableTitleColor = Color.Black;

        private Color[] cellTextColors;

        private Font[] cellFonts;

        /// <summary>
        /// A per-cell value here replaces the default quarter-of-HeaderHeight margin for both text
        /// and controls in that cell.
        /// </summary>
        private int[] cellMargins;

        private Alignment defaultAlignment;

        /// <summary>
        /// Indexed per cell, not per row, and it takes precedence over columnAlignments when long
        /// enough to cover the cell.
        /// </summary>
        private Alignment[] rowAlignments;

        private Alignment[] columnAlignments;

        private int panelBoxHeight;

        private Panel panelBox;

        /// <summary>
        /// False until OnHandleCreated runs; while false, size and percent calculations return
        /// their inputs unchanged.
        /// </summary>
        private bool isLayoutReady;

        private System.ComponentModel.IContainer components = null;

        public int RowCount
        {
            get
            {
                return rowCount;
            }
            // Negative values clamp to 0. A change recomputes ExpandedSize and resizes only while
            // expanded, so a collapsed table keeps its collapsed height.
            set
            {
                if (rowCount != value)
                {
                    if (value < 0)
                    {
                        rowCount = 0;
                    }
                    else
                    {
                        rowCount = value;
                    }
                    ExpandedSize = CalculateExpandedSize();
                    if (IsExpanded && ExpandedSize != Height)
                    {
                        Height = ExpandedSize;
                    }
                }
            }
        }

        public virtual int Columns
        {
            get
            {
                return columns;
            }
            // Values clamp to 1..100, which also keeps GetDefaultColumnPercents from dividing by
            // zero. The percents are renormalized to the new count, which replaces them with even
            // defaults once the lengths differ.
            set
            {
                if (columns != value)
                {
                    if (value <= 100)
                    {
                        if (value >= 1)
                        {
                            columns = value;
                        }
                        else
                        {
                            columns = 1;
                        }
                    }
                    else
                    {
                        columns = 100;
                    }
                    columnPercents = NormalizeColumnPercents(columnPercents);
                }
            }
        }

        public virtual int[] ColumnsDistancePercent
        {
            // A null or wrong-length array is replaced by even defaults and stored, so the getter
            // always returns an array with one entry per column.
            get
            {
                if (columnPercents == null || columnPercents.Length != columns)
                {
                    columnPercents = GetDefaultColumnPercents();
                }
                return columnPercents;
            }
            // The assigned array is normalized in place when its length matches, so the caller's
            // own array may be modified.
            set
            {
                if (columnPercents != value)
                {
                    columnPercents = value;
                    columnPercents = NormalizeColumnPercents(columnPercents);
                }
            }
        }

        /// <summary>
        /// Splits 100 evenly and gives the remainder to the last column; for 3 columns, share is 33
        /// and the result is {33, 33, 34}.
        /// </summary>
        private int[] GetDefaultColumnPercents()
        {
            if (columns < 0)
            {
                columns = 1;
            }
            int[] array = new int[columns];
            int share = 100 / columns;
            int sum = 0;
            for (int index = 0; index < columns; index++)
            {
                if (index >= columns - 1)
                {
                    array[index] = 100 - sum;
                }
                else
                {
                    array[index] = share;
                    sum += share;
                }
            }
            return array;
        }

        /// <summary>
        /// Before layout is ready the array passes through untouched, so the values set in the
        /// designer survive until the handle exists.
        /// </summary>
        private int[] NormalizeColumnPercents(int[] percents)
        {
            if (!isLayoutReady)
            {
                return percents;
            }
            if (columns < 0)
            {
                columns = 1;
            }
            if (percents == null || percents.Length != columns)
            {
                return GetDefaultColumnPercents();
            }
            // Runs a running total, trimming any entry that would push it past 100 and stretching
            // the last entry to fill it. For example, {50, 40, 30} becomes {50, 40, 10}, {20, 20,
            // 20} becomes {20, 20, 60}, and negative entries first become 0.
            int sum = 0;
            for (int index = 0; index < columns; index++)
            {
                if (percents[index] < 0)
                {
                    percents[index] = 0;
                }
                if (sum > 100)
                {
                    sum = 100;
                }
                int total = sum + percents[index];
                if (total > 100)
                {
                    percents[index] = 100 - sum;
                    sum += percents[index];
                }
                else if (index >= columns - 1)
                {
                    if (total < 100)
                    {
                        percents[index] = 100 - sum;
                    }
                }
                else
                {
                    sum += percents[index];
                }
            }
            return percents;
        }

        public string[] CellTexts
        {
            get
            {
                return cellTexts;
            }
            set
            {
                cellTexts = value;
            }
        }

        public Control[] CellControls
        {
            get
            {
                return cellControls;
            }
            set
            {
                cellControls = value;
            }
        }

        public Font TableTextFont
        {
            get
            {
                return tableTextFont;
            }
            set
            {
                tableTextFont = value;
                if (tableTextFont == null)
                {
                    tableTextFont = Control.DefaultFont;
                }
            }
        }

        /// <summary>
        /// WinForms designer convention: the property is persisted only when this returns true,
        /// meaning the font differs from Control.DefaultFont.
        /// </summary>
        public bool ShouldSerializeTableTextFont()
        {
            return !(tableTextFont == Control.DefaultFont);
        }

        public Font TableTitleFont
        {
            get
            {
                return tableTitleFont;
            }
            set
            {
                tableTitleFont = value;
                if (tableTitleFont == null)
                {
                    tableTitleFont = Control.DefaultFont;
                }
            }
        }

        public bool ShouldSerializeTableTitleFont()
        {
            return !(tableTitleFont == Control.DefaultFont);
        }

        public Color TableTextColor
        {
            get
            {
                return tableTextColor;
            }
            // Color.Empty is treated as unset and replaced by black, matching the serialization
            // check below.
            set
            {
                tableTextColor = value;
                if (!(tableTextColor == Color.Empty))
                {
                    return;
                }
                tableTextColor = Color.Black;
            }
        }

        public bool ShouldSerializeTableTextColor()
        {
            return tableTextColor != Color.Black;
        }

        public Color TableTitleColor
        {
            get
            {
                return tableTitleColor;
            }
            set
            {
                tableTitleColor = value;
                if (!(tableTitleColor == Color.Empty))
                {
                    return;
                }
                tableTitleColor = Color.Black;
            }
        }

        public bool ShouldSerializeTableTitleColor()
        {
            return tableTitleColor != Color.Black;
        }

        public Color[] CellTextColors
        {
            get
            {
                return cellTextColors;
            }
            set
            {
                cellTextColors = value;
            }
        }

        public Font[] CellFonts
        {
            get
            {
                return cellFonts;
            }
            set
            {
                cellFonts = value;
            }
        }

        public int[] CellMargins
        {
            get
            {
                return cellMargins;
            }
            set
            {
                cellMargins = value;
            }
        }

        public Alignment DefaultAlignment
        {
            get
            {
                return defaultAlignment;
            }
            set
            {
                defaultAlignment = value;
            }
        }

        public Alignment[] RowAlignments
        {
            get
            {
                return rowAlignments;
            }
            set
            {
                rowAlignments = value;
            }
        }

        public Alignment[] ColumnAlignments
        {
            get
            {
                return columnAlignments;
            }
            set
            {
                columnAlignments = value;
            }
        }

        /// <summary>
        /// Height of the hosted PanelBox; a change updates ExpandedSize and, while expanded, the
        /// control's Height.
        /// </summary>
        public virtual int PanelBoxHight
        {
            get
            {
                return panelBoxHeight;
            }
            set
            {
                if (panelBoxHeight != value)
                {
                    panelBoxHeight = value;
                    ExpandedSize = CalculateExpandedSize();
                    if (IsExpanded && ExpandedSize != Height)
                    {
                        Height = ExpandedSize;
                    }
                }
            }
        }

        public virtual Panel PanelBox
        {
            get
            {
                return panelBox;
            }
            // Assigning a new panel positions it at once, but only after the layout is ready.
            set
            {
                if (panelBox != value)
                {
                    panelBox = value;
                    LayoutPanelBox();
                }
            }
        }

        public override int ExpandedSize
        {
            get
            {
                return base.ExpandedSize;
            }
            set
            {
                base.ExpandedSize = value;
            }
        }

        public ExpandableTable()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Layout must be enabled before base handling, so that any layout or paint triggered there
        /// sees real sizes.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            InitializeLayout();
            base.OnHandleCreated(e);
        }

        /// <summary>
        /// The flag is set first because CalculateExpandedSize and NormalizeColumnPercents both
        /// return early while it is false.
        /// </summary>
        private void InitializeLayout()
        {
            isLayoutReady = true;
            SuspendLayout();
            ExpandedSize = CalculateExpandedSize();
            columnPercents = NormalizeColumnPercents(columnPercents);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Total height is one header plus rowCount rows plus a 1-pixel line, plus the panel
        /// height, a 2-pixel gap and the margin when a panel exists. With HeaderHeight 20 and 3
        /// rows that gives 81; adding a 50-pixel panel with margin 3 gives 136. Before layout it
        /// returns the current Height, so nothing changes.
        /// </summary>
        private int CalculateExpandedSize()
        {
            int margin = 0;
            if (isLayoutReady)
            {
                if (panelBox == null)
                {
                    return (rowCount + 1) * HeaderHeight + 1;
                }
                // Positions the panel as a side effect and reuses the margin it returns.
                margin = LayoutPanelBox();
                return (rowCount + 1) * HeaderHeight + 1 + (panelBoxHeight + (2 + margin));
            }
            return Height;
        }

        /// <summary>
        /// Puts the panel 2 pixels below the last row line and insets it by the margin on the left
        /// and right. It returns the margin so that CalculateExpandedSize can add it to the height,
        /// or 0 when nothing was laid out.
        /// </summary>
        public int LayoutPanelBox()
        {
            int margin = 0;
            if (isLayoutReady && panelBox != null)
            {
                margin = GetPanelMargin();
                panelBox.Height = panelBoxHeight;
                panelBox.Width = Width - 2 * margin;
                panelBox.Top = (rowCount + 1) * HeaderHeight + 1 + 2;
                panelBox.Left = margin;
            }
            return margin;
        }

        /// <summary>
        /// Half the corner radius, rounded up, with a floor of 2: a radius of 7 gives 4, and a
        /// radius of 3 gives 2.
        /// </summary>
        private int GetPanelMargin()
        {
            int margin = CornerRadius / 2 + CornerRadius % 2;
            if (margin > 2)
            {
                return margin;
            }
            return 2;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            Brush borderBrush = new SolidBrush(BorderColor);
            Pen borderPen = new Pen(borderBrush, BorderThickness);
            Brush titleBrush = new SolidBrush(tableTitleColor);
            Brush textBrush = new SolidBrush(tableTextColor);
            // Table rows are numbered from 2 so that row r spans HeaderHeight*(r-1) to
            // HeaderHeight*r, which leaves the band from 0 to HeaderHeight above the title row.
            int firstRow = 2;
            int rowEnd = rowCount + firstRow;
            int[] positions = new int[columns];
            float top = HeaderHeight;
            float bottom;
            // Without a panel, the column lines run to the bottom border; with one, they stop at
            // the last row line above the panel.
            if (PanelBox == null)
            {
                bottom = Height - BorderThickness;
            }
            else
            {
                bottom = HeaderHeight * (rowEnd - 1);
            }
            // positions[c] is the left edge of column c, and positions[0] stays 0. With Width 300
            // and percents {50, 30, 20}, the lines fall at 150 and 240. A fractional part of 0.5
            // or more rounds up, so 100.6 becomes 101.
            float percentSum = 0f;
            for (int column = 0; column < columns - 1; column++)
            {
                int next = column + 1;
                if (columnPercents[column] != 0)
                {
                    percentSum += columnPercents[column];
                    float lineX = Width * percentSum / 100f;
                    positions[next] = (int)lineX;
                    if (!(lineX - positions[next] < 0.5f))
                    {
                        positions[next] = positions[next] + 1;
                    }
                    graphics.DrawLine(borderPen, (float)positions[next], top, (float)positions[next], bottom);
                }
                else
                {
                    positions[next] = positions[column];
                }
            }
            if (rowCount > 0)
            {
                int cellIndex = 0;
                float left = 0f + BorderThickness;
                float right = Width - BorderThickness;
                for (int row = firstRow; row < rowEnd; row++)
                {
                    float rowBottom = HeaderHeight * row;
                    // Without a panel, the line under the last row is skipped so it does not
                    // double the bottom border.
                    if (PanelBox != null || row + 1 < rowEnd)
                    {
                        graphics.DrawLine(borderPen, left, rowBottom, right, rowBottom);
                    }
                    float rowTop = rowBottom - HeaderHeight;
                    // cellIndex advances in the loop header, so skipped cells still consume their
                    // slot and the cell arrays stay aligned row-major.
                    for (int column = 0; column < columns; column++, cellIndex++)
                    {
                        if (columnPercents[column] == 0)
                        {
                            continue;
                        }
                        Alignment alignment = defaultAlignment;
                        if (rowAlignments != null && rowAlignments.Length > cellIndex)
                        {
                            alignment = rowAlignments[cellIndex];
                        }
                        else if (columnAlignments != null && columnAlignments.Length > column)
                        {
                            alignment = columnAlignments[column];
                        }
                        int textMargin = HeaderHeight / 4;
                        int controlMargin = textMargin;
                        if (cellMargins != null && cellMargins.Length > cellIndex)
                        {
                            controlMargin = cellMargins[cellIndex];
                            textMargin = cellMargins[cellIndex];
                        }
                        // A hosted control is only moved here, not drawn, and it takes the place
                        // of any text for that cell. It is centred vertically in the row, 1 pixel
                        // below the row line.
                        if (CellControls != null && CellControls.Length > cellIndex && CellControls[cellIndex] != null)
                        {
                            Control control = CellControls[cellIndex];
                            float controlTop = (HeaderHeight - control.Height) / 2f;
                            controlTop = 1f + rowTop + controlTop;
                            float controlLeft = 0f;
                            if (alignment == Alignment.Left)
                            {
                                controlLeft = positions[column] + controlMargin;
                            }
                            else
                            {
                                // Left alignment does not need the column width, so it is computed
                                // only for Center and Right.
                                float controlColumnWidth = GetColumnWidth(column, left, right, ref positions);
                                if (alignment == Alignment.Center)
                                {
                                    controlLeft = positions[column] + (controlColumnWidth - control.Width) / 2f;
                                }
                                else
                                {
                                    controlLeft = positions[column] + controlColumnWidth - control.Width - controlMargin;
                                }
                            }
                            control.Left = (int)controlLeft;
                            control.Top = (int)controlTop;
                            continue;
                        }
                        string text = null;
                        if (cellTexts != null && cellTexts.Length > cellIndex)
                        {
                            text = cellTexts[cellIndex];
                        }
                        if (text == null)
                        {
                            continue;
                        }
                        Brush brush;
                        Font font;
                        // The first table row uses the title font and colour; later rows use the
                        // text settings, unless a per-cell colour or font overrides them.
                        if (row == firstRow)
                        {
                            brush = titleBrush;
                            font = tableTitleFont;
                        }
                        else
                        {
                            brush = textBrush;
                            font = tableTextFont;
                        }
                        if (cellTextColors != null && cellIndex < cellTextColors.Length && !cellTextColors[cellIndex].IsEmpty)
                        {
                            brush = new SolidBrush(cellTextColors[cellIndex]);
                        }
                        if (cellFonts != null && cellIndex < cellFonts.Length && cellFonts[cellIndex] != null)
                        {
                            font = cellFonts[cellIndex];
                        }
                        // Text is measured with the chosen font so it can be centred vertically in
                        // the row and horizontally placed by alignment; centred text ignores the
                        // margin.
                        SizeF textSize = graphics.MeasureString(text, font);
                        float textTop = (HeaderHeight - textSize.Height) / 2f;
                        textTop = 1f + rowTop + textTop;
                        float textLeft = 0f;
                        float columnWidth = GetColumnWidth(column, left, right, ref positions);
                        if (alignment == Alignment.Left)
                        {
                            textLeft = positions[column] + textMargin;
                        }
                        else if (alignment == Alignment.Center)
                        {
                            textLeft = (columnWidth - textSize.Width) / 2f;
                            textLeft = positions[column] + textLeft;
                        }
                        else
                        {
                            textLeft = positions[column] + columnWidth - textSize.Width - textMargin;
                        }
                        graphics.DrawString(text, font, brush, textLeft, textTop);
                    }
                }
            }
            // Per-cell brushes created above are separate from these four shared ones.
            borderBrush.Dispose();
            borderPen.Dispose();
            titleBrush.Dispose();
            textBrush.Dispose();
        }

        /// <summary>
        /// The width is the distance to the next column edge; the last column, or a single column,
        /// runs to right, which is the inner edge of the right border.
        /// </summary>
        private float GetColumnWidth(int column, float left, float right, ref int[] positions)
        {
            if (column != 0)
            {
                if (column != positions.Length - 1)
                {
                    return positions[column + 1] - positions[column];
                }
                return right - positions[column];
            }
            if (positions.Length <= 1)
            {
                return right - positions[0];
            }
            return positions[1] - positions[0];
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer defaults: a 150 by 200 control whose expanded size starts at 200 until
        /// InitializeLayout recalculates it.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ExpandedSize = 200;
            Size = new Size(150, 200);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
