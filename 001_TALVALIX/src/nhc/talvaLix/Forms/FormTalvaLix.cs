using System.Windows.Forms;
using DORBEZO;
using System.Diagnostics;


namespace TALVALIX
{
    public static class AppLauncher
    {

        public static System.Diagnostics.Process MainProcess = null;
        public static string ProcessLabel;
        public static class Startup {
            public static void Run()
            {

                ProgramHostForm.Instance.ProcessEvents();


            }
        }
    }








}
