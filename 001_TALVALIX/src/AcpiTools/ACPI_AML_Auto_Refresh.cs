using System.Collections.Generic;

namespace TALVALIX
{
    /// <summary>The Object Explorer's NHC method fields (name, source, ...); null after the methods changed.</summary>
    public class ACPI_AML_Auto_Refresh
    {
        public static readonly ACPI_AML_Auto_Refresh INSTANCE = new ACPI_AML_Auto_Refresh();

        private List<string> currentMethodFields;

        public void setCurrentOpenedACPIAmlMethodFields(List<string> methodFields)
        {
            currentMethodFields = methodFields;
        }
    }
}
