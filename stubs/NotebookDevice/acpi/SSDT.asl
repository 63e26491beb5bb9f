/*
 * Stand-in (not a real machine): the processor power table (SSDT) of the made-up notebook "Notebook Maker NB-7200".
 */
DefinitionBlock ("", "SSDT", 2, "NBMAKR", "CpuPm", 0x00001000)
{
    External (\_PR.CPU0, ProcessorObj)
    External (\_PR.CPU1, ProcessorObj)

    Scope (\_PR.CPU0)
    {
        Name (PPCV, Zero)
        Name (_PSS, Package (0x03)
        {
            Package (0x06) { 0x07D0, 0x61A8, 0x0A, 0x0A, 0x0C, 0x0C },
            Package (0x06) { 0x0640, 0x4E20, 0x0A, 0x0A, 0x10, 0x10 },
            Package (0x06) { 0x0320, 0x2710, 0x0A, 0x0A, 0x18, 0x18 }
        })

        Method (_PPC, 0, NotSerialized)
        {
            Return (PPCV)
        }
    }

    Scope (\_PR.CPU1)
    {
        Method (_PPC, 0, NotSerialized)
        {
            Return (\_PR.CPU0.PPCV)
        }
    }
}
