/*
 * Groups the helpers of a notebook hardware tool: a binary start-up log, a remote version check, a
 * cross-process window message and a dispatcher for device actions. The log file and the version
 * check rebuild their file name, extension, link and URL from byte arrays at each read, through a
 * chain of delegates ending in `TALVALIX.Protection.Strings.Decoder.Decode`. The log is created
 * once by `TryOpenLogFile`. `WriteCode` then appends 4-byte codes, and `CloseLogFile` writes a
 * final code before releasing the stream, so the shared static `logStream` ties the three
 * together. `HandleMessage` and `Dispatch` each capture a state from `Sync.ForceUnlock()` before
 * acting and pass it back to `Sync.ForceUnlock` afterwards.
 */
#region 
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using SOLVAVIA.ProgramInterface;
#endregion

namespace SOLVAVIA
{
	public class NotebookControl
	{
		public NotebookControl()
		{
		}
		public class Support
		{
			public Support()
			{
			}

			/// <summary>
			/// Static log writer whose state lives in `isOpen` and `logStream`, so only one log
			/// file can be open per process at a time.
			/// </summary>
			public static class LogFile
			{
				internal delegate byte[] KeyBytesDelegate();
				private static readonly byte[] encodedName = (
					new byte[]
					{
						212, 110, 160, 130,  58,  91, 162,  90, 227,  34, 198, 243,  50,  92, 161,  22,
						196, 251,  32,  32, 135,  22,  82,  51, 215, 246, 146, 147,  38,  38, 188, 231,
						 94,  61, 226, 254,  22,  22,  52,  64, 110,   2, 174,  98, 170, 202,  76,  60,
						 30, 243,  88,  88, 112, 112,  36,  80, 208,  54, 171,  68, 200,  15, 255, 117,
						102, 223, 147, 127, 220, 163,  46,  46,  45, 152, 174, 132,  76,  76, 191,  12,
						174, 220, 120, 120,  29, 147, 116, 160,  18, 122,  46,  84,   3, 138,  98,  98,
						  3,  57, 104,  59,  55, 200, 217, 123,  54,  54, 251, 218,  16,  41,  87, 149,
						 70,  51, 149, 235, 154, 152,  87, 210,  28, 110, 136, 184, 117,  54,  17, 163,
						183,  80, 129,  45,  63, 245, 212, 230,   3, 249, 255, 226,  17, 178, 144, 204,
						196,  24, 247, 102,  51,  65, 178,  69,
					}
				);
				/// <summary>
				/// Each static initializer here runs in textual order, and `nameBytesGetter` binds
				/// to `nameBytesSource.Invoke`. This field must therefore stay above it, or the
				/// getter would be created from a null delegate.
				/// </summary>
				private static KeyBytesDelegate nameBytesSource = new KeyBytesDelegate(GetEncodedName);
				private static byte[] GetEncodedName() { return encodedName; }
				internal delegate byte[] KeyBytesGetDelegate();
				private static KeyBytesGetDelegate nameBytesGetter = new KeyBytesGetDelegate(nameBytesSource.Invoke);
				internal delegate string KeyTextDelegate(byte[] b);
				private static KeyTextDelegate nameDecoder = new KeyTextDelegate(TALVALIX.Protection.Strings.Decoder.Decode);
				internal delegate string KeyTextGetDelegate(byte[] b);
				private static KeyTextGetDelegate nameTextGetter = new KeyTextGetDelegate(nameDecoder.Invoke);
				/// <summary>
				/// Decodes again on every read; nothing caches the resulting text.
				/// </summary>
				private static string LogFileName { get { return nameTextGetter(nameBytesGetter()); } }
				private delegate byte[] SaltBytesDelegate();
				private static readonly byte[] encodedExtension = (
					new byte[]
					{
						 62,  16,  46,  46,  52, 117,  26, 110,  56,  92, 175,  76,   2, 109,  83, 125,
						  6,   6, 164, 212,  12,  12,  53,  27, 220, 131,  26,  26, 195, 196, 177,  36,
						 66, 129, 192, 116,  42, 238, 166,  54, 232, 116, 171,  73,  73, 190,  52,  83,
						 45,  96, 228,  26,   0,   0,  16, 113,  54,  54, 147, 177,  20, 120,   8,   8,
						225, 139,   9,  38, 103, 223,  82, 174, 145, 110, 235, 156,  38, 236, 147,  29,
						199, 198, 180, 151, 145, 130, 182, 245, 115, 120,
					}
				);
				private static SaltBytesDelegate extensionBytesSource = new SaltBytesDelegate(GetEncodedExtension);
				private delegate byte[] SaltBytesGetDelegate();
				private static SaltBytesGetDelegate extensionBytesGetter = new SaltBytesGetDelegate(extensionBytesSource.Invoke);
				internal delegate string SaltTextDelegate(byte[] b);
				private static SaltTextDelegate extensionDecoder = new SaltTextDelegate(TALVALIX.Protection.Strings.Decoder.Decode);
				internal delegate string SaltTextGetDelegate(byte[] b);
				private static SaltTextGetDelegate extensionTextGetter = new SaltTextGetDelegate(extensionDecoder.Invoke);
				/// <summary>
				/// Decoded on each read in the same way as `LogFileName`, and used as the text
				/// after the final dot of the log path.
				/// </summary>
				private static string LogFileExtension { get { return extensionTextGetter(extensionBytesGetter()); } }
				private static byte[] GetEncodedExtension() { return encodedExtension; }

