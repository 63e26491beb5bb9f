/*
 * Shows the power plans reported by the backend in a combo box, beside two settings panels, one
 * for AC power and one for battery, which can be locked behind white overlays, and a list that
 * links the active plan to a profile. The constructor wires the overlays and resize syncing, fills
 * the profile list, binds the plans and then restores the saved lock state. Plan changes and
 * default resets both end in BindProfiles, which reloads the plans from the backend and
 * re-attaches the handlers. The lock state is persisted under lockKey in the backend flag store.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DORBEZO;

namespace TALVALIX
{
	public partial class CPU_Speed : Box
	{
		//################################################################################
		private bool isAvailable = false;
		/// <summary>
		/// Replaced on every BindProfiles through LoadProfiles; null means the backend returned no
		/// plan set, and the control is then disabled.
		/// </summary>
		public DORBEZO.PowerDefinitions.PowerPlanSet PowerProfiles;
		private DORBEZO.ProfileDefinitions.ProfileCatalog profileCatalog;
		
		/// <summary>
		/// True only after BindProfiles has filled the plan list; any failed bind sets it back to
		/// false.
		/// </summary>
		public bool IsAvailable
		{
			get
			{	return isAvailable;	}
		}
		
		
		/// <summary>
		/// Flag store key for the lock: a stored true means the settings panels are unlocked, and
		/// the default false means they start locked.
		/// </summary>
		private string lockKey = "ProcessorSpeedControl";
		
		/// <summary>
		/// Static fields initialise in textual order, so this must stay above supportProbe, which
		/// reads it.
		/// </summary>
		public static CPU_Speed.SupportCheckMethod SupportCheck = new CPU_Speed.SupportCheckMethod(get_Support);
public delegate bool SupportCheckMethod();
		/// <summary>
		/// Wraps the Invoke of the delegate that SupportCheck holds at type initialisation, so
		/// assigning a new delegate to SupportCheck later does not change what IsSupported calls.
		/// </summary>
		private static CPU_Speed.SupportProbeMethod supportProbe = new CPU_Speed.SupportProbeMethod(SupportCheck.Invoke);
public delegate bool SupportProbeMethod();
		public static bool IsSupported
		{	get {	return supportProbe();	}	}
		/// <summary>
		/// Short-circuits, so the feature gate handler is not called while the backend connection
		/// is inactive.
		/// </summary>
		private static bool get_Support()
		{	return Backend.Connection.IsActive && FeatureGate.checkVisibilityHandler();	}
		//--------------------------------------------------------------------------------
		
		public void LoadProfiles()
		{
			PowerProfiles = Backend.Connection.Accessors.Devices.PowerState.GetLevel();
		}
		
		//  INITIALISATION METHOD
		//--------------------------------------------------------------------------------
		public CPU_Speed()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
			// Wires handlers and loads data only after the designer has created every child
			// control.
			SetEvents();
		}
		
		
		public override void nhcRefresh()
		{
		}
		
	
		/// <summary>
		/// Order matters: enableProfile fills profileLink.Items and Icons, which set_Profile_Data
		/// indexes during BindProfiles, and set_Controls_Lock only unlocks once BindProfiles has
		/// set isAvailable.
		/// </summary>
		private void SetEvents()
		{
			addOverlayEvents();
			addResizeEvents();
			enableProfile();
			BindProfiles();

			// Inverts the stored flag, so a stored true gives _Disable false and unlocks the
			// panels.
			set_Controls_Lock( !Backend.Connection.Accessors.FlagStore.ReadFlagState( lockKey, false ) );
		}
		
		/// <summary>
		/// Detaches the handlers first so that no later change to these controls reaches the
		/// backend.
		/// </summary>
		private void disableControls()
		{
			removeEvents();
			planComboBox.Enabled = false;
			onlineSettings.Enabled = false;
			batterySettings.Enabled = false;
			lockButton.Enabled = false;
			loadDefaultButton.Enabled = false;
			profileLinkPanel.Enabled = false;
			profileLinkIcon.Enabled = false;
		}
		
		/// <summary>
		/// Rebinds from scratch each time; it is called at startup, after a reset and after every
		/// plan selection.
		/// </summary>
		public void BindProfiles()
		{
			if( Backend.Connection.Accessors.Devices.PowerState.IsAvailable == false )
			{
				isAvailable = false;
				disableControls();
				return;
			}
			
			LoadProfiles();
			
			if( PowerProfiles == null )
			{
				isAvailable = false;
				disableControls();
				return;
			}
			
			// Handlers are detached before the combo box is cleared and refilled, so that setting
			// SelectedIndex below does not raise TypeSelected; the matching addEvents call at the
			// end keeps each handler subscribed once.
			removeEvents();
			planComboBox.Items.Clear();
			
			for( int i=0; i < PowerProfiles.Plans.Count; i++ )
			{
				planComboBox.Items.Add( PowerProfiles.Plans[i].Name );
			}
			
			// Combo box positions match PowerProfiles.Plans positions because the items are added
			// in list order.
			planComboBox.SelectedIndex = PowerProfiles.ActiveIndex;
			
			set_Profile_Data();
			set_PlanInfo();
			addEvents();
			isAvailable = true;
		}

		
		
		//--------------------------------------------------------------------------------
		//  EVENT METHODS
		//--------------------------------------------------------------------------------
		//
		private void addEvents()
		{
			lockButton.Click += new EventHandler(UnlockControls);
			loadDefaultButton.Click += new EventHandler(LoadDefault);
			planComboBox.SelectedIndexChanged += new System.EventHandler(TypeSelected);
			profileLink.ValueChanged += new System.EventHandler(ApplyProfile);
		}
		
		private void removeEvents()
		{
			
			lockButton.Click -= new EventHandler(UnlockControls);
			loadDefaultButton.Click -= new EventHandler(LoadDefault);
			planComboBox.SelectedIndexChanged -= new System.EventHandler(TypeSelected);
			profileLink.ValueChanged -= new System.EventHandler(ApplyProfile);
		}
		//  CPU SPEED UNLOCK  BUTTON
		//................................................................................
		private void UnlockControls(object sender, EventArgs e)
		{
			// Only unlocking asks for confirmation; the No button is the default, and answering No
			// leaves the lock unchanged.
			if( onlineSettings.Enabled == false )
			{	
				Translation.DialogResult2 result = Translation.Messages.ShowWarning("CPU_SPEED_VISTA_UNLOCK_WARNING", Translation.Messages.TextMode.ResourceKey, Translation.ButtonSet.YesNo, Translation.DefaultButton.Button2);
				
				if( result == Translation.DialogResult2.No )
				{	return;	}
			}
			
			//set boolean state for the lock
			set_Controls_Lock( onlineSettings.Enabled );
			
			//save lock state
			Backend.Connection.Accessors.FlagStore.WriteFlagState( lockKey, onlineSettings.Enabled );
		}
		
		
		//  SET CONTROLS LOCK
		//................................................................................
		//
		private void set_Controls_Lock( bool _Disable )
		{
			// An unavailable control always stays locked, even when an unlock is requested.
			if( _Disable == false && isAvailable == true )
			{	
				onlineSettings.Enabled = true;
				batterySettings.Enabled = true;
				lockButton.Image = CPU_Speed_Images.lock_open;
				
				lockButton.Tooltips = "CPU_SPEED_VISTA_LOCK_CONTROLS";
				onlinePanel.BackColor = Color.White;
				batteryPanel.BackColor = Color.White;
				onlinePanel.MouseOverBackColor = Color.GhostWhite;
				batteryPanel.MouseOverBackColor = Color.GhostWhite;
				onlinePanel.HeaderColor = Color.CornflowerBlue;
				batteryPanel.HeaderColor = Color.CornflowerBlue;
				
				onlineOverlay.Visible = false;
				batteryOverlay.Visible = false;
			}
			else
			{
				onlineSettings.Enabled = false;
				batterySettings.Enabled = false;
				lockButton.Image = CPU_Speed_Images.lock_close;
				
				lockButton.Tooltips = "CPU_SPEED_VISTA_UNLOCK_CONTROLS";
				onlinePanel.BackColor = Color.MintCream;
				batteryPanel.BackColor = Color.MintCream;
				onlinePanel.MouseOverBackColor = Color.MintCream;
				batteryPanel.MouseOverBackColor = Color.MintCream;
				onlinePanel.HeaderColor = Color.DarkTurquoise;
				batteryPanel.HeaderColor = Color.DarkTurquoise;
				
				// Visible overlays cover the settings panels and catch clicks, which
				// OnBatteryStatus answers with a warning.
				onlineOverlay.Visible = true;
				batteryOverlay.Visible = true;
			}
		}
		
		/// <summary>
		/// Confirms with Yes and No, with No as the default; on Yes the backend resets the power
		/// state and the plans are reloaded so that the view matches it.
		/// </summary>
		private void LoadDefault(object sender, EventArgs e)
		{
			//warning box
			//........................................
			
			Translation.DialogResult2 result = Translation.Messages.ShowWarning("CPU_SPEED_VISTA_LOAD_DEFAULT_QUESTION", Translation.Messages.TextMode.ResourceKey, Translation.ButtonSet.YesNo, Translation.DefaultButton.Button2);
			
			if( result == Translation.DialogResult2.Yes )
			{
				Backend.Connection.Accessors.Devices.PowerState.Reset();
				
				BindProfiles();
			}
		}
		
		//################################################################################
		private void TypeSelected(object sender, EventArgs e)
		{
			int Type_Number = planComboBox.SelectedIndex;
			
			// The active index is updated locally before the backend call, so the panels load the
			// new plan straight away; BindProfiles then replaces PowerProfiles with the backend's
			// own state.
			PowerProfiles.ActiveIndex = Type_Number;
			set_PlanInfo();
			
			Backend.Connection.Accessors.Devices.PowerState.SetLimit( Type_Number );
			
			BindProfiles();
		}

		private void set_PlanDescription()
		{
			if( PowerProfiles != null )
			{	
				planInfoPicture.ToolTipText = PowerProfiles.Plans[PowerProfiles.ActiveIndex].Description;
			}
		}

		private void set_PlanInfo()
		{
			set_PlanDescription();

			// Both panels receive this control; the two differ only by the OnAcPower value set in
			// the designer.
			onlineSettings.LoadSettings(this);
			batterySettings.LoadSettings(this);
		}
		//--------------------------------------------------------------------------------
		//  END EVENT METHODS
		
		//  BATTERY POSITION EVENTS
		//--------------------------------------------------------------------------------
		private void addResizeEvents()
		{
			onlineSettings.Resize += new EventHandler(OnlineSettingsResized);
			batterySettings.Resize += new EventHandler(BatterySettingsResized);
			
			// Called once with null arguments to size the panels before any Resize event occurs.
			OnlineSettingsResized( null, null );
			BatterySettingsResized( null, null );
		}
		
		private void OnlineSettingsResized( Object _Sender, EventArgs _EventArgs)
		{
			// Uses the settings Left offset as the margin on both sides; for example, Width 367 at
			// Left 7 gives a panel width of 381, and the expanded height is the header plus 169
			// plus 14.
			int width = onlineSettings.Width + onlineSettings.Left * 2;
			int height = onlinePanel.HeaderHeight + onlineSettings.Height + onlineSettings.Left * 2;
			
			// Assigns and invalidates only on a real change, so unchanged sizes cause no repaint.
			if( onlinePanel.Width != width || onlinePanel.ExpandedSize != height )
			{
				onlinePanel.Width = width;
				onlinePanel.ExpandedSize = height;
				onlinePanel.Invalidate();
			}
			
			// Keeps the overlay as tall as the settings it covers when they auto-size.
			if( onlineOverlay.Height != onlineSettings.Height )
			{	onlineOverlay.Height = onlineSettings.Height;	}
		}
		
		private void BatterySettingsResized( Object _Sender, EventArgs _EventArgs)
		{
			int width = batterySettings.Width + batterySettings.Left * 2;
			int height = batteryPanel.HeaderHeight + batterySettings.Height + batterySettings.Left * 2;
			
			if( batteryPanel.Width != width || batteryPanel.ExpandedSize != height )
			{
				batteryPanel.Width = width;
				batteryPanel.ExpandedSize = height;
				batteryPanel.Invalidate();
			}
			
			if( batteryOverlay.Height != batterySettings.Height )
			{	batteryOverlay.Height = batterySettings.Height;	}
		}
		
		
		//  BATTERY POSITIONS EVENTS METHODS
		//--------------------------------------------------------------------------------
		
		private void OnLineStatus( Object _Sender, EventArgs _EventArgs)
		{	OnBatteryStatus( null, null);	}
			
		/// <summary>
		/// The warning appears only when the plans are bound, so clicks on a disabled control stay
		/// silent.
		/// </summary>
		private void OnBatteryStatus( Object _Sender, EventArgs _EventArgs)
		{
			if( isAvailable == true )
			{
				Translation.Messages.ShowWarning("CPU_SPEED_VISTA_CONTROLS_LOCKED", Translation.Messages.TextMode.ResourceKey);
			}
		}
		//--------------------------------------------------------------------------------
		

		
		
		
		
		
		
		#region WIN 7.2
		
		// CPU PROFILE EVENTS EVENTS
		//--------------------------------------------------------------------------------
		
		private void addOverlayEvents()
		{
			// Each overlay takes the exact bounds of its settings panel so that it covers the
			// whole panel while locked.
			onlineOverlay.Size = onlineSettings.Size;
			batteryOverlay.Size = batterySettings.Size;
			
			onlineOverlay.Location = onlineSettings.Location;
			batteryOverlay.Location = batterySettings.Location;
			
			onlineOverlay.Click += new EventHandler(OnLineStatus );
			batteryOverlay.Click += new EventHandler(OnBatteryStatus );
		}
		
		#endregion
		
		
		
		
		private void enableProfile()
		{
			// With no support, the list is made read-only with a fixed text and no items are
			// loaded, so set_Profile_Data later skips it.
			if( IsSupported == false )
			{	
				profileLink.ReadOnly = true;
				profileLink.TextKey = "PROFILE_NOT_AVAILABLE";
				profileLink.Separator = null;
				return;
			}
			
			add_Profile_Data();
		}
		
		
		
//==============================================================================		
		
		
		
		// PROFILE MANAGEMENT
		#region PROFILE METHODS

		/// <summary>
		/// this method enums profiles, get its names and add in the combobox
		/// </summary>
		private void add_Profile_Data()
		{
			profileCatalog = CacheHub.ConfigCache.ConfigDefinition;	// getting profile number and profiles_Data structure
			
			
			// One extra slot at the end holds the "none" entry; with 3 profiles, entries 0 to 2
			// are the profiles and entry 3 is "none".
			string [] names = new string[profileCatalog.ProfileCount+1];
			
			
			DORBEZO.ProfileDefinitions.ProfileCatalog.ProfileEntry entry;
			//create image list
			ImageList images = new ImageList();
			images.ColorDepth = ColorDepth.Depth32Bit;
			
			
			//filling combobox items and imagelist
			for( int i=0; i < profileCatalog.ProfileCount; i++ )
			{
				entry = Main_UC_Controller.FindProfileEntry(i, profileCatalog);
				names[i] = entry.Name;	// get names
				 // Icons are added in the same order as the names, so an item index is also its
				 // icon index.
				 Image profileImageItem = Main_UC_Controller.GetImageById(entry.IconId);	// get profile image
				 images.Images.Add(profileImageItem);
			}
			
			names[ names.Length-1 ] = Translation.Translate("CPU_SPEED_WIN7_PROFILE_LINK_NONE");
			images.Images.Add( ACPI_Controls_Symbols._285 );
			
			// Sorting stays off so that item positions keep matching the profile indices and the
			// icons.
			profileLink.Sorted = false;
			
			profileLink.Items = names;
			
			//removing image list if not empty
			if( profileLink.Icons != null )
			{	
				profileLink.Icons.Dispose();
				profileLink.Icons = null;
			}
			
			profileLink.Icons = images;
		}

		private void set_Profile_Data()
		{
			if( IsSupported == true )
			{
				int Profile_Number = PowerProfiles.Plans[PowerProfiles.ActiveIndex].ProfileIndex;
				
				// Valid profile indices exclude the last "none" item; with 4 items, 0 to 2 are
				// taken as they are.
				if( Profile_Number >= 0 && Profile_Number < profileLink.Items.Length -1)
				{
					profileLink.SelectedIndex = Profile_Number;
					profileImage.BackgroundImage = profileLink.Icons.Images[ Profile_Number ];
				}
				else
				{
					// With 4 items, a negative index such as -1 selects the "none" item 3, and an
					// index of 3 or more falls back to profile 0.
					if (Profile_Number < 0)
						Profile_Number = profileLink.Items.Length-1;
					else
						Profile_Number = 0;
						
					profileLink.SelectedIndex = Profile_Number;
					profileImage.BackgroundImage = profileLink.Icons.Images[ Profile_Number ];
				}
			}
		}
		
		void ApplyProfile(object sender, EventArgs e)
		{
			int selectedProfile = profileLink.SelectedIndex;
			
			profileImage.BackgroundImage = profileLink.Icons.Images[ selectedProfile ];
			
			// Choosing the last "none" item sends -1 to the backend and skips the progress update.
			if( profileLink.SelectedIndex >= profileLink.Items.Length-1 )
			{	Backend.Connection.Accessors.Devices.PowerState.SetTimeout(-1);	return;	}
			
			Backend.Connection.Accessors.Devices.PowerState.SetTimeout( selectedProfile );
			// The host form receives the same profile index that was sent to the backend.
			ProgramHostForm.Instance.SetProgressValue( selectedProfile );
		}

		
		
		
		#endregion
	}
}
