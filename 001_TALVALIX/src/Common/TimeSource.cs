using System.Diagnostics;

namespace TALVALIX
{
    /// <summary>The program's time base for measuring durations (stability test times).</summary>
    public static class TimeSource
    {
        public static class Clock
        {
            private static readonly Stopwatch watch = Stopwatch.StartNew();

            /// <summary>Milliseconds since the program started; only differences are meaningful.</summary>
            public static long GetMilliseconds()
            {
                return watch.ElapsedMilliseconds;
            }
        }
    }
}
