/*
 * Provides a Windows Forms control where the user types a user name, company and licence key and
 * registers them. Pressing the register button trims the three fields and passes them to a static
 * pipeline. It checks lengths and the key's layout and checksum, asks a yes/no question, and then
 * stores the values through DocumentState.SetDocument. Every caption and message is kept as an
 * encoded byte array and decoded by Protection.Strings.Decoder.Decode each time its property is
 * read. Each step calls the next through chains of static delegate fields that are bound when the
 * class is first initialized.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DORBEZO;

namespace TALVALIX
{
    /// <summary>
    /// The registration logic is static and never reads the controls directly; it works only on the
    /// trimmed strings that RegisterButtonClick passes in.
    /// </summary>
    public class LicenseForm : UserControlExt
    {
        /// <summary>
        /// Released in Dispose; the null-conditional call there tolerates this field being null, as
        /// it is unless something assigns it.
        /// </summary>
        private IContainer components;
        private TextBox keyTextBox;
        private TextBox companyTextBox;
        private TextBox userNameTextBox;
        private garvetraLabel keyLabel;
        private garvetraLabel companyLabel;
        private garvetraLabel userNameLabel;
        private TooltipButton registerButton;

        /// <summary>
        /// Encoded text for the user-name label. It only becomes readable through Decoder.Decode,
        /// so any replacement must be bytes that Decode accepts.
        /// </summary>
        private static readonly byte[] UserNameCaptionData = new byte[] { 122, 122, 50, 50, 144, 144, 160, 160, 140, 197, 114, 53, 78, 105, 154, 154, 88, 88, 144, 86, 101, 147, 166, 166, 72, 72, 24, 72, 98, 118, 16, 89, 216, 44, 191, 47, 98, 44, 96, 33, 36, 36, 128, 128, 46, 109, 26, 26, 123, 44, 6, 72, 14, 34, 30, 30, 56, 56, 169, 241, 4, 74, 64, 64, 22, 68, 86, 4, 44, 44, 14, 75, 116, 38, 8, 8, 255, 13, 62, 97, 158, 202, 78, 78, 126, 59, 38, 38, 110, 61, 2, 77, 42, 121, 84, 84, 164, 164, 148, 148, 246, 99, 110, 229, 108, 108, 54, 113, 120, 39, 80, 80, 0, 77, 142, 142, 152, 152, 112, 112, 60, 60, 56, 125, 15, 200, 106, 106, 156, 200, 94, 12, 30, 88, 134, 50, 10, 10, 227, 238, 90, 90, 150, 223, 118, 55, 109, 118, 68, 12, 92, 92, 82, 29, 104, 58, 70, 70, 66, 66, 40, 119, 12, 227, 74, 30, 136, 205, 165, 42, 75, 246, 61, 42, 219, 163, 26, 132, 199, 115, 50, 86, 88, 33, 20, 213, 87 };

        private static byte[] GetUserNameCaptionData()
        {
            return UserNameCaptionData;
        }

        private delegate byte[] UserNameCaptionSource();

        /// <summary>
        /// Static initializers run in textual order, and each relay below captures the field above
        /// it. If a relay were moved above its source, it would bind to a null delegate when the
        /// class is initialized.
        /// </summary>
        private static UserNameCaptionSource _userNameCaptionSource = GetUserNameCaptionData;

        private delegate byte[] UserNameCaptionSourceRelay();

        private static UserNameCaptionSourceRelay _userNameCaptionSourceRelay = _userNameCaptionSource.Invoke;

        private delegate string UserNameCaptionDecoder(byte[] b);

        private static UserNameCaptionDecoder _userNameCaptionDecoder = Protection.Strings.Decoder.Decode;

        private delegate string UserNameCaptionDecoderRelay(byte[] b);

        private static UserNameCaptionDecoderRelay _userNameCaptionDecoderRelay = _userNameCaptionDecoder.Invoke;


        /// <summary>
        /// Nothing is cached: every read decodes the byte array again. It is public, while the key
        /// and register captions are private.
        /// </summary>
        public static string UserNameCaption
        {
            // The source relay returns the UserNameCaptionData array unchanged, and the decoder
            // relay hands it to Decoder.Decode.
            get { return _userNameCaptionDecoderRelay(_userNameCaptionSourceRelay()); }
        }

        /// <summary>
        /// Encoded text for the company label, decoded the same way as the user-name caption.
        /// </summary>
        private static readonly byte[] CompanyCaptionData = new byte[] { 63, 212, 109, 58, 84, 84, 76, 30, 8, 13, 138, 222, 189, 249, 42, 120, 168, 225, 157, 212, 100, 100, 196, 196, 96, 96, 54, 82, 172, 228, 60, 216, 148, 148, 150, 150, 70, 25, 126, 126, 40, 90, 120, 120, 32, 101, 180, 180, 142, 222, 128, 103, 232, 44, 56, 103, 178, 178, 58, 31, 146, 146, 54, 54, 208, 176, 128, 193, 190, 253, 208, 208, 245, 169, 171, 122, 44, 44, 62, 108, 164, 246, 14, 155, 118, 51, 240, 231, 192, 153, 84, 204, 60, 111, 136, 198, 152, 209, 198, 146, 38, 105, 243, 182, 130, 205, 28, 28, 128, 240, 112, 112, 34, 125, 93, 148, 80, 80, 78, 78, 200, 137, 191, 229, 210, 210, 182, 251, 94, 94, 36, 36, 54, 155, 77, 134, 88, 88, 16, 16, 98, 98, 66, 66, 59, 80, 4, 80, 24, 95, 106, 36, 186, 186, 116, 36, 123, 14, 125, 89, 234, 95, 71, 200, 104, 104, 92, 92, 176, 176, 219, 207, 68, 68, 184, 184, 22, 89, 20, 87, 124, 57, 48, 48, 166, 239, 140, 223, 81, 133, 154, 154, 192, 192, 148, 4, 110, 32, 14, 14, 10, 10, 57, 175, 66, 252, 116, 24, 46, 124, 174, 233, 101, 148, 254, 34, 212, 110, 218, 192, 174, 120, 122, 62, 204, 10, 7, 162, 244, 131, 113, 197, 8, 230 };

        private static byte[] GetCompanyCaptionData()
        {
            return CompanyCaptionData;
        }

        private delegate byte[] CompanyCaptionSource();

        private static CompanyCaptionSource _companyCaptionSource = GetCompanyCaptionData;

        private delegate byte[] CompanyCaptionSourceRelay();

        private static CompanyCaptionSourceRelay _companyCaptionSourceRelay = _companyCaptionSource.Invoke;

        private delegate string CompanyCaptionDecoder(byte[] b);

        private static CompanyCaptionDecoder _companyCaptionDecoder = Protection.Strings.Decoder.Decode;

        private delegate string CompanyCaptionDecoderRelay(byte[] b);

        private static CompanyCaptionDecoderRelay _companyCaptionDecoderRelay = _companyCaptionDecoder.Invoke;

        /// <summary>
        /// Decodes CompanyCaptionData through its own source and decoder relay chain on every read.
        /// </summary>
        public static string CompanyCaption
        {
            get { return _companyCaptionDecoderRelay(_companyCaptionSourceRelay()); }
        }

        /// <summary>
        /// Encoded text for the key label.
        /// </summary>
        private static readonly byte[] KeyCaptionData = new byte[] { 138, 207, 102, 220, 194, 135, 212, 157, 236, 236, 222, 222, 70, 70, 198, 143, 71, 213, 4, 4, 174, 208, 100, 197, 217, 180, 99, 176, 186, 51, 140, 195, 153, 133, 208, 130, 94, 167, 142, 117, 108, 159, 185, 158, 172, 172, 134, 134, 190, 236, 102, 102, 209, 167, 50, 115, 228, 170, 6, 6, 110, 27, 46, 124, 34, 34, 106, 106, 8, 37, 196, 141, 70, 249, 54, 54, 22, 197, 168, 168, 74, 24, 128, 253, 147, 156, 236, 241, 83, 16, 64, 16, 164, 182, 188, 188, 94, 12, 29, 17, 232, 14, 58, 110, 8, 91, 166, 234, 192, 192, 188, 255, 220, 220, 125, 197, 48, 48, 254, 228, 109, 51, 90, 90, 214, 130, 252, 143, 242, 161, 178, 239, 168, 73, 226, 167, 246, 118, 162, 162, 146, 146, 218, 149, 112, 35, 116, 43, 57, 65, 181, 22, 14, 14, 163, 180, 21, 185, 165, 233, 3, 113, 152, 223, 216, 216, 166, 166, 12, 94, 206, 36, 122, 57, 74, 88, 247, 201, 206, 206, 147, 140, 124, 124, 235, 156, 144, 144, 186, 229, 0, 0, 178, 251, 96, 96, 224, 224, 104, 104, 164, 251, 30, 8, 114, 145, 182, 229, 30, 30, 188, 76, 142, 142, 80, 80, 10, 68, 56, 56, 78, 11, 44, 100, 66, 3, 242, 242, 200, 200, 40, 206, 11, 29, 56, 26, 18, 70, 61, 90, 194, 8, 108, 43, 115, 233, 39, 205, 201, 27, 13, 252, 1, 126, 128, 164, 195, 245, 22, 104, 33, 2, 196, 247 };

        private static byte[] GetKeyCaptionData()
        {
            return KeyCaptionData;
        }


        private delegate byte[] KeyCaptionSource();

        private static KeyCaptionSource _keyCaptionSource = GetKeyCaptionData;

        private delegate byte[] KeyCaptionSourceRelay();

        private static KeyCaptionSourceRelay _keyCaptionSourceRelay = _keyCaptionSource.Invoke;

        private delegate string KeyCaptionDecoder(byte[] b);

        private static KeyCaptionDecoder _keyCaptionDecoder = Protection.Strings.Decoder.Decode;

        private delegate string KeyCaptionDecoderRelay(byte[] b);

        private static KeyCaptionDecoderRelay _keyCaptionDecoderRelay = _keyCaptionDecoder.Invoke;

        /// <summary>
        /// Read once by the constructor to set keyLabel.TextKey.
        /// </summary>
        private static string KeyCaption
        {
            get { return _keyCaptionDecoderRelay(_keyCaptionSourceRelay()); }
        }

        /// <summary>
        /// Encoded text for the register button.
        /// </summary>
        private static readonly byte[] RegisterCaptionData = new byte[] { 82, 33, 160, 198, 48, 117, 144, 144, 202, 245, 121, 166, 170, 170, 182, 81, 44, 254, 157, 143, 67, 166, 31, 110, 3, 179, 185, 86, 87, 0, 218, 144, 205, 142, 52, 52, 36, 36, 84, 116, 106, 209, 158, 248, 36, 118, 24, 139, 44, 44, 238, 83, 76, 25, 16, 172, 68, 28, 194, 184, 199, 49, 166, 202, 56, 56, 216, 241, 148, 148, 195, 118, 169, 40, 37, 114, 92, 92, 237, 166, 155, 45, 241, 115, 17, 134, 102, 100, 126, 38, 235, 91, 6, 86, 172, 57, 42, 211, 150, 150, 132, 39, 243, 155, 32, 120, 170, 0, 110, 110, 64, 5, 69, 28, 29, 153, 146, 217, 184, 148, 130, 115, 114, 113, 221, 103, 130, 13, 123, 235, 71, 52, 73, 85, 116, 116, 58, 86, 82, 153, 220, 102, 33, 224, 174, 254, 162, 162, 98, 54, 12, 83, 27, 73, 21, 16, 108, 56, 189, 184, 246, 157, 34, 125, 86, 112, 145, 239, 250, 169, 134, 201, 224, 31, 4, 4, 81, 146, 136, 178, 81, 170, 142, 104, 241, 80, 168, 245, 83, 97, 119, 84, 146, 230 };

        private static byte[] GetRegisterCaptionData()
        {
            return RegisterCaptionData;
        }

        private delegate byte[] RegisterCaptionSource();

        private static RegisterCaptionSource _registerCaptionSource = GetRegisterCaptionData;

        private delegate byte[] RegisterCaptionSourceRelay();

        private static RegisterCaptionSourceRelay _registerCaptionSourceRelay = _registerCaptionSource.Invoke;

        private delegate string RegisterCaptionDecoder(byte[] b);

        private static RegisterCaptionDecoder _registerCaptionDecoder = Protection.Strings.Decoder.Decode;

        private delegate string RegisterCaptionDecoderRelay(byte[] b);

        private static RegisterCaptionDecoderRelay _registerCaptionDecoderRelay = _registerCaptionDecoder.Invoke;

        /// <summary>
        /// Read once by the constructor to set registerButton.TextKey.
        /// </summary>
        private static string RegisterCaption
        {
            get { return _registerCaptionDecoderRelay(_registerCaptionSourceRelay()); }
        }

        /// <summary>
        /// Encoded message shown by ValidateInput when the trimmed user name is shorter than
        /// MinUserNameLength.
        /// </summary>
        private static readonly byte[] UserNameTooShortData = new byte[] { 50, 96, 116, 66, 81, 158, 42, 42, 60, 111, 62, 97, 22, 89, 162, 162, 239, 219, 154, 154, 74, 74, 130, 130, 110, 47, 108, 51, 102, 102, 32, 109, 98, 98, 10, 10, 106, 62, 122, 122, 18, 90, 132, 195, 147, 119, 88, 10, 24, 24, 118, 118, 52, 52, 172, 50, 0, 0, 48, 126, 78, 78, 36, 36, 76, 31, 8, 8, 205, 6, 73, 215, 96, 96, 86, 9, 40, 40, 114, 38, 199, 127, 144, 144, 142, 142, 58, 58, 136, 136, 241, 152, 85, 25, 171, 79, 146, 219, 34, 103, 26, 26, 148, 198, 38, 105, 104, 104, 112, 112, 30, 30, 116, 38, 46, 46, 152, 152, 52, 96, 28, 89, 158, 193, 66, 11, 129, 44, 84, 6, 20, 90, 124, 124, 114, 39, 14, 79, 176, 111, 199, 45, 82, 29, 100, 54, 12, 12, 128, 128, 194, 153, 6, 67, 56, 119, 142, 177, 64, 64, 4, 28, 72, 28, 198, 188, 45, 38, 167, 189, 83, 246, 29, 145, 21, 147, 119, 136, 118, 98, 132, 113 };

        private static byte[] GetUserNameTooShortData()
        {
            return UserNameTooShortData;
        }

        private delegate byte[] UserNameTooShortSource();

        private static UserNameTooShortSource _userNameTooShortSource = GetUserNameTooShortData;

        private delegate byte[] UserNameTooShortSourceRelay();

        private static UserNameTooShortSourceRelay _userNameTooShortSourceRelay = _userNameTooShortSource.Invoke;

        private delegate string UserNameTooShortDecoder(byte[] b);

        private static UserNameTooShortDecoder _userNameTooShortDecoder = Protection.Strings.Decoder.Decode;

        private delegate string UserNameTooShortDecoderRelay(byte[] b);

        private static UserNameTooShortDecoderRelay _userNameTooShortDecoderRelay = _userNameTooShortDecoder.Invoke;

        /// <summary>
        /// Passed to ShowError with TextMode.ResourceKey, so the decoded text is handed over in
        /// that mode rather than as plain text.
        /// </summary>
        private static string UserNameTooShortMessage
        {
            get { return _userNameTooShortDecoderRelay(_userNameTooShortSourceRelay()); }
        }

        /// <summary>
        /// Encoded message for a user name longer than MaxFieldLength.
        /// </summary>
        private static readonly byte[] UserNameTooLongData = new byte[] { 24, 24, 150, 201, 106, 157, 170, 19, 241, 0, 160, 229, 243, 58, 68, 68, 128, 128, 76, 76, 72, 26, 133, 32, 172, 227, 112, 36, 130, 205, 66, 66, 110, 110, 32, 116, 45, 209, 55, 34, 20, 62, 124, 61, 82, 28, 8, 166, 70, 9, 16, 95, 50, 189, 241, 251, 108, 34, 154, 154, 168, 168, 161, 25, 84, 29, 0, 76, 166, 225, 102, 102, 158, 158, 2, 2, 170, 249, 48, 48, 14, 75, 164, 164, 28, 28, 57, 94, 41, 255, 166, 43, 124, 14, 206, 208, 157, 28, 166, 157, 60, 125, 120, 42, 157, 109, 64, 64, 42, 42, 138, 216, 50, 50, 118, 118, 134, 203, 142, 220, 146, 146, 176, 64, 116, 116, 74, 15, 30, 65, 44, 44, 163, 233, 126, 126, 60, 208, 100, 100, 195, 233, 80, 80, 144, 144, 114, 45, 58, 116, 26, 26, 18, 91, 144, 215, 56, 56, 78, 28, 20, 20, 60, 61, 156, 195, 152, 152, 106, 62, 34, 34, 148, 148, 87, 215, 36, 87, 31, 174, 3, 17, 14, 247, 128, 145, 122, 22, 161, 1, 184, 245, 183, 131, 196, 130, 38 };

        private static byte[] GetUserNameTooLongData()
        {
            return UserNameTooLongData;
        }

        private delegate byte[] UserNameTooLongSource();

        private static UserNameTooLongSource _userNameTooLongSource = GetUserNameTooLongData;

        private delegate byte[] UserNameTooLongSourceRelay();

        private static UserNameTooLongSourceRelay _userNameTooLongSourceRelay = _userNameTooLongSource.Invoke;

        private delegate string UserNameTooLongDecoder(byte[] b);

        private static UserNameTooLongDecoder _userNameTooLongDecoder = Protection.Strings.Decoder.Decode;

        private delegate string UserNameTooLongDecoderRelay(byte[] b);

        private static UserNameTooLongDecoderRelay _userNameTooLongDecoderRelay = _userNameTooLongDecoder.Invoke;

        private static string UserNameTooLongMessage
        {
            get { return _userNameTooLongDecoderRelay(_userNameTooLongSourceRelay()); }
        }

        /// <summary>
        /// Encoded message for a company name longer than MaxFieldLength.
        /// </summary>
        private static readonly byte[] CompanyTooLongData = new byte[] { 138, 138, 0, 33, 164, 164, 4, 86, 140, 194, 145, 235, 182, 85, 136, 136, 204, 143, 90, 21, 188, 188, 39, 68, 70, 136, 32, 135, 182, 249, 56, 119, 170, 170, 98, 98, 14, 160, 172, 172, 198, 198, 101, 234, 102, 102, 128, 128, 118, 118, 218, 149, 6, 6, 52, 96, 154, 154, 200, 200, 57, 218, 46, 107, 18, 18, 252, 67, 134, 134, 189, 67, 126, 133, 179, 3, 252, 61, 101, 178, 224, 191, 20, 89, 87, 90, 152, 221, 181, 107, 8, 8, 198, 109, 165, 135, 124, 161, 120, 39, 151, 67, 106, 62, 99, 251, 108, 108, 64, 9, 84, 151, 86, 40, 14, 73, 251, 87, 32, 97, 236, 236, 142, 45, 127, 106, 124, 16, 214, 132, 135, 91, 97, 25, 144, 223, 216, 145, 168, 237, 80, 80, 68, 22, 160, 160, 0, 82, 148, 148, 140, 36, 50, 50, 38, 121, 181, 23, 73, 249, 220, 142, 254, 49, 44, 109, 54, 61, 114, 114, 58, 116, 152, 212, 40, 102, 159, 147, 190, 225, 110, 222, 82, 82, 54, 54, 38, 58, 48, 96, 146, 146, 203, 4, 220, 107, 30, 30, 148, 211, 34, 123, 144, 66, 28, 28, 202, 35, 77, 14, 216, 33, 0, 145, 142, 142, 234, 234, 174, 174, 178, 178, 115, 105, 16, 16, 26, 84, 52, 110, 134, 80, 204, 249, 184, 235, 196, 144, 124, 248, 171, 2, 237, 187, 202, 232, 228, 67, 129, 23, 3, 230, 200, 226, 69, 212 };

        private static byte[] GetCompanyTooLongData()
        {
            return CompanyTooLongData;
        }

        private delegate byte[] CompanyTooLongSource();

        private static CompanyTooLongSource _companyTooLongSource = GetCompanyTooLongData;

        private delegate byte[] CompanyTooLongSourceRelay();

        private static CompanyTooLongSourceRelay _companyTooLongSourceRelay = _companyTooLongSource.Invoke;

        private delegate string CompanyTooLongDecoder(byte[] b);

        private static CompanyTooLongDecoder _companyTooLongDecoder = Protection.Strings.Decoder.Decode;

        private delegate string CompanyTooLongDecoderRelay(byte[] b);

        private static CompanyTooLongDecoderRelay _companyTooLongDecoderRelay = _companyTooLongDecoder.Invoke;

        private static string CompanyTooLongMessage
        {
            get { return _companyTooLongDecoderRelay(_companyTooLongSourceRelay()); }
        }

        /// <summary>
        /// Encoded message shown when CheckKeyFormat rejects the key.
        /// </summary>
        private static readonly byte[] InvalidKeyData = new byte[] { 114, 55, 246, 37, 120, 49, 62, 113, 92, 92, 16, 16, 8, 94, 126, 33, 122, 40, 104, 58, 72, 72, 107, 111, 106, 106, 154, 154, 170, 170, 10, 69, 78, 26, 6, 188, 40, 100, 42, 111, 14, 14, 68, 68, 80, 80, 150, 223, 26, 83, 108, 37, 193, 210, 96, 41, 140, 223, 138, 93, 98, 61, 90, 90, 197, 12, 60, 60, 24, 74, 12, 12, 124, 48, 128, 212, 30, 30, 50, 50, 148, 213, 114, 80, 142, 207, 211, 13, 20, 1, 66, 12, 20, 85, 28, 78, 144, 144, 56, 56, 165, 113, 54, 54, 46, 46, 76, 30, 6, 6, 114, 33, 13, 75, 18, 18, 166, 166, 132, 219, 168, 168, 118, 118, 48, 48, 4, 4, 160, 160, 115, 195, 94, 94, 153, 127, 136, 136, 158, 184, 0, 0, 36, 36, 162, 241, 193, 251, 32, 32, 84, 84, 78, 110, 136, 204, 241, 229, 57, 6, 44, 126, 74, 74, 86, 175, 102, 33, 70, 8, 116, 49, 179, 199, 92, 119, 43, 53, 21, 84, 233, 113, 212, 129, 212, 215, 163, 21, 150, 66, 184 };

        private static byte[] GetInvalidKeyData()
        {
            return InvalidKeyData;
        }

        private delegate byte[] InvalidKeySource();

        private static InvalidKeySource _invalidKeySource = GetInvalidKeyData;

        private delegate byte[] InvalidKeySourceRelay();

        private static InvalidKeySourceRelay _invalidKeySourceRelay = _invalidKeySource.Invoke;

        private delegate string InvalidKeyDecoder(byte[] b);

        private static InvalidKeyDecoder _invalidKeyDecoder = Protection.Strings.Decoder.Decode;

        private delegate string InvalidKeyDecoderRelay(byte[] b);

        private static InvalidKeyDecoderRelay _invalidKeyDecoderRelay = _invalidKeyDecoder.Invoke;

        private static string InvalidKeyMessage
        {
            get { return _invalidKeyDecoderRelay(_invalidKeySourceRelay()); }
        }

        /// <summary>
        /// Encoded question shown in the yes/no dialog by Confirm.
        /// </summary>
        private static readonly byte[] ConfirmMessageData = new byte[] { 36, 97, 88, 17, 44, 44, 94, 178, 154, 212, 166, 166, 109, 152, 20, 81, 18, 18, 10, 67, 74, 74, 8, 8, 48, 111, 96, 138, 98, 98, 64, 19, 158, 237, 40, 122, 36, 36, 16, 87, 132, 132, 24, 24, 82, 2, 4, 71, 62, 62, 134, 217, 144, 144, 122, 46, 34, 34, 180, 180, 106, 34, 94, 8, 156, 156, 160, 127, 92, 29, 82, 221, 2, 2, 118, 49, 80, 25, 126, 63, 30, 30, 112, 112, 182, 182, 72, 4, 160, 160, 60, 60, 130, 130, 78, 78, 52, 123, 58, 104, 68, 68, 238, 22, 116, 116, 46, 46, 152, 152, 242, 42, 128, 210, 124, 46, 22, 89, 76, 76, 20, 151, 174, 174, 14, 14, 86, 86, 96, 96, 150, 194, 134, 195, 38, 38, 175, 235, 220, 183, 170, 170, 90, 20, 56, 103, 217, 241, 56, 19, 0, 0, 140, 201, 164, 164, 28, 72, 54, 54, 100, 32, 148, 5, 168, 247, 84, 7, 142, 142, 42, 120, 141, 231, 104, 33, 77, 197, 2, 204, 158, 223, 108, 56, 107, 73, 230, 200, 247, 169, 176, 163, 94, 5, 88, 102, 97, 178, 227, 199, 21, 148 };

        private static byte[] GetConfirmMessageData()
        {
            return ConfirmMessageData;
        }

        private delegate byte[] ConfirmMessageSource();

        private static ConfirmMessageSource _confirmMessageSource = GetConfirmMessageData;

        private delegate byte[] ConfirmMessageSourceRelay();

        private static ConfirmMessageSourceRelay _confirmMessageSourceRelay = _confirmMessageSource.Invoke;

        private delegate string ConfirmMessageDecoder(byte[] b);

        private static ConfirmMessageDecoder _confirmMessageDecoder = Protection.Strings.Decoder.Decode;

        private delegate string ConfirmMessageDecoderRelay(byte[] b);

        private static ConfirmMessageDecoderRelay _confirmMessageDecoderRelay = _confirmMessageDecoder.Invoke;

        private static string ConfirmMessage
        {
            get { return _confirmMessageDecoderRelay(_confirmMessageSourceRelay()); }
        }

        public LicenseForm()
        {
            InitializeComponent();
            // The labels and button exist only after InitializeComponent, so the captions must be
            // assigned after it.
            userNameLabel.TextKey = UserNameCaption;
            companyLabel.TextKey = CompanyCaption;
            keyLabel.TextKey = KeyCaption;
            registerButton.TextKey = RegisterCaption;
        }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            // The base scaling is passed in as a callback, so SizeLimits.Scale decides when, or
            // around what, the normal scaling runs.
            SizeLimits.Scale(this, factor, () => base.ScaleControl(factor, specified));
        }
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            // Runs at load rather than in the constructor, so the labels are measured after their
            // captions have been set.
            AlignTextBoxes();
        }

        private const int MinUserNameLength = 5;
        /// <summary>
        /// Applies to the user name and the company. The key is held to its own fixed length of 51
        /// in CheckKeyFormat.
        /// </summary>
        private const int MaxFieldLength = 50;

        /// <summary>
        /// Moves the three text boxes so they start just past the label column while keeping their
        /// right edges where they were.
        /// </summary>
        private void AlignTextBoxes()
        {
            // Starts at zero and grows through the three comparisons, so x ends as the width the
            // text boxes must clear.
            var x = 0;
            if (userNameLabel.PreferredWidth > x)
                x = userNameLabel.Width;

            if (companyLabel.Width > x)
                x = companyLabel.Width;

            if (keyLabel.Width > x)
                x = keyLabel.Width;

            // New left edge: the label column's left plus x plus a 6-pixel gap. With labels at 0
            // and x = 80, this gives 86.
            int value = userNameLabel.Left + x + 6;
            // Negative when the boxes move right. A box at 73 moving to 86 gives a shift of -13.
            int shift = userNameTextBox.Left - value;

            // Adding the shift to the width keeps the right edge fixed. With a width of 492, the
            // box becomes 479 wide, and 86 + 479 = 565, the same as 73 + 492.
            userNameTextBox.Width += shift;
            userNameTextBox.Left = value;
            companyTextBox.Width += shift;
            companyTextBox.Left = value;
            keyTextBox.Width += shift;
            keyTextBox.Left = value;
        }

        private void RegisterButtonClick(object sender, System.EventArgs e)
        {
            // Arguments go in the order user name, company, key, company copy, user name copy. The
            // two copies are the same trimmed texts again. The bool result is discarded, so the
            // form shows nothing further here.
            _submitRelay4(userNameTextBox.Text.Trim(), companyTextBox.Text.Trim(), keyTextBox.Text.Trim(), companyTextBox.Text.Trim(), userNameTextBox.Text.Trim());
        }

        private delegate bool SubmitHandler(string a, string b, string c, string d, string e);

        /// <summary>
        /// Head of the submit chain. Each relay below wraps the previous one's Invoke, and
        /// RegisterButtonClick enters through _submitRelay4.
        /// </summary>
        private static SubmitHandler _submitHandler = Submit;

        private delegate bool SubmitRelay(string a, string b, string c, string d, string e);

        private static SubmitRelay _submitRelay = _submitHandler.Invoke;

        private delegate bool SubmitRelay2(string a, string b, string c, string d, string e);

        private static SubmitRelay2 _submitRelay2 = _submitRelay.Invoke;

        private delegate bool SubmitRelay3(string a, string b, string c, string d, string e);

        private static SubmitRelay3 _submitRelay3 = _submitRelay2.Invoke;

        private delegate bool SubmitRelay4(string a, string b, string c, string d, string e);

        private static SubmitRelay4 _submitRelay4 = _submitRelay3.Invoke;

        private delegate bool SubmitRelay5(string a, string b, string c, string d, string e);

        private static SubmitRelay5 _submitRelay5 = _submitRelay4.Invoke;

        /// <summary>
        /// Returns true only if validation passes, the user answers Yes and the save reports
        /// success. Any other outcome returns false.
        /// </summary>
        private static bool Submit(string userName, string company, string key, string companyCopy, string userNameCopy)
        {
            // ValidateInput has already shown its own error message before returning false.
            if (!_validateRelay2(userName, company, key, companyCopy, userNameCopy))
            {
                // Confirm(false) returns false without showing a dialog, so this branch returns
                // false here.
                if (!_confirmRelay2(false))
                    return false;

                return _saveRelay2(userName, company, key, companyCopy, userNameCopy);
            }

            // Confirm(true) shows the yes/no question. Only a Yes answer leads to saving.
            if (_confirmRelay3(true))
                return _saveRelay3(userNameCopy, companyCopy, key, company, userName);

            return false;
        }

        private delegate bool ConfirmHandler(bool a);

        /// <summary>
        /// Head of the confirm chain. _confirmRelay2 and _confirmRelay3 both end in Confirm, even
        /// though _confirmRelay3 uses the FlagCheck4 delegate type.
        /// </summary>
        private static ConfirmHandler _confirmHandler = Confirm;

        private delegate bool ConfirmRelay(bool a);

        private static ConfirmRelay _confirmRelay = _confirmHandler.Invoke;

        private delegate bool ConfirmRelay2(bool a);

        private static ConfirmRelay2 _confirmRelay2 = _confirmRelay.Invoke;

        private delegate bool FlagCheck4(bool a);

        private static FlagCheck4 _confirmRelay3 = _confirmRelay2.Invoke;

        /// <summary>
        /// Returns false at once when valid is false. Otherwise it asks the user and maps the
        /// dialog result to a bool.
        /// </summary>
        private static bool Confirm(bool valid)
        {
            if (!valid)
                return false;

            // The dialog offers Yes and No with the first button as default. Any result other than
            // Yes falls through to false.
            switch (Translation.Messages.ShowInfo(ConfirmMessage, Translation.Messages.TextMode.ResourceKey, Translation.ButtonSet.YesNo, Translation.DefaultButton.Button1))
            {
                case Translation.DialogResult2.Yes:
                    return true;
            }

            return false;
        }

        private delegate bool SaveHandler(string a, string b, string c, string d, string e);

        private static SaveHandler _saveHandler = SaveRegistration;

        private delegate bool SaveRelay(string a, string b, string c, string d, string e);

        private static SaveRelay _saveRelay = _saveHandler.Invoke;

        private delegate bool SaveRelay2(string a, string b, string c, string d, string e);

        private static SaveRelay2 _saveRelay2 = _saveRelay.Invoke;

        private delegate bool SaveRelay3(string a, string b, string c, string d, string e);

        private static SaveRelay3 _saveRelay3 = _saveRelay2.Invoke;

        /// <summary>
        /// Uses only the parameters userNameCopy, company and key, and returns whatever SetDocument
        /// reports.
        /// </summary>
        private static bool SaveRegistration(string userName, string company, string key, string companyCopy, string userNameCopy)
        {
            // For the call from Submit's confirmed branch, userNameCopy holds the original
            // userName and company holds companyCopy.
            return Backend.Connection.Accessors.DocumentState.SetDocument(userNameCopy, company, key);
        }

        private delegate bool ValidateHandler(string a, string b, string c, string d, string e);

        private static ValidateHandler _validateHandler = ValidateInput;

        private delegate bool ValidateRelay(string a, string b, string c, string d, string e);

        private static ValidateRelay _validateRelay = _validateHandler.Invoke;

        private delegate bool ValidateRelay2(string a, string b, string c, string d, string e);

        private static ValidateRelay2 _validateRelay2 = _validateRelay.Invoke;

        /// <summary>
        /// Runs the checks in a fixed order and stops at the first failure, showing exactly one
        /// error. Inputs come from Trim, so they are not null.
        /// </summary>
        private static bool ValidateInput(string userName, string company, string key, string companyCopy, string userNameCopy)
        {
            // Counts characters after trimming. "Ann" (3) fails here, while "Annie" (5) passes.
            if (userName.Length < MinUserNameLength)
            {
                Translation.Messages.ShowError(UserNameTooShortMessage, Translation.Messages.TextMode.ResourceKey);
                return false;
            }

            // A 51-character user name fails, while 50 characters pass.
            if (userName.Length > MaxFieldLength)
            {
                Translation.Messages.ShowError(UserNameTooLongMessage, Translation.Messages.TextMode.ResourceKey);
                return false;
            }

            // There is only an upper limit, so an empty company passes.
            if (company.Length > MaxFieldLength)
            {
                Translation.Messages.ShowError(CompanyTooLongMessage, Translation.Messages.TextMode.ResourceKey);
                return false;
            }

            // Called only after the user name and company pass. An invalid key therefore reports
            // after any length error, never alongside one.
            if (!_keyFormatCheckRelay(key))
            {
                Translation.Messages.ShowError(InvalidKeyMessage, Translation.Messages.TextMode.ResourceKey);
                return false;
            }

            return true;
        }

        #region Έλεγχος κλειδιού

        private delegate bool KeyFormatCheck(string a);

        private static KeyFormatCheck _keyFormatCheck = CheckKeyFormat;

        private delegate bool KeyFormatCheckRelay(string a);

        private static KeyFormatCheckRelay _keyFormatCheckRelay = _keyFormatCheck.Invoke;

        /// <summary>
        /// Accepts only a 51-character key made of four 12-hex-digit groups joined by dashes. These
        /// 48 hex digits give 24 bytes, and two of those bytes must hold a CRC-16 of the other 22.
        /// </summary>
        private static bool CheckKeyFormat(string key)
        {
            try
            {
                // The length is fixed: 4 groups × 12 digits + 3 dashes = 51.
                if (key == null || key.Length != 51)
                    return false;

                // Dashes sit at 12, 25 and 38, right after each 12-digit group (12 + 1 + 12 = 25,
                // 25 + 1 + 12 = 38).
                if (key.Substring(12, 1) != "-" || key.Substring(25, 1) != "-" || key.Substring(38, 1) != "-")
                    return false;

                // 24 bytes, one per pair of hex digits.
                var data = new byte[6 * 4];
                int index = 0;
                int position = 0;

                // Pairs start at 0, 2, … 10, then 13 … 23, 26 … 36 and 39 … 49. After the pair at
                // 49 the position becomes 51 and the loop ends with exactly 24 bytes filled.
                while (position < key.Length - 1)
                {
                    // Steps over a dash so the next pair starts on a digit. Every pair start is
                    // even within a group, so a dash is never read as part of a pair.
                    if (position == 12 || position == 25 || position == 38)
                        position++;

                    string pair = key.Substring(position, 2);
                    // Any pair the parser rejects makes the whole key invalid.
                    if (!CipherTables.NumberParser.TryParseHex(pair, ref data[index]))
                        return false;

                    index++;
                    position += 2;
                }

                // The low four bits of byte 19 choose where the checksum is stored, so offset is 0
                // to 15. For example, 0x2B gives 11, so the checksum is in bytes 11 and 12.
                var offset = (byte) (data[19] & 15);
                byte low = data[offset];
                byte high = data[offset + 1];
                // The last two bytes are moved into the checksum slot. The CRC then runs over the
                // first 22 bytes with the checksum removed. Because offset + 1 is at most 16, the
                // slot always lies inside those 22 bytes and never covers byte 19.
                data[offset] = data[data.Length - 2];
                data[offset + 1] = data[data.Length - 1];

                // Little-endian: bytes 0x34, 0x12 at the slot give 0x1234.
                var stored = (ushort) (low | high << 8);
                // Covers indices 0 to 21 only. Bytes 22 and 23 were already copied into the
                // checksum slot.
                var computed = Checksum.Crc16(data, data.Length - 2);

                return stored == computed;
            }
            catch
            {
                // Any exception from the parsing or checksum steps is reported as an invalid key
                // rather than escaping to the click handler.
                return false;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposes the container only on an explicit Dispose, not when called from a
                // finalizer. The base call still runs in both cases.
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            keyTextBox = new TextBox();
            companyTextBox = new TextBox();
            userNameTextBox = new TextBox();
            registerButton = new TooltipButton();
            keyLabel = new garvetraLabel();
            companyLabel = new garvetraLabel();
            userNameLabel = new garvetraLabel();
            SuspendLayout();

            keyTextBox.BackColor = Color.White;
            keyTextBox.Font = new Font("Verdana", 8.25f);
            keyTextBox.Location = new Point(73, 48);
            keyTextBox.Size = new Size(492, 21);
            keyTextBox.TabIndex = 3;


            companyTextBox.BackColor = Color.White;
            companyTextBox.Font = new Font("Verdana", 8.25f);
            companyTextBox.Location = new Point(73, 24);
            companyTextBox.Size = new Size(492, 21);
            companyTextBox.TabIndex = 2;


            userNameTextBox.BackColor = Color.White;
            userNameTextBox.Font = new Font("Verdana", 8.25f);
            userNameTextBox.ForeColor = SystemColors.WindowText;
            userNameTextBox.Location = new Point(73, 0);
            userNameTextBox.Size = new Size(492, 21);
            userNameTextBox.TabIndex = 1;


            registerButton.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            registerButton.Location = new Point(445, 86);
            registerButton.Size = new Size(120, 24);
            registerButton.TabIndex = 4;
            registerButton.UseVisualStyleBackColor = true;
            registerButton.Click += RegisterButtonClick;


            keyLabel.AutoSize = true;
            keyLabel.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            keyLabel.ForeColor = Color.CornflowerBlue;
            keyLabel.Location = new Point(0, 51);
            keyLabel.Size = new Size(12, 13);
            keyLabel.TabIndex = 7;
            keyLabel.Unit = ":";


            companyLabel.AutoSize = true;
            companyLabel.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            companyLabel.ForeColor = Color.CornflowerBlue;
            companyLabel.Location = new Point(0, 27);
            companyLabel.Size = new Size(12, 13);
            companyLabel.TabIndex = 6;
            companyLabel.Unit = ":";


            userNameLabel.AutoSize = true;
            userNameLabel.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            userNameLabel.ForeColor = Color.CornflowerBlue;
            userNameLabel.Location = new Point(0, 3);
            userNameLabel.Size = new Size(12, 13);
            userNameLabel.TabIndex = 5;
            userNameLabel.Unit = ":";


            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(registerButton);
            Controls.Add(keyTextBox);
            Controls.Add(companyTextBox);
            Controls.Add(userNameTextBox);
            Controls.Add(keyLabel);
            Controls.Add(companyLabel);
            Controls.Add(userNameLabel);
            MaximumSize = new Size(566, 0);
            MinimumSize = new Size(566, 125);
            Size = new Size(566, 125);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
