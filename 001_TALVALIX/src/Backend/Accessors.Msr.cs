using NHC_PROGRAM;

namespace TALVALIX.Backend
{
    public static partial class Connection
    {
        public static partial class Accessors
        {
            /// <summary>Model specific registers of the processors (CPU MSR window).</summary>
            public static class Msr
            {
                /// <summary>count consecutive MSRs from address on processor cpu: low halves in eax, high halves in edx.</summary>
                public static bool TryGetPair(uint address, int count, ref uint[] eax, ref uint[] edx, int cpu)
                {
                    return NHC_PROGRAM.Msr.TryRead(address, count, ref eax, ref edx, cpu);
                }
            }
        }
    }
}
