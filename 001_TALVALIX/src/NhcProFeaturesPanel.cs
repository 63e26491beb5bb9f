/*
 * Builds an auto-sizing WinForms user control that shows a heading label, a picture with a wide
 * label beside it, and eight labels stacked below it in alternating bold orange and regular blue
 * rows. InitializeComponent creates and positions the child controls with placeholder text. The
 * constructor then gives each label a TextKey taken from one of ten static InfoText properties.
 * Each InfoTextN property fetches its own static byte array through one pair of chained delegates
 * and passes it through a second pair to Protection.Strings.Decoder.Decode, so the key strings are
 * produced on demand. The static delegate fields wrap one another and depend on being initialized
 * in textual order.
 */
namespace TALVALIX {
	using System.Windows.Forms;

	/// <summary>
	/// The designer Size of 100 by 204 is only a starting value: with AutoSize and GrowAndShrink,
	/// the control resizes itself to fit its children. The bottom of label13 (y 191 plus height 13)
	/// lands exactly on 204.
	/// </summary>
	public class NhcProFeaturesPanel:UserControlExt {
		/// <summary>
		/// The shown code never assigns this container, so it stays null, and Dispose checks for
		/// null before disposing it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Last row of the stack at (70, 191). It is one of only two labels, with label14, that get
		/// no AnchorControl, so it ends the anchor chain that starts at label5.
		/// </summary>
		private garvetraLabel infolinkLabel13;
		private garvetraLabel infolinkLabel12;
		private garvetraLabel infolinkLabel11;
		private garvetraLabel infolinkLabel10;
		private garvetraLabel infolinkLabel9;
		private garvetraLabel infolinkLabel8;
		private garvetraLabel infolinkLabel7;
		private garvetraLabel infolinkLabel6;
		/// <summary>
		/// MaximumSize 576 by 0 caps this label's width, and the 0 sets no height limit. Labels 6
		/// to 13 are capped at 400 instead.
		/// </summary>
		private garvetraLabel infolinkLabel5;
		/// <summary>
		/// Sits at (0, 38) and is 48 pixels wide, so label5 at x 54 starts 6 pixels to its right.
		/// SizeMode AutoSize lets the image's own size override the 48 by 40 set in
		/// InitializeComponent.
		/// </summary>
		private garvetraPictureBox pictureBoxInfoSwitPng;
		/// <summary>
		/// The heading at the top-left corner, in 11.25 pt bold Verdana, larger than every other
		/// label.
		/// </summary>
		private garvetraLabel infolinkLabel14;

