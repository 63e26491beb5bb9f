/*
 * Hosts the main view in a window and keeps process-wide state in statics: the current instance,
 * its runtime type, the service flag, the icon and an open flag. The constructor connects the
 * primary backend, using the service or hosted kind as the flag chooses, and then the secondary
 * one. If either connection is not active it shows an error and kills the main process, and only
 * after both checks does it build the controls and set up sizing. Most public view methods do
 * nothing unless the form is open, and most wrap their view work in SingleInstanceGuard claim and
 * release calls. Shutdown clears the flag, disconnects both backends and clears the statics.
 */
using System;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;

namespace TALVALIX
{
    public class ProgramHostForm : MainForm
    {
        private System.ComponentModel.IContainer components = null;

        private MainView mainView;

        /// <summary>
        /// Set true at the end of the constructor and false on closing or in Shutdown; while it is
        /// false the view methods do nothing and ActiveView returns null.
        /// </summary>
        private static bool isOpen;

        public static bool isService;

        public static Type appType; // Base/Derived

        public static ProgramHostForm Instance; // Singleton

        public static bool hostReady;

        private static Icon windowIcon = null;

        private FormWindowState lastWindowState;

        /// <summary>
        /// Guards ProcessPendingUpdates against re-entry: a nested call made while a refresh is
        /// running returns at once.
        /// </summary>
        private bool processingUpdates;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region component_designer_generated

        private void InitializeComponent()
        {
            mainView = new MainView();
            SuspendLayout();

            mainView.BackColor = System.Drawing.Color.White;
            mainView.BackgroundImage = (Image) Main_Images.back;
            mainView.BackgroundImageLayout = ImageLayout.Stretch;
            mainView.Location = new Point(0, 0);
            mainView.Size = new Size(900, 660);
            mainView.TabIndex = 0;
            
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoScroll = true;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(900, 660);
            Controls.Add(mainView);
            DoubleBuffered = true;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ResumeLayout(false);
        }

        #endregion

        public static bool IsOpen { get { return isOpen; } }

        public static Icon WindowIcon { get { return windowIcon; } }

        public ProgramHostForm ( bool service, string openArgument, Type nhcProgramType, Type solvavia_type,
                     Icon icon )
        {
            Instance = this;
            // GetType returns the runtime type, so a derived host form records its own type here
            // rather than ProgramHostForm.
            appType = GetType ( );
            isService = service;
            windowIcon = icon;

            Text = Translation.AppTitle.Text;
            SingleInstanceGuard.Initialize ( );

            if ( isService )
            {
                Backend.Connection.Connect ( Backend.BackendKind.Service, solvavia_type );
            }
            else
            {
                Backend.Connection.Connect ( Backend.BackendKind.Hosted, nhcProgramType );
            }

            if ( !Backend.Connection.IsActive )
            {
                Translation.Messages.ShowError ( "ERROR_PROGRAM_INTERFACE", Translation.Messages.TextMode.ResourceKey );
                AppLauncher.MainProcess.Kill ( );
            }

            // The language is read from the primary connection, and only after that connection has
            // been checked as active.
            Translation.Language = Backend.Connection.Accessors.MessageState.Language;

            // The secondary connection always uses solvavia_type, in both service and hosted
            // modes.
            Backend.SecondaryConnection.Connect ( Backend.Transport.FormDispatch, solvavia_type );

            if ( !Backend.SecondaryConnection.IsActive )
            {
                Translation.Messages.ShowError ( "ERROR_NHC_INTERFACE", Translation.Messages.TextMode.ResourceKey );
                AppLauncher.MainProcess.Kill ( );
            }

            FontChecker.RunFontChecks ( );

            PageKeys.SetCurrentKey ( openArgument );

            InitializeComponent ( );
            
            Icon = ProgramHostForm.WindowIcon;

            // SetupSizing reads mainView, so it has to follow InitializeComponent.
            SetupSizing ( );

            isOpen = true;
        }

        private void SetupSizing ( )
        {
            mainView.Size = ClientSize; // the client area as scaled to the font (Mono scales the view's contents, not the view)
            // Writing the size back makes the client area match the view exactly. The window may
            // then shrink to 100x100 but grow no larger than the view plus its frame.
            ClientSize = mainView.Size;
            MinimumSize = new Size ( 100, 100 );
            MaximumSize = this.Size;

            // The handler is attached after the sizes above are set, so those assignments do not
            // run it.
            this.SizeChanged += new EventHandler(HostForm_SizeChanged);

            lastWindowState = this.WindowState;
        }

        private void HostForm_SizeChanged ( object sender, EventArgs e )
        {
            // The frame sizes are the window bounds minus the client area; for example, bounds of
            // 916x699 with a 900x660 client area give borders of 16 and 39.
            var borderWidth = Bounds.Width - ClientSize.Width;
            var borderHeight = Bounds.Height - ClientSize.Height;

            // If the current maximum already equals the view size plus these borders, nothing
            // needs changing.
            if ( borderWidth == MaximumSize.Width - mainView.Size.Width &&
                 borderHeight == MaximumSize.Height - mainView.Size.Height )
            {
                return;
            }

            // Skipped while minimized, so the maximum is recomputed only from a normal or
            // maximized window.
            if ( WindowState == FormWindowState.Minimized )
            {
                return;
            }

            // For example, a 900x660 view with borders of 16 and 39 gives a maximum of 916x699.
            var size = new Size ( mainView.Size.Width + borderWidth,
                mainView.Size.Height + borderHeight );

            if ( MaximumSize != size )
            {
                MaximumSize = size;
            }
        }

