using System;
using System.Collections.Generic;

using System.Windows.Forms;

using System.ComponentModel;

namespace TALVALIX
{
	/// <summary>
	/// Window Options
	/// </summary>
	public partial class OptionsWindow : Box
	{
		// Booted ?
		bool booted = false;

		// Refreshing ?
		bool refreshing = false;

		/// <summary>
		/// Window booted?
		/// </summary>
		public bool IsBooted
		{
			get { return booted; }
		}

		/// <summary>
		/// Options Window
		/// </summary>
		public OptionsWindow()
		{
			//
			// Required for Windows Form Designer support
			InitializeComponent();

			picturePanel.BackgroundImage = Main_talvaLixResource.options2;

			//
			this.SuspendLayout();

			//
			SetupProfile();
			SetupOptions();
			SetupLanguage();

			this.ResumeLayout();
		    
			// Ready
			booted = true;
		}

		/// <summary>
		/// Remove Form
		/// </summary>
		public override void Remove()
		{
			booted = false;

			// Main
			base.Dispose();
		}

		/// <summary>
		/// Refresh Window
		/// </summary>
		public override void nhcRefresh()
		{
			if ( booted == true )
			{
				// Anti-Reentry
				if ( refreshing == true )
				{
					return;
				}
				refreshing = true;

				// Notes
				serviceNoteViewer.SetText();

				// Done
				refreshing = false;
			}
		}

		/// <summary>
		/// Window Load
		/// </summary>
		/// <param name="e">Arguments</param>
		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );

			SetupSettings();
		}

		/// <summary>
		/// Set the settings up.
		/// </summary>
		public void SetupSettings()
		{
			// Loaded?
			if ( PageKeys.CurrentKey == null )
			{
				return;
			}

			// Windows Startup Timer
			startupTimer = new Timer();
			startupTimer.Interval = 1;
			startupTimer.Tick += StartupTimer_Tick;
			startupTimer.Enabled = true;
		}

		// Timer
		System.Windows.Forms.Timer startupTimer;
		private Boolean serviceChanging = false;

		/// <summary>
		/// Timer Tick
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void StartupTimer_Tick( Object sender, EventArgs e )
		{
			// Timer
			startupTimer.Enabled = false;
			startupTimer.Dispose();
			startupTimer = null;

			// Opened for the auto start option?
			List<string> arguments = null;
			if ( PageKeys.TryNavigate( PageKeys.PageKey.OptionsAutoStart, ref arguments ) == false )
			{
				return;
			}

			// Toggle Windows Startup
			runStartupCheckBox.Checked = !runStartupCheckBox.Checked;
		}

		/// <summary>
		/// Settings Up - Profile
		/// </summary>
		private void SetupProfile()
		{
			// Available?
			if ( AvailabilityProbe.Invoke() == false )
			{
				serviceCheckBox.Enabled = false;
				serviceLabel.Text += "  " + Translation.Translate( "PROFILE_NOT_AVAILABLE" );
			}
			else
			{
				serviceCheckBox.Enabled = true;

				// Service Active?
				serviceCheckBox.Checked = Backend.Connection.Accessors.ReportState.HasReport();
			
				// Events
				serviceCheckBox.CheckedChanged += ServiceCheckBox_CheckedChanged;
			}
		}

		/// <summary>
		/// Enable Profile Service
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void ServiceCheckBox_CheckedChanged( Object sender, EventArgs e )
		{
			// Reentry
			if ( serviceChanging == true )
			{
				return;
			}
			serviceChanging = true;

			// Busy
			serviceCheckBox.Enabled = false;
			Application.DoEvents();
			List<string> arguments = PageKeys.BuildArguments( PageKeys.PageKey.ProfileService );

			// Continue Service
			if ( serviceCheckBox.Checked == false )
			{
				if ( ProgramHostForm.isService == true )
				{
					// Check and Continue Service
					Backend.SecondaryConnection.Bridges.Hooks.ControlHook.ContinueService();
				}
				Backend.Connection.Accessors.ReportState.SetReportNotes( arguments );
				serviceCheckBox.Enabled = true;
				serviceChanging = false;
				return;
			}

			// Create Service
			Backend.Connection.Accessors.ReportState.SetReportLines( arguments );
			serviceCheckBox.Enabled = true;
			serviceChanging = false;
		}

		/// <summary>
		/// Get - Profile available?
		/// </summary>
		/// <returns>Profile available?</returns>
		private static Boolean GetProfileAvailable()
		{
			return FeatureGate.checkLayoutHandler.Invoke();
		}

		/// <summary>
		/// Profile availability check
		/// </summary>
		public delegate bool ProfileAvailabilityCheck();

		/// <summary>
		/// Profile availability probe
		/// </summary>
		public delegate bool ProfileAvailabilityProbe();

		/// <summary>
		/// Availability check
		/// </summary>
		public static ProfileAvailabilityCheck AvailabilityCheck = new ProfileAvailabilityCheck( GetProfileAvailable );

		/// <summary>
		/// Availability probe
		/// </summary>
		public static ProfileAvailabilityProbe AvailabilityProbe = new ProfileAvailabilityProbe( AvailabilityCheck.Invoke );

		/// <summary>
		/// Settings Up - nhcOptions
		/// </summary>
		private void SetupOptions()
		{
			Byte priority = Backend.Connection.Accessors.FlagProperties.Priority;

			// Transparency
			transparencySelector.SelectedIndex = priority / 10;
			transparencySelector.ValueChanged += Transparency_Changed;

			// Containers
			startupScopeSelector.TextKey = null;
			startupScopeSelector.Caption = null;
			startupScopeSelector.DefaultIndex = 0;

			// Start Up
			startupScopeSelector.SelectedIndex = Backend.Connection.Accessors.FlagProperties.IsVisible == false ? 0 : 1;
			startupScopeSelector.ValueChanged += StartupScope_Changed;

			// Run Options every Logon
			runStartupCheckBox.Checked = Backend.Connection.Accessors.FlagProperties.IsEnabled;
			runStartupCheckBox.CheckedChanged += RunStartup_Changed;

			// Temperature
			fahrenheitCheckBox.Checked = CacheHub.Temperature.Fahrenheit;
			fahrenheitCheckBox.CheckedChanged += Fahrenheit_Changed;

			// Check Update with Internet
			checkUpdatesCheckBox.Checked = Backend.Connection.Accessors.FlagProperties.IsReadOnly;
			checkUpdatesCheckBox.CheckedChanged += CheckUpdates_Changed;
		}

		/// <summary>
		/// Value Changed - Transparency
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void Transparency_Changed( Object sender, EventArgs e )
		{
			// Select
			Byte value = (Byte) ( transparencySelector.SelectedIndex * 10 );

			// Change Transparency
			ProgramHostForm.Instance.ApplyOpacity( value );

			// New Value
			Backend.Connection.Accessors.FlagProperties.Priority = value;
		}

		/// <summary>
		/// Value Changed - Start Up
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void StartupScope_Changed( Object sender, EventArgs e )
		{
			// NHC
			if ( startupScopeSelector.SelectedIndex != 0 )
			{
				Backend.Connection.Accessors.FlagProperties.IsVisible = true;
			}
			else
			{
				Backend.Connection.Accessors.FlagProperties.IsVisible = false;
			}

			// Uncheck Run Options
			if ( runStartupCheckBox.Checked == true )
			{
				runStartupCheckBox.Checked = !runStartupCheckBox.Checked;
			}
		}

		/// <summary>
		/// Value Changed - Run Options
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void RunStartup_Changed( Object sender, EventArgs e )
		{
			// Page shown?
			if ( PageKeys.ShowPage( PageKeys.PageKey.OptionsAutoStart ) == true )
			{
				Backend.Connection.Accessors.FlagProperties.IsEnabled = runStartupCheckBox.Checked;
			}
		}

		/// <summary>
		/// Value Changed - Temperature Unit
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void Fahrenheit_Changed( Object sender, EventArgs e )
		{
			// Save
			CacheHub.Temperature.Fahrenheit = fahrenheitCheckBox.Checked;

			// Refreshing
			Backend.SecondaryConnection.Bridges.Hooks.ControlHook.Refresh( DORBEZO.ProfileDefinitions.RefreshKind.Temperature );
		}

		/// <summary>
		/// Value Changed - Check for Updates with Internet
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void CheckUpdates_Changed( Object sender, EventArgs e )
		{
			// Save
			Backend.Connection.Accessors.FlagProperties.IsReadOnly = checkUpdatesCheckBox.Checked;

			// Flush
			Backend.SecondaryConnection.Bridges.Hooks.SessionHook.Flush();
		}

		/// <summary>
		/// Settings Up - Language
		/// </summary>
		private void SetupLanguage()
		{
			String[] names = null;
			String[] codes = null;
			Int32 index = 0;

			// Does not support Languages
			if ( talvaLix.LoadAllLanguageFiles( ref names, ref codes, ref index ) == false )
			{
				languageSelector.Items = new String[] {
					Translation.Translate( "TEXT_3_POINTS" )
				};
				languageSelector.SelectedIndex = 0;
				languageSelector.Enabled = false;
				return;
			}

			// Done
			languageSelector.Items = names;
			languageSelector.Tag = codes;
			languageSelector.SelectedIndex = index;
			languageSelector.ValueChanged += Language_Changed;
		}

		/// <summary>
		/// Value Changed - Language
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void Language_Changed( Object sender, EventArgs e )
		{
			if ( languageSelector.Tag != null )
			{
				String[] codes = (String[])languageSelector.Tag;
				Int32 index = languageSelector.SelectedIndex;
				if ( codes.Length != 0 && index >= 0 )
				{
					if ( index < codes.Length )
					{
						talvaLix.ModifyNHCComboToolsLanguage( codes[ index ] );
						ProgramHostForm.Instance.ResumePainting();
					}
				}
			}
		}

		/// <summary>
		/// Start Up - NHC
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void StartUpLabel_Click( Object sender, EventArgs e )
		{
			ProgramHostForm.Instance.ResumePainting();
		}

		/// <summary>
		/// Run Options - Every Logon
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Arguments</param>
		private void RunOptionsLabel_Click( Object sender, EventArgs e )
		{
			ProgramHostForm.Instance.ResumePainting();
		}
	}
}
