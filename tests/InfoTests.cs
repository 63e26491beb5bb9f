using System.Collections.Generic;
using System.Windows.Forms;
using TALVALIX;
using Xunit;

public class InfoTests
{
    public InfoTests()
    {
        TestProgram.Use();
    }

    private static List<T> FindAll<T>(Control parent, List<T> found = null) where T : Control
    {
        found = found ?? new List<T>();
        foreach (Control child in parent.Controls)
        {
            if (child is T)
                found.Add((T)child);
            FindAll(child, found);
        }
        return found;
    }

    // Clicks OK on the registration form and returns the texts of the message boxes it shows (each closed at once).
    private static List<string> Register(string name, string key)
    {
        var form = new LicenseForm();
        var boxes = FindAll<TextBox>(form);
        boxes[2].Text = name;
        boxes[0].Text = key;
        var shown = new List<string>();
        using (TestProgram.Answer(DialogResult.Cancel, shown))
            FindAll<TooltipButton>(form)[0].PerformClick();
        form.Dispose();
        return shown;
    }

    [Fact]
    public void RegistrationFormRefusesAShortNameAndAKeyFailingItsChecksum()
    {
        Assert.Equal(new[] { "The name is too short." }, Register("", "0123456789AB-CDEF01234567-89ABCDEF0123-456789ABCDEF"));
        Assert.Equal(new[] { "The registration key is not valid." }, Register("Jane Doe", "0123456789AB-CDEF01234567-89ABCDEF0123-456789ABCDEF"));
        // a key of the form's layout that the backend gets: refused, the copy stays unregistered
        Assert.False(TALVALIX.Backend.Connection.Accessors.DocumentState.SetDocument("Jane Doe", "", "0123456789AB-CDEF01234567-89ABCDEF0123-456789ABCDEF"));
        Assert.Null(TALVALIX.Backend.Connection.Accessors.DocumentState.GetTitle());
    }

    [Fact]
    public void InfoPageShowsTheDecodedTitleAndTheFreeVersion()
    {
        using (var page = new SystemInfoPage())
        {
            var texts = FindAll<garvetraLabel>(page).ConvertAll(label => label.Text);
            Assert.Contains("Notebook Hardware Control", texts);
            Assert.Contains("Copyright 2005-2010 by Manfred Jaider", texts);
            Assert.Contains("Free version, not for commercial use", texts);
        }
    }

    [Fact]
    public void LicenceAgreementIsLoadedFromTheProgramFolder()
    {
        using (var owner = new Form())
        using (var form = new LicenceForm(owner))
        {
            Assert.Equal("Notebook Hardware Control - Licence Agreement", form.Text);
            Assert.StartsWith("Notebook Hardware Control - Licence Agreement", FindAll<CodeEditor>(form)[0].Text);
        }
    }
}