				/// <summary>
				/// Mirrors whether `logStream` is usable. `WriteCode` clears both on a write
				/// failure, so callers can test `IsOpen` to see whether logging has stopped.
				/// </summary>
				private static bool isOpen = false;
				private static System.IO.FileStream logStream = null;

				public static bool IsOpen { get { return (isOpen); } }

				public static System.IO.FileStream LogStream { get { return (logStream); } }
				/// <summary>
				/// Creates the log file and writes a 16-byte random GUID as its header before any
				/// codes are added. Returns false, with `logStream` left null, if all ten creation
				/// attempts fail.
				/// </summary>
				public static bool TryOpenLogFile()
				{
					string prefix = Program.ProgramDirectory + LogFileName;
					// Up to ten attempts with a 100 ms pause after each failure, so a failing call
					// blocks for roughly one second. Each attempt reads the clock again, so a
					// retry usually targets a new file name.
					for (Int32 attempt = 0; attempt < 10; attempt++) {
						try {
							DateTime now = DateTime.Now;
							// The time parts are joined as
							// year.month.day_hour.minute.second_millisecond. `{0:D2}` pads only to
							// a minimum of two digits, so 7 ms becomes "07" while 123 ms and a
							// four-digit year are written unchanged.
							string path = prefix + "_" + String.Format("{0:D2}", now.Year) + "." + String.Format("{0:D2}", now.Month) + "." + String.Format("{0:D2}", now.Day) + "_" + String.Format("{0:D2}", now.Hour) + "." + String.Format("{0:D2}", now.Minute) + "." + String.Format("{0:D2}", now.Second) + "_" + String.Format("{0:D2}", now.Millisecond) + "." + LogFileExtension;
							// `File.Create` overwrites any existing file of the same name and uses
							// a 4096-byte buffer; an exception here sends control to the retry
							// branch.
							logStream = System.IO.File.Create(path, 4096);
							if (logStream != null) break;
						}
						catch {
							logStream = null;
							System.Threading.Thread.Sleep(100);
						}
					}
					if (logStream != null) {
						Guid g = Guid.NewGuid();
						byte[] guid = g.ToByteArray();
						// The GUID's 16 bytes are written one at a time, giving every log a
						// distinct header.
						for (Int32 i = 0; i < guid.Length; i++) {
							logStream.WriteByte(guid[i]);
						}
						isOpen = true;
					} else {
						isOpen = false;
					}
					return (isOpen);
				}
				/// <summary>
				/// Does nothing when no stream is open, so calling it twice is harmless.
				/// </summary>
				public static void CloseLogFile()
				{
				    if (logStream != null) {
				        // The closing code is written while the stream is still open, so a log
				        // closed this way ends with `Code112` as its last four bytes.
				        WriteCode(NotebookControl.Support.LogCode.Code112);
				        logStream.Close();
				        logStream.Dispose();
				        logStream = null;
				    }
				}
				/// <summary>
				/// Appends one code as four bytes, least significant first, and flushes at once so
				/// each code reaches the file even if the process stops right after.
				/// </summary>
				public static void WriteCode(NotebookControl.Support.LogCode a)
				{
				    if (logStream != null) {
				        try {
				            // Example: 0x0A0B0C0D is written as 0D, 0C, 0B, 0A.
				            UInt32 code = (UInt32)a;
				            logStream.WriteByte((Byte)(code));
				            logStream.WriteByte((Byte)(code >> 8));
				            logStream.WriteByte((Byte)(code >> 16));
				            logStream.WriteByte((Byte)(code >> 24));
				            logStream.Flush();
				        } catch {
				            // After any write error the stream reference is dropped and `isOpen`
				            // cleared, so later `WriteCode` calls return without doing anything.
				            logStream = null;
				            isOpen = false;
				        }
				    }
				}
			}
			/// <summary>
			/// 32-bit markers that `WriteCode` stores in the log; the numeric values, not the
			/// names, are what end up in the file, so changing a value changes what the log
			/// contains.
			/// </summary>
			public enum LogCode : uint
			{
				Started = 617496837u,
				RemovingService = 1772469088u,
				Uninstalling = 2804293005u,
				CheckingRights = 2637798238u,
				CheckingInstance = 2568329586u,
				ConnectingService = 87967205u,
				StartingService = 2865627513u,
				StartingMonitor = 1707731436u,
				ServiceUnavailable = 1741839219u,
				StartingHost = 939936554u,
				InterfaceReady = 3191290178u,
				ComponentsReady = 2297790122u,
				CreatingHandles = 3180695092u,
				StartingControl = 2146846751u,
				InitializingGate = 2334355857u,
				StartingMessenger = 3733234056u,
				StartingUpdateChecker = 2288290460u,
				StartingMonitoring = 3824631827u,
				StartingPowerNotifier = 2679313159u,
				StartingHelperService = 3432877520u,
				StartingMainService = 1867975084u,
				Code022 = 2963583076u,
				Code023 = 2590683047u,
				Code024 = 479311566u,
				Code025 = 3411951198u,
				Code026 = 3971039138u,
				Code027 = 3002698091u,
				Code028 = 2504683523u,
				Code029 = 4130240645u,
				Code030 = 2009069084u,
				Code031 = 1466469921u,
				Code032 = 2313272334u,
				Code033 = 1849438835u,
				Code034 = 2981122704u,
				Code035 = 616645162u,
				Code036 = 2889594716u,
				Code037 = 2188797468u,
				Code038 = 3619791144u,
				Code039 = 1767000784u,
				Code040 = 4106261233u,
				Code041 = 1846983649u,
				Code042 = 2900709334u,
				Code043 = 2597714802u,
				Code044 = 2628500177u,
				Code045 = 1865412580u,
				Code046 = 2595787884u,
				Code047 = 3323008353u,
				Code048 = 1181858645u,
				Code049 = 637486522u,
				Code050 = 3219079892u,
				Code051 = 2271465235u,
				Code052 = 3053120412u,
				Code053 = 1701793053u,
				Code054 = 2182425426u,
				Code055 = 1765804948u,
				Code056 = 3109413022u,
				Code057 = 2908306024u,
				Code058 = 3766439595u,
				Code059 = 3076076478u,
				Code060 = 3661572337u,
				Code061 = 2460764443u,
				Code062 = 2936741704u,
				Code063 = 3796205916u,
				Code064 = 299357406u,
				Code065 = 1833865492u,
				Code066 = 3035710882u,
				Code067 = 2934391982u,
				Code068 = 1653215971u,
				Code069 = 225128652u,
				Code070 = 1654891268u,
				Code071 = 2274184856u,
				Code072 = 2651997667u,
				Code073 = 350854652u,
				Code074 = 3153937886u,
				Code075 = 2257220396u,
				Code076 = 2253049175u,
				Code077 = 2055995084u,
				Code078 = 2640526028u,
				Code079 = 2458307115u,
				Code080 = 319108512u,
				Code081 = 3109243479u,
				Code082 = 2580259430u,
				Code083 = 3022618048u,
				Code084 = 1462255767u,
				Code085 = 2248690407u,
				Code086 = 549029501u,
				Code087 = 2348950381u,
				Code088 = 2440020344u,
				Code089 = 2309818539u,
				Code090 = 795253719u,
				Code091 = 999896733u,
				Code092 = 1351930535u,
				Code093 = 105269554u,
				Code094 = 3298785715u,
				Code095 = 2747581208u,
				Code096 = 3004725400u,
				Code097 = 2803625363u,
				Code098 = 3752149519u,
				Code099 = 2559742271u,
				Code100 = 122569971u,
				Code101 = 2725587732u,
				Code102 = 2841254903u,
				Code103 = 3554558791u,
				Code104 = 1805807843u,
				Code105 = 2071459232u,
				Code106 = 3810739879u,
				Code107 = 2866021546u,
				Code108 = 2734202181u,
				Code109 = 1521495888u,
				Code110 = 1560478253u,
				Code111 = 1905085282u,
				Code112 = 77672320u,
			}
		}

