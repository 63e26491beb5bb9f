using DORBEZO;
using NHC_PROGRAM;

namespace TALVALIX.Backend
{
    public static partial class Connection
    {
        public static partial class Accessors
        {
            /// <summary>Processor identification (CPUID), its definition and P-states, its ACPI performance states.</summary>
            public static class DefinitionStore
            {
                public static NameDefinitionType GetOptionalDefinition()
                {
                    return Identification.ReadName();
                }

                public static FieldDefinitionType GetSecondaryDefinition()
                {
                    return Identification.ReadField();
                }

                public static PackageDefinitionType GetTertiaryDefinition()
                {
                    return Identification.ReadPackage();
                }
            }
        }
    }
}
