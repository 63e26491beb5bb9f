using System.Collections.Generic;

namespace TALVALIX
{
    /// <summary>
    /// The Object Explorer's refresh of the NHC method objects: the method fields (name, source, name, source, ...)
    /// the open explorer shows; null after the methods were changed or removed in the method editor.
    /// </summary>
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
