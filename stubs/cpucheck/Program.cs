// Stand-in for tools/cpucheck.exe, the CPU checker the stability test (CpuStabilityForm) starts once per core:
//   cpucheck -type <1..7> -repeat <n> [-notext] -core <1-based core>
// It binds itself to that core and loads it with one check, repeated n times, each computing a result in two
// ways (or writing and reading back a pattern) that must agree: 1 cache, 2 FPU, 3 MMX (packed integers),
// 4 SSE (single precision), 5 SSE2 (double precision), 6 pi digits, 7 memory. Exit code as the form reads it:
// 1 = passed, -1 = an error was found (or the arguments are wrong), 0 = there is no such core.
using System;
using System.Diagnostics;
using System.Numerics;
using System.Runtime.InteropServices;
using System.Text;

namespace CpuCheck
{
    public static class Program
    {
        private static readonly string[] Names = { "", "cache", "FPU", "MMX", "SSE", "SSE2", "pi", "memory" };

        public static int Main(string[] args)
        {
            int type = 0, repeat = 1, core = 0;
            bool text = true;
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i].ToLowerInvariant();
                if (arg == "-notext")
                    text = false;
                else if (i + 1 < args.Length && (arg == "-type" || arg == "-repeat" || arg == "-core"))
                {
                    int value;
                    if (!int.TryParse(args[++i], out value))
                        return Usage();
                    if (arg == "-type")
                        type = value;
                    else if (arg == "-repeat")
                        repeat = value;
                    else
                        core = value;
                }
                else
                    return Usage();
            }
            if (type < 1 || type > 7 || repeat < 1 || core < 1)
                return Usage();
            if (core > Environment.ProcessorCount)
            {
                if (text)
                    Console.WriteLine("cpucheck: core " + core + " not found");
                return 0;
            }
            BindToCore(core - 1);
            var watch = Stopwatch.StartNew();
            bool passed = true;
            for (int i = 0; i < repeat && passed; i++)
                passed = Check(type, i);
            if (text)
                Console.WriteLine("cpucheck: " + Names[type] + " check on core " + core + (passed ? " passed" : " FAILED") + " (" + watch.ElapsedMilliseconds + " ms)");
            return passed ? 1 : -1;
        }

        private static int Usage()
        {
            Console.Error.WriteLine("usage: cpucheck -type <1..7> -repeat <n> [-notext] -core <core, from 1>");
            return -1;
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int sched_setaffinity(int pid, IntPtr size, ref ulong mask);

        private static void BindToCore(int index)
        {
            ulong mask = 1UL << index;
            try
            {
                sched_setaffinity(0, (IntPtr)sizeof(ulong), ref mask);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                Process.GetCurrentProcess().ProcessorAffinity = (IntPtr)(long)mask;
            }
        }

        private static bool Check(int type, int round)
        {
            uint seed = (uint)(0x9E3779B9 ^ (round * 0x85EBCA6B) ^ Environment.TickCount);
            if (seed == 0)
                seed = 1;
            switch (type)
            {
                case 1: return Pattern(2 * 1024 * 1024 / 8, 24, seed);
                case 2: return Fpu(seed);
                case 3: return PackedIntegers(seed);
                case 4: return SinglePrecision(seed);
                case 5: return DoublePrecision(seed);
                case 6: return PiDigits(1200);
                default: return Pattern(64 * 1024 * 1024 / 8, 2, seed);
            }
        }

        private static uint Next(ref uint x)
        {
            x ^= x << 13;
            x ^= x >> 17;
            x ^= x << 5;
            return x;
        }

        /// <summary>Cache and memory: fill a buffer from a random sequence, read it back in passes, alternating the
        /// pattern and its complement.</summary>
        private static bool Pattern(int words, int passes, uint seed)
        {
            var buffer = new ulong[words];
            for (int pass = 0; pass < passes; pass++)
            {
                ulong flip = (pass & 1) == 0 ? 0UL : ulong.MaxValue;
                uint x = seed + (uint)pass;
                for (int i = 0; i < words; i++)
                    buffer[i] = (((ulong)Next(ref x) << 32) | Next(ref x)) ^ flip;
                x = seed + (uint)pass;
                for (int i = 0; i < words; i++)
                {
                    if (buffer[i] != ((((ulong)Next(ref x) << 32) | Next(ref x)) ^ flip))
                        return false;
                }
            }
            return true;
        }

        /// <summary>Floating point unit: identities of the transcendental functions and a series summed both ways.</summary>
        private static bool Fpu(uint seed)
        {
            for (int i = 0; i < 400000; i++)
            {
                double v = (Next(ref seed) % 100000) / 1000.0 + 0.001;
                double s = Math.Sin(v), c = Math.Cos(v);
                if (Math.Abs(s * s + c * c - 1.0) > 1e-12 || Math.Abs(Math.Exp(Math.Log(v)) - v) > 1e-12 * v
                    || Math.Abs(Math.Sqrt(v) * Math.Sqrt(v) - v) > 1e-12 * v)
                    return false;
            }
            double forward = 0, backward = 0;
            const int terms = 2000000;
            for (int k = 1; k <= terms; k++)
                forward += 1.0 / ((double)k * k);
            for (int k = terms; k >= 1; k--)
                backward += 1.0 / ((double)k * k);
            return Math.Abs(forward - backward) < 1e-12 && Math.Abs(backward - Math.PI * Math.PI / 6 + 1.0 / terms) < 1e-9;
        }

        /// <summary>Packed integers: eight bytes added (with wrap-around) in one 64-bit word against byte by byte.</summary>
        private static bool PackedIntegers(uint seed)
        {
            const ulong high = 0x8080808080808080UL;
            for (int i = 0; i < 3000000; i++)
            {
                ulong a = ((ulong)Next(ref seed) << 32) | Next(ref seed);
                ulong b = ((ulong)Next(ref seed) << 32) | Next(ref seed);
                ulong packed = ((a & ~high) + (b & ~high)) ^ ((a ^ b) & high);
                for (int lane = 0; lane < 64; lane += 8)
                {
                    if ((byte)(packed >> lane) != (byte)((byte)(a >> lane) + (byte)(b >> lane)))
                        return false;
                }
            }
            return true;
        }

        /// <summary>Single precision: a matrix product computed from the matrix and from its transpose (same order of
        /// operations, so the results must be equal to the bit).</summary>
        private static bool SinglePrecision(uint seed)
        {
            const int n = 96;
            var a = new float[n * n];
            var b = new float[n * n];
            var bt = new float[n * n];
            for (int i = 0; i < n * n; i++)
            {
                a[i] = (Next(ref seed) % 2000) / 1000f - 1f;
                b[i] = (Next(ref seed) % 2000) / 1000f - 1f;
            }
            for (int i = 0; i < n; i++)
                for (int j = 0; j < n; j++)
                    bt[j * n + i] = b[i * n + j];
            for (int round = 0; round < 4; round++)
            {
                for (int i = 0; i < n; i++)
                {
                    for (int j = 0; j < n; j++)
                    {
                        float direct = 0f, transposed = 0f;
                        for (int k = 0; k < n; k++)
                        {
                            direct += a[i * n + k] * b[k * n + j];
                            transposed += a[i * n + k] * bt[j * n + k];
                        }
                        if (direct != transposed)
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>Double precision: the same matrix check in doubles, and each product against the single one.</summary>
        private static bool DoublePrecision(uint seed)
        {
            const int n = 96;
            var a = new double[n * n];
            var b = new double[n * n];
            var bt = new double[n * n];
            for (int i = 0; i < n * n; i++)
            {
                a[i] = (Next(ref seed) % 2000) / 1000.0 - 1.0;
                b[i] = (Next(ref seed) % 2000) / 1000.0 - 1.0;
            }
            for (int i = 0; i < n; i++)
                for (int j = 0; j < n; j++)
                    bt[j * n + i] = b[i * n + j];
            for (int round = 0; round < 4; round++)
            {
                for (int i = 0; i < n; i++)
                {
                    for (int j = 0; j < n; j++)
                    {
                        double direct = 0, transposed = 0;
                        float single = 0f;
                        for (int k = 0; k < n; k++)
                        {
                            direct += a[i * n + k] * b[k * n + j];
                            transposed += a[i * n + k] * bt[j * n + k];
                            single += (float)a[i * n + k] * (float)b[k * n + j];
                        }
                        if (direct != transposed || Math.Abs(direct - single) > 1e-3)
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>Pi: the digits from Machin's formula (big integers) against the Rabinowitz-Wagon spigot.</summary>
        private static bool PiDigits(int digits)
        {
            return Machin(digits) == Spigot(digits);
        }

        private static string Machin(int digits)
        {
            BigInteger unity = BigInteger.Pow(10, digits + 10);
            BigInteger pi = 4 * (4 * ArcTangentInverse(5, unity) - ArcTangentInverse(239, unity));
            return pi.ToString().Substring(0, digits);
        }

        private static BigInteger ArcTangentInverse(int x, BigInteger unity)
        {
            BigInteger sum = unity / x, power = unity / x;
            int square = x * x;
            for (int n = 3; !power.IsZero; n += 2)
            {
                power /= square;
                BigInteger term = power / n;
                sum += (n & 2) != 0 ? -term : term;
            }
            return sum;
        }

        private static string Spigot(int digits)
        {
            int length = digits * 10 / 3 + 2;
            var a = new int[length];
            for (int i = 0; i < length; i++)
                a[i] = 2;
            var result = new StringBuilder(digits + 2);
            int nines = 0, predigit = 0;
            for (int j = 0; j < digits + 1; j++)
            {
                int q = 0;
                for (int i = length; i > 0; i--)
                {
                    int x = 10 * a[i - 1] + q * i;
                    a[i - 1] = x % (2 * i - 1);
                    q = x / (2 * i - 1);
                }
                a[0] = q % 10;
                q /= 10;
                if (q == 9)
                    nines++;
                else if (q == 10)
                {
                    result.Append((char)('0' + predigit + 1));
                    result.Append('0', nines);
                    predigit = 0;
                    nines = 0;
                }
                else
                {
                    if (j > 0)
                        result.Append((char)('0' + predigit));
                    predigit = q;
                    if (nines != 0)
                    {
                        result.Append('9', nines);
                        nines = 0;
                    }
                }
            }
            result.Append((char)('0' + predigit));
            return result.ToString().Substring(0, digits);
        }
    }
}