		/// <summary>
		/// Queries a remote version text and compares it with `Application.ProductVersion`. When
		/// `Bridge.Channels.Toggles.IsActive` is true, starting a check is handed to the helper
		/// service.
		/// </summary>
		public static class UpdateChecker
		{
			/// <summary>
			/// Converted to milliseconds for `TALVALIX.Http.GetText`: 30 × 1000 = 30000.
			/// </summary>
			private const int TimeoutSeconds = 30;
			private static byte[] GetEncodedLink() { return encodedLink; }
			private static string UpdateLink { get { return (linkTextGetter(linkBytesGetter())); } }
			private static byte[] GetEncodedUrl() { return encodedUrl; }
			/// <summary>
			/// Only the path and query of the decoded URI are kept. The scheme and host come from
			/// the `UpdateServer` application setting, so the server can be changed in
			/// configuration without touching the stored bytes.
			/// </summary>
			private static string VersionCheckUrl { get { return (System.Configuration.ConfigurationManager.AppSettings["UpdateServer"] + new Uri(urlTextGetter(urlBytesGetter())).PathAndQuery); } }
			private static bool IsCheckEnabled { get { return (Bridge.Channels.Toggles.IsActive); } }

			/// <summary>
			/// Always returns true, whether or not a check was started.
			/// </summary>
			public static bool Initialize()
			{
				if (IsCheckEnabled) {
					Services.ServiceHost.HelperService.CheckForUpdates();
				}
				return true;
			}

