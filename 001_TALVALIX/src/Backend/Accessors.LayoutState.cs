using System.Collections.Generic;
using DORBEZO;
using NHC_PROGRAM;

namespace TALVALIX.Backend
{
    public static partial class Connection
    {
        public static partial class Accessors
        {
            /// <summary>Monitoring: on/off and the items the desktop windows show.</summary>
            public static class LayoutState
            {
                /// <summary>Monitoring runs; setting it starts or stops nhc.exe's monitoring windows.</summary>
                public static bool Active
                {
                    get { return NHC_PROGRAM.Layouts.Active; }
                    set { NHC_PROGRAM.Layouts.SetActive(value, true); }
                }

                /// <summary>The free version's default layout is in use.</summary>
                public static bool IsDefault
                {
                    get { return NHC_PROGRAM.Layouts.IsDefault; }
                }

                public static List<Monitoring.MonitorItem> Layouts
                {
                    get { return NHC_PROGRAM.Layouts.Items; }
                }

                /// <summary>Stores an item; notify: nhc.exe's windows follow it, reset: its window is built again.</summary>
                public static void SetLayout(Monitoring.MonitorItem item, bool notify, bool reset)
                {
                    NHC_PROGRAM.Layouts.SetItem(item, notify, reset);
                }
            }
        }
    }
}
