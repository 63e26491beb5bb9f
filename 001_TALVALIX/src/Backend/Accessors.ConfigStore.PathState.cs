using System.Collections.Generic;
using DORBEZO.ACPI;
using NHC_PROGRAM.Acpi;

namespace TALVALIX.Backend
{
    public static partial class Connection
    {
        public static partial class Accessors
        {
            public static partial class ConfigStore
            {
                /// <summary>The ACPI tables as source, and the NHC methods (compiling them with iasl).</summary>
                public static class PathState
                {
                    /// <summary>Table names and their ASL sources; amlOnly: the tables holding the namespace (DSDT, SSDTs).</summary>
                    public static bool TryGetStateLists(bool amlOnly, ref List<string> names, ref List<string> sources)
                    {
                        return AcpiSources.TryGetSources(amlOnly, out names, out sources);
                    }

                    /// <summary>The DSDT source file extracted before.</summary>
                    public static bool TryGetPath(ref string path)
                    {
                        path = AcpiSources.DsdtPath;
                        return path != null;
                    }

                    /// <summary>The NHC methods: names, sources and AML.</summary>
                    public static bool TryGetLists(ref List<string> names, ref List<string> sources, ref List<byte[]> code)
                    {
                        return AcpiMethods.TryGet(out names, out sources, out code);
                    }

                    /// <summary>Replaces the NHC methods (null lists remove them) and loads them into the namespace.</summary>
                    public static bool TrySetLists(List<string> names, List<string> sources, List<byte[]> code)
                    {
                        return AcpiMethods.Set(names, sources, code);
                    }

                    /// <summary>Compiles methods (name, source, name, source, ...) with iasl; blockLines: their first lines in the editor.</summary>
                    public static CompilerDefinitions.CompileResult GetResult(List<string> methods, List<int> blockLines)
                    {
                        return AcpiMethods.Compile(methods);
                    }
                }
            }
        }
    }
}
