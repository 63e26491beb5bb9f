/*
 * Holds process state shared across the launcher's partial class.
 */
using System.Windows.Forms;
using DORBEZO;
using System.Diagnostics;


namespace TALVALIX
{
    public static partial class AppLauncher
    {

        /// <summary>
        /// Null until assigned, so callers must check before using it.
        /// </summary>
        public static System.Diagnostics.Process MainProcess = null;
        public static string ProcessLabel;
    }








}
