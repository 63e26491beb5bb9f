/*
 * Routes program-interface commands, actions and render messages to the update checker, the
 * language setting and the app lifecycle. Each method returns true when it handled the request and
 * false otherwise.
 */
namespace SOLVAVIA
{
    using DORBEZO;
    using SOLVAVIA.ProgramInterface;

    public static class ServiceDispatcher
    {
        /// <summary>
        /// Only UpdateInfo is answered; for any other command ret is left untouched and false is
        /// returned.
        /// </summary>
        public static bool ManageService(CommandId request, object param, ref object ret)
        {
            CommandId request2 = request;
            if (request2 == CommandId.UpdateInfo)
            {
                ret = NotebookControl.UpdateChecker.BuildUpdateInfo();
                return true;
            }
            return false;
        }

        public static bool HandleAction(RequestId request, object param)
        {
            RequestId action = request;
            if (action == RequestId.SetValue)
            {
                // param must be a string here; it becomes the language. The SettingsChanged pass
                // that follows doesn't meet Process's Display condition, so nothing is forwarded
                // to the main window.
                Lang.Language = (string) param;
                AppHost.Lifecycle.Process(ProfileDefinitions.ChangeKind.SettingsChanged);
                return true;
            }
            return false;
        }

        public static bool HandleMessage(RenderId message)
        {
            RenderId id = message;
            switch (id)
            {
                // Breaks to the final return true. The check starts only if enabled, but the
                // message counts as handled either way.
                case RenderId.CheckForUpdates:
                    NotebookControl.UpdateChecker.StartCheckIfEnabled();
                    break;

                case RenderId.ExitImmediate:
                    AppHost.Lifecycle.Exit(AppHost.Lifecycle.ShutdownMode.Immediate);
                    return true;

                case RenderId.Exit:
                    AppHost.Lifecycle.Exit();
                    return true;

                default:
                    return false;
            }
            return true;
        }
    }
}
