using System;

namespace TALVALIX.Backend
{
    /// <summary>How the user interface reaches the backend: the NHC service (Service) or nhcProgram hosted in nhc.exe (Hosted).</summary>
    public enum BackendKind
    {
        Service,
        Hosted
    }

    /// <summary>The channel into nhc.exe (SecondaryConnection).</summary>
    public enum Transport
    {
        FormDispatch
    }

    /// <summary>The user interface's client of the backend (hosted: nhcProgram runs in this process).</summary>
    public static partial class Connection
    {
        private static bool isActive;

        public static bool IsActive { get { return isActive; } }

        /// <summary>Connects; hostType is the backend's launcher type (hosted) or nhc.exe's form type (service).</summary>
        public static void Connect(BackendKind kind, Type hostType)
        {
            if (isActive || kind != BackendKind.Hosted)
                return;
            NHC_PROGRAM.Host.Open();
            isActive = true;
        }

        /// <summary>Disconnects.</summary>
        public static void Disconnect()
        {
            if (!isActive)
                return;
            isActive = false;
            NHC_PROGRAM.Host.Close();
        }

        /// <summary>The backend's groups, one file each (Accessors.*.cs).</summary>
        public static partial class Accessors
        {
        }
    }
}
