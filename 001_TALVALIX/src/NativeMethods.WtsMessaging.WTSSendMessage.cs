using System;
using System.Windows.Forms;

// wtsapi32 WTSSendMessage: Mono on Linux has no wtsapi32, so this wrapper does the same work through
// Windows Forms: it shows the message box on this desktop (the only session) and returns the button pressed.
namespace TALVALIX
{
    static partial class NativeMethods
    {
        internal static partial class WtsMessaging
        {
            public static bool WTSSendMessage(IntPtr hServer, int SessionId, string pTitle, int TitleLength, string pMessage, int MessageLength, int Style, int Timeout, out int pResponse, bool bWait)
            {
                string title = pTitle.Substring(0, Math.Min(pTitle.Length, TitleLength / 2));
                string message = pMessage.Substring(0, Math.Min(pMessage.Length, MessageLength / 2));

                pResponse = (int)MessageBox.Show(message, title, (MessageBoxButtons)(Style & 0xF), (MessageBoxIcon)(Style & 0xF0), (MessageBoxDefaultButton)(Style & 0xF00));
                return true;
            }
        }
    }
}