			public static void StartCheckIfEnabled()
			{
				if (IsCheckEnabled) {
					Services.ServiceHost.HelperService.CheckForUpdates();
				}
			}

			/// <summary>
			/// Runs the network request on the calling thread and can block for up to the 30-second
			/// timeout. A balloon is shown only when the remote version compares as newer.
			/// </summary>
			public static void ShowUpdateNotice()
			{
				bool isNewer = false;
				string version = null;
				if (TryGetVersion(ref isNewer, ref version) && isNewer) {
					string text = "\r\n" + Lang.GetText("ABOUT_NHC_NEW_VERSION_AVAILABLE") + " NHC " + version + "\r\n\r\n" + Lang.GetText("ABOUT_NHC_UPDATE_INFO") + "\r\n" + UpdateLink;
					// `BeginInvoke` queues the balloon onto the form's UI thread without waiting
					// for it, so this method can run on a worker thread.
					HardwareControlForm.Instance.BeginInvoke(new MethodInvoker(delegate { Notify_Icon.TrayBalloon.TryShowBalloon(Lang.ProductInfo.Title, text, ToolTipIcon.Info); })); // on the window's thread
				}
			}

			/// <summary>
			/// Packs the result as `[found, isNewer, version]`. Example: after a failed request it
			/// returns `[false, false, null]`; when the remote version equals the current one it
			/// returns `[true, false, current version]`.
			/// </summary>
			public static object[] BuildUpdateInfo()
			{
				bool isNewer = false;
				string version = null;
				bool found = TryGetVersion(ref isNewer, ref version);
				object[] info = new object[3];
				info[0] = found;
				info[1] = isNewer;
				info[2] = version;
				return info;
			}

