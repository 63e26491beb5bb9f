// Start-time and memory helpers of nhc.exe: the -StartupTime stopwatch and the working-set budget of the tray
// program. Linux has no per-process working-set limit (SetProcessWorkingSetSize); the budget is kept and, when it
// changes, the managed heap is collected so memory released by closed windows is given back.
using System;
using System.Diagnostics;

namespace SOLVAVIA.Windowing
{
	public class StartupClock
	{
		public static readonly StartupClock Default = new StartupClock();

		private readonly Stopwatch watch = new Stopwatch();

		public long ElapsedMilliseconds { get { return watch.ElapsedMilliseconds; } }

		public void Start()
		{
			watch.Reset();
			watch.Start();
		}

		public void Stop()
		{
			watch.Stop();
			Lang.Messages.ShowInfo("Startup time: " + watch.ElapsedMilliseconds + " ms", Lang.Messages.TextKind.Literal);
		}
	}

	public static class WorkingSet
	{
		public static class Limits
		{
			private static ulong total;

			public static ulong Total { get { return total; } }

			public static void Add(ulong bytes)
			{
				total += bytes;
				Trim();
			}

			public static void Remove(ulong bytes)
			{
				total = bytes > total ? 0 : total - bytes;
				Trim();
			}

			private static void Trim()
			{
				GC.Collect();
				GC.WaitForPendingFinalizers();
				GC.Collect();
			}
		}
	}
}
