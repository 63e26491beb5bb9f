using System;
using System.Collections.Generic;
using NHC_PROGRAM.Devices;

namespace NHC_PROGRAM.Acpi
{
    /// <summary>Reading and writing ACPI objects by their path from the root ("_SB.PCI0.LPCB.EC0.FSPD").</summary>
    public static class AcpiObjects
    {
        private static INotebookDevice Device { get { return NotebookDevice.Current; } }

        public static bool TryEvaluate(string path, object[] arguments, out object result)
        {
            result = null;
            AcpiMethods.EnsureLoaded();
            INotebookDevice device = Device;
            return device != null && path != null && device.AcpiEvaluate(path, arguments, out result);
        }

        /// <summary>An object's integer value (Name, field, or what a method without arguments returns).</summary>
        public static bool TryReadInteger(string path, out int value)
        {
            object result;
            value = 0;
            if (!TryEvaluate(path, null, out result) || !(result is ulong))
                return false;
            value = unchecked((int)(ulong)result);
            return true;
        }

        public static bool WriteInteger(string path, int value)
        {
            INotebookDevice device = Device;
            return device != null && path != null && device.AcpiStore(path, unchecked((uint)value));
        }

        /// <summary>count units of bits width from unit index on (little endian) of a region or buffer.</summary>
        public static bool TryReadUnits(string path, int count, int index, int bits, out int value)
        {
            value = 0;
            int size = bits / 8;
            var data = new byte[count * size];
            INotebookDevice device = Device;
            if (device == null || size == 0 || path == null || !device.AcpiReadBytes(path, index * size, data))
                return false;
            for (int i = 0; i < data.Length && i < 4; i++)
                value |= data[i] << (8 * i);
            return true;
        }

        public static bool WriteUnits(string path, int value, int count, int index, int bits)
        {
            int size = bits / 8;
            var data = new byte[count * size];
            for (int i = 0; i < data.Length && i < 4; i++)
                data[i] = (byte)(value >> (8 * i));
            INotebookDevice device = Device;
            return device != null && size != 0 && path != null && device.AcpiWriteBytes(path, index * size, data);
        }

        /// <summary>Reads an integer element of a package Name ("PKG[3]", "PKG[0].PKG[2]").</summary>
        public static bool TryReadElement(string path, string element, out int value)
        {
            value = 0;
            int[] indexes = ElementIndexes(element);
            object result;
            if (indexes == null || !TryEvaluate(path, null, out result))
                return false;
            foreach (int index in indexes)
            {
                var package = result as object[];
                if (package == null || index < 0 || index >= package.Length)
                    return false;
                result = package[index];
            }
            if (!(result is ulong))
                return false;
            value = unchecked((int)(ulong)result);
            return true;
        }

        public static bool WriteElement(string path, string element, int value)
        {
            int[] indexes = ElementIndexes(element);
            INotebookDevice device = Device;
            return device != null && indexes != null && device.AcpiStoreElement(path, indexes, unchecked((uint)value));
        }

        private static int[] ElementIndexes(string element)
        {
            if (string.IsNullOrEmpty(element))
                return null;
            var indexes = new List<int>();
            foreach (string part in element.Split('.'))
            {
                int open = part.IndexOf('['), close = part.IndexOf(']');
                int index;
                if (open < 0 || close < open || !int.TryParse(part.Substring(open + 1, close - open - 1), out index))
                    return null;
                indexes.Add(index);
            }
            return indexes.ToArray();
        }

        /// <summary>Calls a method with integer arguments; results: the integer or package elements it returns.</summary>
        public static bool Call(string path, int[] arguments, int argumentCount, int[] results, int resultCount)
        {
            var args = new object[argumentCount];
            for (int i = 0; i < argumentCount; i++)
                args[i] = (ulong)unchecked((uint)(arguments != null && i < arguments.Length ? arguments[i] : 0));
            object result;
            if (!TryEvaluate(path, args, out result))
                return false;
            object[] values = result as object[] ?? new[] { result };
            for (int i = 0; results != null && i < resultCount && i < results.Length; i++)
                results[i] = i < values.Length && values[i] is ulong ? unchecked((int)(ulong)values[i]) : 0;
            return true;
        }
    }
}
