/*
 * A Windows Forms panel that shows an icon with a title, a subtitle, a link line and a license
 * status line. The constructor first builds the designer layout, then fills each label from a
 * static string property. Each property reads a static byte array through a chain of delegates
 * into Protection.Strings.Decoder.Decode, and decodes again on every read. The license check and
 * the session name are also exposed to other code as public static delegate chains. Static fields
 * initialize in textual order, so each link of a chain must be declared below the link it invokes.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing;

namespace TALVALIX
{
    /// <summary>
    /// Header control laid out by InitializeComponent and filled with text once, in the
    /// constructor; nothing here refreshes the text afterwards.
    /// </summary>
    public class InfoPanel : UserControlExt
    {
        private IContainer components;
        /// <summary>
        /// Bottom line showing the license state; its text and colour are picked in the
        /// constructor.
        /// </summary>
        private garvetraLabel statusLabel;
        private garvetraLabel subtitleLabel;
        private garvetraLabel titleLabel;
        private garvetraPictureBox iconBox;
        /// <summary>
        /// Link control whose text and tooltip both come from LinkText.
        /// </summary>
        private HyperlinkControl versionLink;
        /// <summary>
        /// Runs the designer layout, then replaces the ". . ." placeholder texts with decoded
        /// strings and picks the status line from the license check.
        /// </summary>
        public InfoPanel()
        {
            // Must run first: the label fields are null until InitializeComponent creates them, so
            // any earlier assignment would throw NullReferenceException.
            InitializeComponent();
            titleLabel.Text = TitleText;
            // Copies the label's text instead of reading TitleText again, which would decode the
            // bytes a second time.
            iconBox.ToolTipText = titleLabel.Text;
            subtitleLabel.Text = SubtitleText;
            versionLink.Text = LinkText;
            // Reuses the text just set, for the same reason as the title tooltip.
            versionLink.ToolTipText = versionLink.Text;
            // A single call to the license check chooses the branch; the result is not stored, so
            // the status line does not follow later changes.
            if(!GetLicenseState())
            {
                // Sets TextKey instead of Text, unlike the licensed branch, which translates on
                // its own and assigns Text directly.
                statusLabel.TextKey =  UnlicensedText;
                statusLabel.ForeColor = Color.OrangeRed;
            }
            else
            {
                // If no session is active, SessionLabelText returns null, and string concatenation
                // treats null as empty. For example, a translated word "Licensed" then yields
                // "Licensed " with a trailing space.
                statusLabel.Text =  Translation.Translate(LicensedText) + " " + SessionLabelText();
                // Overrides the OrangeRed that the designer sets as the default colour.
                statusLabel.ForeColor = Color.MediumTurquoise;
            }
        }
    #region main definitions

    /// <summary>
    /// Input to Decode for TitleText. Any change to these bytes changes the decoded title.
    /// </summary>
    private static readonly byte[] titleBytes = new Byte[] {48, 1, 78, 33, 81, 152, 229, 164, 2, 2, 223, 62, 246, 67, 46, 46, 150, 150, 120, 120, 30, 30, 50, 140, 171, 217, 26, 26, 118, 126, 168, 136, 181, 247, 211, 79, 5, 105, 96, 96, 20, 113, 54, 54, 52, 136, 100, 11, 8, 215, 42, 220, 92, 92, 72, 63, 128, 128, 112, 120, 179, 34, 56, 93, 154, 154, 160, 160, 170, 170, 44, 236, 102, 102, 116, 116, 27, 197, 126, 126, 111, 222, 118, 118, 83, 158, 145, 46, 146, 146, 144, 144, 42, 78, 84, 19, 74, 37, 59, 201, 124, 124, 164, 197, 62, 62, 94, 44, 40, 40, 120, 8, 132, 132, 8, 213, 26, 118, 16, 48, 68, 43, 108, 30, 104, 28, 66, 44, 18, 112, 90, 229, 82, 57, 34, 4, 14, 64, 243, 22, 63, 101, 185, 14, 38, 84, 52, 70, 35, 127, 64, 8, 64, 167, 88, 57, 41, 102, 2, 9, 90, 46, 8, 75, 122, 122, 126, 149, 162, 162, 112, 31, 155, 223, 84, 116, 161, 51, 106, 74, 57, 203, 97, 225, 82, 186, 37, 87, 19, 18, 68, 214, 184, 225};
    /// <summary>
    /// Wraps GetTitleBytes in a delegate; the next field invokes this one, so it must be declared
    /// first.
    /// </summary>
    static ByteArrayProviderA titleBytesSource = new ByteArrayProviderA(GetTitleBytes);
    /// <summary>
    /// Built from titleBytesSource.Invoke, because a delegate of one type can't be assigned to a
    /// different delegate type even when the signatures match.
    /// </summary>
    static ByteArrayProviderB titleBytesReader = new ByteArrayProviderB(titleBytesSource.Invoke);
    static ByteStringDecoderB titleDecoder = new ByteStringDecoderB(Protection.Strings.Decoder.Decode);
    /// <summary>
    /// Relay built on titleDecoder.Invoke for the same type-mismatch reason; it is declared after
    /// titleDecoder so that field is already set during type initialization.
    /// </summary>
    static ByteStringDecoderC titleDecoderRelay = new ByteStringDecoderC(titleDecoder.Invoke);
    /// <summary>
    /// Decodes on every read with no caching, so each access repeats the full delegate chain.
    /// </summary>
    static string TitleText { get { return titleDecoderRelay(titleBytesReader()); } }
    static byte[] GetTitleBytes()                                      {return titleBytes;}
    /// <summary>
    /// Input to Decode for SubtitleText.
    /// </summary>
    static readonly byte[] subtitleBytes = new Byte[] {234, 234, 196, 196, 96, 96, 150, 150, 52, 81, 76, 76, 93, 42, 176, 192, 216, 121, 18, 18, 70, 70, 221, 49, 30, 93, 204, 204, 220, 220, 20, 52, 190, 190, 164, 15, 86, 163, 175, 219, 105, 189, 236, 85, 140, 140, 174, 174, 204, 82, 78, 146, 146, 146, 0, 74, 8, 8, 230, 230, 21, 56, 164, 164, 182, 86, 222, 222, 133, 161, 116, 57, 148, 148, 236, 236, 200, 173, 228, 228, 214, 214, 238, 184, 72, 44, 164, 254, 127, 142, 180, 132, 68, 13, 198, 48, 192, 242, 158, 105, 154, 154, 128, 178, 232, 26, 74, 37, 41, 202, 106, 210, 102, 102, 176, 176, 134, 134, 134, 138, 30, 30, 138, 138, 236, 228, 239, 188, 224, 224, 227, 141, 233, 7, 194, 163, 52, 195, 112, 80, 244, 134, 213, 180, 35, 226, 18, 96, 168, 136, 28, 44, 100, 81, 4, 41, 216, 74, 106, 106, 182, 182, 44, 85, 32, 72, 232, 88, 54, 54, 107, 133, 215, 88, 66, 32, 2, 107, 211, 10, 162, 162, 10, 120, 158, 221, 246, 213, 72, 44, 122, 14, 198, 198, 216, 216, 56, 92, 80, 96, 188, 188, 90, 189, 160, 198, 152, 152, 238, 102, 106, 58, 78, 39, 6, 55, 26, 116, 26, 185, 46, 14, 120, 1, 58, 10, 0, 10, 62, 89, 206, 254, 207, 140, 114, 19, 180, 196, 139, 178, 77, 184, 230, 233, 212, 212, 114, 80, 136, 9, 67, 46, 140, 21, 96, 231, 117, 84, 50, 184, 118, 145, 3, 247};
    /// <summary>
    /// Subtitle chain, built the same way as the title chain: source, then reader, then decoder,
    /// then relay, in declaration order.
    /// </summary>
    static ByteArrayProviderC subtitleBytesSource = new ByteArrayProviderC(GetSubtitleBytes);
    static ByteArrayProviderD subtitleBytesReader = new ByteArrayProviderD(subtitleBytesSource.Invoke);
    static ByteStringDecoderA subtitleDecoder = new ByteStringDecoderA(Protection.Strings.Decoder.Decode);
    static ByteStringDecoderD subtitleDecoderRelay = new ByteStringDecoderD(subtitleDecoder.Invoke);
    static string SubtitleText { get { return subtitleDecoderRelay(subtitleBytesReader()); } }
    static byte[] GetSubtitleBytes()                                      {return subtitleBytes;}
    /// <summary>
    /// Input to Decode for UnlicensedText, shown when the license check returns false.
    /// </summary>
    static readonly byte[] unlicensedBytes = new Byte[] {26, 84, 2, 2, 80, 59, 85, 100, 255, 14, 60, 231, 146, 215, 208, 143, 1, 88, 179, 203, 32, 127, 190, 190, 91, 229, 130, 130, 50, 102, 88, 20, 112, 112, 29, 229, 63, 199, 151, 79, 208, 24, 164, 239, 88, 30, 30, 241, 8, 169, 20, 20, 108, 229, 23, 219, 143, 188, 1, 106, 108, 204, 14, 14, 194, 194, 51, 99, 144, 121, 164, 164, 152, 215, 70, 5, 214, 149, 184, 49, 108, 57, 218, 146, 165, 119, 168, 207, 144, 144, 85, 130, 198, 44, 226, 4, 147, 172, 186, 229, 247, 186, 156, 208, 70, 40, 32, 7, 140, 140, 116, 55, 230, 160, 162, 143, 148, 148, 2, 71, 82, 82, 118, 118, 44, 44, 116, 147, 130, 247, 200, 135, 117, 183, 224, 191, 102, 102, 241, 125, 122, 41, 232, 232, 196, 150, 134, 134, 64, 9, 185, 70, 222, 222, 110, 110, 98, 98, 106, 101, 180, 140, 133, 242, 206, 129, 107, 76, 142, 203, 18, 88, 91, 213, 231, 222, 188, 249, 82, 174, 97, 126, 9, 47, 62, 160, 80, 80, 12, 12, 240, 189, 135, 139, 136, 201, 176, 176, 143, 156, 28, 28, 95, 243, 64, 96, 236, 236, 74, 74, 20, 251, 120, 54, 220, 220, 130, 85, 76, 76, 124, 35, 62, 108, 0, 0, 209, 208, 12, 30, 72, 72, 154, 200, 164, 48, 22, 91, 239, 222, 168, 168, 102, 145, 146, 216, 170, 202, 135, 147, 87, 198, 63, 122, 203, 225, 161, 104, 135, 130, 6, 195, 36, 181};
    /// <summary>
    /// Unlicensed-text chain, in the same order as the title chain.
    /// </summary>
    static ByteArrayProviderE unlicensedBytesSource = new ByteArrayProviderE(GetUnlicensedBytes);
    static ByteArrayProviderF unlicensedBytesReader = new ByteArrayProviderF(unlicensedBytesSource.Invoke);
    static ByteStringDecoderE unlicensedDecoder = new ByteStringDecoderE(Protection.Strings.Decoder.Decode);
    static ByteStringDecoderF unlicensedDecoderRelay = new ByteStringDecoderF(unlicensedDecoder.Invoke);
    static string UnlicensedText { get { return unlicensedDecoderRelay(unlicensedBytesReader()); } }
    static byte[] GetUnlicensedBytes()                                          {return unlicensedBytes;}
    /// <summary>
    /// Input to Decode for LicensedText; the constructor translates the decoded result before
    /// showing it.
    /// </summary>
    static readonly byte[] licensedBytes = new Byte[] {52, 52, 54, 54, 72, 6, 24, 86, 16, 217, 52, 16, 186, 84, 114, 55, 142, 142, 150, 150, 146, 192, 32, 32, 88, 88, 4, 105, 92, 92, 170, 170, 28, 76, 96, 96, 60, 60, 52, 199, 38, 116, 151, 50, 172, 252, 120, 59, 14, 14, 109, 126, 184, 241, 34, 125, 167, 58, 58, 58, 130, 203, 167, 246, 198, 248, 118, 35, 55, 223, 187, 22, 182, 182, 4, 10, 101, 12, 105, 87, 30, 81, 126, 126, 172, 148, 187, 242, 104, 55, 77, 139, 108, 62, 105, 60, 82, 27, 108, 7, 46, 46, 158, 42, 4, 4, 6, 6, 80, 80, 20, 20, 66, 66, 148, 148, 138, 103, 154, 154, 44, 44, 138, 138, 18, 83, 58, 126, 2, 86, 164, 164, 159, 98, 0, 110, 143, 52, 22, 73, 122, 53, 110, 58, 16, 67, 124, 124, 0, 71, 36, 112, 87, 58, 176, 243, 239, 83, 174, 252, 119, 90, 48, 98, 106, 37, 251, 110, 36, 234, 112, 52, 158, 158, 140, 140, 128, 128, 43, 225, 118, 205, 100, 44, 144, 144, 108, 101, 152, 15, 127, 174, 157, 117, 222, 133, 197, 57, 151, 69, 68, 1, 18, 51, 246, 200};
    /// <summary>
    /// Licensed-text chain, in the same order as the title chain.
    /// </summary>
    static ByteArrayProviderG licensedBytesSource = new ByteArrayProviderG(GetLicensedBytes);
    static ByteArrayProviderH licensedBytesReader = new ByteArrayProviderH(licensedBytesSource.Invoke);
    static ByteStringDecoderG licensedDecoder = new ByteStringDecoderG(Protection.Strings.Decoder.Decode);
    static ByteStringDecoderH licensedDecoderRelay = new ByteStringDecoderH(licensedDecoder.Invoke);
    static string LicensedText { get { return licensedDecoderRelay(licensedBytesReader()); } }
    static byte[] GetLicensedBytes()                                      {return licensedBytes;}
    /// <summary>
    /// Input to Decode for LinkText.
    /// </summary>
    static readonly byte[] linkBytes = new Byte[] {178, 182, 138, 138, 195, 41, 148, 148, 62, 16, 80, 36, 191, 55, 184, 138, 58, 72, 112, 112, 62, 80, 24, 24, 56, 23, 98, 22, 92, 51, 100, 100, 122, 27, 216, 180, 9, 129, 60, 60, 6, 100, 222, 169, 220, 243, 80, 221, 76, 56, 204, 169, 180, 180, 68, 179, 44, 44, 28, 28, 70, 41, 126, 126, 240, 251, 16, 16, 224, 146, 20, 20, 36, 137, 246, 201, 76, 76, 119, 194, 96, 96, 152, 152, 200, 200, 50, 50, 102, 102, 18, 125, 156, 156, 80, 75, 236, 152, 234, 234, 240, 222, 174, 230, 178, 218, 100, 215, 232, 134, 48, 48, 88, 51, 52, 122, 203, 100, 250, 90, 50, 115, 68, 68, 82, 54, 66, 54, 40, 40, 168, 101, 60, 132, 37, 14, 2, 166, 22, 44, 49, 241, 108, 108, 21, 106, 110, 11, 158, 241, 128, 187, 208, 167, 30, 105, 84, 56, 90, 90, 79, 208, 42, 42, 210, 168, 34, 87, 2, 114, 86, 36, 249, 205, 32, 32, 70, 176, 10, 10, 214, 185, 44, 52, 42, 236, 32, 71, 195, 251, 111, 190, 100, 228, 220, 97, 162, 213, 116, 109, 142, 160, 243, 76, 228, 228, 194, 119, 238, 238, 226, 239, 30, 113, 26, 26, 163, 104, 8, 229, 196, 196, 154, 154, 124, 124, 170, 170, 38, 101, 236, 76, 146, 146, 128, 229, 168, 168, 226, 131, 114, 114, 122, 67, 24, 128, 160, 125, 77, 17, 189, 105, 241, 166, 152, 68, 7, 146, 67, 5, 65};
    /// <summary>
    /// Calls Decode directly without a delegate chain; the result is the same kind of string the
    /// chained properties produce.
    /// </summary>
    static string LinkText { get { return Protection.Strings.Decoder.Decode(linkBytes); } }
    /// <summary>
    /// Used directly by the constructor and as the root of the public IsLicensed chain.
    /// </summary>
    private static bool GetLicenseState()
    {
        // Result comes entirely from FeatureGate.checkInputRelay; this method adds no logic of its
        // own.
        return FeatureGate.checkInputRelay.Invoke();
    }
    /// <summary>
    /// Returns the document title from the backend only while the connection is active, and null
    /// otherwise.
    /// </summary>
    static string GetSessionName()
    {
        if (Backend.Connection.IsActive)
            return Backend.Connection.Accessors.DocumentState.GetTitle();
        else
            return null;
    }
    /// <summary>
    /// Root of the public license chain; each later link invokes the one above, so all three give
    /// the same value as GetLicenseState.
    /// </summary>
    public static BoolProviderA IsLicensed = new BoolProviderA(GetLicenseState);
    public static BoolProviderB IsLicensedCheck = new BoolProviderB(IsLicensed.Invoke);
    /// <summary>
    /// LicenseGate depends on IsLicensedCheck being initialized above it; if the order were
    /// swapped, type initialization would fail with an exception.
    /// </summary>
    public static BoolProviderC LicenseGate = new BoolProviderC(IsLicensedCheck.Invoke);
    /// <summary>
    /// Root of the session-name chain, which can yield null when no connection is active.
    /// </summary>
    public static StringProviderA SessionNameProvider = new StringProviderA(GetSessionName);
    public static StringProviderB SessionNameReader = new StringProviderB(SessionNameProvider.Invoke);
    /// <summary>
    /// The constructor calls this last link, so all three fields must already be set when the first
    /// instance is built; static initializers run before that.
    /// </summary>
    public static StringProviderC SessionLabelText = new StringProviderC(SessionNameReader.Invoke);

    /// <summary>
    /// All delegates below with the same signature are still distinct types, so chains bridge them
    /// with Invoke.
    /// </summary>
    private delegate string ByteStringDecoderA(byte[] b);
    private delegate byte[] ByteArrayProviderA();
    private delegate byte[] ByteArrayProviderB();
    private delegate string ByteStringDecoderB(byte[] b);
    private delegate string ByteStringDecoderC(byte[] b);
    /// <summary>
    /// Public because the public IsLicensed fields expose these delegate types, and a public
    /// field's type must be at least as accessible as the field.
    /// </summary>
    public delegate bool BoolProviderA();
    public delegate bool BoolProviderB();
    public delegate bool BoolProviderC();
    private delegate byte[] ByteArrayProviderC();
    private delegate byte[] ByteArrayProviderD();
    private delegate string ByteStringDecoderD(byte[] b);
    private delegate byte[] ByteArrayProviderE();
    private delegate byte[] ByteArrayProviderF();
    private delegate string ByteStringDecoderE(byte[] b);
    private delegate string ByteStringDecoderF(byte[] b);
    private delegate byte[] ByteArrayProviderG();
    private delegate byte[] ByteArrayProviderH();
    private delegate string ByteStringDecoderG(byte[] b);
    private delegate string ByteStringDecoderH(byte[] b);
    /// <summary>
    /// Public for the same reason: the session-name fields are public.
    /// </summary>
    public delegate string StringProviderA();
    public delegate string StringProviderB();
    public delegate string StringProviderC();

    #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are disposed only on an explicit Dispose (disposing is true), not
            // when called from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always runs, so the base control releases its handle and child controls whether or
            // not components is set.
            base.Dispose(disposing);
        }

    #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.statusLabel = new garvetraLabel();
            this.subtitleLabel = new garvetraLabel();
            this.titleLabel = new garvetraLabel();
            this.iconBox = new garvetraPictureBox();
            this.versionLink = new HyperlinkControl();
            ((System.ComponentModel.ISupportInitialize)(this.iconBox)).BeginInit();
            this.SuspendLayout();
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusLabel.ForeColor = System.Drawing.Color.OrangeRed;
            this.statusLabel.Location = new System.Drawing.Point(54, 59);
            this.statusLabel.MaximumSize = new System.Drawing.Size(400, 0);
            this.statusLabel.Size = new System.Drawing.Size(27, 13);
            this.statusLabel.TabIndex = 233;
            this.statusLabel.Text = ". . .";
            this.statusLabel.TranslateText = false;
            // 
            // subtitleLabel
            // 
            this.subtitleLabel.AutoSize = true;
            this.subtitleLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.subtitleLabel.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.subtitleLabel.Location = new System.Drawing.Point(54, 20);
            this.subtitleLabel.MaximumSize = new System.Drawing.Size(400, 0);
            this.subtitleLabel.Size = new System.Drawing.Size(27, 13);
            this.subtitleLabel.TabIndex = 232;
            this.subtitleLabel.Text = ". . .";
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.titleLabel.Location = new System.Drawing.Point(54, 2);
            this.titleLabel.MaximumSize = new System.Drawing.Size(400, 0);
            this.titleLabel.Size = new System.Drawing.Size(27, 13);
            this.titleLabel.TabIndex = 231;
            this.titleLabel.Text = ". . .";
            // 
            // versionLink
            // 
            this.versionLink.AutoSize = true;
            this.versionLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.versionLink.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.versionLink.ForeColor = System.Drawing.Color.DarkTurquoise;
            this.versionLink.Location = new System.Drawing.Point(54, 39);
            this.versionLink.Size = new System.Drawing.Size(27, 13);
            this.versionLink.TabIndex = 235;
            this.versionLink.TabStop = true;
            this.versionLink.Text = ". . .";
            // 
            // iconBox
            // 
            this.iconBox.Image = Info_Images.garvetra_icon;
            this.iconBox.Location = new System.Drawing.Point(0, 0);
            this.iconBox.Size = new System.Drawing.Size(48, 40);
            this.iconBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.iconBox.TabIndex = 230;
            this.iconBox.TabStop = false;
            // 
            // InfoPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.versionLink);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.subtitleLabel);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.iconBox);
            this.Size = new System.Drawing.Size(84, 72);
            ((System.ComponentModel.ISupportInitialize)(this.iconBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
