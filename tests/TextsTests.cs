using System;
using System.IO;
using TALVALIX;
using Xunit;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

// The program folder, as nhc.exe sets it at its start (Program.InitializeProcess): the build output out/,
// where lang/lang.resources lies beside talvaLix.dll and nhc.exe.
internal static class ProgramFolder
{
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Set()
    {
        DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (dir != null && !File.Exists(Path.Combine(dir.FullName, "out", "lang", "lang.resources")))
            dir = dir.Parent;
        if (dir != null)
        {
            AppLauncher.ProcessLabel = Path.Combine(dir.FullName, "out") + Path.DirectorySeparatorChar;
            SOLVAVIA.Program.ProgramDirectory = AppLauncher.ProcessLabel;
        }
    }
}

public class TextsTests
{
    [Fact]
    public void MissingKeyGivesTheNotFoundText()
    {
        Assert.Equal("{ ERROR: Resource \"lang.NO_SUCH_KEY\" not found! }", Translation.Translate("NO_SUCH_KEY"));
    }
}
