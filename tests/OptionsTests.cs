using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using TALVALIX;
using TALVALIX.Backend;
using Xunit;

[Collection("Backend")]
public class OptionsTests : BackendTest
{
    private static ControlCheckBox Fahrenheit(Control page)
    {
        return Find<ControlCheckBox>(page, box => box.MetaField == "OPTION_TEMPERATURE_FAHRENHEIT");
    }

    [Fact]
    public void OptionChangedInThePageIsStoredAndShownOnANewPage()
    {
        bool before;
        using (var page = new OptionsWindow())
        {
            before = Fahrenheit(page).Checked;
            Fahrenheit(page).Checked = !before;
        }
        try
        {
            Assert.Equal(!before, NHC_PROGRAM.Options.Fahrenheit);
            NHC_PROGRAM.Settings.Load();
            using (var page = new OptionsWindow())
                Assert.Equal(!before, Fahrenheit(page).Checked);
        }
        finally
        {
            NHC_PROGRAM.Options.Fahrenheit = before;
        }
    }

    [Fact]
    public void UnregisteredProfilesAreNotAvailable()
    {
        // Profiles are an NHC Pro feature and the licence gate stays in force: the profile page says so, its
        // editor is disabled, and the profile bar offers no profile.
        using (var page = new ProfileGeneralTabPage())
        {
            Assert.EndsWith(Translation.Translate("PROFILE_NOT_AVAILABLE"), Find<garvetraLabel>(page, label => label.TextKey == "PROFILE_OPTIONS").Text);
            Assert.False(Find<ProfileControl>(page, control => true).Enabled);
        }
        using (var bar = new Main_UC_Controller())
        {
            bar.Profile_init(null);
            LinkComboBox current = Find<LinkComboBox>(bar, combo => true);
            Assert.Equal(new[] { "PROFILE_NOT_AVAILABLE" }, current.Items);
            Assert.True(current.Locked);
        }
    }

    [Fact]
    public void UnregisteredIdleGateKeepsTheProfile()
    {
        // idle switching on after 0 minutes to the second profile: any idle time of the gate's own clock (the X
        // server's input idle time) is past it, so no waiting; idle switching is licensed and the gate stays closed
        int[] idle = NHC_PROGRAM.Profiles.IdleMode;
        int level = NHC_PROGRAM.Profiles.Level;
        NHC_PROGRAM.Profiles.IdleMode = new[] { 1, 0, 1 };
        try
        {
            Assert.True(SOLVAVIA.Gate.Dispatch._HandleRender(SOLVAVIA.ProgramInterface.RenderId.զ));
            SOLVAVIA.Gate.Pulse();
            SOLVAVIA.Gate.IdleWatcher.Start();
            Assert.False(SOLVAVIA.Gate.Enabled);
            Assert.Equal(level, NHC_PROGRAM.Profiles.Level);
        }
        finally
        {
            NHC_PROGRAM.Profiles.IdleMode = idle;
        }
    }
}
