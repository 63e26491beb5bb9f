using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using TALVALIX;
using TALVALIX.Backend;
using Xunit;
using Device = NHC_PROGRAM.Devices.NotebookDevice;

// Windows Forms under Mono is not safe to drive from several threads at once: the test classes run one after another
[assembly: CollectionBehavior(DisableTestParallelization = true)]

[CollectionDefinition("Backend", DisableParallelization = true)]
public class BackendCollection { }

/// <summary>The program folder (the tests' copy of out/) as nhc.exe sets it (with its trailing separator) for itself and its backend, and this process as the program's.</summary>
public static class TestProgram
{
    public static void Use()
    {
        AppLauncher.ProcessLabel = ProgramFolder.Copy;
        NHC_PROGRAM.Program.ProgramDirectory = AppLauncher.ProcessLabel;
        AppLauncher.MainProcess = Process.GetCurrentProcess();
    }

    /// <summary>Answers each message box the program shows while the timer runs, keeping its text.</summary>
    public static Timer Answer(DialogResult answer, List<string> shown = null)
    {
        var timer = new Timer { Interval = 50 };
        timer.Tick += (sender, e) =>
        {
            foreach (Form open in Application.OpenForms)
                if (open.GetType().Name == "MessageBoxForm")
                {
                    shown?.Add((string)open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open));
                    open.DialogResult = answer;
                    break;
                }
        };
        timer.Start();
        return timer;
    }
}

/// <summary>Tests through the hosted backend: the program folder (the tests' copy of out/), this process as the program's, a new connection each test.</summary>
public abstract class BackendTest : IDisposable
{
    protected BackendTest()
    {
        TestProgram.Use();
        Reconnect();
    }

    public virtual void Dispose()
    {
        Connection.Disconnect();
    }

    protected static void Reconnect()
    {
        Connection.Disconnect();
        Connection.Connect(BackendKind.Hosted, typeof(NHC_PROGRAM.HostLauncher));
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

    /// <summary>The stand-in notebook made anew from a copy of its data file, changed first; Dispose puts the program's back.</summary>
    protected sealed class NotebookCopy : IDisposable
    {
        private static readonly FieldInfo current = typeof(Device).GetField("current", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly object device = Device.Current;
        public readonly string File = Path.Combine(Path.GetTempPath(), "notebook_" + Guid.NewGuid().ToString("N") + ".xml");

        public NotebookCopy(Action<XDocument> change = null)
        {
            XDocument data = XDocument.Load(Path.Combine(NHC_PROGRAM.Host.Directory, Device.DataFile));
            change?.Invoke(data);
            data.Save(File);
            current.SetValue(null, Activator.CreateInstance(device.GetType(), File));
        }

        public void Dispose()
        {
            current.SetValue(null, device);
            System.IO.File.Delete(File);
        }
    }
}
