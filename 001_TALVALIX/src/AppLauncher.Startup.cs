namespace TALVALIX
{
    public static partial class AppLauncher
    {
        public static class Startup {
            public static void Run()
            {

                ProgramHostForm.Instance.ProcessEvents();


            }
        }
    }
}
