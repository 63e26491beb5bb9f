namespace SOLVAVIA
{
    using DORBEZO.Common;

    public static class ServiceDispatcher
    {
        public static bool ManageService(Ids.QueryId request, object param, ref object ret)
        {
            Ids.QueryId request2 = request;
            if (request2 == Ids.QueryId.UpdateInfo)
            {
                ret = NotebookControl.UpdateChecker.BuildUpdateInfo();
                return true;
            }
            return false;
        }

        public static bool HandleAction(Ids.ActionId request, object param)
        {
            Ids.ActionId action = request;
            if (action == Ids.ActionId.SetValue)
            {
                Preferences.Value = (string) param;
                AppHost.Lifecycle.Process(RefreshReason.SettingsChanged);
                return true;
            }
            return false;
        }

        public static bool HandleMessage(Ids.RenderId message)
        {
            Ids.RenderId id = message;
            switch (id)
            {
                case Ids.RenderId.CheckForUpdates:
                    NotebookControl.UpdateChecker.StartCheckIfEnabled();
                    break;

                case Ids.RenderId.ExitImmediate:
                    AppHost.Lifecycle.Exit(AppHost.Lifecycle.ShutdownMode.Immediate);
                    return true;

                case Ids.RenderId.Exit:
                    AppHost.Lifecycle.Exit();
                    return true;

                default:
                    return false;
            }
            return true;
        }
    }
}