			/// <summary>
			/// Returns false on an empty response, no lines or a first line that is not digits and
			/// dots. On success it sets `isNewer` and puts the newer of the two versions in
			/// `version`.
			/// </summary>
			private static bool TryGetVersion(ref bool isNewer, ref string version)
			{
				string response = TALVALIX.Http.GetText(VersionCheckUrl, TimeoutSeconds * 1000);
				if (response == null || response.Length == 0) return false;
				string[] lines = TALVALIX.LineSplitter.SplitLines(response);
				if (lines == null || lines.Length == 0) return false;
				// Only the first line of the response counts; any further lines are ignored.
				response = lines[0];
				if (!IsVersionString(response)) return false;
				string current = Application.ProductVersion;
				string[] remoteParts = response.Split(VersionSeparators);
				string[] currentParts = current.Split(VersionSeparators);
				isNewer = IsNewer(currentParts, remoteParts);
				// `version` receives the remote text only when it is newer; otherwise it reports
				// the version already running.
				if (isNewer) {
					version = response;
				} else {
					version = current;
				}
				return true;
			}

			/// <summary>
			/// Accepts only the characters 0–9 and '.'. Example: "6.1.0" passes and "6.1a" fails,
			/// while "1..2" also passes and only fails later when an empty part cannot be parsed.
			/// </summary>
			private static bool IsVersionString(string text)
			{
				if (text == null || text.Length == 0) return false;
				for (int i = 0; i < text.Length; i++) {
					if (text[i] == '.') continue;
					if (text[i] < '0') return false;
					if (text[i] > '9') return false;
				}
				return true;
			}

			/// <summary>
			/// Compares dot-separated parts as numbers from left to right, and returns false
			/// whenever a part cannot be parsed.
			/// </summary>
			private static bool IsNewer(string[] current, string[] remote)
			{
				if (current == null || current.Length == 0) return false;
				if (remote == null || remote.Length == 0) return false;
				for (int i = 0; i < current.Length; i++) {
					// Remote has fewer parts and all earlier parts matched: "1.2.3" against remote
					// "1.2" is not newer.
					if (i >= remote.Length) return false;
					int currentPart = 0;
					int remotePart = 0;
					if (!TALVALIX.CipherTables.NumberParser.TryParseDecimal(current[i], ref currentPart)) return false;
					if (!TALVALIX.CipherTables.NumberParser.TryParseDecimal(remote[i], ref remotePart)) return false;
					// The first differing part decides the result: current "1.2.3" against remote
					// "1.3" returns true at the second part because 3 > 2.
					if (remotePart > currentPart) return true;
					if (remotePart < currentPart) return false;
				}
				// All shared parts are equal, so an extra remote part counts as newer: "1.2"
				// against "1.2.1" returns true, while equal lengths return false.
				return (remote.Length > current.Length);
			}

