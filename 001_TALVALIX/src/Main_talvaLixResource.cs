namespace TALVALIX {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    
    
    [DebuggerNonUserCode()]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Main_talvaLixResource {
        
        private static ResourceManager resourceMan;
        
        private static CultureInfo resourceCulture;
        
        internal Main_talvaLixResource() {
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if ((object.ReferenceEquals(resourceMan, null) == true)) {
                    ResourceManager temp = new ResourceManager("TALVALIX.Main_talvaLixResource", typeof(Main_talvaLixResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap arrow_refresh {
            get {
                if ((_arrow_refresh == null)) {
                    object obj = ResourceManager.GetObject("arrow_refresh", resourceCulture);
                    _arrow_refresh = ((System.Drawing.Bitmap)(obj));
                }
                return _arrow_refresh;
            }
        }
        
        internal static System.Drawing.Bitmap back {
            get {
                if ((_back == null)) {
                    object obj = ResourceManager.GetObject("back", resourceCulture);
                    _back = ((System.Drawing.Bitmap)(obj));
                }
                return _back;
            }
        }
        
        internal static System.Drawing.Bitmap back_about {
            get {
                if ((_back_about == null)) {
                    object obj = ResourceManager.GetObject("back_about", resourceCulture);
                    _back_about = ((System.Drawing.Bitmap)(obj));
                }
                return _back_about;
            }
        }
        
        internal static System.Drawing.Bitmap back_monitor_options {
            get {
                if ((_back_monitor_options == null)) {
                    object obj = ResourceManager.GetObject("back_monitor_options", resourceCulture);
                    _back_monitor_options = ((System.Drawing.Bitmap)(obj));
                }
                return _back_monitor_options;
            }
        }
        
        internal static System.Drawing.Bitmap battery {
            get {
                if ((_battery == null)) {
                    object obj = ResourceManager.GetObject("battery", resourceCulture);
                    _battery = ((System.Drawing.Bitmap)(obj));
                }
                return _battery;
            }
        }
        
        internal static System.Drawing.Bitmap battery2 {
            get {
                if ((_battery2 == null)) {
                    object obj = ResourceManager.GetObject("battery2", resourceCulture);
                    _battery2 = ((System.Drawing.Bitmap)(obj));
                }
                return _battery2;
            }
        }
        
        internal static System.Drawing.Bitmap cpu {
            get {
                if ((_cpu == null)) {
                    object obj = ResourceManager.GetObject("cpu", resourceCulture);
                    _cpu = ((System.Drawing.Bitmap)(obj));
                }
                return _cpu;
            }
        }
        
        internal static System.Drawing.Bitmap cpu_advanced {
            get {
                if ((_cpu_advanced == null)) {
                    object obj = ResourceManager.GetObject("cpu_advanced", resourceCulture);
                    _cpu_advanced = ((System.Drawing.Bitmap)(obj));
                }
                return _cpu_advanced;
            }
        }
        
        internal static System.Drawing.Bitmap cpu_advanced2 {
            get {
                if ((_cpu_advanced2 == null)) {
                    object obj = ResourceManager.GetObject("cpu_advanced2", resourceCulture);
                    _cpu_advanced2 = ((System.Drawing.Bitmap)(obj));
                }
                return _cpu_advanced2;
            }
        }
        
        internal static System.Drawing.Bitmap cpu_control {
            get {
                if ((_cpu_control == null)) {
                    object obj = ResourceManager.GetObject("cpu_control", resourceCulture);
                    _cpu_control = ((System.Drawing.Bitmap)(obj));
                }
                return _cpu_control;
            }
        }
        
        internal static System.Drawing.Bitmap cpu_control2 {
            get {
                if ((_cpu_control2 == null)) {
                    object obj = ResourceManager.GetObject("cpu_control2", resourceCulture);
                    _cpu_control2 = ((System.Drawing.Bitmap)(obj));
                }
                return _cpu_control2;
            }
        }
        
        internal static System.Drawing.Bitmap cpu2 {
            get {
                if ((_cpu2 == null)) {
                    object obj = ResourceManager.GetObject("cpu2", resourceCulture);
                    _cpu2 = ((System.Drawing.Bitmap)(obj));
                }
                return _cpu2;
            }
        }
        
        internal static System.Drawing.Bitmap graphiccard {
            get {
                if ((_graphiccard == null)) {
                    object obj = ResourceManager.GetObject("graphiccard", resourceCulture);
                    _graphiccard = ((System.Drawing.Bitmap)(obj));
                }
                return _graphiccard;
            }
        }
        
        internal static System.Drawing.Bitmap graphiccard2 {
            get {
                if ((_graphiccard2 == null)) {
                    object obj = ResourceManager.GetObject("graphiccard2", resourceCulture);
                    _graphiccard2 = ((System.Drawing.Bitmap)(obj));
                }
                return _graphiccard2;
            }
        }
        
        internal static System.Drawing.Bitmap harddisk {
            get {
                if ((_harddisk == null)) {
                    object obj = ResourceManager.GetObject("harddisk", resourceCulture);
                    _harddisk = ((System.Drawing.Bitmap)(obj));
                }
                return _harddisk;
            }
        }
        
        internal static System.Drawing.Bitmap harddisk_smart {
            get {
                if ((_harddisk_smart == null)) {
                    object obj = ResourceManager.GetObject("harddisk_smart", resourceCulture);
                    _harddisk_smart = ((System.Drawing.Bitmap)(obj));
                }
                return _harddisk_smart;
            }
        }
        
        internal static System.Drawing.Bitmap harddisk_smart2 {
            get {
                if ((_harddisk_smart2 == null)) {
                    object obj = ResourceManager.GetObject("harddisk_smart2", resourceCulture);
                    _harddisk_smart2 = ((System.Drawing.Bitmap)(obj));
                }
                return _harddisk_smart2;
            }
        }
        
        internal static System.Drawing.Bitmap harddisk2 {
            get {
                if ((_harddisk2 == null)) {
                    object obj = ResourceManager.GetObject("harddisk2", resourceCulture);
                    _harddisk2 = ((System.Drawing.Bitmap)(obj));
                }
                return _harddisk2;
            }
        }
        
        internal static System.Drawing.Bitmap hardware {
            get {
                if ((_hardware == null)) {
                    object obj = ResourceManager.GetObject("hardware", resourceCulture);
                    _hardware = ((System.Drawing.Bitmap)(obj));
                }
                return _hardware;
            }
        }
        
        internal static System.Drawing.Bitmap hardware_acpi {
            get {
                if ((_hardware_acpi == null)) {
                    object obj = ResourceManager.GetObject("hardware_acpi", resourceCulture);
                    _hardware_acpi = ((System.Drawing.Bitmap)(obj));
                }
                return _hardware_acpi;
            }
        }
        
        internal static System.Drawing.Bitmap hardware_info {
            get {
                if ((_hardware_info == null)) {
                    object obj = ResourceManager.GetObject("hardware_info", resourceCulture);
                    _hardware_info = ((System.Drawing.Bitmap)(obj));
                }
                return _hardware_info;
            }
        }
        
        internal static System.Drawing.Bitmap hardware2 {
            get {
                if ((_hardware2 == null)) {
                    object obj = ResourceManager.GetObject("hardware2", resourceCulture);
                    _hardware2 = ((System.Drawing.Bitmap)(obj));
                }
                return _hardware2;
            }
        }
        
        internal static System.Drawing.Bitmap info {
            get {
                if ((_info == null)) {
                    object obj = ResourceManager.GetObject("info", resourceCulture);
                    _info = ((System.Drawing.Bitmap)(obj));
                }
                return _info;
            }
        }
        
        internal static System.Drawing.Bitmap info2 {
            get {
                if ((_info2 == null)) {
                    object obj = ResourceManager.GetObject("info2", resourceCulture);
                    _info2 = ((System.Drawing.Bitmap)(obj));
                }
                return _info2;
            }
        }
        
        internal static System.Drawing.Bitmap infoa {
            get {
                if ((_infoa == null)) {
                    object obj = ResourceManager.GetObject("infoa", resourceCulture);
                    _infoa = ((System.Drawing.Bitmap)(obj));
                }
                return _infoa;
            }
        }
        
        internal static System.Drawing.Bitmap infob {
            get {
                if ((_infob == null)) {
                    object obj = ResourceManager.GetObject("infob", resourceCulture);
                    _infob = ((System.Drawing.Bitmap)(obj));
                }
                return _infob;
            }
        }
        
        internal static System.Drawing.Bitmap infob2 {
            get {
                if ((_infob2 == null)) {
                    object obj = ResourceManager.GetObject("infob2", resourceCulture);
                    _infob2 = ((System.Drawing.Bitmap)(obj));
                }
                return _infob2;
            }
        }
        
        internal static System.Drawing.Bitmap options {
            get {
                if ((_options == null)) {
                    object obj = ResourceManager.GetObject("options", resourceCulture);
                    _options = ((System.Drawing.Bitmap)(obj));
                }
                return _options;
            }
        }
        
        internal static System.Drawing.Bitmap options_icons {
            get {
                if ((_options_icons == null)) {
                    object obj = ResourceManager.GetObject("options_icons", resourceCulture);
                    _options_icons = ((System.Drawing.Bitmap)(obj));
                }
                return _options_icons;
            }
        }
        
        internal static System.Drawing.Bitmap options_icons2 {
            get {
                if ((_options_icons2 == null)) {
                    object obj = ResourceManager.GetObject("options_icons2", resourceCulture);
                    _options_icons2 = ((System.Drawing.Bitmap)(obj));
                }
                return _options_icons2;
            }
        }
        
        internal static System.Drawing.Bitmap options2 {
            get {
                if ((_options2 == null)) {
                    object obj = ResourceManager.GetObject("options2", resourceCulture);
                    _options2 = ((System.Drawing.Bitmap)(obj));
                }
                return _options2;
            }
        }
        
        internal static System.Drawing.Bitmap profiles {
            get {
                if ((_profiles == null)) {
                    object obj = ResourceManager.GetObject("profiles", resourceCulture);
                    _profiles = ((System.Drawing.Bitmap)(obj));
                }
                return _profiles;
            }
        }
        
        internal static System.Drawing.Bitmap profiles_3d_detection {
            get {
                if ((_profiles_3d_detection == null)) {
                    object obj = ResourceManager.GetObject("profiles_3d_detection", resourceCulture);
                    _profiles_3d_detection = ((System.Drawing.Bitmap)(obj));
                }
                return _profiles_3d_detection;
            }
        }
        
        internal static System.Drawing.Bitmap profiles_3d_detection2 {
            get {
                if ((_profiles_3d_detection2 == null)) {
                    object obj = ResourceManager.GetObject("profiles_3d_detection2", resourceCulture);
                    _profiles_3d_detection2 = ((System.Drawing.Bitmap)(obj));
                }
                return _profiles_3d_detection2;
            }
        }
        
        internal static System.Drawing.Bitmap profiles2 {
            get {
                if ((_profiles2 == null)) {
                    object obj = ResourceManager.GetObject("profiles2", resourceCulture);
                    _profiles2 = ((System.Drawing.Bitmap)(obj));
                }
                return _profiles2;
            }
        }
        
        internal static System.Drawing.Bitmap status {
            get {
                if ((_status == null)) {
                    object obj = ResourceManager.GetObject("status", resourceCulture);
                    _status = ((System.Drawing.Bitmap)(obj));
                }
                return _status;
            }
        }
        
        internal static System.Drawing.Bitmap status_monitoring {
            get {
                if ((_status_monitoring == null)) {
                    object obj = ResourceManager.GetObject("status_monitoring", resourceCulture);
                    _status_monitoring = ((System.Drawing.Bitmap)(obj));
                }
                return _status_monitoring;
            }
        }
        
        internal static System.Drawing.Bitmap status_monitoring2a {
            get {
                if ((_status_monitoring2a == null)) {
                    object obj = ResourceManager.GetObject("status_monitoring2a", resourceCulture);
                    _status_monitoring2a = ((System.Drawing.Bitmap)(obj));
                }
                return _status_monitoring2a;
            }
        }
        
        internal static System.Drawing.Bitmap status_monitoring2b {
            get {
                if ((_status_monitoring2b == null)) {
                    object obj = ResourceManager.GetObject("status_monitoring2b", resourceCulture);
                    _status_monitoring2b = ((System.Drawing.Bitmap)(obj));
                }
                return _status_monitoring2b;
            }
        }
        
        internal static System.Drawing.Bitmap status2 {
            get {
                if ((_status2 == null)) {
                    object obj = ResourceManager.GetObject("status2", resourceCulture);
                    _status2 = ((System.Drawing.Bitmap)(obj));
                }
                return _status2;
            }
        }
        
        internal static void Dispose() {
            if ((_arrow_refresh != null)) {
                _arrow_refresh.Dispose();
                _arrow_refresh = null;
            }
            if ((_back != null)) {
                _back.Dispose();
                _back = null;
            }
            if ((_back_about != null)) {
                _back_about.Dispose();
                _back_about = null;
            }
            if ((_back_monitor_options != null)) {
                _back_monitor_options.Dispose();
                _back_monitor_options = null;
            }
            if ((_battery != null)) {
                _battery.Dispose();
                _battery = null;
            }
            if ((_battery2 != null)) {
                _battery2.Dispose();
                _battery2 = null;
            }
            if ((_cpu != null)) {
                _cpu.Dispose();
                _cpu = null;
            }
            if ((_cpu_advanced != null)) {
                _cpu_advanced.Dispose();
                _cpu_advanced = null;
            }
            if ((_cpu_advanced2 != null)) {
                _cpu_advanced2.Dispose();
                _cpu_advanced2 = null;
            }
            if ((_cpu_control != null)) {
                _cpu_control.Dispose();
                _cpu_control = null;
            }
            if ((_cpu_control2 != null)) {
                _cpu_control2.Dispose();
                _cpu_control2 = null;
            }
            if ((_cpu2 != null)) {
                _cpu2.Dispose();
                _cpu2 = null;
            }
            if ((_graphiccard != null)) {
                _graphiccard.Dispose();
                _graphiccard = null;
            }
            if ((_graphiccard2 != null)) {
                _graphiccard2.Dispose();
                _graphiccard2 = null;
            }
            if ((_harddisk != null)) {
                _harddisk.Dispose();
                _harddisk = null;
            }
            if ((_harddisk_smart != null)) {
                _harddisk_smart.Dispose();
                _harddisk_smart = null;
            }
            if ((_harddisk_smart2 != null)) {
                _harddisk_smart2.Dispose();
                _harddisk_smart2 = null;
            }
            if ((_harddisk2 != null)) {
                _harddisk2.Dispose();
                _harddisk2 = null;
            }
            if ((_hardware != null)) {
                _hardware.Dispose();
                _hardware = null;
            }
            if ((_hardware_acpi != null)) {
                _hardware_acpi.Dispose();
                _hardware_acpi = null;
            }
            if ((_hardware_info != null)) {
                _hardware_info.Dispose();
                _hardware_info = null;
            }
            if ((_hardware2 != null)) {
                _hardware2.Dispose();
                _hardware2 = null;
            }
            if ((_info != null)) {
                _info.Dispose();
                _info = null;
            }
            if ((_info2 != null)) {
                _info2.Dispose();
                _info2 = null;
            }
            if ((_infoa != null)) {
                _infoa.Dispose();
                _infoa = null;
            }
            if ((_infob != null)) {
                _infob.Dispose();
                _infob = null;
            }
            if ((_infob2 != null)) {
                _infob2.Dispose();
                _infob2 = null;
            }
            if ((_options != null)) {
                _options.Dispose();
                _options = null;
            }
            if ((_options_icons != null)) {
                _options_icons.Dispose();
                _options_icons = null;
            }
            if ((_options_icons2 != null)) {
                _options_icons2.Dispose();
                _options_icons2 = null;
            }
            if ((_options2 != null)) {
                _options2.Dispose();
                _options2 = null;
            }
            if ((_profiles != null)) {
                _profiles.Dispose();
                _profiles = null;
            }
            if ((_profiles_3d_detection != null)) {
                _profiles_3d_detection.Dispose();
                _profiles_3d_detection = null;
            }
            if ((_profiles_3d_detection2 != null)) {
                _profiles_3d_detection2.Dispose();
                _profiles_3d_detection2 = null;
            }
            if ((_profiles2 != null)) {
                _profiles2.Dispose();
                _profiles2 = null;
            }
            if ((_status != null)) {
                _status.Dispose();
                _status = null;
            }
            if ((_status_monitoring != null)) {
                _status_monitoring.Dispose();
                _status_monitoring = null;
            }
            if ((_status_monitoring2a != null)) {
                _status_monitoring2a.Dispose();
                _status_monitoring2a = null;
            }
            if ((_status_monitoring2b != null)) {
                _status_monitoring2b.Dispose();
                _status_monitoring2b = null;
            }
            if ((_status2 != null)) {
                _status2.Dispose();
                _status2 = null;
            }
        }
        
        private static System.Drawing.Bitmap _arrow_refresh = null;
        
        private static System.Drawing.Bitmap _back = null;
        
        private static System.Drawing.Bitmap _back_about = null;
        
        private static System.Drawing.Bitmap _back_monitor_options = null;
        
        private static System.Drawing.Bitmap _battery = null;
        
        private static System.Drawing.Bitmap _battery2 = null;
        
        private static System.Drawing.Bitmap _cpu = null;
        
        private static System.Drawing.Bitmap _cpu_advanced = null;
        
        private static System.Drawing.Bitmap _cpu_advanced2 = null;
        
        private static System.Drawing.Bitmap _cpu_control = null;
        
        private static System.Drawing.Bitmap _cpu_control2 = null;
        
        private static System.Drawing.Bitmap _cpu2 = null;
        
        private static System.Drawing.Bitmap _graphiccard = null;
        
        private static System.Drawing.Bitmap _graphiccard2 = null;
        
        private static System.Drawing.Bitmap _harddisk = null;
        
        private static System.Drawing.Bitmap _harddisk_smart = null;
        
        private static System.Drawing.Bitmap _harddisk_smart2 = null;
        
        private static System.Drawing.Bitmap _harddisk2 = null;
        
        private static System.Drawing.Bitmap _hardware = null;
        
        private static System.Drawing.Bitmap _hardware_acpi = null;
        
        private static System.Drawing.Bitmap _hardware_info = null;
        
        private static System.Drawing.Bitmap _hardware2 = null;
        
        private static System.Drawing.Bitmap _info = null;
        
        private static System.Drawing.Bitmap _info2 = null;
        
        private static System.Drawing.Bitmap _infoa = null;
        
        private static System.Drawing.Bitmap _infob = null;
        
        private static System.Drawing.Bitmap _infob2 = null;
        
        private static System.Drawing.Bitmap _options = null;
        
        private static System.Drawing.Bitmap _options_icons = null;
        
        private static System.Drawing.Bitmap _options_icons2 = null;
        
        private static System.Drawing.Bitmap _options2 = null;
        
        private static System.Drawing.Bitmap _profiles = null;
        
        private static System.Drawing.Bitmap _profiles_3d_detection = null;
        
        private static System.Drawing.Bitmap _profiles_3d_detection2 = null;
        
        private static System.Drawing.Bitmap _profiles2 = null;
        
        private static System.Drawing.Bitmap _status = null;
        
        private static System.Drawing.Bitmap _status_monitoring = null;
        
        private static System.Drawing.Bitmap _status_monitoring2a = null;
        
        private static System.Drawing.Bitmap _status_monitoring2b = null;
        
        private static System.Drawing.Bitmap _status2 = null;
    }
}