		/// <summary>
		/// Disposes the components container only when disposing is true, and calls the base
		/// implementation in both cases.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Creates the eleven child controls and adds them between SuspendLayout and
		/// ResumeLayout(false), so the single PerformLayout at the end lays them out once. The
		/// picture is bracketed by BeginInit and EndInit. Labels 6 to 13 form a column whose rows
		/// step down by 18 pixels (65, 83, … 191). Bold orange rows sit at x 54, and regular blue
		/// rows are indented to x 70. Labels 6 to 12 each anchor to the next-higher label, Below it
		/// with OffsetY 5. Their OffsetX alternates between +16 and -16, matching that 16 pixel
		/// indent. Label5 anchors to label6 with OffsetY 12.
		/// </summary>
		private void InitializeComponent() { 
			infolinkLabel14=new garvetraLabel();
			infolinkLabel13=new garvetraLabel();
			infolinkLabel12=new garvetraLabel();
			infolinkLabel11=new garvetraLabel();
			infolinkLabel10=new garvetraLabel();
			infolinkLabel9=new garvetraLabel();
			infolinkLabel8=new garvetraLabel();
			infolinkLabel7=new garvetraLabel();
			infolinkLabel6=new garvetraLabel();
			infolinkLabel5=new garvetraLabel();
			pictureBoxInfoSwitPng=new garvetraPictureBox();
			((System.ComponentModel.ISupportInitialize)(pictureBoxInfoSwitPng)).BeginInit();
			this.SuspendLayout();
			// infolinkLabel14
			infolinkLabel14.AutoSize=true;
			infolinkLabel14.Font=new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			infolinkLabel14.ForeColor=System.Drawing.Color.CornflowerBlue;
			infolinkLabel14.Location=new System.Drawing.Point(0, 0);
			infolinkLabel14.Size=new System.Drawing.Size(33, 18);
			infolinkLabel14.TabIndex=246;
			infolinkLabel14.Text=". . .";
			// infolinkLabel13
			infolinkLabel13.AutoSize=true;
			infolinkLabel13.Font=new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			infolinkLabel13.ForeColor=System.Drawing.Color.CornflowerBlue;
			infolinkLabel13.Location=new System.Drawing.Point(70, 191);
			infolinkLabel13.MaximumSize=new System.Drawing.Size(400, 0);
			infolinkLabel13.Size=new System.Drawing.Size(27, 13);
			infolinkLabel13.TabIndex=245;
			infolinkLabel13.Text=". . .";
			// infolinkLabel12
			infolinkLabel12.AutoSize=true;
			infolinkLabel12.OffsetX=16;
			infolinkLabel12.OffsetY=5;
			infolinkLabel12.AnchorControl=infolinkLabel13;
			infolinkLabel12.Placement=garvetraLabel.TooltipPlacement.Below;
			infolinkLabel12.Font=new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			infolinkLabel12.ForeColor=System.Drawing.Color.Orange;
			infolinkLabel12.Location=new System.Drawing.Point(54, 173);
			infolinkLabel12.MaximumSize=new System.Drawing.Size(400, 0);
			infolinkLabel12.Size=new System.Drawing.Size(27, 13);
			infolinkLabel12.TabIndex=244;
			infolinkLabel12.Text=". . .";
			// infolinkLabel11
			infolinkLabel11.AutoSize=true;
			infolinkLabel11.OffsetX=-16;
			infolinkLabel11.OffsetY=5;
			infolinkLabel11.AnchorControl=infolinkLabel12;
			infolinkLabel11.Placement=garvetraLabel.TooltipPlacement.Below;
			infolinkLabel11.Font=new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			infolinkLabel11.ForeColor=System.Drawing.Color.CornflowerBlue;
			infolinkLabel11.Location=new System.Drawing.Point(70, 155);
			infolinkLabel11.MaximumSize=new System.Drawing.Size(400, 0);
			infolinkLabel11.Size=new System.Drawing.Size(27, 13);
			infolinkLabel11.TabIndex=243;
			infolinkLabel11.Text=". . .";
			// infolinkLabel10
			infolinkLabel10.AutoSize=true;
			infolinkLabel10.OffsetX=16;
			infolinkLabel10.OffsetY=5;
			infolinkLabel10.AnchorControl=infolinkLabel11;
			infolinkLabel10.Placement=garvetraLabel.TooltipPlacement.Below;
			infolinkLabel10.Font=new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			infolinkLabel10.ForeColor=System.Drawing.Color.Orange;
			infolinkLabel10.Location=new System.Drawing.Point(54, 137);
			infolinkLabel10.MaximumSize=new System.Drawing.Size(400, 0);
			infolinkLabel10.Size=new System.Drawing.Size(27, 13);
			infolinkLabel10.TabIndex=242;
			infolinkLabel10.Text=". . .";
			// infolinkLabel9
			infolinkLabel9.AutoSize=true;
			infolinkLabel9.OffsetX=-16;
			infolinkLabel9.OffsetY=5;
			infolinkLabel9.AnchorControl=infolinkLabel10;
			infolinkLabel9.Placement=garvetraLabel.TooltipPlacement.Below;
			infolinkLabel9.Font=new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			infolinkLabel9.ForeColor=System.Drawing.Color.CornflowerBlue;
			infolinkLabel9.Location=new System.Drawing.Point(70, 119);
			infolinkLabel9.MaximumSize=new System.Drawing.Size(400, 0);
			infolinkLabel9.Size=new System.Drawing.Size(27, 13);
			infolinkLabel9.TabIndex=241;
			infolinkLabel9.Text=". . .";
			// infolinkLabel8
			infolinkLabel8.AutoSize=true;
			infolinkLabel8.OffsetX=16;
			infolinkLabel8.OffsetY=5;
			infolinkLabel8.AnchorControl=infolinkLabel9;
			infolinkLabel8.Placement=garvetraLabel.TooltipPlacement.Below;
			infolinkLabel8.Font=new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			infolinkLabel8.ForeColor=System.Drawing.Color.Orange;
			infolinkLabel8.Location=new System.Drawing.Point(54, 101);
			infolinkLabel8.MaximumSize=new System.Drawing.Size(400, 0);
			infolinkLabel8.Size=new System.Drawing.Size(27, 13);
			infolinkLabel8.TabIndex=240;
			infolinkLabel8.Text=". . .";
			// infolinkLabel7
			infolinkLabel7.AutoSize=true;
			infolinkLabel7.OffsetX=-16;
			infolinkLabel7.OffsetY=5;
			infolinkLabel7.AnchorControl=infolinkLabel8;
			infolinkLabel7.Placement=garvetraLabel.TooltipPlacement.Below;
			infolinkLabel7.Font=new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			infolinkLabel7.ForeColor=System.Drawing.Color.CornflowerBlue;
			infolinkLabel7.Location=new System.Drawing.Point(70, 83);
			infolinkLabel7.MaximumSize=new System.Drawing.Size(400, 0);
			infolinkLabel7.Size=new System.Drawing.Size(27, 13);
			infolinkLabel7.TabIndex=239;
			infolinkLabel7.Text=". . .";
			// infolinkLabel6
			infolinkLabel6.AutoSize=true;
			infolinkLabel6.OffsetX=16;
			infolinkLabel6.OffsetY=5;
			infolinkLabel6.AnchorControl=infolinkLabel7;
			infolinkLabel6.Placement=garvetraLabel.TooltipPlacement.Below;
			infolinkLabel6.Font=new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			infolinkLabel6.ForeColor=System.Drawing.Color.Orange;
			infolinkLabel6.Location=new System.Drawing.Point(54, 65);
			infolinkLabel6.MaximumSize=new System.Drawing.Size(400, 0);
			infolinkLabel6.Size=new System.Drawing.Size(27, 13);
			infolinkLabel6.TabIndex=238;
			infolinkLabel6.Text=". . .";
			// infolinkLabel5
			infolinkLabel5.AutoSize=true;
			infolinkLabel5.OffsetY=12;
			infolinkLabel5.AnchorControl=infolinkLabel6;
			infolinkLabel5.Placement=garvetraLabel.TooltipPlacement.Below;
			infolinkLabel5.Font=new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			infolinkLabel5.ForeColor=System.Drawing.Color.CornflowerBlue;
			infolinkLabel5.Location=new System.Drawing.Point(54, 40);
			infolinkLabel5.MaximumSize=new System.Drawing.Size(576, 0);
			infolinkLabel5.Size=new System.Drawing.Size(27, 13);
			infolinkLabel5.TabIndex=237;
			infolinkLabel5.Text=". . .";
			// pictureBoxInfoSwitPng
			pictureBoxInfoSwitPng.Image=global::TALVALIX.Info_Images.skiing;
			pictureBoxInfoSwitPng.Location=new System.Drawing.Point(0, 38);
			pictureBoxInfoSwitPng.Size=new System.Drawing.Size(48, 40);
			pictureBoxInfoSwitPng.SizeMode=PictureBoxSizeMode.AutoSize;
			pictureBoxInfoSwitPng.TabIndex=236;
			pictureBoxInfoSwitPng.TabStop=false;
			// InfoControl
			this.AutoScaleDimensions=new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode=AutoScaleMode.Font;
			this.AutoSize=true;
			this.AutoSizeMode=AutoSizeMode.GrowAndShrink;
			this.Controls.Add(infolinkLabel14);
			this.Controls.Add(infolinkLabel13);
			this.Controls.Add(infolinkLabel12);
			this.Controls.Add(infolinkLabel11);
			this.Controls.Add(infolinkLabel10);
			this.Controls.Add(infolinkLabel9);
			this.Controls.Add(infolinkLabel8);
			this.Controls.Add(infolinkLabel7);
			this.Controls.Add(infolinkLabel6);
			this.Controls.Add(infolinkLabel5);
			this.Controls.Add(pictureBoxInfoSwitPng);
			this.Size=new System.Drawing.Size(100, 204);
			((System.ComponentModel.ISupportInitialize)(pictureBoxInfoSwitPng)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// InitializeComponent must run first because every label field is null until it creates
		/// them. Each InfoText read below runs a fresh decode, so building one panel calls Decode
		/// ten times.
		/// </summary>
		public NhcProFeaturesPanel() {
			InitializeComponent();
			// InfoText1 goes to the heading label14, not to label5. From the next assignment on,
			// the numbering runs in step, from InfoText2 for label5 to InfoText10 for label13.
			infolinkLabel14.TextKey=InfoText1;
			infolinkLabel5.TextKey=InfoText2;
			// Copies the key back from label5 instead of reading InfoText2 again, so it must stay
			// after the assignment above it. Moved earlier, it would read label5's key before that
			// key is set.
			pictureBoxInfoSwitPng.ToolTipTextKey=infolinkLabel5.TextKey;
			infolinkLabel6.TextKey=InfoText3;
			infolinkLabel7.TextKey=InfoText4;
			infolinkLabel8.TextKey=InfoText5;
			infolinkLabel9.TextKey=InfoText6;
			infolinkLabel10.TextKey=InfoText7;
			infolinkLabel11.TextKey=InfoText8;
			infolinkLabel12.TextKey=InfoText9;
			infolinkLabel13.TextKey=InfoText10;
		}
		
		/// <summary>
		/// Returns the field itself, not a copy, so Decode receives the same array instance on
		/// every call.
		/// </summary>
		private static byte[] GetEncryptedText1() { return encryptedText1; }
		private delegate byte[] BlobProvider1();
		/// <summary>
		/// Input for the heading's key. readonly fixes only the array reference; the element values
		/// can still be changed.
		/// </summary>
		private static readonly byte[] encryptedText1=new byte[] { 160, 236, 28, 137, 89, 127, 99, 174, 42, 101, 104, 59, 70, 25, 247, 140, 154, 154, 38, 38, 230, 175, 147, 121, 15, 201, 16, 66, 110, 216, 26, 4, 168, 168, 134, 134, 143, 26, 80, 2, 188, 188, 12, 12, 241, 0, 170, 154, 150, 215, 170, 239, 33, 121, 110, 110, 36, 162, 78, 7, 199, 74, 64, 222, 86, 17, 64, 64, 88, 93, 186, 186, 94, 221, 110, 46, 48, 48, 10, 10, 8, 8, 39, 178, 95, 210, 58, 58, 0, 0, 117, 236, 160, 190, 207, 201, 118, 100, 245, 165, 167, 111, 65, 147, 140, 140, 233, 68, 11, 226, 146, 219, 122, 122, 112, 170, 35, 142, 138, 138, 88, 12, 158, 208, 231, 16, 19, 160, 156, 223, 183, 9, 40, 102, 118, 63, 219, 148, 172, 227, 32, 116, 18, 66, 188, 156, 120, 120, 77, 36, 164, 164, 229, 118, 66, 7, 142, 142, 176, 176, 50, 50, 54, 101, 34, 118, 132, 56, 76, 30, 170, 170, 132, 132, 128, 128, 174, 230, 224, 74, 62, 221, 82, 233, 0, 206, 54, 98, 112, 47, 157, 54, 232, 7, 234, 247, 103, 181, 207, 199, 245, 33, 120, 54, 7, 4, 19, 34 };
		/// <summary>
		/// Must be assigned before invokeBlob1 below, because static initializers run in textual
		/// order. Wrapping a null delegate with new BlobInvoker1(...) throws, and that would
		/// surface as a TypeInitializationException on first use of the class.
		/// </summary>
		private static BlobProvider1 getBlob1=new BlobProvider1(GetEncryptedText1);
		private delegate string TextProvider1(byte[] b);
		/// <summary>
		/// BlobProvider1 and BlobInvoker1 share a signature but are distinct types. Converting one
		/// to the other therefore needs the wrapping new BlobInvoker1(getBlob1), not a plain
		/// assignment. The same holds for TextProvider1 and TextInvoker1.
		/// </summary>
		private delegate byte[] BlobInvoker1();
		/// <summary>
		/// Invoking this forwards to getBlob1, which calls GetEncryptedText1. That is two delegate
		/// hops before the array comes back.
		/// </summary>
		private static BlobInvoker1 invokeBlob1=new BlobInvoker1(getBlob1);
		/// <summary>
		/// Computed on every read, with no caching. The array passes through invokeBlob1 and then
		/// invokeText1 into Decode, so two reads run two decodes.
		/// </summary>
		private static string InfoText1 { get { return invokeText1.Invoke(invokeBlob1.Invoke()); } }
		private delegate string TextInvoker1(byte[] b);
		/// <summary>
		/// Binds the static Decode method directly. All ten decodeText fields bind the same method
		/// and differ only in delegate type and in the array they end up receiving.
		/// </summary>
		private static TextProvider1 decodeText1=new TextProvider1(Protection.Strings.Decoder.Decode);
		/// <summary>
		/// Declared after decodeText1, so the delegate it wraps is already non-null when this
		/// initializer runs.
		/// </summary>
		private static TextInvoker1 invokeText1=new TextInvoker1(decodeText1);
		private static byte[] GetEncryptedText2() { return encryptedText2; }
		private delegate byte[] BlobProvider2();
		/// <summary>
		/// Input for label5's key, which the constructor also copies to the picture's tooltip key.
		/// </summary>
		private static readonly byte[] encryptedText2=new byte[] { 132, 215, 179, 151, 38, 36, 99, 174, 46, 190, 32, 108, 96, 53, 0, 0, 154, 154, 205, 25, 48, 100, 190, 236, 44, 44, 182, 182, 12, 12, 112, 125, 88, 88, 69, 237, 146, 146, 176, 176, 158, 158, 153, 102, 130, 196, 109, 131, 150, 150, 99, 54, 64, 64, 124, 46, 60, 116, 40, 123, 142, 142, 78, 78, 36, 99, 164, 240, 52, 113, 102, 41, 152, 214, 69, 47, 209, 28, 24, 71, 86, 86, 126, 126, 12, 57, 28, 72, 94, 27, 199, 79, 122, 122, 94, 94, 192, 192, 14, 75, 70, 70, 72, 72, 54, 93, 104, 61, 66, 66, 123, 9, 248, 52, 112, 55, 56, 56, 178, 20, 82, 149, 184, 232, 156, 156, 188, 232, 54, 54, 134, 134, 170, 170, 16, 85, 187, 91, 232, 174, 208, 82, 92, 31, 38, 121, 162, 235, 158, 247, 100, 45, 144, 144, 80, 17, 172, 237, 128, 212, 38, 169, 58, 58, 180, 180, 5, 37, 183, 236, 108, 51, 20, 20, 67, 0, 116, 58, 26, 72, 82, 27, 62, 113, 178, 178, 98, 98, 10, 10, 68, 68, 186, 232, 135, 39, 149, 99, 161, 246, 183, 50, 225, 178, 235, 184, 33, 99, 133, 56, 114, 33, 244, 118, 151 };
		/// <summary>
		/// Where the nested delegate types are declared has no effect on initialization. Only the
		/// order of the static fields matters, and getBlob2 still precedes invokeBlob2 here.
		/// </summary>
		private delegate byte[] BlobInvoker2();
		private static BlobProvider2 getBlob2=new BlobProvider2(GetEncryptedText2);
		private static BlobInvoker2 invokeBlob2=new BlobInvoker2(getBlob2);
		/// <summary>
		/// Same chain as InfoText1, ending in a fresh Decode call on each read.
		/// </summary>
		private static string InfoText2 { get { return invokeText2.Invoke(invokeBlob2.Invoke()); } }
		private delegate string TextProvider2(byte[] b);
		private delegate string TextInvoker2(byte[] b);
		private static TextProvider2 decodeText2=new TextProvider2(Protection.Strings.Decoder.Decode);
		/// <summary>
		/// As in the first group, decodeText2 is assigned on the line above, so this wrap never
		/// sees null.
		/// </summary>
		private static TextInvoker2 invokeText2=new TextInvoker2(decodeText2);
		private static byte[] GetEncryptedText3() { return encryptedText3; }
		private delegate byte[] BlobProvider3();
		/// <summary>
		/// Input for label6, the first bold orange row at (54, 65).
		/// </summary>
		private static readonly byte[] encryptedText3=new byte[] { 144, 222, 96, 96, 120, 59, 190, 190, 114, 178, 62, 127, 152, 205, 212, 216, 90, 90, 176, 254, 174, 174, 48, 100, 126, 56, 26, 26, 102, 33, 76, 137, 98, 72, 192, 192, 68, 7, 66, 66, 91, 174, 188, 253, 4, 4, 28, 28, 154, 154, 121, 99, 104, 45, 24, 24, 155, 112, 0, 0, 186, 186, 150, 150, 10, 10, 58, 117, 100, 100, 60, 111, 18, 18, 130, 130, 118, 36, 20, 66, 2, 81, 12, 12, 49, 233, 78, 78, 124, 53, 194, 142, 138, 213, 195, 78, 34, 103, 92, 92, 98, 39, 160, 160, 42, 42, 46, 107, 168, 168, 180, 224, 26, 95, 99, 221, 38, 111, 106, 106, 170, 170, 166, 166, 182, 182, 52, 52, 70, 70, 6, 84, 142, 142, 108, 62, 138, 199, 110, 110, 22, 22, 140, 223, 196, 196, 37, 73, 151, 229, 156, 200, 134, 134, 64, 18, 116, 116, 43, 100, 132, 205, 36, 36, 203, 54, 54, 105, 128, 197, 74, 26, 82, 6, 162, 235, 178, 178, 44, 100, 88, 88, 16, 68, 80, 80, 184, 231, 172, 172, 122, 53, 86, 4, 112, 112, 72, 23, 58, 139, 18, 243, 102, 158, 146, 53, 19, 153, 62, 132, 242, 134, 151, 200, 21, 49, 67 };
		private delegate byte[] BlobInvoker3();
		private static BlobProvider3 getBlob3=new BlobProvider3(GetEncryptedText3);
		private static BlobInvoker3 invokeBlob3=new BlobInvoker3(getBlob3);
		/// <summary>
		/// Read once by the constructor for label6. label6 also serves as label5's anchor, placed
		/// 12 pixels above it.
		/// </summary>
		private static string InfoText3 { get { return invokeText3.Invoke(invokeBlob3.Invoke()); } }
		private delegate string TextProvider3(byte[] b);
		private delegate string TextInvoker3(byte[] b);
		private static TextProvider3 decodeText3=new TextProvider3(Protection.Strings.Decoder.Decode);
		/// <summary>
		/// Initialized after decodeText3, following the same required order as every group.
		/// </summary>
		private static TextInvoker3 invokeText3=new TextInvoker3(decodeText3);
		private static byte[] GetEncryptedText4() { return encryptedText4; }
		private delegate byte[] BlobProvider4();
		/// <summary>
		/// Input for label7, the first indented blue row at (70, 83).
		/// </summary>
		private static readonly byte[] encryptedText4=new byte[] { 108, 41, 119, 12, 4, 4, 17, 14, 238, 238, 84, 143, 68, 27, 218, 218, 232, 232, 146, 221, 204, 79, 152, 152, 188, 232, 222, 222, 202, 137, 16, 81, 95, 137, 18, 18, 104, 130, 14, 73, 165, 12, 176, 241, 130, 130, 253, 149, 228, 180, 94, 12, 197, 184, 67, 227, 159, 157, 226, 226, 208, 149, 174, 235, 0, 0, 210, 210, 24, 24, 78, 120, 88, 88, 96, 52, 26, 73, 244, 186, 199, 25, 124, 124, 121, 164, 204, 166, 200, 134, 126, 126, 216, 216, 60, 60, 214, 214, 144, 144, 112, 21, 66, 20, 76, 76, 236, 82, 180, 180, 30, 30, 142, 220, 24, 65, 100, 114, 42, 95, 58, 114, 161, 138, 196, 151, 8, 87, 152, 107, 4, 80, 156, 156, 186, 186, 42, 42, 25, 50, 184, 121, 102, 102, 44, 116, 78, 78, 212, 212, 239, 91, 104, 55, 3, 230, 90, 21, 72, 23, 220, 57, 112, 112, 92, 8, 28, 28, 245, 103, 75, 139, 88, 248, 12, 12, 74, 74, 42, 83, 22, 69, 47, 255, 124, 150, 64, 18, 198, 198, 110, 43, 192, 233, 85, 127, 164, 164, 98, 39, 120, 120, 62, 62, 78, 99, 132, 214, 38, 38, 166, 239, 134, 211, 34, 107, 136, 218, 82, 27, 149, 142, 162, 231, 42, 237, 240, 179, 206, 206, 189, 190, 148, 192, 224, 76, 190, 190, 236, 170, 48, 48, 12, 153, 158, 158, 239, 251, 242, 79, 117, 161, 144, 51, 78, 228, 149, 114, 8, 151, 164, 163, 118, 177 };
		private delegate byte[] BlobInvoker4();
		private static BlobProvider4 getBlob4=new BlobProvider4(GetEncryptedText4);
		private static BlobInvoker4 invokeBlob4=new BlobInvoker4(getBlob4);
		/// <summary>
		/// Feeds label7, which anchors to label8 with OffsetX -16.
		/// </summary>
		private static string InfoText4 { get { return invokeText4.Invoke(invokeBlob4.Invoke()); } }
		private delegate string TextProvider4(byte[] b);
		private delegate string TextInvoker4(byte[] b);
		private static TextProvider4 decodeText4=new TextProvider4(Protection.Strings.Decoder.Decode);
		/// <summary>
		/// Keeps the decodeText-then-invokeText order shared by all ten groups.
		/// </summary>
		private static TextInvoker4 invokeText4=new TextInvoker4(decodeText4);
		private static byte[] GetEncryptedText5() { return encryptedText5; }
		private delegate byte[] BlobProvider5();
		/// <summary>
		/// Input for label8, the bold orange row at (54, 101).
		/// </summary>
		private static readonly byte[] encryptedText5=new byte[] { 204, 204, 24, 24, 68, 27, 20, 20, 230, 230, 238, 171, 152, 212, 56, 3, 116, 51, 2, 226, 40, 105, 84, 225, 80, 25, 82, 13, 196, 136, 184, 184, 228, 228, 180, 241, 26, 26, 28, 28, 186, 186, 17, 228, 130, 130, 105, 208, 167, 80, 184, 39, 112, 47, 16, 16, 194, 129, 4, 4, 36, 119, 237, 59, 112, 223, 208, 208, 236, 236, 54, 115, 88, 17, 66, 17, 58, 116, 188, 188, 12, 12, 192, 192, 235, 97, 70, 70, 92, 92, 74, 74, 104, 59, 146, 194, 83, 214, 108, 42, 90, 31, 232, 232, 168, 168, 76, 76, 128, 128, 249, 169, 98, 98, 30, 78, 72, 72, 79, 15, 166, 166, 158, 114, 156, 156, 8, 90, 6, 67, 2, 68, 251, 214, 241, 93, 214, 214, 43, 122, 86, 4, 234, 234, 220, 220, 126, 126, 154, 213, 100, 54, 10, 10, 52, 52, 206, 134, 141, 39, 171, 45, 168, 102, 133, 136, 0, 73, 136, 220, 58, 239, 241, 213, 1, 39, 195, 18, 190, 190, 180, 180, 148, 148, 182, 228, 102, 50, 38, 114, 144, 209, 32, 116, 114, 114, 34, 34, 6, 136, 10, 140, 26, 191, 106, 37, 56, 56, 222, 129, 28, 25, 127, 233, 178, 224, 142, 3, 150, 205, 120, 44, 94, 94, 151, 219, 176, 237, 78, 7, 44, 99, 142, 219, 240, 162, 124, 50, 60, 60, 100, 100, 51, 108, 244, 23, 223, 84, 232, 18, 82, 121, 15, 25, 233, 244, 35, 162, 1, 198, 196, 103, 229, 232 };
		private delegate byte[] BlobInvoker5();
		private static BlobProvider5 getBlob5=new BlobProvider5(GetEncryptedText5);
		private static BlobInvoker5 invokeBlob5=new BlobInvoker5(getBlob5);
		/// <summary>
		/// Feeds label8, which anchors to label9 with OffsetX +16.
		/// </summary>
		private static string InfoText5 { get { return invokeText5.Invoke(invokeBlob5.Invoke()); } }
		private delegate string TextProvider5(byte[] b);
		private delegate string TextInvoker5(byte[] b);
		private static TextProvider5 decodeText5=new TextProvider5(Protection.Strings.Decoder.Decode);
		/// <summary>
		/// Wraps decodeText5, declared on the line above.
		/// </summary>
		private static TextInvoker5 invokeText5=new TextInvoker5(decodeText5);
		private static byte[] GetEncryptedText6() { return encryptedText6; }
		private delegate byte[] BlobProvider6();
		/// <summary>
		/// Input for label9, the blue row at (70, 119).
		/// </summary>
		private static readonly byte[] encryptedText6=new byte[] { 236, 236, 160, 86, 180, 231, 168, 237, 72, 72, 182, 66, 228, 177, 44, 44, 196, 196, 15, 241, 14, 64, 160, 225, 153, 147, 74, 74, 108, 141, 72, 2, 32, 32, 162, 162, 83, 211, 92, 14, 106, 43, 64, 99, 50, 122, 54, 100, 34, 217, 104, 104, 188, 236, 186, 186, 112, 93, 170, 236, 114, 34, 96, 50, 247, 179, 237, 13, 253, 11, 28, 103, 194, 139, 198, 149, 84, 18, 233, 44, 111, 119, 86, 2, 212, 212, 132, 132, 214, 130, 230, 230, 172, 172, 225, 5, 22, 22, 108, 166, 136, 208, 52, 52, 154, 217, 88, 88, 58, 58, 34, 113, 115, 145, 130, 130, 32, 116, 204, 158, 228, 223, 31, 19, 224, 191, 0, 78, 202, 149, 206, 156, 16, 89, 172, 88, 116, 116, 184, 184, 124, 86, 60, 63, 197, 119, 130, 133, 183, 230, 167, 34, 44, 4, 60, 60, 102, 57, 6, 6, 82, 82, 174, 250, 124, 124, 55, 48, 100, 100, 232, 232, 108, 35, 62, 62, 158, 202, 77, 127, 156, 156, 129, 244, 26, 95, 240, 181, 38, 38, 96, 56, 224, 61, 110, 110, 238, 161, 128, 128, 218, 159, 176, 176, 200, 200, 244, 244, 24, 52, 8, 79, 216, 157, 12, 12, 40, 40, 4, 4, 94, 213, 175, 216, 76, 76, 124, 255, 118, 118, 138, 198, 90, 19, 63, 80, 242, 173, 126, 126, 210, 210, 20, 20, 164, 235, 112, 62, 73, 236, 71, 16, 225, 184, 187, 106, 52, 24, 6, 178, 71, 21, 131, 113 };
		private delegate byte[] BlobInvoker6();
		private static BlobProvider6 getBlob6=new BlobProvider6(GetEncryptedText6);
		private static BlobInvoker6 invokeBlob6=new BlobInvoker6(getBlob6);
		/// <summary>
		/// Feeds label9, which anchors to label10.
		/// </summary>
		private static string InfoText6 { get { return invokeText6.Invoke(invokeBlob6.Invoke()); } }
		private delegate string TextProvider6(byte[] b);
		private delegate string TextInvoker6(byte[] b);
		private static TextProvider6 decodeText6=new TextProvider6(Protection.Strings.Decoder.Decode);
		/// <summary>
		/// Wraps decodeText6 in the same fixed order.
		/// </summary>
		private static TextInvoker6 invokeText6=new TextInvoker6(decodeText6);
		private static byte[] GetEncryptedText7() { return encryptedText7; }
		private delegate byte[] BlobProvider7();
		/// <summary>
		/// Input for label10, the bold orange row at (54, 137).
		/// </summary>
		private static readonly byte[] encryptedText7=new byte[] { 164, 240, 242, 235, 20, 20, 90, 21, 122, 51, 94, 94, 100, 59, 40, 96, 186, 186, 226, 27, 170, 248, 50, 242, 68, 10, 28, 78, 238, 238, 25, 82, 192, 129, 8, 8, 140, 252, 86, 27, 160, 160, 154, 154, 200, 157, 2, 225, 162, 162, 31, 186, 208, 158, 236, 83, 156, 206, 224, 167, 21, 74, 157, 43, 56, 56, 178, 251, 234, 234, 166, 147, 50, 124, 184, 241, 52, 52, 214, 214, 96, 44, 44, 44, 118, 94, 110, 110, 249, 31, 24, 24, 45, 225, 16, 85, 12, 12, 169, 7, 166, 166, 80, 80, 12, 140, 140, 195, 218, 136, 144, 213, 148, 204, 146, 146, 188, 243, 38, 38, 228, 228, 126, 126, 70, 26, 102, 39, 66, 66, 240, 185, 206, 139, 54, 14, 53, 113, 42, 117, 212, 212, 169, 15, 26, 26, 4, 84, 214, 198, 58, 58, 106, 106, 10, 76, 32, 32, 198, 131, 114, 49, 82, 6, 74, 74, 128, 212, 149, 252, 116, 116, 78, 17, 120, 43, 251, 8, 226, 226, 216, 138, 122, 101, 6, 6, 48, 113, 138, 138, 158, 158, 0, 0, 196, 160, 190, 242, 198, 198, 180, 180, 203, 218, 113, 148, 230, 230, 14, 14, 43, 207, 118, 59, 152, 219, 132, 132, 220, 220, 150, 211, 172, 172, 130, 130, 242, 166, 64, 20, 222, 141, 3, 198, 76, 19, 56, 160, 34, 97, 174, 174, 196, 196, 227, 102, 188, 97, 186, 161, 228, 166, 51, 165, 114, 139, 200, 103, 146, 132, 241, 163, 85, 70 };
		private delegate byte[] BlobInvoker7();
		private static BlobProvider7 getBlob7=new BlobProvider7(GetEncryptedText7);
		private static BlobInvoker7 invokeBlob7=new BlobInvoker7(getBlob7);
		/// <summary>
		/// Feeds label10, which anchors to label11 with OffsetX +16.
		/// </summary>
		private static string InfoText7 { get { return invokeText7.Invoke(invokeBlob7.Invoke()); } }
		private delegate string TextProvider7(byte[] b);
		private delegate string TextInvoker7(byte[] b);
		private static TextProvider7 decodeText7=new TextProvider7(Protection.Strings.Decoder.Decode);
		/// <summary>
		/// Wraps decodeText7, already assigned by this point.
		/// </summary>
		private static TextInvoker7 invokeText7=new TextInvoker7(decodeText7);
		private static byte[] GetEncryptedText8() { return encryptedText8; }
		private delegate byte[] BlobProvider8();
		/// <summary>
		/// Input for label11, the blue row at (70, 155).
		/// </summary>
		private static readonly byte[] encryptedText8=new byte[] { 156, 204, 76, 5, 44, 44, 76, 218, 58, 22, 219, 152, 126, 59, 49, 75, 2, 2, 26, 14, 170, 254, 132, 132, 32, 32, 26, 26, 148, 148, 25, 221, 26, 78, 192, 148, 50, 50, 138, 194, 54, 173, 253, 229, 154, 212, 146, 146, 238, 192, 164, 233, 188, 188, 242, 183, 142, 193, 198, 198, 134, 197, 172, 209, 253, 253, 22, 35, 104, 45, 228, 228, 128, 223, 28, 72, 226, 226, 0, 0, 202, 42, 92, 18, 58, 85, 46, 122, 72, 72, 224, 224, 38, 38, 56, 56, 60, 60, 232, 206, 36, 107, 16, 87, 204, 204, 22, 67, 70, 20, 23, 191, 134, 171, 14, 148, 190, 225, 151, 168, 216, 216, 86, 86, 78, 13, 206, 206, 20, 20, 184, 135, 218, 136, 100, 100, 150, 211, 124, 124, 178, 255, 116, 116, 182, 243, 186, 243, 200, 154, 102, 102, 148, 63, 230, 230, 174, 174, 189, 94, 179, 6, 75, 58, 140, 140, 52, 103, 82, 82, 68, 68, 14, 102, 94, 12, 56, 133, 144, 144, 196, 51, 108, 108, 57, 244, 194, 194, 96, 63, 214, 214, 106, 106, 4, 75, 210, 33, 120, 49, 208, 208, 74, 74, 24, 64, 238, 175, 122, 59, 15, 144, 25, 252, 222, 152, 90, 27, 54, 54, 157, 69, 12, 12, 88, 20, 202, 153, 58, 121, 168, 247, 230, 85, 136, 136, 232, 47, 34, 34, 62, 197, 166, 166, 234, 184, 215, 52, 150, 253, 29, 131, 33, 90, 192, 226, 209, 198, 19, 55, 232, 98, 212, 37 };
		private delegate byte[] BlobInvoker8();
		private static BlobProvider8 getBlob8=new BlobProvider8(GetEncryptedText8);
		private static BlobInvoker8 invokeBlob8=new BlobInvoker8(getBlob8);
		/// <summary>
		/// Feeds label11, which anchors to label12 with OffsetX -16.
		/// </summary>
		private static string InfoText8 { get { return invokeText8.Invoke(invokeBlob8.Invoke()); } }
		private delegate string TextProvider8(byte[] b);
		private delegate string TextInvoker8(byte[] b);
		private static TextProvider8 decodeText8=new TextProvider8(Protection.Strings.Decoder.Decode);
		/// <summary>
		/// Wraps decodeText8 in the same order as the other groups.
		/// </summary>
		private static TextInvoker8 invokeText8=new TextInvoker8(decodeText8);
		private static byte[] GetEncryptedText9() { return encryptedText9; }
		private delegate byte[] BlobProvider9();
		/// <summary>
		/// Input for label12, the last bold orange row at (54, 173).
		/// </summary>
		private static readonly byte[] encryptedText9=new byte[] { 100, 100, 4, 86, 76, 76, 190, 190, 62, 247, 2, 2, 156, 156, 192, 159, 202, 139, 134, 49, 14, 14, 125, 189, 168, 247, 194, 135, 92, 162, 105, 29, 96, 63, 6, 65, 136, 136, 0, 105, 106, 106, 72, 72, 40, 96, 45, 68, 54, 54, 148, 203, 88, 88, 10, 90, 77, 39, 95, 121, 111, 23, 86, 86, 141, 209, 166, 234, 118, 56, 16, 16, 104, 59, 22, 42, 176, 255, 134, 210, 47, 131, 28, 118, 120, 55, 196, 144, 42, 111, 178, 178, 90, 19, 182, 182, 116, 116, 36, 97, 12, 92, 0, 85, 50, 50, 48, 115, 142, 142, 92, 92, 34, 34, 160, 160, 184, 254, 24, 24, 68, 68, 62, 109, 126, 126, 174, 250, 44, 44, 69, 208, 122, 122, 158, 158, 124, 61, 177, 23, 152, 203, 20, 64, 200, 154, 110, 58, 140, 140, 84, 84, 102, 102, 180, 225, 94, 14, 150, 223, 108, 62, 74, 86, 66, 66, 26, 26, 188, 188, 70, 20, 59, 63, 154, 154, 32, 32, 164, 240, 204, 204, 114, 61, 98, 98, 249, 12, 128, 206, 132, 205, 146, 146, 194, 194, 170, 170, 112, 53, 198, 198, 78, 78, 52, 102, 188, 152, 46, 158, 110, 60, 153, 109, 124, 201, 73, 200, 116, 119, 226, 5, 230, 3, 17 };
		private delegate byte[] BlobInvoker9();
		private static BlobProvider9 getBlob9=new BlobProvider9(GetEncryptedText9);
		private static BlobInvoker9 invokeBlob9=new BlobInvoker9(getBlob9);
		/// <summary>
		/// Feeds label12, which anchors to label13, the last link in the chain.
		/// </summary>
		private static string InfoText9 { get { return invokeText9.Invoke(invokeBlob9.Invoke()); } }
		private delegate string TextProvider9(byte[] b);
		private delegate string TextInvoker9(byte[] b);
		private static TextProvider9 decodeText9=new TextProvider9(Protection.Strings.Decoder.Decode);
		/// <summary>
		/// Wraps decodeText9, declared on the line above.
		/// </summary>
		private static TextInvoker9 invokeText9=new TextInvoker9(decodeText9);
		private static byte[] GetEncryptedText10() { return encryptedText10; }
		private delegate byte[] BlobProvider10();
		/// <summary>
		/// Input for label13, the bottom row at (70, 191).
		/// </summary>
		private static readonly byte[] encryptedText10=new byte[] { 166, 166, 30, 30, 138, 213, 112, 125, 160, 240, 126, 126, 98, 98, 50, 50, 20, 20, 122, 41, 54, 120, 150, 150, 100, 229, 62, 123, 36, 118, 158, 193, 2, 81, 14, 81, 100, 100, 156, 195, 22, 81, 146, 194, 43, 82, 94, 203, 25, 245, 104, 60, 82, 82, 4, 4, 85, 73, 8, 8, 180, 236, 130, 130, 96, 96, 24, 127, 182, 254, 178, 247, 9, 52, 114, 114, 222, 83, 109, 17, 68, 68, 186, 239, 134, 134, 90, 90, 84, 21, 92, 19, 38, 38, 86, 4, 12, 88, 110, 60, 170, 254, 140, 140, 174, 174, 70, 70, 199, 255, 88, 88, 52, 96, 198, 137, 233, 46, 47, 203, 172, 172, 168, 168, 40, 40, 120, 49, 0, 82, 154, 219, 144, 241, 10, 94, 151, 71, 152, 152, 64, 19, 246, 227, 26, 26, 94, 94, 60, 60, 102, 47, 80, 30, 112, 112, 194, 194, 18, 18, 200, 200, 222, 82, 1, 102, 124, 57, 58, 111, 34, 34, 16, 95, 148, 209, 184, 236, 32, 32, 176, 176, 188, 188, 184, 184, 190, 190, 192, 131, 106, 56, 42, 42, 144, 214, 32, 164, 28, 28, 74, 26, 197, 192, 12, 155, 34, 60, 214, 99, 124, 139, 21, 116, 3, 85, 120, 17, 55, 166, 18 };
		private delegate byte[] BlobInvoker10();
		private static BlobProvider10 getBlob10=new BlobProvider10(GetEncryptedText10);
		private static BlobInvoker10 invokeBlob10=new BlobInvoker10(getBlob10);
		/// <summary>
		/// Feeds label13, the only stacked row without an AnchorControl.
		/// </summary>
		private static string InfoText10 { get { return invokeText10.Invoke(invokeBlob10.Invoke()); } }
		private delegate string TextProvider10(byte[] b);
		private delegate string TextInvoker10(byte[] b);
		private static TextProvider10 decodeText10=new TextProvider10(Protection.Strings.Decoder.Decode);
		/// <summary>
		/// The last static field initializer in textual order. It runs, like all the others, before
		/// the constructor's first read of any InfoText property.
		/// </summary>
		private static TextInvoker10 invokeText10=new TextInvoker10(decodeText10);
	}
}