			private static readonly byte[] encodedLink = (
				new byte[]
				{
					178, 182, 138, 138, 195,  41, 148, 148,  62,  16,  80,  36, 191,  55, 184, 138,
					 58,  72, 112, 112,  62,  80,  24,  24,  56,  23,  98,  22,  92,  51, 100, 100,
					122,  27, 216, 180,   9, 129,  60,  60,   6, 100, 222, 169, 220, 243,  80, 221,
					 76,  56, 204, 169, 180, 180,  68, 179,  44,  44,  28,  28,  70,  41, 126, 126,
					240, 251,  16,  16, 224, 146,  20,  20,  36, 137, 246, 201,  76,  76, 119, 194,
					 96,  96, 152, 152, 200, 200,  50,  50, 102, 102,  18, 125, 156, 156,  80,  75,
					236, 152, 234, 234, 240, 222, 174, 230, 178, 218, 100, 215, 232, 134,  48,  48,
					 88,  51,  52, 122, 203, 100, 250,  90,  50, 115,  68,  68,  82,  54,  66,  54,
					 40,  40, 168, 101,  60, 132,  37,  14,   2, 166,  22,  44,  49, 241, 108, 108,
					 21, 106, 110,  11, 158, 241, 128, 187, 208, 167,  30, 105,  84,  56,  90,  90,
					 79, 208,  42,  42, 210, 168,  34,  87,   2, 114,  86,  36, 249, 205,  32,  32,
					 70, 176,  10,  10, 214, 185,  44,  52,  42, 236,  32,  71, 195, 251, 111, 190,
					100, 228, 220,  97, 162, 213, 116, 109, 142, 160, 243,  76, 228, 228, 194, 119,
					238, 238, 226, 239,  30, 113,  26,  26, 163, 104,   8, 229, 196, 196, 154, 154,
					124, 124, 170, 170,  38, 101, 236,  76, 146, 146, 128, 229, 168, 168, 226, 131,
					114, 114, 122,  67,  24, 128, 160, 125,  77,  17, 189, 105, 241, 166, 152,  68,
					  7, 146,  67,   5,  65,
				}
			);
			/// <summary>
			/// Must stay above `linkBytesGetter`, which binds to this delegate's `Invoke` when the
			/// static initializers run in order; the same ordering holds for `urlBytesSource` and
			/// `urlBytesGetter`.
			/// </summary>
			private static VersionKeyBytesDelegate linkBytesSource = new VersionKeyBytesDelegate(GetEncodedLink);
			private static VersionKeyBytesGetDelegate linkBytesGetter = new VersionKeyBytesGetDelegate(linkBytesSource.Invoke);
			private static VersionKeyTextDelegate linkDecoder = new VersionKeyTextDelegate(TALVALIX.Protection.Strings.Decoder.Decode);
			private static VersionKeyTextGetDelegate linkTextGetter = new VersionKeyTextGetDelegate(linkDecoder.Invoke);
			private static readonly byte[] encodedUrl = (
				new byte[]
				{
					158, 158,  90,  18, 230, 133,  58,  78,  56,  79, 136, 237, 236, 137,  92,  92,
					176, 192, 242, 133, 208, 164, 174, 193,   0, 108, 110, 110,  36,  36, 229, 161,
					 63, 204,  42,  94,  14,  64,   2,   2, 112,  95,  66,  66, 156, 255,  34,  34,
					 12,  12, 202, 190,  94,  42, 168, 146,  18,  18,  16,  16,  96,  96,  10,  10,
					102,   4, 216, 189, 218, 218, 238, 143, 100,  22, 134, 232,  22,  27,  22,  22,
					106,   4, 113,  14, 160, 160, 122, 122, 192, 180,  70,  70,  46,  65, 114, 114,
					128, 247,   8,   8, 120, 120, 200, 200, 196, 155, 146, 146, 144, 144,  48,  66,
					148, 148,  78,  60, 190, 190, 190, 130,  60,  88, 188, 217, 214,   4,  50,  50,
					140, 140, 186, 186,  90,   8,  52,  52,  88,  88,  64, 207,  26, 123,  80,  80,
					234, 130, 194, 170, 130, 173, 238,  49,  80,  62, 180, 155, 178, 178,  84, 122,
					 62,  80, 164, 208,   6,   6, 166, 143,  40,  40,  38,  77,  74,  74,  24,  24,
					 54,  54, 142, 161, 204, 204, 170, 170, 162, 162,  98,  21, 210, 210, 172, 195,
					154, 154,   4,   4, 220, 220, 231, 221, 244, 155, 214, 214, 108,   2, 156,  97,
					208, 208,  68,  54, 184, 208, 226, 154,  64,  64, 126,  80,  86,  32, 116,  55,
					182, 217,  20,  20, 124,  41, 104, 104, 105,  92,  44,  44, 222, 222,  72,  72,
					 28,  50, 240, 240, 224, 224, 179,  28, 146, 255, 193, 250, 213, 157, 125, 219,
					199, 212, 243,  17,  37, 182, 248, 162,
				}
			);
			private static VersionSaltBytesDelegate urlBytesSource = new VersionSaltBytesDelegate(GetEncodedUrl);
			private static VersionSaltBytesGetDelegate urlBytesGetter = new VersionSaltBytesGetDelegate(urlBytesSource.Invoke);
			private static VersionSaltTextDelegate urlDecoder = new VersionSaltTextDelegate(TALVALIX.Protection.Strings.Decoder.Decode);
			private static VersionSaltTextGetDelegate urlTextGetter = new VersionSaltTextGetDelegate(urlDecoder.Invoke);
			/// <summary>
			/// Version strings are split on '.' only.
			/// </summary>
			private static readonly Char[] VersionSeparators = new Char[] {'.'};
			internal delegate byte[] VersionSaltBytesDelegate();
			private delegate byte[] VersionKeyBytesDelegate();
			private delegate byte[] VersionKeyBytesGetDelegate();
			private delegate string VersionKeyTextDelegate(byte[] b);
			private delegate string VersionKeyTextGetDelegate(byte[] b);
			private delegate byte[] VersionSaltBytesGetDelegate();
			private delegate string VersionSaltTextDelegate(byte[] b);
			private delegate string VersionSaltTextGetDelegate(byte[] b);
		}

