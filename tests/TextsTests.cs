using System;
using System.IO;
using TALVALIX;
using Xunit;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

// The program folder, as nhc.exe sets it at its start (Program.InitializeProcess): a copy of the build output out/,
// where lang/lang.resources lies beside talvaLix.dll and nhc.exe, made fresh once a test run in the tests' own output
// folder, so that the settings and ACPI files the tests write stay out of out/.
internal static class ProgramFolder
{
    internal static readonly string Copy = MakeCopy();

    private static string MakeCopy()
    {
        DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (dir != null && !File.Exists(Path.Combine(dir.FullName, "out", "lang", "lang.resources")))
            dir = dir.Parent;
        if (dir == null)
            return null;
        string source = Path.Combine(dir.FullName, "out"), copy = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "program");
        if (Directory.Exists(copy))
            Directory.Delete(copy, true);
        foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
        {
            string target = copy + file.Substring(source.Length);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target);
        }
        return copy + Path.DirectorySeparatorChar;
    }

    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Set()
    {
        if (Copy != null)
        {
            AppLauncher.ProcessLabel = Copy;
            SOLVAVIA.Program.ProgramDirectory = Copy;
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
