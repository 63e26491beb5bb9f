/*
 * Stand-in (not a real machine): the DSDT of the made-up notebook "Notebook Maker NB-7200" that the device
 * stand-in (SimulatedNotebook) loads. Compiled with Debian's iasl at build time.
 */
DefinitionBlock ("", "DSDT", 2, "NBMAKR", "NB7200", 0x00001000)
{
    Name (OSYS, 0x07D9)
    Name (LIDS, One)
    Name (PWRS, One)

    Scope (_PR)
    {
        Processor (CPU0, 0x00, 0x00000410, 0x06) {}
        Processor (CPU1, 0x01, 0x00000410, 0x06) {}
    }

    Scope (_SB)
    {
        Device (PCI0)
        {
            Name (_HID, EisaId ("PNP0A08"))
            Name (_BBN, Zero)

            Device (LPCB)
            {
                Name (_ADR, 0x001F0000)

                Device (EC0)
                {
                    Name (_HID, EisaId ("PNP0C09"))
                    Name (_UID, One)
                    Name (ECOK, One)
                    // fan levels 1..8 switch on at these temperatures (degrees Celsius)
                    Name (ECBF, Buffer (0x08) { 0x28, 0x2D, 0x32, 0x37, 0x3C, 0x41, 0x46, 0x4B })

                    OperationRegion (ECR0, EmbeddedControl, Zero, 0xFF)
                    Field (ECR0, ByteAcc, Lock, Preserve)
                    {
                        Offset (0x60),
                        CTMP,   8,
                        STMP,   8,
                        FSPD,   8,
                        FMOD,   8,
                        Offset (0x68),
                        BRTL,   8,
                        KBLT,   8,
                        Offset (0x80),
                        BCAP,   8,
                        BSTS,   8,
                        BVOL,   16,
                        BRTE,   16,
                        ACST,   1,
                        LIDF,   1,
                            ,   6
                    }

                    // fan level 0..7; returns the level the EC accepted
                    Method (SFAN, 1, Serialized)
                    {
                        If (LGreater (Arg0, 0x07))
                        {
                            Store (0x07, FSPD)
                        }
                        Else
                        {
                            Store (Arg0, FSPD)
                        }
                        Return (FSPD)
                    }

                    Method (GFAN, 0, NotSerialized)
                    {
                        Return (FSPD)
                    }

                    // brightness level 0..15
                    Method (SBRT, 1, NotSerialized)
                    {
                        Store (And (Arg0, 0x0F), BRTL)
                    }

                    // brightness level Arg0 of Arg1 levels in percent
                    Method (BPCT, 2, NotSerialized)
                    {
                        If (LEqual (Arg1, Zero))
                        {
                            Return (Zero)
                        }
                        Return (Divide (Multiply (Arg0, 0x64), Arg1))
                    }

                    // temperature of a sensor (0: CPU, 1: system) offset by Arg1 degrees
                    Method (TSEN, 2, NotSerialized)
                    {
                        If (LEqual (Arg0, Zero))
                        {
                            Return (Add (CTMP, Arg1))
                        }
                        Return (Add (STMP, Arg1))
                    }
                }
            }
        }

        Device (AC)
        {
            Name (_HID, "ACPI0003")
            Method (_PSR, 0, NotSerialized)
            {
                Return (\_SB.PCI0.LPCB.EC0.ACST)
            }
        }

        Device (BAT0)
        {
            Name (_HID, EisaId ("PNP0C0A"))
            Name (_UID, One)
            Name (PBIF, Package (0x0D)
            {
                One,
                0x1130,
                0x1068,
                One,
                0x2B5C,
                0x01B8,
                0xB4,
                0x0108,
                0x0EC4,
                "NB72-6C",
                "0042",
                "LION",
                "SANYO"
            })
            Name (PBST, Package (0x04)
            {
                Zero,
                0x0400,
                0x1000,
                0x2B5C
            })

            Method (_STA, 0, NotSerialized)
            {
                Return (0x1F)
            }

            Method (_BIF, 0, NotSerialized)
            {
                Return (PBIF)
            }

            Method (_BST, 0, NotSerialized)
            {
                Store (\_SB.PCI0.LPCB.EC0.BSTS, Index (PBST, Zero))
                Store (\_SB.PCI0.LPCB.EC0.BRTE, Index (PBST, One))
                Store (Multiply (\_SB.PCI0.LPCB.EC0.BCAP, 0x2C), Index (PBST, 0x02))
                Store (\_SB.PCI0.LPCB.EC0.BVOL, Index (PBST, 0x03))
                Return (PBST)
            }
        }

        Device (LID0)
        {
            Name (_HID, EisaId ("PNP0C0D"))
            Method (_LID, 0, NotSerialized)
            {
                Return (LIDS)
            }
        }

        Device (PWRB)
        {
            Name (_HID, EisaId ("PNP0C0C"))
        }
    }

    Scope (_TZ)
    {
        Name (TPSV, 0x0E8A)

        ThermalZone (TZ00)
        {
            Method (_TMP, 0, Serialized)
            {
                Return (Add (Multiply (\_SB.PCI0.LPCB.EC0.CTMP, 0x0A), 0x0AAC))
            }

            Method (_CRT, 0, NotSerialized)
            {
                Return (0x0EF8)
            }

            Method (_PSV, 0, NotSerialized)
            {
                Return (TPSV)
            }

            Name (_TC1, 0x02)
            Name (_TC2, 0x05)
            Name (_TSP, 0x32)
        }

        ThermalZone (TZ01)
        {
            Method (_TMP, 0, Serialized)
            {
                Return (Add (Multiply (\_SB.PCI0.LPCB.EC0.STMP, 0x0A), 0x0AAC))
            }

            Method (_CRT, 0, NotSerialized)
            {
                Return (0x0E94)
            }

            Method (_AC0, 0, NotSerialized)
            {
                Return (0x0D5E)
            }
        }
    }
}