		/// <summary>
		/// Talks to other running instances through a named window message registered with the
		/// system. A message id is therefore meaningful only between processes that registered the
		/// same name.
		/// </summary>
		public static class NotebookMessenger
		{
			/// <summary>
			/// Holds 0 until `Register` succeeds; system-registered message ids fall in the range
			/// 0xC000–0xFFFF.
			/// </summary>
			private static UInt32 messageId;

			private static bool isRegistered;

			public static UInt32 WindowMessageId
				{ get { return (messageId); } }

			public static bool IsRegistered
				{ get { return (isRegistered); } }

			/// <summary>
			/// `RegisterWindowMessage` returns the same id for the same name in every process, or 0
			/// on failure. Any value below 0xC000 is treated as unregistered.
			/// </summary>
			public static bool Register()
			{
				messageId = Native.NativeMethods.RegisterWindowMessage(MessageConstants.WindowMessageName);
				if (messageId < 0xC000) (isRegistered) = false; else (isRegistered) = true;
				return (isRegistered);
			}

			/// <summary>
			/// Registers on first use, so callers need not call `Register` first. Returns false if
			/// registration fails or the broadcast call returns a negative result.
			/// </summary>
			public static bool SendBroadcast(UInt32 wParam, UInt32 lParam)
			{
				Boolean sent = false;

				if (!isRegistered) Register();
				if (isRegistered) {
					Native.NativeMethods.BroadcastRecipients recipients = Native.NativeMethods.BroadcastRecipients.BSM_APPLICATIONS;
					// Posts to top-level application windows without waiting for them to process
					// it, and skips the sending process so an instance does not receive its own
					// broadcast.
					Native.NativeMethods.BroadcastOptions options = (Native.NativeMethods.BroadcastOptions.BSF_IGNORECURRENTTASK | Native.NativeMethods.BroadcastOptions.BSF_POSTMESSAGE);
					Int32 result = Native.NativeMethods.BroadcastSystemMessage(options, ref recipients, messageId, (UIntPtr)wParam, (IntPtr)(long)lParam);
					if (result >= 0) sent = true;
				}

				return (sent);
			}

