/*
 * Sets the assembly version and declares a byte-sized, five-value enum.
 */
using System.Reflection;

[assembly: AssemblyVersion("2.4.3.0")]

namespace DORBEZO
{
    public enum Phase : byte
    {
        /// <summary>
        /// Implicit values run from 0 to 4.
        /// </summary>
        First,
        Second,
        Third,
        Fourth,
        Fifth,
    }
}
