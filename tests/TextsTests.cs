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
    public void DecoderIgnoresFillerThatForgesTheFirstRecord()
    {
        // GARVETRA_SEA_FLAGS_MAIN/_.cs quaternaryBytes: two filler pairs point at the first link like the real first record.
        byte[] noteKey = new byte[] {
            112, 63, 190, 191, 215, 118, 160, 242, 102, 82, 158, 228, 137, 224, 176, 176, 142, 218, 72, 31,
            150, 150, 58, 58, 86, 9, 150, 161, 21, 152, 50, 0, 124, 13, 179, 143, 121, 84, 20, 129,
            74, 74, 244, 224, 30, 30, 20, 57, 52, 123, 50, 50, 118, 118, 134, 134, 51, 110, 130, 214,
            72, 24, 58, 206, 22, 69, 103, 123, 24, 24, 40, 97, 6, 6, 148, 219, 48, 48, 54, 100,
            92, 92, 164, 164, 191, 68, 152, 152, 133, 15, 92, 10, 116, 43, 162, 144, 114, 49, 64, 64,
            96, 96, 140, 140, 106, 158, 20, 70, 172, 172, 82, 13, 110, 110, 60, 60, 124, 124, 162, 246,
            121, 180, 246, 29, 44, 28, 68, 10, 37, 48, 78, 78, 97, 128, 168, 233, 81, 194, 134, 33,
            14, 73, 70, 70, 240, 41, 162, 249, 126, 126, 102, 35, 108, 34, 12, 255, 162, 238, 55, 186,
            0, 0, 174, 174, 76, 2, 209, 231, 16, 16, 47, 181, 100, 44, 80, 21, 98, 43, 45, 50,
            13, 235, 35, 4, 37, 120, 72, 190, 59, 5, 55, 212, 211, 97, 230, 34, 232,
        };
        Assert.Equal("REGISTRATION_NHCPRO_NOTE_02", TALVALIX.Protection.Strings.Decoder.Decode(noteKey));
    }

    [Fact]
    public void KeyIsReadFromTheBuiltLanguageTable()
    {
        Assert.Equal("OK", Translation.Translate("TEXT_OK_UPPER"));
        Assert.Equal("Notebook Hardware Control is already running.", Translation.Translate("ERROR_NHC_ALREADY_RUNNING"));
    }

    [Fact]
    public void MissingKeyGivesTheNotFoundText()
    {
        Assert.Equal("{ ERROR: Resource \"lang.NO_SUCH_KEY\" not found! }", Translation.Translate("NO_SUCH_KEY"));
    }
}
