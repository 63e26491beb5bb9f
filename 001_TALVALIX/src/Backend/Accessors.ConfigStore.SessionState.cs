using System.CodeDom.Compiler;
using System.Collections.Generic;
using NHC_PROGRAM.Acpi;

namespace TALVALIX.Backend
{
    public static partial class Connection
    {
        public static partial class Accessors
        {
            public static partial class ConfigStore
            {
                /// <summary>The ACPI control system: its setup, state and classes.</summary>
                public static partial class SessionState
                {
                    public static bool AcpiControlEnabled
                    {
                        get { return AcpiControlSystem.Enabled; }
                        set { AcpiControlSystem.Enabled = value; }
                    }

                    public static bool IsAdmin
                    {
                        get { return AcpiControlSystem.IsAdministrator; }
                    }

                    /// <summary>The notebook's names: [0..2] manufacturer entries, [3..5] setup entries (null: none).</summary>
                    public static string[] GetAliases()
                    {
                        return AcpiControlSystem.Aliases();
                    }

                    /// <summary>[0] manufacturer, [1] product, [2] class file, [3] class of the chosen setup, [4] its author.</summary>
                    public static string[] GetNames()
                    {
                        return AcpiControlSystem.Names();
                    }

                    public static void SetPaths(string setupFile, string manufacturer, string product, string group, string className, string classFile)
                    {
                        AcpiControlSystem.SetSetup(setupFile, manufacturer, product, group, className, classFile);
                    }

                    /// <summary>The arguments the program restarts with.</summary>
                    public static bool SetWarnings(List<string> arguments)
                    {
                        AcpiControlSystem.RestartArguments = arguments;
                        return true;
                    }

                    /// <summary>Compiles a class file into library; false when the compiler could not run.</summary>
                    public static bool TryGetErrors(string source, string library, ref List<CompilerError> errors)
                    {
                        return AcpiControlSystem.CompileClasses(source, library, out errors);
                    }

                    /// <summary>Value index of control class group.</summary>
                    public static bool TryGetValue(int index, int group, ref double value)
                    {
                        return AcpiControlSystem.TryGetValue(index, group, out value);
                    }
                }
            }
        }
    }
}
