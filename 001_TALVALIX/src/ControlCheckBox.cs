using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace TALVALIX
{
    /// <summary>
    /// 커스텀 체크박스 컨트롤
    /// </summary>
    public class ControlCheckBox : System.Windows.Forms.CheckBox
    {
        private global::System.Windows.Forms.Label disabledLabel = new global::System.Windows.Forms.Label();

        #region 속성
        /// <summary>
        /// delimitator를 붙여서 반환하지 않는 (순수) 현재 값
        /// </summary>
        public string PureText
        {
            get { return pureText; }
            set { if (useMetaField) { if (metaField == null) SetText(value); } else { SetText(value); } }
        }

        /// <summary>
        /// "Text" property should be serialized if there is no MetaField defined and only Text is set.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeText() { return (MetaField == null && PureText != null); }

        private void SetText(string text)
        {
            if (text == "") text = null;
            pureText = text;

            if (initialized)
                if (unit == null)
                    Text = text;
                else if (spaceCount == 0) // can not delimit
                    Text = text + unit;
                else
                    Text = text + GetDelimiter() + unit;
            AlignDisabledLabel();
        }

        /// <summary>
        /// Text로 넣어진 값과 MetaField와의 자동 연결을 사용할 지 정합니다.
        /// </summary>
        public bool UseMetaField { get { return useMetaField; } set { useMetaField = value; } }

        private bool useMetaField = true;
        private bool initialized;
        private string pureText;
        private string metaField;
        /// <summary>
        /// metaField property for automatical connection with dgd/dah-based database
        /// </summary>
        public string MetaField
        {
            get { return metaField; }
            set
            {
                if (metaField == value && useMetaField)
                    return;
                metaField = (value == "" ? null : value);
                SetText(metaField != null ? Translation.Translate(metaField, null) : FormMetaField);
            }
        }

        private string toolTipText;
        private string toolTipMetaField;
        /// <summary>
        /// A string with tooltip
        /// </summary>
        public string ToolTipText
        {
            get { return toolTipText; }
            set { if (FilterToolTipText) { if (toolTipMetaField == null) toolTipText = value; } else { toolTipText = value; } }
        }

        /// <summary>
        /// "Text" property should be serialized if there is no MetaField defined and only Text is set.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeToolTipText() { return (ToolTipMetaField == null && ToolTipText != null); }

        /// <summary>
        /// whether add filtering to the tooltiptext : 100804
        /// </summary>
        public bool FilterToolTipText { get { return filterToolTipText; } set { filterToolTipText = value; } }

        /// <summary>
        /// metaField property for automatic connection with dgd/dah-based database
        /// </summary>
        public string ToolTipMetaField
        {
            get { return toolTipMetaField; }
            set
            {
                if (toolTipMetaField == value && filterToolTipText)
                    return;
                toolTipMetaField = (value == "" ? null : value);
                toolTipText = Translation.Translate(toolTipMetaField, null);
            }
        }

        /// <summary>
        /// BeforeTooltipShows 이벤트본체 : 100804
        /// </summary>
        public event EventHandler BeforeTooltipShows;

        /// <summary>
        ///  OnBeforeTooltipShows virtual method : 100804
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnBeforeTooltipShows(EventArgs e)
        {
            if (BeforeTooltipShows != null) BeforeTooltipShows(this, e);
        }

        private void ShowToolTip(IntPtr handle)
        {
            OnBeforeTooltipShows(EventArgs.Empty);
            Windowing.NativeToolTip.Show(handle, toolTipText, Screen.PrimaryScreen.Bounds.Width, ref toolTipHandle);
        }

        private void HideToolTip()
        {
            Windowing.NativeToolTip.Hide(ref toolTipHandle);
        }

        private IntPtr toolTipHandle = IntPtr.Zero;

        /// <summary>
        /// When the mouse enters.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            ShowToolTip(Handle);
        }

        /// <summary>
        /// When the mouse leaves.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            HideToolTip();
        }

        private PopupPosition position = PopupPosition.Right;
        private bool filterToolTipText = true;

        public PopupPosition Position
        {
            get
            {
                return position;
            }
            set
            {
                if (position == value)
                    return;
                position = value;
                UpdateAnchorPosition();
            }
        }
        private int offsetX;
        public int OffsetX
        {
            get
            {
                return offsetX;
            }
            set
            {
                if (offsetX == value)
                    return;
                offsetX = value;
                UpdateAnchorPosition();
            }
        }

        private int offsetY;
        public int OffsetY
        {
            get
            {
                return offsetY;
            }
            set
            {
                if (offsetY == value)
                    return;
                offsetY = value;
                UpdateAnchorPosition();
            }
        }

        private Control anchorControl = null;
        public Control AnchorControl
        {
            get
            {
                return anchorControl;
            }
            set
            {
                if (this == value)
                    return;
                if (anchorControl != value)
                {
                    anchorControl = value;
                    UpdateAnchorPosition();
                }
            }
        }
        private void UpdateAnchorPosition()
        {
            int left, top;
            if (initialized)
            {
                if (anchorControl != null)
                {
                    switch (position)
                    {
                        case PopupPosition.Right:
                            left = this.Left + this.Width + offsetX;
                            top = this.Top + offsetY;
                            break;
                        case PopupPosition.Above:
                            left = this.Left + offsetX;
                            top = this.Top - anchorControl.Height - offsetY;
                            break;
                        case PopupPosition.Below:
                            left = this.Left + offsetX;
                            top = this.Top + this.Height + offsetY;
                            break;
                        case PopupPosition.Left:
                        default:
                            left = this.Left - anchorControl.Width - offsetX;
                            top = this.Top + offsetY;
                            break;
                    }
                    anchorControl.Left = left;
                    anchorControl.Top = top;
                }
            }
        }
        protected override void OnMove(System.EventArgs e)
        {
            base.OnMove(e);
            UpdateAnchorPosition();
        }
        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            UpdateAnchorPosition();
        }
        #endregion

        #region 속성 - 단위
        private string unit;
        /// <summary>
        /// text 마지막에 표시될 단위
        /// </summary>
        public string Unit
        {
            get { return unit; }
            set
            {
                if (useUnit && unitFormat != null)
                    return;
                if (unit != value)
                {
                    unit = (value == "" ? null : value);
                    SetText(pureText);
                }
            }
        }

        /// <summary>
        /// "Text" property should be serialized if there is no MetaField defined and only Text is set.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeUnit() { return UnitFormat == null && Unit != null; }

        bool useUnit = true;
        /// <summary>
        /// 단위의 유지를 시도할 지 정합니다
        /// </summary>
        public bool UseUnit { get { return useUnit; } set { useUnit = value; } }

        private string unitFormat;
        /// <summary>
        /// text 마지막에 표시될 keeping[유지되는] 단위
        /// </summary>
        public string UnitFormat
        {
            get { return unitFormat; }
            set
            {
                if (unitFormat == value && useUnit) return;
                unit = Translation.Translate((unitFormat = (value == "" ? null : value)), FormMetaField); // 유지되는 단위와 Meta Field를 연동
                SetText(pureText);
            }
        }
        #endregion

        #region 속성 - delimitator
        private int spaceCount = 0;
        /// <summary>
        /// 단위 구분자를 포함한 delimitator를 몇 개나 문자열 사이에 삽입할 것인지 설정합니다.
        /// </summary>
        public int SpaceCount
        {
            get { return spaceCount; }
            set
            {
                if (spaceCount != value)
                {
                    spaceCount = value;
                    SetText(pureText);
                }
            }
        }

        /// <summary>
        /// delimitator를 조정합니다
        /// </summary>
        /// <returns></returns>
        private string GetDelimiter()
        {
            string delimiter = null;
            for (int i = 0; i < spaceCount; i += 1) delimiter += " ";
            return delimiter;
        }
        #endregion

        #region 속성 - 체크일 때
        bool underlineOnCheck = false;
        /// <summary>
        /// 체크일 때 글씨에 밑줄을 넣을 지 여부
        /// </summary>
        public bool UnderlineOnCheck { get { return underlineOnCheck; } set { underlineOnCheck = value; } }
        #endregion

        #region 속성 - 데이터

        /// <summary>
        /// 체크 상태를 데이터와 연동할 지 여부
        /// </summary>
        public bool DataBound { get { return dataBound; } set { dataBound = value; LoadChecked(); } }

        string dataKey;
        /// <summary>
        /// The row use to identify a data row
        /// </summary>
        public string DataKey { get { return dataKey; } set { dataKey = (value == "" ? null : value); LoadChecked(); } }

        /// <summary>Designer settings of the ACPI tools' check boxes (kept; nothing reads them).</summary>
        public string SubText { get; set; }
        public bool LocationBasedOnFlag { get; set; }
        #endregion
        bool dataBound = false;

        #region 속성 - 사용 불가능일 때 문자색
        public Color ForeColorOnDisable { get { return foreColorOnDisable; } set { if (foreColorOnDisable != value) { foreColorOnDisable = value; if (foreColorOnDisable == Color.Empty) foreColorOnDisable = Color.Gray; } } }
        Color foreColorOnDisable = Color.Gray;

        public bool ShouldSerializeForeColorOnDisable() { return foreColorOnDisable != Color.Gray; }
        #endregion

        #region Property for MetaField Support
        /// <summary>
        /// Will returns always NULL
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string FormMetaField { get { return null; } }

        /// <summary>
        /// 컨트롤에는 Name을 보여주지 않아도 되기 때문에 폼의 Name을 보여줍니다.
        /// </summary>
        /// <returns></returns>
        public virtual bool ShouldSerializeName() { return false; }
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public ControlCheckBox()
            : base()
        {
            // 화면 개선 구문
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            InitializeDisabledLabel();
        }

        /// <summary>
        /// "장기 진도"상황에 대한 대비입니다.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            Initialize();
            base.OnHandleCreated(e);
        }

        public enum PopupPosition : int
        {
            Left = 0,
            Right = 1,
            Above = 2,
            Below = 3
        }

        /// <summary>
        /// "장기 진도"상황에 대한 대비입니다.
        /// </summary>
        private void Initialize()
        {
            initialized = true;
            this.SuspendLayout();

            SetText(pureText);

            UpdateAnchorPosition();

            LoadChecked();

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 비활성화시 문자색 변환용 라벨에 대한 초기화
        /// </summary>
        private void InitializeDisabledLabel()
        {
            this.Controls.Add(disabledLabel);
            disabledLabel.AutoSize = true;
            disabledLabel.Margin = new global::System.Windows.Forms.Padding(0); // 기본값 : new global::System.Windows.Forms.Padding(3, 0, 3, 0);
            disabledLabel.Padding = new global::System.Windows.Forms.Padding(0); // 기본값 : new global::System.Windows.Forms.Padding(0, 0, 0, 2);
            disabledLabel.Visible = false;
        }

        /// <summary>
        /// The click event.
        /// </summary>
        protected override void OnCheckedChanged(System.EventArgs e)
        {
            base.OnCheckedChanged(e); // 먼저 베이스 컨트롤의 이벤트 처리를 실행
            if (DataBound)
                if (dataKey != null)
                {
                    Backend.Connection.Accessors.FlagStore.SetFlagValue(dataKey, Checked);
                }
        }

        /// <summary>
        /// OnEnabledChanged 이벤트.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnabledChanged(System.EventArgs e)
        {
            if (!Enabled)
            {
                disabledLabel.ForeColor = foreColorOnDisable;
                disabledLabel.Visible = true;
            }
            else
            {
                // 컨트롤이 가리킨 라벨 숨기기
                disabledLabel.ForeColor = this.ForeColor;
                disabledLabel.Visible = false;
            }
            base.OnEnabledChanged(e);
        }

        #region Private methods
        /// <summary>
        /// Checked 값을 가져오기
        /// </summary>
        private void LoadChecked()
        {
            if (initialized)
            {
                if (AppLauncher.MainProcess != null)
                    if (DataBound) if (dataKey != null)
                        {
                            Checked = Backend.Connection.Accessors.FlagStore.HasFlag(dataKey, Checked);
                        }
            }
        }
        #endregion

        /// <summary>
        /// 비활성화시 문자색 변환용 라벨의 위치를 맞춥니다.
        /// </summary>
        private void AlignDisabledLabel()
        {
            disabledLabel.Text = base.Text; // 미리 출력할 Text 구하기

            // 텍스트 레이블의 가로, 세로 크기를 구함
            int left = this.Width - TextRenderer.MeasureText(base.Text, Font).Width - /* 컨트롤 턱 */ 3; // the width the check box lays its text out in (Mono's label measures its text narrower)
            int top = (this.Height - disabledLabel.Size.Height) / 2 - 1;
            if (top >= 0 && left >= 0)
            {
                // 텍스트 필드를 가운데 정렬
                disabledLabel.Left = left;
                disabledLabel.Top = top;
            }
        }
    }
}
