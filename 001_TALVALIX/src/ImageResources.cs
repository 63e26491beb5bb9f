/*
 * Releases the program's image resource sets in one call by invoking Dispose on each of the 22
 * resource classes listed here, in order.
 */
namespace TALVALIX
{
    public static class ImageResources
    {
        /// <summary>
        /// Panels such as HardDiskPanel and TemperatureStatusPanel take their pictures from
        /// Main_talvaLixResource, Main_Images and Status_Images, so this belongs after such
        /// controls are no longer shown. If any Dispose throws, the sets after it in the list are
        /// not released.
        /// </summary>
        public static void DisposeImages()
        {
            ACPI_Controls_Images.Dispose();
            ACPI_Controls_Symbols.Dispose();
            ACPI_ObjectExplorer_Icons.Dispose();
            ACPI_ObjectExplorer_Images.Dispose();
            Battery_Images.Dispose();
            Control_Images.Dispose();
            CPU_Control_Images.Dispose();
            CPU_PerformanceControl_Images.Dispose();
            CPU_Speed_Images.Dispose();
            Hardware_Images.Dispose();
            Hardware_Info_Images.Dispose();
            Info_Images.Dispose();
            Main_Images.Dispose();
            Main_Profile_Images.Dispose();
            Options_Images.Dispose();
            Profile_Images.Dispose();
            Status_Images.Dispose();
            Status_Monitoring_Images.Dispose();
            Main_nhcMenuResource.Dispose();
            Main_talvaLixResource.Dispose();
            Battery_Controls_Widget_Images.Dispose();
            TreeListView_Images.Dispose();
        }
    }
}
