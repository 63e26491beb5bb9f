namespace TALVALIX
{
    /// <summary>What an entry of the ACPI Object Explorer stands for (kept in its name cell's Tag).</summary>
    public enum NodeKind
    {
        Unknown,            // a package Name (its elements are Package entries)
        Table,
        Scope,
        Device,
        Processor,
        ProcessorScope,
        ThermalZone,
        ThermalZones,
        PowerResource,
        SystemBus,
        SystemIndicators,
        GeneralEvents,
        Method,
        NhcMethod,
        Name,
        Names,
        NameString,
        Field,
        FieldList,
        IndexField,
        Package,
        Buffer,
        ResourceTemplate,
        EisaId,
        HardwareId
    }
}
