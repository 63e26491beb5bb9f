/*
 * Hosts a navigation tree, a header icon, a bottom bar and one swappable content view, and swaps
 * that view whenever the tree selection changes. OnAfterSelect maps the selected node's Tag, a
 * ViewKind, to a Box subclass; ShowView disposes the old view and creates the new one by
 * reflection. The static CurrentKind holds the last chosen kind, and isSwitching blocks nested
 * selection changes while a swap runs. On load, the start node is chosen once and shown before the
 * tree handlers are attached. LoadingPanel is a fixed-size overlay shown at the same position as
 * the content views.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX
{
	
	public class MainView : System.Windows.Forms.UserControl
	{
		public enum ViewKind
		{
			Empty,
			Overview,
			Processor,
			Settings,
			Monitors,
			Devices,
			Users,
			Home,
			Network,
			Storage,
			Help,
			About,
			Kiosk,
			Billing,
			Profile,
			Search,
			Export,
			Printers,
			Schedules
		}

		/// <summary>
		/// Static, so every MainView instance reads and writes the same kind; it is set by
		/// ResolveStartKind, SelectInitialNode and OnAfterSelect.
		/// </summary>
		public static TALVALIX.MainView.ViewKind CurrentKind;

		private TALVALIX.LoadingPanel loadingPanel;

		private TALVALIX.Box activeView;

		/// <summary>
		/// True only while OnAfterSelect runs; OnBeforeSelect reads it to refuse selection changes
		/// during that time.
		/// </summary>
		private bool isSwitching;

		private System.ComponentModel.IContainer components;

		private TALVALIX.NavigationPanel navigationPanel;

		private TALVALIX.TooltipPanel headerIcon;

		public TALVALIX.Main_UC_Controller NavBar;

		public TALVALIX.Box ActiveView
		{
			get
			{
				return this.activeView;
			}
		}

		public MainView()
		{
			this.InitializeComponent();
			this.InitLoadingPanel();
		}

		public void RefreshActiveView()
		{
			if (this.activeView != null)
			{
				this.activeView.nhcRefresh();
			}
		}

		/// <summary>
		/// Refreshes only when the active view's Tag, set by ShowView, equals the given kind;
		/// otherwise does nothing.
		/// </summary>
		public void RefreshViewsOfKind(TALVALIX.MainView.ViewKind kind)
		{
			if (this.activeView != null && (TALVALIX.MainView.ViewKind)this.activeView.Tag == kind)
			{
				this.activeView.nhcRefresh();
			}
		}

		/// <summary>
		/// Builds a new instance of the current view's type with the same kind, replacing the old
		/// instance even though the type is unchanged.
		/// </summary>
		public void ReloadActiveViewType()
		{
			if (this.activeView != null)
			{
				this.ShowView(this.activeView.GetType(), (TALVALIX.MainView.ViewKind)this.activeView.Tag);
			}
		}

		/// <summary>
		/// NavBar is recreated before InitLoadingPanel because that method calls Profile_init on
		/// NavBar and reads its Left position.
		/// </summary>
		public void ReloadLayout()
		{
			this.SuspendLayout();
			this.navigationPanel.ReloadTree();
			this.RecreateNavBar();
			this.InitLoadingPanel();
			this.ReloadActiveViewType();
			this.ResumeLayout();
			this.PerformLayout();
		}

		/// <summary>
		/// Only location, name, size and tab index carry over to the new bar; every other property
		/// starts at the new control's defaults.
		/// </summary>
		private void RecreateNavBar()
		{
			Point location = this.NavBar.Location;
			string name = this.NavBar.Name;
			Size size = this.NavBar.Size;
			int tabIndex = this.NavBar.TabIndex;
			this.Controls.Remove(this.NavBar);
			this.NavBar.Dispose();
			this.NavBar = new Main_UC_Controller();
			this.NavBar.Location = location;
			this.NavBar.Name = name;
			this.NavBar.Size = size;
			this.NavBar.TabIndex = tabIndex;
			this.Controls.Add(this.NavBar);
		}

		public void SelectView(TALVALIX.MainView.ViewKind kind)
		{
			// If no node carries this kind, the selection is left unchanged.
			TreeNode treeNode = this.navigationPanel.navTree.FindNode(kind);
			if (treeNode != null)
			{
				this.navigationPanel.navTree.SelectedNode = treeNode;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The start node is selected before the handlers are hooked, so setting SelectedNode
			// there raises no handler; SelectInitialNode calls OnAfterSelect itself, exactly once.
			this.SelectInitialNode();
			this.HookTreeEvents();
		}

		private void HookTreeEvents()
		{
			this.navigationPanel.navTree.BeforeSelect += OnBeforeSelect;
			this.navigationPanel.navTree.AfterSelect += OnAfterSelect;
		}

		/// <summary>
		/// Only runs when PageKeys.CurrentKey is set. Keys are tried in a fixed order and the first
		/// match sets CurrentKind; for example a Status match gives Empty and a HardwareInfo match
		/// gives Home. Returns false when no key matches, and the list filled by TryNavigate is not
		/// read afterwards.
		/// </summary>
		public bool ResolveStartKind()
		{
			if (PageKeys.CurrentKey != null)
			{
				List<string> list = null;
				if (PageKeys.TryNavigate(PageKeys.PageKey.Status, ref list))
				{
					CurrentKind = TALVALIX.MainView.ViewKind.Empty;
					return true;
				}
				if (PageKeys.TryNavigate(PageKeys.PageKey.Monitoring, ref list))
				{
					CurrentKind = TALVALIX.MainView.ViewKind.Overview;
					return true;
				}
				if (PageKeys.TryNavigate(PageKeys.PageKey.Processor, ref list))
				{
					CurrentKind = TALVALIX.MainView.ViewKind.Processor;
					return true;
				}
				if (PageKeys.TryNavigate(PageKeys.PageKey.ProcessorControl, ref list))
				{
					CurrentKind = TALVALIX.MainView.ViewKind.Settings;
					return true;
				}
				if (PageKeys.TryNavigate(PageKeys.PageKey.ProcessorAdvanced, ref list))
				{
					CurrentKind = TALVALIX.MainView.ViewKind.Monitors;
					return true;
				}
				if (PageKeys.TryNavigate(PageKeys.PageKey.AcpiCs, ref list))
				{
					CurrentKind = TALVALIX.MainView.ViewKind.Devices;
					return true;
				}
				if (PageKeys.TryNavigate(PageKeys.PageKey.Hardware, ref list))
				{
					CurrentKind = TALVALIX.MainView.ViewKind.Users;
					return true;
				}
				if (PageKeys.TryNavigate(PageKeys.PageKey.HardwareInfo, ref list))
				{
					CurrentKind = TALVALIX.MainView.ViewKind.Home;
					return true;
				}
				if (PageKeys.TryNavigate(PageKeys.PageKey.Options, ref list))
				{
					CurrentKind = TALVALIX.MainView.ViewKind.Kiosk;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The start node is chosen in this order: the kind from ResolveStartKind, then the node
		/// saved by the navigation panel, then the Empty node. Only in the last case is the
		/// selection saved back.
		/// </summary>
		private void SelectInitialNode()
		{
			TreeNode treeNode = null;
			if (this.ResolveStartKind())
			{
				treeNode = this.navigationPanel.navTree.FindNode(CurrentKind);
			}
			else
			{
				treeNode = this.navigationPanel.FindSavedNode();
				if (treeNode != null)
				{
					CurrentKind = (TALVALIX.MainView.ViewKind)treeNode.Tag;
				}
				else
				{
					CurrentKind = TALVALIX.MainView.ViewKind.Empty;
					treeNode = this.navigationPanel.navTree.FindNode(CurrentKind);
					if (treeNode != null)
					{
						this.navigationPanel.navTree.SelectedNode = treeNode;
						this.navigationPanel.SaveSelectedNode();
					}
				}
			}
			if (treeNode != null)
			{
				this.navigationPanel.navTree.SelectedNode = treeNode;
				this.OnAfterSelect(null, new TreeViewEventArgs(treeNode));
			}
		}

		/// <summary>
		/// The panel is placed where ShowView puts content views. With the designer values that is
		/// Left 232 and Top 81 + 7 = 88.
		/// </summary>
		private void InitLoadingPanel()
		{
			this.NavBar.Profile_init(this);
			this.loadingPanel = new TALVALIX.LoadingPanel();
			this.loadingPanel.Visible = false;
			this.loadingPanel.Left = this.NavBar.Left;
			this.loadingPanel.Top = this.navigationPanel.Top + 7;
			base.Controls.Add(this.loadingPanel);
			this.loadingPanel.BringToFront();
		}

		/// <summary>
		/// The old image is disposed before the lookup, so the caller must replace its reference
		/// with the return value. A resource whose type is not exactly Bitmap, or a missing one,
		/// gives null, which clears the header icon.
		/// </summary>
		private static Image LoadIcon(string resourceName, Image oldImage)
		{
			if (oldImage != null)
			{
				oldImage.Dispose();
				oldImage = null;
			}
			object @object = Main_talvaLixResource.ResourceManager.GetObject(resourceName);
			if (@object != null && @object.GetType() == typeof(Bitmap))
			{
				return (Bitmap)@object;
			}
			return null;
		}

		/// <summary>
		/// Runs in this order: show the loading panel, remove and dispose the old view, then create
		/// the new one. The type needs a public parameterless constructor and must be a Box, or the
		/// cast throws. A null viewType leaves no active view. The new view stays hidden until it
		/// has been added, placed and tagged with its kind.
		/// </summary>
		private void ShowView(System.Type viewType, TALVALIX.MainView.ViewKind kind)
		{
			this.loadingPanel.Visible = true;
			if (this.activeView != null)
			{
				base.Controls.Remove(this.activeView);
				this.activeView.Remove();
				this.activeView.Dispose();
				this.activeView = null;
			}
			TALVALIX.Box view = null;
			if (viewType != null && (view = (TALVALIX.Box)Activator.CreateInstance(viewType)) != null)
			{
				view.Visible = false;
				view.Left = this.NavBar.Left;
				view.Top = this.navigationPanel.Top + 7;
				view.Tag = kind;
				base.Controls.Add(view);
				view.BringToFront();
				this.activeView = view;
			}
			if (this.activeView != null)
			{
				this.loadingPanel.BringToFront();
				this.activeView.Visible = true;
			}
			this.loadingPanel.Visible = false;
		}

		/// <summary>
		/// Cancelling here keeps the tree from moving to another node while OnAfterSelect is still
		/// building a view.
		/// </summary>
		private void OnBeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			if (this.isSwitching)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Every ViewKind has exactly one case below. A view is built only when the active view is
		/// not already of that type, but the active view is always refreshed afterwards. The header
		/// icon is looked up by the node's Name.
		/// </summary>
		private void OnAfterSelect(object sender, TreeViewEventArgs e)
		{
			if (!this.isSwitching)
			{
				this.isSwitching = true;
				// Tag must hold a ViewKind or this cast throws, which would leave isSwitching
				// true.
				CurrentKind = (TALVALIX.MainView.ViewKind)e.Node.Tag;
				this.navigationPanel.SaveSelectedNode();
				this.headerIcon.BackgroundImage = TALVALIX.MainView.LoadIcon(e.Node.Name, this.headerIcon.BackgroundImage);
				this.headerIcon.Refresh();
				switch (CurrentKind)
				{
				case TALVALIX.MainView.ViewKind.Printers:
					if (!this.IsActiveView(typeof(ContentView)))
					{
						this.ShowView(typeof(ContentView), CurrentKind);
					}
					break;
				case TALVALIX.MainView.ViewKind.Search:
					if (!this.IsActiveView(typeof(DetectionProfilesPage)))
					{
						this.ShowView(typeof(DetectionProfilesPage), CurrentKind);
					}
					break;
				case TALVALIX.MainView.ViewKind.Profile:
					if (!this.IsActiveView(typeof(ProfileGeneralTabPage)))
					{
						this.ShowView(typeof(ProfileGeneralTabPage), CurrentKind);
					}
					break;
				case TALVALIX.MainView.ViewKind.Kiosk:
					if (!this.IsActiveView(typeof(OptionsWindow)))
					{
						this.ShowView(typeof(OptionsWindow), CurrentKind);
					}
					break;
				case TALVALIX.MainView.ViewKind.Storage:
					if (!this.IsActiveView(typeof(HardDiskPanel)))
					{
						this.ShowView(typeof(HardDiskPanel), CurrentKind);
					}
					break;
				case TALVALIX.MainView.ViewKind.Help:
					if (!this.IsActiveView(typeof(SmartHardDiskPanel)))
					{
						this.ShowView(typeof(SmartHardDiskPanel), CurrentKind);
					}
					break;
				case TALVALIX.MainView.ViewKind.About:
					if (!this.IsActiveView(typeof(CosplayWindow)))
					{
						this.ShowView(typeof(CosplayWindow), CurrentKind);
					}
					break;
				case TALVALIX.MainView.ViewKind.Network:
					if (!this.IsActiveView(typeof(BatteryPanel)))
					{
						this.ShowView(typeof(BatteryPanel), CurrentKind);
					}
					break;
				case TALVALIX.MainView.ViewKind.Devices:
					if (!this.IsActiveView(typeof(AcpiControlSystemPanel)))
					{
						this.ShowView(typeof(AcpiControlSystemPanel), CurrentKind);
					}
					break;
				case TALVALIX.MainView.ViewKind.Monitors:
					if (!this.IsActiveView(typeof(CpuAdvancedPanel)))
					{
						this.ShowView(typeof(CpuAdvancedPanel), CurrentKind);
					}
					break;
				case TALVALIX.MainView.ViewKind.Users:
					if (!this.IsActiveView(typeof(Q_ACPI_System)))
					{
						this.ShowView(typeof(Q_ACPI_System), CurrentKind);
					}
					break;
				case TALVALIX.MainView.ViewKind.Processor:
					if (!this.IsActiveView(typeof(ProcessorPowerPanel)))
					{
						this.ShowView(typeof(ProcessorPowerPanel), CurrentKind);
					}
					break;
				case TALVALIX.MainView.ViewKind.Overview:
					if (!this.IsActiveView(typeof(MONITORING)))
					{
						this.ShowView(typeof(MONITORING), CurrentKind);
					}
					break;
				case TALVALIX.MainView.ViewKind.Empty:
					if (!this.IsActiveView(typeof(StatusPage)))
					{
						this.ShowView(typeof(StatusPage), CurrentKind);
					}
					break;
				case TALVALIX.MainView.ViewKind.Schedules:
					if (!this.IsActiveView(typeof(ScrollHostPanel)))
					{
						this.ShowView(typeof(ScrollHostPanel), CurrentKind);
					}
					break;
				case TALVALIX.MainView.ViewKind.Export:
					if (!this.IsActiveView(typeof(SystemInfoPage)))
					{
						this.ShowView(typeof(SystemInfoPage), CurrentKind);
					}
					break;
				case TALVALIX.MainView.ViewKind.Billing:
					if (!this.IsActiveView(typeof(BetaNotAvailablePage)))
					{
						this.ShowView(typeof(BetaNotAvailablePage), CurrentKind);
					}
					break;
				case TALVALIX.MainView.ViewKind.Home:
					if (!this.IsActiveView(typeof(HardwareInfoPage)))
					{
						this.ShowView(typeof(HardwareInfoPage), CurrentKind);
					}
					break;
				case TALVALIX.MainView.ViewKind.Settings:
					if (!this.IsActiveView(typeof(CpuControl)))
					{
						this.ShowView(typeof(CpuControl), CurrentKind);
					}
					break;
				}
				this.RefreshActiveView();
				this.isSwitching = false;
			}
		}

		/// <summary>
		/// Compares exact types, so a subclass of viewType does not count as a match.
		/// </summary>
		private bool IsActiveView(System.Type viewType)
		{
			if (this.activeView != null && this.activeView.GetType() == viewType)
			{
				return true;
			}
			return false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.NavBar = new TALVALIX.Main_UC_Controller();
			this.headerIcon = new TALVALIX.TooltipPanel();
			this.navigationPanel = new TALVALIX.NavigationPanel();
			this.SuspendLayout();
			this.NavBar.Location = new System.Drawing.Point(232, 593);
			this.NavBar.Size = new System.Drawing.Size(656, 38);
			this.NavBar.TabIndex = 4;
			this.headerIcon.BackColor = System.Drawing.Color.Transparent;
			this.headerIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.headerIcon.Location = new System.Drawing.Point(16, 2);
			this.headerIcon.Size = new System.Drawing.Size(74, 58);
			this.headerIcon.TabIndex = 1;
			this.navigationPanel.Location = new System.Drawing.Point(0, 81);
			this.navigationPanel.Size = new System.Drawing.Size(212, 549);
			this.navigationPanel.TabIndex = 0;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			base.Controls.Add(this.NavBar);
			base.Controls.Add(this.headerIcon);
			base.Controls.Add(this.navigationPanel);
			base.DoubleBuffered = true;
			base.Size = new System.Drawing.Size(900, 660);
			base.ResumeLayout(false);
		}
	}
	
	/// <summary>
	/// Background panel whose minimum, maximum and current size are all 656 by 480, so its size
	/// cannot change. Its width equals NavBar's designer width.
	/// </summary>
	public class LoadingPanel : TALVALIX.Box
	{
		private System.ComponentModel.IContainer components;

		public LoadingPanel()
		{
			this.InitializeComponent();
			// Set after InitializeComponent, which centres the background image instead of
			// stretching it.
			this.BackgroundImage = Main_talvaLixResource.arrow_refresh;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.MaximumSize = new System.Drawing.Size(656, 480);
			this.MinimumSize = new System.Drawing.Size(656, 480);
			this.Size = new System.Drawing.Size(656, 480);
			this.ResumeLayout(false);
		}
	}
}
