using NHC_PROGRAM.Acpi;

namespace TALVALIX.Backend
{
    public static partial class Connection
    {
        public static partial class Accessors
        {
            public static partial class ConfigStore
            {
                /// <summary>ACPI objects by their path: Names, fields and regions, buffers, packages, methods.</summary>
                public static class NativeConfig
                {
                    /// <summary>Integer Names.</summary>
                    public static class IntegerStore
                    {
                        public static bool TryRead(string name, ref int value)
                        {
                            return AcpiObjects.TryReadInteger(name, out value);
                        }

                        public static bool Set(string name, int value)
                        {
                            return AcpiObjects.WriteInteger(name, value);
                        }
                    }

                    /// <summary>Field units, and operation regions by offset.</summary>
                    public static class IntSlotStore
                    {
                        public static bool TryRead(string name, ref int value)
                        {
                            return AcpiObjects.TryReadInteger(name, out value);
                        }

                        /// <summary>count units of bits width at unit index of a region.</summary>
                        public static bool TryReadSlot(string name, ref int value, int count, int index, int bits)
                        {
                            return AcpiObjects.TryReadUnits(name, count, index, bits, out value);
                        }

                        public static bool Set(string name, int value)
                        {
                            return AcpiObjects.WriteInteger(name, value);
                        }

                        public static bool WriteByOffset(string name, byte value, int count, int index, int bits)
                        {
                            return AcpiObjects.WriteUnits(name, value, count, index, bits);
                        }
                    }

                    /// <summary>Buffer bytes.</summary>
                    public static class ByteSlotStore
                    {
                        public static bool TryRead(string name, int index, ref byte value)
                        {
                            return ACPI.BUFFER.Read(name, index, ref value);
                        }

                        public static bool Write(string name, int index, byte value)
                        {
                            return AcpiObjects.WriteUnits(name, value, 1, index, 8);
                        }
                    }

                    /// <summary>Integer elements of packages ("PKG[1]", "PKG[0].PKG[3]").</summary>
                    public static class StringIntStore
                    {
                        public static bool TryRead(string name, string element, ref int value)
                        {
                            return AcpiObjects.TryReadElement(name, element, out value);
                        }

                        public static bool Set(string name, string element, int value)
                        {
                            return AcpiObjects.WriteElement(name, element, value);
                        }
                    }

                    /// <summary>Method calls, and reading objects of a scope.</summary>
                    public static class MiscStore
                    {
                        public static bool CallMethod(string name)
                        {
                            return ACPI.METHOD.Call(name);
                        }

                        public static bool CallMethodWithArguments(string name, int[] arguments, int argumentCount, ref int[] results, int resultCount)
                        {
                            return ACPI.METHOD.Call(name, arguments, argumentCount, ref results, resultCount);
                        }

                        public static bool GetValue(string name, ref int value)
                        {
                            return ACPI.METHOD.GetValue(name, ref value);
                        }

                        public static bool SetValue(string name, int value)
                        {
                            return ACPI.METHOD.SetValue(name, value);
                        }

                        public static bool SetValueWithReturn(string name, int value, ref int result)
                        {
                            return ACPI.METHOD.SetValueWithReturn(name, value, ref result);
                        }

                        /// <summary>The integer value of object (as "_TMP") in scope (as "_TZ_.TZ00").</summary>
                        public static bool TryReadValue(string name, string scope, ref int value)
                        {
                            return AcpiObjects.TryReadInteger(scope + "." + name, out value);
                        }
                    }
                }
            }
        }
    }
}
