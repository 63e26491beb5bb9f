using System.Windows.Forms;

namespace TALVALIX
{
    /// <summary>The page tree of the main window (Tag = MainView.ViewKind); remembers the last page.</summary>
    public class NavigationPanel : UserControl
    {
        public BufferedTreeView navTree;
        private ImageList menuImages;
        private static MainView.ViewKind? savedKind;

        public NavigationPanel()
        {
            InitializeComponent();
            ReloadTree();
        }

        public void ReloadTree()
        {
            TreeNode selected = navTree.SelectedNode;
            navTree.BeginUpdate();
            navTree.Nodes.Clear();
            navTree.Nodes.Add(CreateNode(MainView.ViewKind.Empty, "status", "status", "MAIN_MENU_STATUS",
                CreateNode(MainView.ViewKind.Overview, "status_monitoring", "status_monitoring", "MAIN_MENU_STATUS_MONITORING")));
            navTree.Nodes.Add(CreateNode(MainView.ViewKind.Processor, "cpu", "cpu", "MAIN_MENU_CPU",
                CreateNode(MainView.ViewKind.Settings, "cpu_control", "cpu_control", "MAIN_MENU_CPU_CONTROL"),
                CreateNode(MainView.ViewKind.Monitors, "cpu_advanced", "cpu_advanced", "MAIN_MENU_CPU_ADVANCED")));
            navTree.Nodes.Add(CreateNode(MainView.ViewKind.Devices, "hardware_acpi", "hardware_acpi", "MAIN_MENU_HARDWARE_ACPI"));
            navTree.Nodes.Add(CreateNode(MainView.ViewKind.Users, "hardware", "hardware", "MAIN_MENU_HARDWARE",
                CreateNode(MainView.ViewKind.Home, "hardware_info", "hardware_info", "MAIN_MENU_HARDWARE_INFO")));
            navTree.Nodes.Add(CreateNode(MainView.ViewKind.Network, "battery", "battery", "MAIN_MENU_BATTERY"));
            navTree.Nodes.Add(CreateNode(MainView.ViewKind.Storage, "harddisk", "harddisk", "MAIN_MENU_HARDDISK",
                CreateNode(MainView.ViewKind.Help, "harddisk_smart", "harddisk_smart", "MAIN_MENU_HARDDISK_SMART")));
            navTree.Nodes.Add(CreateNode(MainView.ViewKind.About, "graphiccard", "graphiccard", "MAIN_MENU_GRAPHICCARD"));
            navTree.Nodes.Add(CreateNode(MainView.ViewKind.Kiosk, "options", "options", "MAIN_MENU_OPTIONS",
                CreateNode(MainView.ViewKind.Billing, "options_icons", "options_icons", "MAIN_MENU_OPTIONS_ICONS")));
            navTree.Nodes.Add(CreateNode(MainView.ViewKind.Profile, "profiles", "profiles", "MAIN_MENU_PROFILES",
                CreateNode(MainView.ViewKind.Search, "profiles_3d_detection", "profiles_3d_detection", "MAIN_MENU_PROFILES_3D_DETECTION")));
            // the registration page (ContentView) while unregistered, the registered NHC Pro page (ScrollHostPanel) once registered
            navTree.Nodes.Add(CreateNode(MainView.ViewKind.Export, "info", "info", "MAIN_MENU_INFO",
                !FeatureGate.checkVisibilityHandler()
                    ? CreateNode(MainView.ViewKind.Printers, "infoa", "info_register1", "MAIN_MENU_INFO_REGISTRATION")
                    : CreateNode(MainView.ViewKind.Schedules, "infob", "info_register2", "MAIN_MENU_INFO_NHC")));
            navTree.ExpandAll();
            navTree.EndUpdate();
            if (selected != null)
                navTree.SelectedNode = navTree.FindNode((MainView.ViewKind)selected.Tag);
        }

        public TreeNode FindSavedNode()
        {
            if (savedKind == null)
                return null;
            return navTree.FindNode(savedKind.Value);
        }

        public void SaveSelectedNode()
        {
            if (navTree.SelectedNode == null)
                return;
            savedKind = (MainView.ViewKind)navTree.SelectedNode.Tag;
        }

        private static MenuNode CreateNode(MainView.ViewKind kind, string headerImage, string menuImage, string textKey, params TreeNode[] children)
        {
            MenuNode node = new MenuNode();
            node.FileName = headerImage;
            node.TextId = textKey;
            node.Tag = kind;
            node.ImageKey = menuImage;
            node.SelectedImageKey = menuImage;
            node.Nodes.AddRange(children);
            return node;
        }

        private void InitializeComponent()
        {
            this.navTree = new BufferedTreeView();
            this.menuImages = new ImageList();
            this.SuspendLayout();
            this.menuImages.ColorDepth = ColorDepth.Depth32Bit;
            this.menuImages.ImageSize = new System.Drawing.Size(16, 16);
            foreach (string name in new string[] { "status", "status_monitoring", "cpu", "cpu_control", "cpu_advanced",
                "hardware_acpi", "hardware", "hardware_info", "battery", "harddisk", "harddisk_smart", "graphiccard",
                "options", "options_icons", "profiles", "profiles_3d_detection", "info", "info_register1", "info_register2" })
                this.menuImages.Images.Add(name, (System.Drawing.Image)Main_nhcMenuResource.ResourceManager.GetObject(name));
            this.navTree.BackColor = System.Drawing.Color.White;
            this.navTree.BorderStyle = BorderStyle.None;
            this.navTree.Dock = DockStyle.Fill;
            this.navTree.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.navTree.FullRowSelect = true;
            this.navTree.HideSelection = false;
            this.navTree.ImageList = this.menuImages;
            this.navTree.ItemHeight = 22;
            this.navTree.ShowLines = false;
            this.navTree.ShowPlusMinus = false;
            this.navTree.ShowRootLines = false;
            this.navTree.ShowNodeToolTips = true;
            this.navTree.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.navTree);
            this.Padding = new Padding(12, 8, 0, 8);
            this.Size = new System.Drawing.Size(212, 549);
            this.ResumeLayout(false);
        }
    }
}