        protected override void OnShown ( EventArgs e )
        {
            base.OnShown ( e );

            // Opacity is applied once the window is shown, taken from the primary backend's
            // priority value.
            ApplyDefaultOpacity ( );

            BringToFront ( );

            Windowing.WindowHost.Activate(this );
        }

        protected override void OnClosing ( System.ComponentModel.CancelEventArgs e )
        {
            isOpen = false;

            base.OnClosing ( e );
        }

        public void Shutdown ( )
        {
            isOpen = false;

            // Order: wait on the guard, disconnect the secondary connection before the primary
            // (the reverse of the connect order), then shut the guard down.
            SingleInstanceGuard.WaitForInstance ( );

            Backend.SecondaryConnection.Disconnect ( );
            Backend.Connection.Disconnect ( );

            SingleInstanceGuard.Shutdown ( );

            appType = null;
            Instance = null;
        }

        public void ProcessPendingUpdates ( )
        {
            if ( isOpen && !processingUpdates )
            {
                processingUpdates = true;

                // If TryEnter fails, the refresh is skipped rather than waited for, and
                // processingUpdates is still cleared afterwards.
                if ( SingleInstanceGuard.TryEnter ( ) )
                {
                    mainView.RefreshActiveView ( );
                    SingleInstanceGuard.ReleaseLock ( );
                }

                processingUpdates = false;
            }
        }

        public void ReloadViewType ( )
        {
            if ( isOpen )
            {
                // The claim result is passed back to Release so each call pairs its own claim;
                // these claims can nest, as when BeginRequest calls HandleRequest.
                bool claimed = SingleInstanceGuard.TryClaim ( );

                mainView.ReloadActiveViewType ( );

                SingleInstanceGuard.Release ( claimed );
            }
        }

        public void ResumePainting ( )
        {
            if ( isOpen )
            {
                bool claimed = SingleInstanceGuard.TryClaim ( );

                mainView.ReloadLayout ( );

                SingleInstanceGuard.Release ( claimed );
            }
        }

        public void RefreshDisplayWithMode ( MainView.ViewKind kind )
        {
            if ( isOpen )
            {
                bool claimed = SingleInstanceGuard.TryClaim ( );

                mainView.RefreshViewsOfKind ( kind );

                SingleInstanceGuard.Release ( claimed );
            }
        }

        // ends the program and starts it again with the arguments the backend keeps for the restart (a new ACPI setup)
        public void Restart ( )
        {
            string arguments = "-nhcRestart";

            // With no stored arguments only -nhcRestart is passed; with stored arguments {"a","b"}
            // the line becomes "-nhcRestart a b".
            if ( NHC_PROGRAM.Acpi.AcpiControlSystem.RestartArguments != null )
            {
                arguments += " " + string.Join ( " ", NHC_PROGRAM.Acpi.AcpiControlSystem.RestartArguments );
            }

            Backend.SecondaryConnection.Query ( NHC_PROGRAM.Ids.ExitImmediate ); // nhc.exe's exit first, as the tray's Exit

            NHC_PROGRAM.ProcessTools.Launcher.Start ( System.IO.Path.Combine ( AppLauncher.ProcessLabel, "nhc.exe" ), arguments, AppLauncher.ProcessLabel );

            Application.Exit ( );
        }

        public void ProcessEvents ( )
        {
            Application.DoEvents ( );
        }

        public void ApplyMode ( MainView.ViewKind kind )
        {
            if ( isOpen )
            {
                mainView.SelectView ( kind );
            }
        }

        /// <summary>
        /// Null once the form is closed or shut down.
        /// </summary>
        public Box ActiveView { get { return isOpen ? mainView.ActiveView : null; } }

        public void HandleRequest ( DORBEZO.ProfileDefinitions.ChangeKind request )
        {
            if ( isOpen )
            {
                bool claimed = SingleInstanceGuard.TryClaim ( );

                // Order: reset all caches, reload the active view type, then reapply the opacity
                // from the backend.
                CacheHub.ResetAll ( );

                mainView.ReloadActiveViewType ( );

                ApplyDefaultOpacity ( );

                SingleInstanceGuard.Release ( claimed );
            }
        }

        public void BeginRequest ( DORBEZO.ProfileDefinitions.ChangeKind request )
        {
            if ( isOpen )
            {
                bool claimed = SingleInstanceGuard.TryClaim ( );

                // The nav bar is reloaded before HandleRequest, which claims the guard again
                // inside this call's claim.
                mainView.NavBar.Reload ( );

                HandleRequest ( request );

                SingleInstanceGuard.Release ( claimed );
            }
        }

        public void SetProgressValue ( int value )
        {
            // The value goes to the nav bar as a profile selection; there is no open check, so
            // mainView must already exist.
            mainView.NavBar.SelectProfile ( value );
        }

        public void ApplyDefaultOpacity ( )
        {
            byte transparency = Backend.Connection.Accessors.FlagProperties.Priority;

            ApplyOpacity ( transparency );
        }

        public void ApplyOpacity ( byte transparency )
        {
            // Transparency is capped at 80, so the opacity never drops below 0.2.
            if ( transparency > 80 )
            {
                transparency = 80;
            }

            // For example, transparency 30 gives d = 70 / 100 = 0.7, 0 gives full opacity 1.0, and
            // 200 is capped to 80 and gives 0.2.
            double d = 100 - transparency;
            d /= 100;

            // Returns early when the value is unchanged, so the Opacity setter is not called
            // again.
            if ( Opacity == d )
            {
                return;
            }

            Opacity = d;
        }
    }
}
