/*
 * Builds a small auto-sizing panel with a title row and an icon beside three stacked text lines,
 * then fills those lines from four embedded byte arrays. InitializeComponent creates and positions
 * the seven child controls with placeholder text. The constructor then replaces the title with the
 * application title and sets text keys on the other labels. Each key comes from a static property
 * that passes its byte array through a chain of delegates into Protection.Strings.Decoder.Decode.
 * The four chains share no state, differ only in the array they read, and are wired in static
 * field initializers that finish before the first instance is built.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX
{
    /// <summary>
    /// Derives from UserControlExt and adds no public members beyond the constructor, so callers
    /// only construct and host it.
    /// </summary>
    public class NhcProRegisteredPanel:UserControlExt
    {
        /// <summary>
        /// Designer container; Dispose checks it for null before releasing it.
        /// </summary>
        private System.ComponentModel.IContainer components=null;


        /// <summary>
        /// Bottom line of the stacked text (y 81) and the AnchorControl target of detailLabel; it
        /// has no anchor of its own.
        /// </summary>
        private garvetraLabel noteLabel;
        /// <summary>
        /// Middle line of the stack (y 61); anchored to noteLabel and itself the anchor of
        /// headlineLabel.
        /// </summary>
        private garvetraLabel detailLabel;
        /// <summary>
        /// Top line of the stack (y 40) in a slightly larger font; its key is also reused as the
        /// icon's tooltip key in the constructor.
        /// </summary>
        private garvetraLabel headlineLabel;
        /// <summary>
        /// Icon to the left of the stacked lines; its size follows its image because of AutoSize
        /// mode.
        /// </summary>
        private garvetraPictureBox iconPictureBox;
        /// <summary>
        /// Dash between title and value on the top row; anchored to valueLabel and the anchor of
        /// titleLabel.
        /// </summary>
        private garvetraLabel separatorLabel;
        /// <summary>
        /// Right-most item of the top row and the end of its anchor chain, since it sets no
        /// AnchorControl.
        /// </summary>
        private garvetraLabel valueLabel;
        /// <summary>
        /// Left-most item of the top row and the only label given literal Text rather than a
        /// TextKey in the constructor.
        /// </summary>
        private garvetraLabel titleLabel;

        /// <summary>
        /// Releases the designer container only on an explicit dispose (disposing true) and only
        /// when it exists; on a finalizer call managed objects are left alone. The base call runs
        /// in every case so UserControlExt can release its own resources.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null) ) components.Dispose ();
            base.Dispose( disposing );
        }

        /// <summary>
        /// Must run before the constructor touches any label, because every child field is null
        /// until it is created here. Children are created first, then configured, then added to
        /// Controls.
        /// </summary>
        private void InitializeComponent ()
        {
            // All seven controls are constructed before any property is set, because
            // separatorLabel's AnchorControl points at valueLabel, which would still be null if it
            // were created afterwards.
            this.separatorLabel = new garvetraLabel();
            this.valueLabel = new garvetraLabel();
            this.titleLabel = new garvetraLabel();
            this.noteLabel = new garvetraLabel();
            this.detailLabel = new garvetraLabel();
            this.headlineLabel = new garvetraLabel();
            this.iconPictureBox = new garvetraPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).BeginInit();
            // Layout is suspended so the many Location, Size and AutoSize changes do not each
            // trigger a layout pass. The picture box's BeginInit just above is paired with EndInit
            // before ResumeLayout.
            this.SuspendLayout();
            this.separatorLabel.AutoSize = true;
            this.separatorLabel.AnchorControl = this.valueLabel;
            // Each label gets its own Font object; none is shared between controls.
            this.separatorLabel.Font = new System.Drawing.Font("Verdana", 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.separatorLabel.ForeColor = System.Drawing.Color.CornflowerBlue;
            // Top row worked out: the title at x 0 is 33 wide, so the separator starts at 33. The
            // separator is 15 wide, so the value starts at 33 + 15 = 48 and ends at 48 + 33 = 81,
            // just inside the 84-pixel panel width.
            this.separatorLabel.Location = new System.Drawing.Point(33, 0);
            this.separatorLabel.Size = new System.Drawing.Size(15, 18);
            this.separatorLabel.TabIndex = 269;
            // The constructor does not change this label, so the literal dash stays as set here.
            this.separatorLabel.Text = "-";
            // 
            // valueLabel
            // 
            this.valueLabel.AutoSize = true;
            this.valueLabel.Font = new System.Drawing.Font("Verdana", 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.valueLabel.ForeColor = System.Drawing.Color.DarkOrange;
            this.valueLabel.Location = new System.Drawing.Point(48, 0);
            this.valueLabel.Size = new System.Drawing.Size(33, 18);
            this.valueLabel.TabIndex = 268;
            // Design-time placeholder; the constructor assigns a TextKey to this label afterwards.
            this.valueLabel.Text = ". . .";
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            // The top-row anchor chain runs title → separator → value; value has no anchor, so it
            // is the fixed end of the chain.
            this.titleLabel.AnchorControl =this.separatorLabel;
            this.titleLabel.Font = new System.Drawing.Font("Verdana", 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.titleLabel.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.titleLabel.Location = new System.Drawing.Point(0, 0);
            this.titleLabel.Size = new System.Drawing.Size(33, 18);
            this.titleLabel.TabIndex = 267;
            this.titleLabel.Text = ". . .";
            // 
            // noteLabel
            // 
            this.noteLabel.AutoSize = true;
            // Only noteLabel gets a horizontal offset (-16), and its OffsetY is 5, while detail
            // and headline set just OffsetY of 7.
            this.noteLabel.OffsetX = -16;
            this.noteLabel.OffsetY = 5;
            // All three stacked labels use TooltipPlacement.Below; the top-row labels leave
            // Placement unset.
            this.noteLabel.Placement = garvetraLabel.TooltipPlacement.Below;
            this.noteLabel.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.noteLabel.ForeColor = System.Drawing.Color.MediumTurquoise;
            // The stacked lines at x 54 sit 6 pixels right of the 48-wide icon at x 0. Vertically,
            // headline (y 40, 14 high) ends at 54, detail (y 61, 13 high) ends at 74, and note (y
            // 81, 13 high) ends at 94, which equals the panel's design height.
            this.noteLabel.Location = new System.Drawing.Point(54, 81);
            // Width 400 caps the auto-sized width; a MaximumSize height of 0 means no limit on
            // that axis.
            this.noteLabel.MaximumSize = new System.Drawing.Size(400, 0);
            this.noteLabel.Size = new System.Drawing.Size(27, 13);
            this.noteLabel.TabIndex = 266;
            this.noteLabel.Text = ". . .";
            // 
            // detailLabel
            // 
            this.detailLabel.AutoSize = true;
            this.detailLabel.OffsetY = 7;
            // The anchor chain for the stacked text runs headline → detail → note, the reverse of
            // their top-to-bottom order.
            this.detailLabel.AnchorControl = this.noteLabel;
            this.detailLabel.Placement = garvetraLabel.TooltipPlacement.Below;
            this.detailLabel.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.detailLabel.ForeColor = System.Drawing.Color.MediumTurquoise;
            this.detailLabel.Location = new System.Drawing.Point(54, 61);
            this.detailLabel.MaximumSize = new System.Drawing.Size(400, 0);
            this.detailLabel.Size = new System.Drawing.Size(27, 13);
            this.detailLabel.TabIndex = 265;
            this.detailLabel.Text = ". . .";
            // 
            // headlineLabel
            // 
            this.headlineLabel.AutoSize = true;
            this.headlineLabel.OffsetY = 7;
            this.headlineLabel.AnchorControl = this.detailLabel;
            this.headlineLabel.Placement = garvetraLabel.TooltipPlacement.Below;
            // 9 points, against 8.25 for the two lines below it.
            this.headlineLabel.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.headlineLabel.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.headlineLabel.Location = new System.Drawing.Point(54, 40);
            // Wider cap than the other stacked labels (576 against 400), with height again
            // unlimited.
            this.headlineLabel.MaximumSize = new System.Drawing.Size(576, 0);
            this.headlineLabel.Size = new System.Drawing.Size(27, 14);
            this.headlineLabel.TabIndex = 264;
            this.headlineLabel.Text = ". . .";
            // 
            // iconPictureBox
            // 
            this.iconPictureBox.Image = global::TALVALIX.Info_Images.snow_angle;
            this.iconPictureBox.Location = new System.Drawing.Point(0, 38);
            this.iconPictureBox.Size = new System.Drawing.Size(48, 40);
            this.iconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.iconPictureBox.TabIndex = 263;
            // TabStop false keeps the icon out of keyboard focus order even though it has a
            // TabIndex.
            this.iconPictureBox.TabStop = false;
            // 
            // NhcProRegisteredPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // GrowAndShrink lets the panel both enlarge and shrink to fit its children, so the 84
            // by 94 size set below is a starting value, not a fixed one.
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            // The order of Add calls also sets z-order: the earliest added control ends up in
            // front when children overlap.
            this.Controls.Add(this.separatorLabel);
            this.Controls.Add(this.valueLabel);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.noteLabel);
            this.Controls.Add(this.detailLabel);
            this.Controls.Add(this.headlineLabel);
            this.Controls.Add(this.iconPictureBox);
            this.Size = new System.Drawing.Size(84, 94);
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).EndInit();
            // ResumeLayout(false) restores layout without running it; the PerformLayout call after
            // it then runs the single deferred pass.
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Four groups of four delegate types, one group per text. Each group has a parameterless
        /// byte-array provider and a relay of the same shape, then a byte-array-to-string decoder
        /// and a relay of that shape.
        /// </summary>
        private delegate byte[] PrimaryBytesProvider ();
        private delegate byte[] PrimaryBytesRelay ();
        private delegate string PrimaryTextDecoder ( byte[] b );
        private delegate string PrimaryTextRelay ( byte[] b );
        /// <summary>
        /// The second group has the same shapes as the first and is used only by the SecondaryText
        /// chain.
        /// </summary>
        private delegate byte[] SecondaryBytesProvider ();
        private delegate byte[] SecondaryBytesRelay ();
        private delegate string SecondaryTextDecoder ( byte[] b );
        private delegate string SecondaryTextRelay ( byte[] b );
        /// <summary>
        /// The third group is used only by the TertiaryText chain.
        /// </summary>
        private delegate byte[] TertiaryBytesProvider ();
        private delegate byte[] TertiaryBytesRelay ();
        private delegate string TertiaryTextDecoder ( byte[] b );
        private delegate string TertiaryTextRelay ( byte[] b );
        /// <summary>
        /// The fourth group is used only by the QuaternaryText chain.
        /// </summary>
        private delegate byte[] QuaternaryBytesProvider ();
        private delegate byte[] QuaternaryBytesRelay ();
        private delegate string QuaternaryTextDecoder ( byte[] b );
        private delegate string QuaternaryTextRelay ( byte[] b );

        /// <summary>
        /// Input for PrimaryText. It is read only through GetPrimaryBytes via the provider and
        /// relay delegates. readonly fixes the array reference, not the element values.
        /// </summary>
        private static readonly byte[] primaryBytes = new byte[]
        {
                178,
                178,
                0,
                85,
                48,
                124,
                46,
                46,
                16,
                16,
                64,
                7,
                184,
                235,
                220,
                220,
                206,
                141,
                218,
                136,
                132,
                121,
                154,
                200,
                18,
                18,
                182,
                182,
                130,
                203,
                4,
                4,
                132,
                205,
                26,
                86,
                94,
                29,
                150,
                211,
                8,
                64,
                172,
                233,
                44,
                44,
                62,
                106,
                34,
                34,
                10,
                10,
                193,
                229,
                26,
                188,
                78,
                78,
                2,
                2,
                100,
                100,
                28,
                28,
                32,
                32,
                14,
                72,
                56,
                124,
                170,
                170,
                94,
                50,
                142,
                234,
                98,
                98,
                60,
                99,
                38,
                38,
                76,
                3,
                58,
                182,
                200,
                141,
                70,
                21,
                36,
                36,
                142,
                142,
                42,
                42,
                164,
                234,
                204,
                147,
                58,
                105,
                62,
                44,
                76,
                183,
                224,
                180,
                86,
                47,
                188,
                188,
                243,
                36,
                226,
                172,
                97,
                228,
                86,
                138,
                152,
                199,
                128,
                128,
                216,
                157,
                96,
                96,
                6,
                71,
                212,
                212,
                88,
                88,
                111,
                66,
                160,
                242,
                6,
                131,
                101,
                57,
                110,
                39,
                106,
                106,
                186,
                186,
                92,
                27,
                68,
                68,
                114,
                114,
                168,
                168,
                171,
                199,
                139,
                38,
                124,
                124,
                88,
                101,
                120,
                120,
                66,
                66,
                50,
                119,
                146,
                198,
                12,
                12,
                37,
                203,
                96,
                158,
                90,
                25,
                24,
                72,
                44,
                117,
                196,
                196,
                122,
                40,
                144,
                195,
                151,
                92,
                233,
                223,
                23,
                114,
                166,
                245,
                169,
                62,
                210,
                210,
                223,
                80,
                136,
                136,
                180,
                180,
                229,
                145,
                80,
                2,
                126,
                49,
                216,
                182,
                148,
                148,
                82,
                82,
                30,
                75,
                107,
                39,
                86,
                86,
                40,
                40,
                187,
                178,
                233,
                6,
                245,
                216,
                134,
                119,
                76,
                4,
                210,
                1,
                21,
                72,
                210,
                19,
                87,
                68,
                22
        };

        private static byte[] GetPrimaryBytes ()
        {
            // Returns the field's array itself, not a copy, so every decode receives the same
            // instance.
            return primaryBytes;
        }

        /// <summary>
        /// Wraps GetPrimaryBytes. It must be initialized before the relay on the next line, which
        /// binds to this delegate's Invoke.
        /// </summary>
        private static PrimaryBytesProvider primaryBytesProvider = new PrimaryBytesProvider ( GetPrimaryBytes );

        /// <summary>
        /// Binding primaryBytesProvider.Invoke uses the provider instance as it is at this moment.
        /// Static initializers run in textual order, so if the provider were declared below this
        /// field it would still be null here and type initialization would throw.
        /// </summary>
        private static PrimaryBytesRelay primaryBytesRelay = new PrimaryBytesRelay ( primaryBytesProvider.Invoke );
        /// <summary>
        /// Bound to the shared Protection.Strings.Decoder.Decode; all four chains point at that
        /// same method and differ only in their input array.
        /// </summary>
        private static PrimaryTextDecoder primaryTextDecoder = new PrimaryTextDecoder ( Protection.Strings.Decoder.Decode );
        /// <summary>
        /// Follows the same ordering rule as the bytes relay: primaryTextDecoder must already be
        /// assigned when this line runs.
        /// </summary>
        private static PrimaryTextRelay primaryTextRelay = new PrimaryTextRelay ( primaryTextDecoder.Invoke );

        private static string PrimaryText
        {
            get
            {
                // Call path: primaryBytesRelay → primaryBytesProvider → GetPrimaryBytes yields the
                // array, which primaryTextRelay passes through primaryTextDecoder to Decode.
                // Nothing is cached, so each read decodes again; the constructor reads it once per
                // instance.
                return primaryTextRelay (primaryBytesRelay ());
            }
        }
        /// <summary>
        /// Input for SecondaryText, handled exactly like the primary array through its own delegate
        /// chain.
        /// </summary>
        private static readonly byte[] secondaryBytes = new byte[]
        {
                230,
                182,
                224,
                224,
                48,
                101,
                8,
                18,
                56,
                103,
                63,
                187,
                34,
                106,
                52,
                52,
                2,
                93,
                218,
                0,
                56,
                22,
                67,
                41,
                122,
                246,
                62,
                62,
                19,
                67,
                178,
                251,
                38,
                116,
                196,
                196,
                59,
                134,
                154,
                154,
                166,
                166,
                210,
                210,
                88,
                18,
                146,
                146,
                134,
                134,
                144,
                12,
                222,
                159,
                24,
                216,
                214,
                214,
                142,
                219,
                172,
                120,
                170,
                229,
                42,
                186,
                150,
                211,
                16,
                149,
                182,
                241,
                96,
                104,
                133,
                3,
                172,
                226,
                26,
                67,
                57,
                163,
                116,
                36,
                152,
                152,
                122,
                122,
                46,
                96,
                32,
                32,
                238,
                238,
                196,
                2,
                82,
                82,
                40,
                157,
                112,
                112,
                98,
                236,
                145,
                215,
                171,
                37,
                84,
                21,
                4,
                4,
                184,
                236,
                216,
                135,
                128,
                128,
                111,
                168,
                16,
                16,
                40,
                123,
                191,
                108,
                126,
                40,
                90,
                21,
                205,
                21,
                199,
                51,
                96,
                48,
                65,
                33,
                14,
                70,
                214,
                208,
                8,
                8,
                1,
                115,
                42,
                97,
                126,
                187,
                70,
                70,
                120,
                55,
                192,
                148,
                138,
                138,
                194,
                144,
                188,
                242,
                129,
                209,
                76,
                76,
                92,
                8,
                46,
                53,
                58,
                58,
                114,
                114,
                100,
                37,
                176,
                68,
                180,
                180,
                164,
                235,
                218,
                218,
                30,
                30,
                150,
                71,
                12,
                12,
                105,
                27,
                192,
                192,
                66,
                66,
                228,
                167,
                14,
                67,
                216,
                200,
                39,
                73,
                244,
                80,
                78,
                78,
                174,
                230,
                206,
                145,
                84,
                6,
                110,
                61,
                160,
                160,
                86,
                31,
                39,
                83,
                88,
                88,
                156,
                200,
                84,
                113,
                0,
                0,
                212,
                212,
                53,
                247,
                115,
                29,
                0,
                95,
                240,
                162,
                174,
                174,
                152,
                115,
                189,
                148,
                47,
                17,
                167,
                81,
                120,
                180,
                116,
                73,
                27,
                200,
                241,
                231,
                132,
                152,
                147,
                242,
                22,
                101,
        };

        private static byte[] GetSecondaryBytes ()
        {
            return secondaryBytes;
        }

        /// <summary>
        /// Second chain, built in the same provider-then-relay order as the first.
        /// </summary>
        private static SecondaryBytesProvider secondaryBytesProvider = new SecondaryBytesProvider ( GetSecondaryBytes );

        private static SecondaryBytesRelay secondaryBytesRelay = new SecondaryBytesRelay ( secondaryBytesProvider.Invoke );
        private static SecondaryTextDecoder secondaryTextDecoder = new SecondaryTextDecoder ( Protection.Strings.Decoder.Decode );
        private static SecondaryTextRelay secondaryTextRelay = new SecondaryTextRelay ( secondaryTextDecoder.Invoke );

        private static string SecondaryText
        {
            get
            {
                // Decodes secondaryBytes afresh on every read. The constructor uses the result
                // twice: for headlineLabel and, through that label, for the icon.
                return secondaryTextRelay (secondaryBytesRelay ());
            }
        }
        /// <summary>
        /// Input for TertiaryText, declared on one line but handled exactly like the other arrays.
        /// </summary>
        private static readonly byte[] tertiaryBytes = new byte[] {94, 16, 205, 181, 2, 198, 33, 54, 104, 104, 38, 218, 174, 174, 50, 142, 63, 148, 135, 250, 237, 11, 36, 106, 58, 253, 1, 102, 156, 156, 92, 14, 114, 72, 8, 92, 166, 166, 186, 186, 112, 207, 196, 129, 108, 108, 153, 236, 154, 98, 162, 162, 235, 9, 34, 34, 184, 46, 122, 4, 136, 136, 114, 66, 168, 143, 104, 111, 68, 68, 37, 237, 41, 107, 137, 30, 104, 55, 153, 54, 100, 20, 12, 67, 184, 231, 118, 118, 178, 178, 222, 58, 124, 124, 138, 138, 84, 84, 194, 194, 62, 62, 169, 254, 50, 96, 78, 127, 128, 201, 142, 142, 208, 208, 182, 182, 238, 158, 28, 95, 226, 255, 110, 138, 112, 53, 21, 195, 158, 158, 8, 220, 98, 34, 153, 58, 96, 46, 86, 30, 249, 44, 54, 101, 14, 93, 166, 147, 197, 167, 199, 119, 135, 115, 148, 156, 88, 8, 60, 115, 82, 82, 204, 141, 31, 204, 38, 105, 170, 102, 42, 42, 193, 204, 176, 239, 22, 22, 160, 242, 68, 130, 68, 117, 0, 0, 170, 254, 142, 252, 127, 75, 44, 120, 110, 39, 198, 198, 100, 59, 63, 52, 232, 95, 192, 192, 181, 186, 98, 37, 134, 37, 163, 225, 46, 66, 60, 255, 159, 142, 119, 199, 177, 232, 2, 181, 214, 20, 227};

        private static byte[] GetTertiaryBytes ()
        {
            return tertiaryBytes;
        }

        /// <summary>
        /// Third chain, with the same ordering requirement: each relay comes after the delegate
        /// whose Invoke it binds.
        /// </summary>
        private static TertiaryBytesProvider tertiaryBytesProvider = new TertiaryBytesProvider ( GetTertiaryBytes );

        private static TertiaryBytesRelay tertiaryBytesRelay = new TertiaryBytesRelay ( tertiaryBytesProvider.Invoke );
        /// <summary>
        /// Same Decode method as the other chains.
        /// </summary>
        private static TertiaryTextDecoder tertiaryTextDecoder = new TertiaryTextDecoder ( Protection.Strings.Decoder.Decode );
        private static TertiaryTextRelay tertiaryTextRelay = new TertiaryTextRelay ( tertiaryTextDecoder.Invoke );

        /// <summary>
        /// Read once per panel, for detailLabel.
        /// </summary>
        private static string TertiaryText
        {
            get
            {
                return tertiaryTextRelay (tertiaryBytesRelay ());
            }
        }
        /// <summary>
        /// Input for QuaternaryText, the last of the four arrays.
        /// </summary>
        private static readonly byte[] quaternaryBytes = new byte[] {112, 63, 190, 191, 215, 118, 160, 242, 102, 82, 158, 228, 137, 224, 176, 176, 142, 218, 72, 31, 150, 150, 58, 58, 86, 9, 150, 161, 21, 152, 50, 0, 124, 13, 179, 143, 121, 84, 20, 129, 74, 74, 244, 224, 30, 30, 20, 57, 52, 123, 50, 50, 118, 118, 134, 134, 51, 110, 130, 214, 72, 24, 58, 206, 22, 69, 103, 123, 24, 24, 40, 97, 6, 6, 148, 219, 48, 48, 54, 100, 92, 92, 164, 164, 191, 68, 152, 152, 133, 15, 92, 10, 116, 43, 162, 144, 114, 49, 64, 64, 96, 96, 140, 140, 106, 158, 20, 70, 172, 172, 82, 13, 110, 110, 60, 60, 124, 124, 162, 246, 121, 180, 246, 29, 44, 28, 68, 10, 37, 48, 78, 78, 97, 128, 168, 233, 81, 194, 134, 33, 14, 73, 70, 70, 240, 41, 162, 249, 126, 126, 102, 35, 108, 34, 12, 255, 162, 238, 55, 186, 0, 0, 174, 174, 76, 2, 209, 231, 16, 16, 47, 181, 100, 44, 80, 21, 98, 43, 45, 50, 13, 235, 35, 4, 37, 120, 72, 190, 59, 5, 55, 212, 211, 97, 230, 34, 232};

        private static byte[] GetQuaternaryBytes ()
        {
            return quaternaryBytes;
        }

        /// <summary>
        /// Fourth chain, wired in the same order as the other three.
        /// </summary>
        private static QuaternaryBytesProvider quaternaryBytesProvider = new QuaternaryBytesProvider ( GetQuaternaryBytes );

        private static QuaternaryBytesRelay quaternaryBytesRelay = new QuaternaryBytesRelay ( quaternaryBytesProvider.Invoke );
        private static QuaternaryTextDecoder quaternaryTextDecoder = new QuaternaryTextDecoder ( Protection.Strings.Decoder.Decode );
        private static QuaternaryTextRelay quaternaryTextRelay = new QuaternaryTextRelay ( quaternaryTextDecoder.Invoke );

        private static string QuaternaryText
        {
            get
            {
                // Read once per panel, for noteLabel.
                return quaternaryTextRelay (quaternaryBytesRelay ());
            }
        }

        /// <summary>
        /// The four static chains are already built when this runs, because a type's static field
        /// initializers complete before its first instance constructor.
        /// </summary>
        public NhcProRegisteredPanel ()
        {
            // Must come first: the label and picture box fields are null until InitializeComponent
            // creates them.
            this.InitializeComponent ();
            // Only the title gets ready text, from Translation.AppTitle; the other labels receive
            // keys through TextKey instead.
            this.titleLabel.Text = Translation.AppTitle.Text;
            this.valueLabel.TextKey = NhcProRegisteredPanel.PrimaryText;
            this.headlineLabel.TextKey = NhcProRegisteredPanel.SecondaryText;
            // Copies whatever headlineLabel.TextKey returns rather than reading SecondaryText
            // again, so this line must stay after the headline assignment above.
            this.iconPictureBox.ToolTipTextKey  = this.headlineLabel.TextKey ;
            this.detailLabel.TextKey = NhcProRegisteredPanel.TertiaryText;
            // Apart from the icon line, these assignments are independent of each other and could
            // run in any order.
            this.noteLabel.TextKey = NhcProRegisteredPanel.QuaternaryText;
        }
    }
}