			/// <summary>
			/// Acts only when `wParam` is exactly 0xFFFF0000. `lParam` 0 exits the application, 1
			/// calls `ShowMainWindow(true)` and 2 calls `ShowMainWindow(false)`; any other
			/// combination is ignored.
			/// </summary>
			public static void HandleMessage(UInt32 wParam, UInt32 lParam)
			{
				// The returned state is handed back to `Sync.ForceUnlock` after the switch, so the
				// pair must stay around the whole body.
				Boolean state = Sync.ForceUnlock();

				if (wParam == MessageConstants.ModeFlagTwo.HighWordMask) {
					switch (lParam) {
					case MessageConstants.ModeFlagTwo.ModeFlagTwoValues.Value0:
						AppHost.Lifecycle.Exit();
						break;
					case MessageConstants.ModeFlagTwo.ModeFlagTwoValues.Value1:
						HardwareControlForm.Instance.ShowMainWindow(true);
						break;
					case MessageConstants.ModeFlagTwo.ModeFlagTwoValues.Value2:
						HardwareControlForm.Instance.ShowMainWindow(false);
						break;
					}
				}
				Sync.ForceUnlock(state);
			}

			/// <summary>
			/// Shared by sender and receiver; both sides must use the same message name and the
			/// same `wParam`/`lParam` values for `HandleMessage` to match them.
			/// </summary>
			public static class MessageConstants
			{
				public const string WindowMessageName = "NotebookHardwareControl_WindowMessage";
				public static class ModeFlagOne
				{
					public const UInt32 Bit17 = 131072u;
					public static class ModeFlagOneValues
					{
						public const UInt32 Off = 0u;
						public const UInt32 On = 1u;
					}
				}
				public static class ModeFlagTwo
				{
					/// <summary>
					/// 0xFFFF0000, used as the whole `wParam` value in `HandleMessage`; `Bit17` is
					/// 0x20000 and `Bit16` is 0x10000.
					/// </summary>
					public const UInt32 HighWordMask = 4294901760u;
					public static class ModeFlagTwoValues
					{
						public const UInt32 Value0 = 0u;
						public const UInt32 Value1 = 1u;
						public const UInt32 Value2 = 2u;
					}
				}
				public static class ModeFlagThree
				{
					public const UInt32 Bit16 = 65536u;
					public static class ModeFlagThreeValues
					{
						public const UInt32 Value0 = 0u;
						public const UInt32 Value1 = 1u;
						public const UInt32 Value2 = 2u;
						public const UInt32 Value3 = 3u;
						public const UInt32 Value4 = 4u;
					}
				}
			}
		}

		/// <summary>
		/// Translates a numbered action plus one 32-bit argument into calls on `Gate` and `Clock`.
		/// </summary>
		public static class MessageDispatcher
		{
			private const UInt32 DeviceStatusBase = (0x00008000);
			public const UInt32 DeviceStatusFlag = (0x00008001);

			/// <summary>
			/// Wrapped in the same `Sync.ForceUnlock` capture-and-pass-back pair as
			/// `HandleMessage`. Unknown actions fall through the switch and only pass the state
			/// back.
			/// </summary>
			public static void Dispatch(NotebookControl.MessageDispatcher.DispatchAction a, UInt32 value)
			{
				Boolean state = Sync.ForceUnlock();

				switch (a) {
				case DispatchAction.Reset:
					Gate.IdleWatcher.Start();
					break;
				case DispatchAction.SetFlags:
					{
						// The argument carries two 16-bit fields: 0x00010005 gives `c` = 5 from
						// the low half and `d` = 1 from the high half, which `NumberUtil.ToBool`
						// turns into the second argument of `Gate.Apply`.
						UInt16 c = (UInt16)(value);
						UInt16 d = (UInt16)(value >> 16);
						Gate.Apply(c, (TALVALIX.NumberUtil.ToBool(d)));
					}
					break;
				case DispatchAction.Refresh:
					Clock.Tick();
					break;
				}
				Sync.ForceUnlock(state);
			}

			/// <summary>
			/// Values are numbered from 1, so 0 matches no action and `Dispatch` ignores it.
			/// </summary>
			public enum DispatchAction : uint
			{
				Refresh = 1u,
				SetFlags = 2u,
				Reset = 3u,
			}
		}
	}
}
