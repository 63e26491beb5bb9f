/*
 * Builds a fixed-width registration panel with a key image, a bold header label and a regular
 * detail label over a LicenseForm. The constructor lays out the controls, then queries
 * ActivationGate once to choose between the Header/Detail texts and the
 * FallbackHeader/FallbackDetail texts. Each text is produced on read by passing a static byte
 * array through a chain of delegates into Protection.Strings.Decoder.Decode. The key image's
 * tooltip key then copies whichever header text was chosen.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
namespace TALVALIX {
	//REGISTRATION CODE INFO WINDOW ..
	public class KeyInfoPanel : UserControlExt {
		//WINDOW CONTROLS ..
		private IContainer components = null;
		private garvetraLabel detailLabel;
		private garvetraLabel headerLabel;
		private garvetraPictureBox keyImage;
		private LicenseForm licenseForm;
		//DISPOSE STUFF ..
		protected override void Dispose(bool disposing) {
			// Only managed disposal frees the container; base.Dispose runs in both cases.
			if (disposing) {
				if (components != null) components.Dispose();
			} base.Dispose(disposing);
		}
		/// <summary>
		/// All four controls are created before any property is set, so the AnchorControl
		/// assignments below already point at live instances. BeginInit/EndInit and
		/// SuspendLayout/ResumeLayout bracket the setup so layout runs once at the end. licenseForm
		/// has equal minimum and maximum sizes (566x125), which pin it to that size despite
		/// AutoSize. The panel's MaximumSize of 622x0 uses 0 for no height limit, and with
		/// MinimumSize 622x10 the width stays fixed at 622 while the height grows or shrinks.
		/// </summary>
		private void InitializeComponent() {
		    this.licenseForm = new LicenseForm();
		    this.detailLabel = new garvetraLabel();
		    this.headerLabel = new garvetraLabel();
		    this.keyImage = new garvetraPictureBox();
		    ((System.ComponentModel.ISupportInitialize)(this.keyImage)).BeginInit();
		    this.SuspendLayout();
		    // 
		    // license_form
		    //
		    this.licenseForm.AutoSize = true;
		    this.licenseForm.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		    this.licenseForm.Location = new System.Drawing.Point(54, 46);
		    this.licenseForm.MaximumSize = new System.Drawing.Size(566, 125);
		    this.licenseForm.MinimumSize = new System.Drawing.Size(566, 125);
		    this.licenseForm.Size = new System.Drawing.Size(566, 125);
		    this.licenseForm.TabIndex = 260;
		    // 
		    // reg_info
		    //
		    this.detailLabel.AutoSize = true;
		    this.detailLabel.OffsetY = 15;
		    this.detailLabel.AnchorControl = this.licenseForm;
		    this.detailLabel.Placement = garvetraLabel.TooltipPlacement.Below;
		    this.detailLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular,
		    System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.detailLabel.ForeColor = System.Drawing.Color.CornflowerBlue;
		    this.detailLabel.Location = new System.Drawing.Point(54, 18);
		    this.detailLabel.MaximumSize = new System.Drawing.Size(576, 0);
		    this.detailLabel.Size = new System.Drawing.Size(27, 13);
		    this.detailLabel.TabIndex = 259;
		    this.detailLabel.Text = ". . .";
		    // 
		    // reg_info_title
		    //
		    this.headerLabel.AutoSize = true;
		    this.headerLabel.OffsetY = 5;
		    this.headerLabel.AnchorControl = this.detailLabel;
		    this.headerLabel.Placement = garvetraLabel.TooltipPlacement.Below;
		    this.headerLabel.Font = new System.Drawing.Font("Verdana", 8.25F,
		    System.Drawing.FontStyle.Bold,
		    System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.headerLabel.ForeColor = System.Drawing.Color.CornflowerBlue;
		    this.headerLabel.Location = new System.Drawing.Point(54, 0);
		    this.headerLabel.MaximumSize = new System.Drawing.Size(576, 0);
		    this.headerLabel.Size = new System.Drawing.Size(27, 13);
		    this.headerLabel.TabIndex = 258;
		    this.headerLabel.Text = ". . .";
		    // 
		    // key_image_box
		    //
		    this.keyImage.Image = Info_Images.key;
		    this.keyImage.Location = new System.Drawing.Point(0, 0);
		    this.keyImage.Size = new System.Drawing.Size(48, 40);
		    this.keyImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		    this.keyImage.TabIndex = 257;
		    this.keyImage.TabStop = false;
		    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.AutoSize = true;
		    this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		    this.Controls.Add(this.licenseForm);
		    this.Controls.Add(this.detailLabel);
		    this.Controls.Add(this.headerLabel);
		    this.Controls.Add(this.keyImage);
		    this.MaximumSize = new System.Drawing.Size(622, 0);
		    this.MinimumSize = new System.Drawing.Size(622, 10);
		    this.Size = new System.Drawing.Size(622, 174);
		    ((System.ComponentModel.ISupportInitialize)(this.keyImage)).EndInit();
		    this.ResumeLayout(false);
		    this.PerformLayout();
		}
		/// <summary>
		/// Returns the stored array itself rather than a copy, so every read of FallbackHeader
		/// passes the same instance to the decoder.
		/// </summary>
		private static byte[] GetFallbackHeaderData() { return fallbackHeaderData; }
		private delegate byte[] FallbackHeaderSourceDelegate();
		private static readonly byte[] fallbackHeaderData = new byte[]{229, 237, 174, 231, 220,
		220,  91,  68, 181, 152,  82,   0, 184, 184, 170, 249, 181, 169, 208, 143, 28,
		 83, 84,   0, 204, 137, 200, 155, 172, 172, 207, 220, 195,  55, 243,  47,  89,
		108, 120,  44,  24, 250,  48,  48, 160, 143, 128, 206, 188, 251, 182, 241,  88,
		 88, 146, 146, 214, 214, 190, 225, 163,  25, 126,  33, 201, 166, 110, 110, 226,
		226, 150,  72, 116, 240, 248, 150, 158, 174, 102,  47,  10,  10, 192, 192,  24,
		 24, 176, 252, 144, 196,  13, 244,   0, 176,  11, 254, 194, 194,  84, 250,  72,
		  4,  14,  14,  56, 106, 130, 199, 239, 217,  80,   0, 134, 204, 212, 133, 252,
		160, 231,  78, 138, 138, 198, 148, 166, 162,  46,  46, 140, 140, 130, 130, 224,
		224,  50,  50,  81, 171,  52, 125,  68,  12,  20,  20,  86,  86,  96,  52, 220,
		134,   2, 127,  62,  62,  90, 220, 105, 138, 202, 246,   4,  80,   0, 245, 132,
		214,  24, 162, 115,  41,  22,  22, 152, 214,  26,  26, 106, 106,  10,  11,  52,
		 20,   2,   2,  54, 119,  93,  85,  78,  78,  38,  38, 206, 129, 142, 199,  31,
		246,  58,  58, 160, 160, 192, 178, 122, 122,  18,  18, 104, 104,  93, 188, 128,
		191,  42, 111,  52, 162, 254, 107,  12,  94,  25, 248, 134, 195,  66,   1,  62,
		 55,  95, 136,  32,  77,   1, 105,  84,  53,  12, 101,  49, 119,  20,  54, 179,
		 88,  98};
		/// <summary>
		/// Static fields initialize in textual order, so this delegate must stay below
		/// fallbackHeaderData and above fallbackHeaderBytes, which reads it.
		/// </summary>
		private static FallbackHeaderSourceDelegate fallbackHeaderSource = new FallbackHeaderSourceDelegate(GetFallbackHeaderData);
		//convert to string ..
		private static string FallbackHeader { get { return fallbackHeaderText(fallbackHeaderBytes()); } }
		private delegate byte[] FallbackHeaderBytesDelegate();
		/// <summary>
		/// Binding to fallbackHeaderSource.Invoke dereferences fallbackHeaderSource during type
		/// initialization; if it were declared later it would still be null and type initialization
		/// would fail.
		/// </summary>
		private static FallbackHeaderBytesDelegate fallbackHeaderBytes = new FallbackHeaderBytesDelegate(fallbackHeaderSource.Invoke);
		private delegate string FallbackHeaderDecoderDelegate(byte[] b);
		/// <summary>
		/// Binds the shared decoder once; every text group below binds its own delegate to the same
		/// Decode method.
		/// </summary>
		private static FallbackHeaderDecoderDelegate fallbackHeaderDecoder = new FallbackHeaderDecoderDelegate(Protection.Strings.Decoder.Decode);
		private delegate string FallbackHeaderTextDelegate(byte[] b);
		/// <summary>
		/// This must follow fallbackHeaderDecoder for the same initialization-order reason as
		/// fallbackHeaderBytes.
		/// </summary>
		private static FallbackHeaderTextDelegate fallbackHeaderText = new FallbackHeaderTextDelegate(fallbackHeaderDecoder.Invoke);
		/// <summary>
		/// Follows the same source, bytes and decode chain as the fallback header, with the same
		/// ordering constraints.
		/// </summary>
		private static byte[] GetFallbackDetailData() { return fallbackDetailData; }
		private delegate byte[] FallbackDetailSourceDelegate();
		private static readonly byte[] fallbackDetailData = new byte[]{ 56, 113, 156, 195,  78,
		 78,  74,  18,  54, 120,   2,   2,  96,  37,   6,   6,  38, 111,  42, 111,
		 26,  78,  22,  22, 251, 136,  32,  32,  68,   3, 102,  52,  90,  19, 168,
		235,  40, 120,  80,  80, 154, 154, 122, 122, 106,  56, 102, 177, 160, 232,
		 20,  20, 140, 140, 130, 130, 124, 124,  28,  28, 249,  40, 132, 132,  12,
		 12, 230,  97,  16,  16, 241, 137,  76,  76,  86,  86,   4,  75,  52, 107,
		128, 211,  92,   8, 158, 224,  22,  66, 123,   0, 116, 116, 104, 104, 197,
		 15,  98,  98,  10,  88,   4,   5, 136, 136,  14,  75, 162, 162, 148, 192,
		 18,  18, 147, 130, 125,  61, 164, 235,  48,  48,  38, 152, 152, 223,  62,
		109, 105, 102, 108, 108, 142, 209,  64,  20,  11,  28,  58, 127, 153,  95,
		110,  60, 146, 146, 225, 166, 118,  56,  44,  44, 124,  75,   0,   0,  72,
		 26,  82,  82, 169,  13,  34,  34,  50, 115,   8,   8, 187,  11,  36,  36,
		234,   0,  36,  46, 109, 210, 218, 190, 102, 180, 123, 212, 216, 195, 146,
		  5, 150, 103, 225};
		private static FallbackDetailSourceDelegate fallbackDetailSource = new FallbackDetailSourceDelegate(GetFallbackDetailData);
		//convert to string ..
		private static string FallbackDetail { get { return fallbackDetailText(fallbackDetailBytes()); } }
		private delegate byte[] FallbackDetailBytesDelegate();
		private static FallbackDetailBytesDelegate fallbackDetailBytes = new FallbackDetailBytesDelegate(fallbackDetailSource.Invoke);
		private delegate string FallbackDetailDecoderDelegate(byte[] b);
		private static FallbackDetailDecoderDelegate fallbackDetailDecoder = new FallbackDetailDecoderDelegate(Protection.Strings.Decoder.Decode);
		private delegate string FallbackDetailTextDelegate(byte[] b);
		private static FallbackDetailTextDelegate fallbackDetailText = new FallbackDetailTextDelegate(fallbackDetailDecoder.Invoke);
		/// <summary>
		/// Same chain again, used for the header shown when ActivationGate returns true.
		/// </summary>
		private static byte[] GetHeaderData() { return headerData; }
		private delegate byte[] HeaderSourceDelegate();
		private static readonly byte[] headerData = new byte[]{ 25,  95, 152, 202, 200,
		143, 154, 217, 214,  46, 114,  92,  86,  72, 207, 174,  68, 247,  24,  80,
		156, 156,  12, 144,  38,  38,  92,   1,  64,   9,  68,  42, 138, 197, 243,
		 78,  72,  15,  40, 105, 116, 116, 254, 163, 142, 220,  32, 156, 196, 138,
		146, 220,  86,  25, 207, 218,  82,  96,  66,  66, 133,  84,  82,   6, 140,
		140,  20,  64, 204, 204,  72,   1, 130, 130, 160, 233,  64, 105,  64, 236,
		242, 192,  44,  44, 126, 126,  50,  50,  74,  74, 252,   5, 166, 166,  25,
		112, 146, 253, 184,   7,   8, 133, 202, 137,   7, 167, 106, 106, 156,  26,
		153, 232,  32, 116,  64, 196, 190, 240, 102, 102, 148, 198, 175,  59, 132,
		 66,  88,  12, 175, 154, 208, 149, 186, 186, 228, 109, 119,  48, 178, 178,
		162, 241, 164, 164, 127,  19, 176, 176,  32,  32,  48,  48, 170, 170,  18,
		 18, 132, 205,  35, 197,  52,  52,  62,  62,  84,  21,  68,   8, 143, 210,
		198, 131, 144,  79, 135,  38, 150, 201, 192, 159,  93, 178,  58, 101, 165,
		101,  92,   8, 120, 120,  36,  36,   6,   6, 254, 245, 210, 210,   4,   4,
		 28,  28, 206, 206, 106,  47, 188, 236, 182, 182, 118,  62,  81, 178, 103,
		211, 100,  95,  93, 145,  59,  58, 245,   7,  83,  52,  17,  66, 166,  56};
		private static HeaderSourceDelegate headerSource = new HeaderSourceDelegate(GetHeaderData);
		//convert to string ..
		private static string Header { get { return headerText(headerBytes()); } }
		private delegate byte[] HeaderBytesDelegate();
		private static HeaderBytesDelegate headerBytes = new HeaderBytesDelegate(headerSource.Invoke);
		private delegate string HeaderDecoderDelegate(byte[] b);
		private static HeaderDecoderDelegate headerDecoder = new HeaderDecoderDelegate(Protection.Strings.Decoder.Decode);
		private delegate string HeaderTextDelegate(byte[] b);
		private static HeaderTextDelegate headerText = new HeaderTextDelegate(headerDecoder.Invoke);
		/// <summary>
		/// Same chain, used for the detail text shown when ActivationGate returns true.
		/// </summary>
		private static byte[] GetDetailData() { return detailData; }
		private delegate byte[] DetailSourceDelegate();
		private static readonly byte[] detailData = new byte[]{ 16,  16,  52,  52, 108,  35,
		 94,  10,  25, 164,  19,  21,  32, 115,  92,  18,  76,   4, 241, 192,  44,
		 44, 122, 122,  77,  56, 214, 104,  71, 214, 119,  35,  34,  34, 174, 250,
		 68, 192,  82,  26, 105, 187,  80,  80,  60, 117, 144, 213, 252,  13, 155,
		162, 152, 204,  25,  23, 180,   6,  72,  72,  12,  12, 238,  67, 114, 114,
		 14,  14,  59, 119, 158, 119,  66,  29,  46,  46, 180, 180, 221, 232, 170,
		245, 100, 100,  74,  24, 104,  55, 158, 202,  87,  61,  38,  38, 112, 112,
		205, 134, 128, 210, 200, 139,  98,  98, 134, 134, 135, 156,  86,  86, 188,
		251, 186, 255,   2,  67, 168, 230,  42, 111, 106, 114, 162, 237,  31,  96,
		 44, 246,   4,   4, 241,   0,  64,  18,   0,  67,  22,  95, 201,  22,  77,
		232, 234,  22, 172, 172,  20, 191, 245, 116, 169,  24, 136, 136, 208,  24,
		102,  54, 158, 158, 247, 145, 178, 178, 106, 143, 176, 232, 110, 110,   6,
		  6,  20,  83, 132, 132,  88,  88,  58, 116, 192, 129,   0,  44,  89, 216,
		166, 166, 118, 118,  88, 158, 116, 116,  31, 188, 236, 113, 172,  30, 156,
		156, 145, 163, 179, 230,  45, 140,  27, 238, 144, 251, 152,  50, 151, 113,
		243,   5, 230, 164};
		private static DetailSourceDelegate detailSource = new DetailSourceDelegate(GetDetailData);
		//convert to string ..
		private static string Detail { get { return detailText(detailBytes()); } }
		private delegate byte[] DetailBytesDelegate();
		private static DetailBytesDelegate detailBytes = new DetailBytesDelegate(detailSource.Invoke);
		private delegate string DetailDecoderDelegate(byte[] b);
		private static DetailDecoderDelegate detailDecoder = new DetailDecoderDelegate(Protection.Strings.Decoder.Decode);
		private delegate string DetailTextDelegate(byte[] b);
		private static DetailTextDelegate detailText = new DetailTextDelegate(detailDecoder.Invoke);
		/// <summary>
		/// These three fields are public and mutable, but each wrapper binds at type initialization
		/// to the delegate instance held at that moment. Reassigning ActivationSource later
		/// therefore does not change ActivationCheck or ActivationGate.
		/// </summary>
		public static ActivationSourceDelegate ActivationSource = QueryActivation;
		public delegate bool ActivationSourceDelegate();
		/// <summary>
		/// Passes FeatureGate.checkInputFinal() through unchanged; this is the only source the gate
		/// chain starts from.
		/// </summary>
		private static bool QueryActivation() {
			return FeatureGate.checkInputFinal();
		}
		/// <summary>
		/// This must be declared after ActivationSource, or ActivationSource would still be null
		/// when Invoke is bound.
		/// </summary>
		public static ActivationCheckDelegate ActivationCheck = ActivationSource.Invoke;
		public delegate bool ActivationCheckDelegate();
		public static ActivationGateDelegate ActivationGate = ActivationCheck.Invoke;
		public delegate bool ActivationGateDelegate();
		//set reg children data ..
		protected override void ScaleControl(SizeF factor, BoundsSpecified specified) {
			// Passes the panel, the factor and a callback that runs the base scaling to
			// SizeLimits.Scale; that method decides how the base step and the size limits combine.
			SizeLimits.Scale(this, factor, () => base.ScaleControl(factor, specified));
		}
		public KeyInfoPanel() {
			// This must run first so the labels and image exist before their text keys are
			// assigned.
			InitializeComponent();
			// The gate is consulted only here, so the texts reflect the state at construction and
			// are not updated later.
			if (ActivationGate()) {
				headerLabel.TextKey = Header;
				detailLabel.TextKey = Detail;
			} else {
				headerLabel.TextKey = FallbackHeader;
				detailLabel.TextKey = FallbackDetail;
			}
			// This copies the header key string chosen above, so the image tooltip matches the
			// header in either branch.
			keyImage.ToolTipTextKey = headerLabel.TextKey;
		}
	}
}
