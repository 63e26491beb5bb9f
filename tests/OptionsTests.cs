using System;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using TALVALIX;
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
            Assert.True(SOLVAVIA.Gate.Dispatch._HandleRender(SOLVAVIA.ProgramInterface.RenderId.IdleReload));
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

    [Fact]
    public void UpdateCheckShowsABalloonForANewerVersionOnly()
    {
        // a local server at UpdateServer (tests/App.config) answers only after the window's thread took messages meanwhile
        var listener = new HttpListener();
        listener.Prefixes.Add(ConfigurationManager.AppSettings["UpdateServer"] + "/");
        listener.Start();
        bool checkUpdates = NHC_PROGRAM.Options.CheckUpdates;
        NHC_PROGRAM.Options.CheckUpdates = true;
        // nhc.exe started as Program.Main starts it: its start asks for the first check
        SOLVAVIA.HardwareControlForm program = StartTests.Run();
        int balloons = 0;
        try
        {
            TrayTests.Icon.BalloonTipShown += delegate { balloons++; };
            Action<string> answer = version =>
            {
                Task<HttpListenerContext> asked = listener.GetContextAsync();
                Assert.True(SpinWait.SpinUntil(() => { Application.DoEvents(); return asked.IsCompleted; }, 10000));
                using (HttpListenerResponse response = asked.Result.Response)
                    response.OutputStream.Write(Encoding.ASCII.GetBytes(version), 0, version.Length);
            };
            answer(Application.ProductVersion);
            Assert.True(SOLVAVIA.HardwareControlForm.TryDispatchQuery(SOLVAVIA.ProgramInterface.RenderId.CheckForUpdates));
            answer("99.0");
            Assert.True(SpinWait.SpinUntil(() => { Application.DoEvents(); return Application.OpenForms.OfType<Form>().Any(form => form.Text.Contains("NHC 99.0")); }, 10000));
            Assert.Equal(1, balloons);
        }
        finally
        {
            StartTests.Stop(program);
            NHC_PROGRAM.Options.CheckUpdates = checkUpdates;
            listener.Close();
        }
    }
}
