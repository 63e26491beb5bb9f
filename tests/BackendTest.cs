using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TALVALIX;
using TALVALIX.Backend;
using Xunit;

// Windows Forms under Mono is not safe to drive from several threads at once: the test classes run one after another
[assembly: CollectionBehavior(DisableTestParallelization = true)]

[CollectionDefinition("Backend", DisableParallelization = true)]
public class BackendCollection { }

/// <summary>The program folder out/ as nhc.exe sets it (with its trailing separator), and this process as the program's.</summary>
public static class TestProgram
{
    public static void Use()
    {
        AppLauncher.ProcessLabel = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "out")) + Path.DirectorySeparatorChar;
        AppLauncher.MainProcess = Process.GetCurrentProcess();
    }
}

/// <summary>Tests through the hosted backend: the program folder out/, this process as the program's, a new connection each test.</summary>
public abstract class BackendTest : IDisposable
{
    protected BackendTest()
    {
        TestProgram.Use();
        Reconnect();
    }

    public virtual void Dispose()
    {
        Connection.ٹ();
    }

    protected static void Reconnect()
    {
        Connection.ٹ();
        Connection.ۈ(BackendKind.ᖕ, typeof(NHC_PROGRAM.HostLauncher));
    }

    protected static T Find<T>(Control parent, Func<T, bool> match) where T : Control
    {
        foreach (Control child in parent.Controls)
        {
            T found = child as T != null && match((T)child) ? (T)child : Find(child, match);
            if (found != null)
                return found;
        }
        return null;
    }

    protected static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
    }
}
