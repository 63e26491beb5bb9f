/*
 * Builds the right-click menu that each tray icon gets its own copy of and forwards its clicks to
 * HardwareControlForm.Instance. Items come in this order: a show/hide entry whose text is set each
 * time the menu opens, a separator, an about entry, a separator, a service-termination entry only
 * when hardware is available, and a close entry whose wording depends on the same flag. The
 * Opening handler relies on the show/hide entry staying at index 0.
 */
using Microsoft.Win32;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using SOLVAVIA.ProgramInterface;

namespace SOLVAVIA
{
    public partial class Notify_Icon
    {
        /// <summary>
        /// Create a context menu for the tray icon of the "Notify Icon" application
        /// </summary>
        public static class TrayMenuBuilder
        {
            /// <summary>
            /// Creates the context menu of the tray icon
            /// </summary>
            public static ContextMenuStrip Build()
            {
                #region Create tray menu components
                // A new strip is created on each call; each tray disposes its own in Remove.
                ContextMenuStrip tray_Context_Menue = new ContextMenuStrip();
                // Layout is suspended while items are added and resumed just before returning.
                tray_Context_Menue.SuspendLayout();
                tray_Context_Menue.Opening += new CancelEventHandler(tray_Context_Menue_IsOpen);
                #endregion

                #region Add tray menu items: "Hide/Show", separators
                // No LanguageKey is set here; the Opening handler writes this item's text each
                // time the menu opens.
                TALVALIX.LocalizedToolStripMenuItem hide_show_tray_Icon_menue_item = new TALVALIX.LocalizedToolStripMenuItem();
                hide_show_tray_Icon_menue_item.Image = NotifyIcons_Images.nhc2;
                hide_show_tray_Icon_menue_item.Click += new EventHandler(hide_show_tray_Icon_menue_item_Click);
                tray_Context_Menue.Items.Add(hide_show_tray_Icon_menue_item);

                tray_Context_Menue.Items.Add(new ToolStripSeparator());

                TALVALIX.LocalizedToolStripMenuItem about_menue_item = new TALVALIX.LocalizedToolStripMenuItem();
                about_menue_item.LanguageKey = "NOTIFY_ICON_ABOUT";
                about_menue_item.Image = NotifyIcons_Images.nhc;
                about_menue_item.Click += new EventHandler(about_menue_item_Click);
                tray_Context_Menue.Items.Add(about_menue_item);

                tray_Context_Menue.Items.Add(new ToolStripSeparator());
                #endregion

                #region Add tray menu items: service control and exit
                // Adding this item shifts the close item's index; only index 0 is relied on
                // elsewhere.
                if (HardwareControlForm.isHardwareAvailable == true)
                {
                    #region Options: Terminate the service
                    TALVALIX.LocalizedToolStripMenuItem service_mgt_menue_item = new TALVALIX.LocalizedToolStripMenuItem();
                    service_mgt_menue_item.LanguageKey = "SERVICE_TERMINATE";
                    service_mgt_menue_item.Image = NotifyIcons_Images.service;
                    service_mgt_menue_item.Click += new EventHandler(service_mgt_menue_item_Click);
                    tray_Context_Menue.Items.Add(service_mgt_menue_item);
                    #endregion
                }

                #region Options: Close the user interface or terminate the program
                TALVALIX.LocalizedToolStripMenuItem close_menue_item = new TALVALIX.LocalizedToolStripMenuItem();
                // With hardware available the item closes only the user interface; otherwise it is
                // labelled as exit, after Lang.Language is set from the Bridge message channel.
                if (HardwareControlForm.isHardwareAvailable == true)
                {
                    close_menue_item.LanguageKey = "NOTIFY_ICON_CLOSE_USER_INTERFACE";
                    close_menue_item.ToolTipLanguageKey = "NOTIFY_ICON_CLOSE_USER_INTERFACE_TOOLTIP";
                }
                else
                {
                    Lang.Language = Bridge.Channels.Messages._GL;
                    close_menue_item.LanguageKey = "TEXT_EXIT";
                }
                close_menue_item.Image = NotifyIcons_Images.exit;
                close_menue_item.Click += new EventHandler(close_menue_item_Click);
                tray_Context_Menue.Items.Add(close_menue_item);
                #endregion
                #endregion

                tray_Context_Menue.ResumeLayout();
                return tray_Context_Menue;
            }

            /// <summary>
            /// When the main window is shown, it is shown again through ShowMainWindow(true) and
            /// the item reads hide; otherwise it reads show. The text is fetched on each opening,
            /// so it follows the current language.
            /// </summary>
            static void tray_Context_Menue_IsOpen(object sender, CancelEventArgs e)
            {
                ContextMenuStrip contextmenustrip = (ContextMenuStrip)sender;
                if (HardwareControlForm.Instance.IsShown == false)
                {
                    contextmenustrip.Items[0].Text = Lang.GetText("NOTIFY_ICON_SHOW_NHC");
                }
                else
                {
                    HardwareControlForm.Instance.ShowMainWindow(true);
                    contextmenustrip.Items[0].Text = Lang.GetText("NOTIFY_ICON_HIDE_NHC");
                }
            }
            #region Events
            #region Hide form or show changes in the form
            /// <summary>
            /// Uses the same IsShown test as the Opening handler, so the click does what the item
            /// text said when the menu opened.
            /// </summary>
            static void hide_show_tray_Icon_menue_item_Click(object sender, EventArgs e)
            {
                if (HardwareControlForm.Instance.IsShown == false)
                {
                    HardwareControlForm.Instance.ShowMainWindow(true);
                }
                else
                {
                    HardwareControlForm.Instance.ShowMainWindow(false);
                }
            }
            #endregion

            #region MessageBox
            /// <summary>
            /// The main window is shown first, then passed as a Control to the message box helper.
            /// </summary>
            static void about_menue_item_Click(object sender, EventArgs e)
            {
                HardwareControlForm.Instance.ShowMainWindow(true);
                TALVALIX.NHC_MessageBoxs.If_MessageBox_Yes_NoOn((Control)HardwareControlForm.Instance.mainWindow);
            }
            #endregion

            #region Terminate the service
            static void service_mgt_menue_item_Click(object sender, EventArgs e)
            {
                HardwareControlForm.Instance.ReleaseHardware();
            }
            #endregion

            #region Close the program
            static void close_menue_item_Click(object sender, EventArgs e)
            {
                HardwareControlForm.Instance.Shutdown();
            }
            #endregion
            #endregion
        }
    }
}
